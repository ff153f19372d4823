using System.Linq;
using BumbleUp;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BumbleUpTests : GameTest
	{
		static BumbleUpPlayer Player => BumbleUpPlayer.Instance;
		static BumbleUpObjectPool Platforms => BumbleUpPlatformManager.Instance.platformPool;

		static void Load(bool tutorial = false)
		{
			GameModeManager.SaveGameMode(GameMode.BUMBLE_UP);
			// Without a tutorial, Stats.IsToShowTutorial is called before the scene loads. The
			// tutorial test passes true, skips that call and then finds the tutorial showing.
			if (!tutorial)
			{
				Stats.IsToShowTutorial();
			}
			Host.Load(Scenes.BumbleUp);
			Engine.Run(0.1f);
		}

		static void Play(bool tutorial = false)
		{
			Load(tutorial);
			GameFlowTests.Click("Play");
		}

		/// <summary>
		/// A tap on the left (x below 540) or right half, then the hop.
		/// </summary>
		static void Tap(float x)
		{
			// The press lasts one frame. The 0.35 s after the release lets the hop land before a
			// test checks position or score.
			Engine.SetPointer(true, new Vector2(x, 960f));
			Engine.Tick();
			Engine.SetPointer(false, new Vector2(x, 960f));
			Engine.Run(0.35f);
		}

		/// <summary>
		/// The i-th platform of the climb.
		/// </summary>
		static BumbleUpPlatform Platform(int i)
		{
			Vector3 position = BumbleUpPlatformManager.Instance.step * i;
			// This matches the exact product of step and i, so it only finds platforms sitting on
			// that grid. First throws if no platform is there.
			return Platforms.list.First(p => p.transform.position == position).GetComponent<BumbleUpPlatform>();
		}

		static GameObject[] Items(BumbleUpPlatform p)
		{
			// Only active items count, so an empty array means the platform carries nothing.
			return new[] { p.rubyObject, p.shieldObject, p.powerObject, p.bladeObject, p.laserObject, p.spikeObject }.Where(g => g.activeSelf).ToArray();
		}

		static GameObject Show(GameObject item, float x)
		{
			// Only x is chosen. y stays as placed, and z is forced to 0.
			item.transform.localPosition = new Vector3(x, item.transform.localPosition.y, 0f);
			item.SetActive(true);
			return item;
		}

		[Fact]
		public void PlayStartsTheClimbAndATapHopsOnePlatformUpToThatSide()
		{
			Play();
			Assert.True(BumbleUpGamePlay.isGameStarted);
			GameObject lowest = Platform(0).gameObject;
			// 300 is in the left half, so the hop lands at x -1. The lowest platform is then
			// recycled to the top as index 10, and the pool keeps 12 platforms.
			Tap(300f);
			Assert.Equal(new Vector3(-1f, 1.5f, 1f), Player.transform.position);
			Assert.Equal(1, ScoreManager.Score);
			Assert.Same(lowest, Platform(10).gameObject);
			Assert.Equal(12, Platforms.list.Count);
			// The camera follows 2.5 above the player: 1.5 + 2.5 gives 4, checked to three
			// decimals.
			Assert.Equal(Player.transform.position.y + 2.5f, GameSceneCommon.Camera.transform.position.y, 3);
		}

		[Fact]
		public void ARubyCountsAndAHazardEndsTheRunSavingTheScoreAndPayingTheRubies()
		{
			Play();
			// The ruby at local x 1 sits where the right-half tap lands, on platform 1. The spike
			// at 0 sits where the following left-half tap lands, on platform 2.
			GameObject ruby = Show(Platform(1).rubyObject, 1f);
			Show(Platform(2).spikeObject, 0f);
			Tap(800f);
			Assert.False(ruby.activeSelf);
			Assert.Equal(1, CurrencyManager.Ruby);
			Assert.True(Player.rubyText.gameObject.activeSelf);
			Tap(300f);
			// Hitting the spike ends the run. The score of 1 becomes the high score and the
			// collected ruby is paid into the balance.
			Assert.True(GlobalData.isInGameOver);
			Assert.False(BumbleUpGamePlay.isGameStarted);
			Assert.Equal(1, ScoreManager.GetHighScore());
			Assert.Equal(1, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
		}

		[Theory]
		[InlineData("shield", false)]
		[InlineData("power", true)]
		public void AShieldTakesOneHitAndPowerEveryHitForAWhile(string pickup, bool power)
		{
			Play();
			// A one-second power keeps the timeline short. The pickup hop ends near 0.35 s and the
			// hazard hop near 0.9 s. The final 0.5 s run passes the one-second mark, so power mode
			// is over.
			Player.powerDuration = 1f;
			BumbleUpPlatform first = Platform(1);
			Show(pickup == "shield" ? first.shieldObject : first.powerObject, 1f);
			Show(Platform(2).laserObject, 0f);
			Tap(800f);
			Assert.Equal(!power, Player.isInShieldMode);
			Assert.Equal(power, Player.isInPowerMode);
			Engine.Run(0.2f);
			Tap(300f);
			Assert.False(GlobalData.isInGameOver);
			// The laser hit is survived in both cases. With a shield, the shield is used up and
			// hidden.
			Assert.False(Player.isInShieldMode || Player.shield.activeSelf);
			Engine.Run(0.5f);
			Assert.False(Player.isInPowerMode);
		}

		[Fact]
		public void OnlyThePlayerMeetsTheGameLayers()
		{
			Play();
			Assert.False(Physics.GetIgnoreLayerCollision(BumbleUpLayers.PLAYER, BumbleUpLayers.OBSTACLE));
			Assert.False(Physics.GetIgnoreLayerCollision(BumbleUpLayers.PLATFORMOBSTACLE, BumbleUpLayers.PLAYER));
			Assert.True(Physics.GetIgnoreLayerCollision(BumbleUpLayers.PLATFORM, BumbleUpLayers.OBSTACLE));
			Assert.True(Physics.GetIgnoreLayerCollision(BumbleUpLayers.PLAYER, BumbleUpLayers.PLAYER));
			Assert.True(Physics2D.GetIgnoreLayerCollision(BumbleUpLayers.PLAYER, BumbleUpLayers.RUBY));
		}

		[Fact]
		public void TheGameCastsShadowsAndDressesEveryPlatformInItsEnvironment()
		{
			Play();
			Assert.Equal(ShadowQuality.HardOnly, QualitySettings.shadows);
			Mesh mesh = BumbleUpGamePlay.Instance.environments[BumbleUpGamePlay.Instance.index].stairMesh;
			Assert.All(Platforms.list, p => Assert.Same(mesh, p.GetComponent<BumbleUpPlatform>().platformMeshFilter.mesh));
			Host.Load(Scenes.Menu);
			Engine.Tick();
			Assert.Equal(ShadowQuality.Disable, QualitySettings.shadows);
		}

		[Fact]
		public void APoolHandsOutFreeObjectsGrowsWhenNoneIsFreeAndRefillsAfterDestroyObjects()
		{
			Play();
			BumbleUpObjectPool pool = BumbleUpObstacleManager.Instance.pool;
			GameObject prefab = pool.FirstPrefab;
			int size = pool.list.Count;
			GameObject[] taken = new GameObject[3];
			for (int i = 0; i < taken.Length; i++)
			{
				taken[i] = pool.Pool(prefab);
				Assert.Equal(prefab.name, taken[i].name);
				taken[i].transform.position = Vector3.zero;
			}
			// Three takes grow the list by only one, so all but one taken object came from free
			// entries.
			Assert.Equal(size + 1, pool.list.Count);
			pool.SetActiveInScope(taken[0], false);
			// Setting an object out of scope parks it at minus the camera's far clip distance on
			// y. The next request for the same prefab hands that object back.
			Assert.Equal(new Vector3(0f, -GameSceneCommon.Camera.farClipPlane, 0f), taken[0].transform.position);
			Assert.Same(taken[0], pool.Pool(prefab));

			// After DestroyObjects, a request still succeeds by creating one new object, which
			// leaves a single entry.
			pool.DestroyObjects();
			Assert.NotNull(pool.Pool(prefab));
			Assert.Single(pool.list);
		}

		[Theory]
		[InlineData(3, true)]
		[InlineData(1, false)]
		public void APlatformHoldsAnItemOnlyPastAScoreOfTwo(int score, bool item)
		{
			Play();
			// The tap adds one, so score 3 becomes 4 and score 1 becomes 2. Only in the first case
			// does the new top platform hold an item. shieldCount is preset to 15 and must stay
			// unchanged when nothing is placed.
			ScoreManager.SetScore(score);
			BumbleUpPlatform.shieldCount = 15;
			Tap(800f);
			BumbleUpPlatform top = Platform(10);
			GameObject[] shown = Items(top);
			Assert.Equal(item ? 1 : 0, shown.Length);
			if (item)
			{
				Assert.Contains(shown[0], new[] { top.rubyObject, top.shieldObject });
			}
			else
			{
				Assert.Equal(15, BumbleUpPlatform.shieldCount);
			}
		}

		[Fact]
		public void ObstaclesStartAtTheTopHopDownAndAreRecycledBelowTheView()
		{
			Play();
			// Power mode means an obstacle reaching the player cannot end the run.
			Player.isInPowerMode = true;
			BumbleUpObstacleManager obstacles = BumbleUpObstacleManager.Instance;
			// One obstacle at a time with 0.05 s hops fits a whole obstacle life into a few
			// seconds. The loop waits up to 300 frames for it to spawn.
			obstacles.maxActiveObstacles = 1;
			foreach (GameObject g in obstacles.pool.list)
			{
				g.GetComponent<BumbleUpObstacle>().jumpDuration = 0.05f;
			}
			for (int i = 0; i < 300 && obstacles.obstacleList.Count == 0; i++)
			{
				Engine.Tick();
			}
			BumbleUpObstacle obstacle = Assert.Single(obstacles.obstacleList);
			Assert.Equal(1, obstacles.currentActiveObstacles);
			Assert.Equal(9f, obstacle.transform.position.z, 0);
			float y = obstacle.mesh.position.y;
			Engine.Run(0.3f);
			Assert.True(obstacle.mesh.position.y < y - 2f);
			Engine.Run(1.2f);
			// After about 1.5 s in all, the obstacle has fallen below the view and gone back to
			// the pool. It is also out of the list and the active count.
			Assert.False(obstacles.pool.ActiveSelfInScope(obstacle.gameObject));
			Assert.DoesNotContain(obstacle, obstacles.obstacleList);
			Assert.Equal(0, obstacles.currentActiveObstacles);
		}

		[Fact]
		public void TheLaserCyclesEveryTimeItShowsAndFallsSilentAtGameOver()
		{
			Play();
			BumbleUpLaser laser = Show(Platform(3).laserObject, 0f).GetComponent<BumbleUpLaser>();
			// After 0.15 s the laser is on with its sound. 1.4 s later the collider is off again.
			Engine.Run(0.15f);
			Assert.True(laser.laserCollider.enabled);
			Assert.True(BubmleUpSoundClips.Instance.laser.isPlaying);
			Engine.Run(1.4f);
			Assert.False(laser.laserCollider.enabled);
			// Deactivating and reactivating the laser restarts its cycle from the on phase.
			laser.gameObject.SetActive(false);
			laser.gameObject.SetActive(true);
			Engine.Run(0.15f);
			Assert.True(laser.laserCollider.enabled);
			// One frame after game over is set, the laser sound has stopped.
			GlobalData.isInGameOver = true;
			Engine.Tick();
			Assert.False(BubmleUpSoundClips.Instance.laser.isPlaying);
		}

		[Fact]
		public void TheBladeSweepsAndSpinsWithItsSoundAndTheSpikeSoundsOnlyInScope()
		{
			Play();
			BumbleUpPlatform platform = Platform(3);
			BumbleUpBlade blade = Show(platform.bladeObject, 0f).GetComponent<BumbleUpBlade>();
			Engine.Run(0.5f);
			// After 0.5 s the sweep has the blade near local x 1, to one decimal, and it has
			// turned away from identity.
			Assert.Equal(1f, blade.bladeMoveTransform.localPosition.x, 1);
			Assert.NotEqual(Quaternion.identity, blade.bladeRotateTransform.localRotation);
			Assert.True(BubmleUpSoundClips.Instance.blade.isPlaying);
			// Hiding the blade stops its sound at once, with no tick in between.
			blade.gameObject.SetActive(false);
			Assert.False(BubmleUpSoundClips.Instance.blade.isPlaying);

			GameObject spike = Show(platform.spikeObject, 0f);
			spike.SendMessage("PlaySpikeSound");
			Assert.True(BubmleUpSoundClips.Instance.spike.isPlaying);
			// The sound is stopped first, so the last assertion only sees the call made after the
			// platform leaves the pool's scope.
			BubmleUpSoundClips.Instance.spike.Stop();
			Platforms.SetActiveInScope(platform.gameObject, false);
			spike.SendMessage("PlaySpikeSound");
			Assert.False(BubmleUpSoundClips.Instance.spike.isPlaying);
		}

		[Fact]
		public void TheRubyTextRisesFadesAndHides()
		{
			Play();
			BumbleUpRubyText text = Player.rubyText;
			text.gameObject.SetActive(true);
			// At 0.3 s the ruby has risen above 0.5 and the text has partly faded. By 0.5 s the
			// whole object is inactive.
			Engine.Run(0.3f);
			Assert.True(text.ruby.transform.localPosition.y > 0.5f);
			Assert.True(text.text.color.a < 1f);
			Engine.Run(0.2f);
			Assert.False(text.gameObject.activeSelf);
		}

		[Fact]
		public void TheTutorialHintSwitchesSidesAsTheCharacterLandsOnEmptyPlatforms()
		{
			Play(true);
			Assert.True(GlobalData.isInTutorial);
			UIManager ui = UIManager.Instance;
			Assert.True(ui.tutorial.activeSelf);
			// Score 5 would allow items outside the tutorial, yet the last assertion finds none.
			// After a left-half tap the left hint shows alone, and after a right-half tap the
			// right one does.
			ScoreManager.SetScore(5);
			Tap(300f);
			Assert.True(ui.tutorialLeft.activeSelf && !ui.tutorialRight.activeSelf);
			Tap(800f);
			Assert.True(ui.tutorialRight.activeSelf && !ui.tutorialLeft.activeSelf);
			Assert.All(Platforms.list, p => Assert.Empty(Items(p.GetComponent<BumbleUpPlatform>())));
		}

		[Fact]
		public void ShopItemsShowTheirTextureAndCharactersTheirOwn()
		{
			Load();
			// Only Load runs, so the carousel is read before Play is clicked.
			ItemInfo[] carousel = Object.FindObjectOfType<ScrollRectSnap>().itemObjectsInfo;
			BumbleUpItemInfo[] shown = carousel.Select(i => i.item.GetComponent<BumbleUpItemInfo>()).ToArray();
			Assert.Equal(10, shown.Length);
			// For each of the 10 entries, the material shows the item's texture exactly when the
			// item is not a character.
			Assert.All(shown, i => Assert.Equal(!i.isCharacter, i.meshRenderer.material.mainTexture == i.texture));
		}
	}
}
