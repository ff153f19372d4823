/*
 * Exercises the Tunnel scene by loading it, pressing Play, tapping the screen and moving coins,
 * hazards and segments into the player's path, then reading static state and scene objects. Load
 * saves the Tunnel mode and calls Stats.IsToShowTutorial before loading, which keeps these runs
 * out of the tutorial. The tutorial test skips that call and finds the tutorial active. Start
 * waits frame by frame until gameplay begins. Tap holds the pointer down for exactly one tick at
 * (540, 960).
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using Tunnel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The Tunnel game through its scene builder: a run starts from the Play button, the player runs
	/// down the segments the platform manager lays and rolls around the tunnel, a tap inverting
	/// the roll.
	/// </summary>
	public class TunnelTests : GameTest
	{
		static TunnelPlayer Player => TunnelPlayer.Instance;
		static Transform Body => Player.meshRenderer.transform;
		static List<TunnelPlatformObstacleSet> Sets => TunnelPlatformManager.instance.activePlatformObstacleSets;

		static void Load()
		{
			GameModeManager.SaveGameMode(GameMode.TUNNEL);
			Stats.IsToShowTutorial();
			Host.Load(Scenes.Tunnel);
			Engine.Run(0.1f);
		}

		static void Play()
		{
			Load();
			Start();
		}

		static void Start()
		{
			Assert.True(Host.Click("Play"));
			// The wait is capped at 120 ticks, so a run that never starts ends the loop and the
			// assertions that follow fail.
			for (int i = 0; i < 120 && !GlobalData.isInGamePlay; i++)
			{
				Engine.Tick();
			}
		}

		static void Tap()
		{
			Engine.SetPointer(true, new Vector2(540f, 960f));
			Engine.Tick();
			Engine.SetPointer(false, new Vector2(540f, 960f));
		}

		/// <summary>
		/// Puts a coin or hazard just ahead of the player's body, where the next steps meet it.
		/// </summary>
		static void PutAhead(GameObject thing)
		{
			// A distance of 0.6 units along PV.FORWARD, followed by 0.05 s of frames, is expected
			// to be enough for the body to reach the object.
			thing.transform.position = Body.position + PV.FORWARD * 0.6f;
			Engine.Run(0.05f);
		}

		[Fact]
		public void ARunScoresPerSegmentPaysItsCoinsAndEndsOnAnObstacle()
		{
			Play();
			Engine.Run(0.1f);
			// The body first rolls towards positive x. After one tap and 0.3 s it is expected on
			// the negative side, which shows the roll was inverted.
			Assert.True(Body.position.x > 0f);
			Tap();
			Engine.Run(0.3f);
			Assert.True(Body.position.x < 0f);

			// Coin lanes start inactive, as the segment test shows, so lane 1 of the first set is
			// switched on by hand. Collecting its first coin should hide the coin and bring the
			// ruby count to 1.
			TunnelCoinLane lane = Sets[0].coinLanes[1];
			lane.gameObject.SetActive(true);
			PutAhead(lane.coins[0]);
			Assert.False(lane.coins[0].activeSelf);
			Assert.Equal(1, CurrencyManager.Ruby);

			for (int i = 0; i < 60 && ScoreManager.Score == 0; i++)
			{
				Engine.Tick();
			}
			Assert.True(Player.transform.position.z >= 20f);
			// The hazard is the first box collider in any active set that is not on the RUBY
			// layer, so a coin is never picked by mistake.
			PutAhead(Sets.SelectMany(s => s.GetComponentsInChildren<BoxCollider>()).First(c => c.gameObject.layer != TunnelLayers.RUBY).gameObject);

			Assert.True(Player.isDestroyed && Player.destroyParticleSystem.isPlaying && !Body.gameObject.activeSelf);
			Assert.True(TunnelCameraService.Instance.redFlashPanel.gameObject.activeSelf);
			Assert.True(GlobalData.isInGameOver);
			TunnelPlayer crashed = Player;
			// After 1.5 s the game-over flow is expected to have stored the high score, the ruby
			// balance and the games played, and to have created a fresh player.
			Engine.Run(1.5f);
			Assert.Equal(1, PlayerPrefs.GetInt(CONSTANT.KEY_HS_TUNNEL));
			Assert.Equal(1, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
			Assert.Equal(1, Stats.GetGamePlayed());
			Assert.NotSame(crashed, Player);
		}

		[Fact]
		public void TheTutorialRunEndsWithoutScoring()
		{
			GameModeManager.SaveGameMode(GameMode.TUNNEL);
			Host.Load(Scenes.Tunnel);
			Engine.Run(0.1f);
			Host.Click("Play");
			Engine.Run(0.6f);
			Assert.True(GlobalData.isInTutorial);
			// Game over is forced directly, because the tutorial run never meets a hazard here.
			TunnelGamePlay.Instance.DoGameOver();
			Engine.Run(1.5f);
			Assert.False(GlobalData.isInTutorial || GlobalData.isInGamePlay);
			Assert.Equal(0, Stats.GetGamePlayed());
		}

		[Fact]
		public void ThePlayerMeetsOnlyTheHazardAndCoinLayers()
		{
			Load();
			foreach (int layer in new[] { TunnelLayers.OBSTACLE, TunnelLayers.CIRCLE_OBSTACLE, TunnelLayers.RUBY, TunnelLayers.CIRCLE_OBSTACLE_BODY })
			{
				Assert.False(Physics.GetIgnoreLayerCollision(TunnelLayers.PLAYER, layer));
			}
			Assert.True(Physics.GetIgnoreLayerCollision(TunnelLayers.PLAYER, TunnelLayers.WHEEL));
			Assert.True(Physics.GetIgnoreLayerCollision(TunnelLayers.OBSTACLE, TunnelLayers.RUBY));
		}

		[Fact]
		public void PlayDressesThePlayerInTheSelectedCharacter()
		{
			Load();
			ItemInfo item = Characters.Items(GameMode.TUNNEL)[3];
			PurchaseManager.SelectItem(item);
			Assert.True(Host.Click("Play"));
			Engine.Run(0.6f);

			Material material = item.item.GetComponent<TunnelPlayerInfo>().bodyMaterial;
			Assert.Same(material, Player.meshRenderer.sharedMaterial);
			Assert.Same(material, Player.destroyParticleSystem.GetComponent<ParticleSystemRenderer>().sharedMaterial);
			Assert.Equal(0.64116f, Body.localScale.x);
		}

		[Fact]
		public void TheCameraRigRollsWithThePlayerAndDipsOnATap()
		{
			Play();
			Engine.Run(0.1f);
			TunnelCameraService rig = TunnelCameraService.Instance;
			Assert.Equal(Player.transform.position, rig.camTransform.position);
			Assert.Equal(Player.transform.rotation, rig.camTransform.rotation);

			Tap();
			Engine.Tick();
			Assert.Equal(rig.moveDownPosition, rig.currentPosition);
			Engine.Run(0.6f);
			Assert.Equal(rig.initialPosition, rig.currentPosition);
		}

		[Fact]
		public void ObstaclesAnimateOnceThePlayerIsNear()
		{
			Load();
			TunnelCircleObstacle circle = Object.FindObjectOfType<TunnelCircleObstacle>();
			// The prefab at index 1, which holds a pillar, is placed at z 40, far from the player
			// at the start. This lets the test show that the pillar's animator stays off there.
			GameObject set = Object.Instantiate(TunnelPlatformManager.instance.platformObstacleSetPrefabs[1], new Vector3(0f, 0f, 40f), Quaternion.identity);
			TunnelPillerObstacle pillar = set.GetComponentInChildren<TunnelPillerObstacle>();
			Engine.Run(0.1f);
			Assert.Null(circle.anim.CurrentState);
			Assert.False(pillar.anim.enabled);
			// the pillar's body stands at the wall, on the player's circle of radius R
			Assert.InRange(((Vector2)pillar.transform.position).magnitude, TunnelScene.R - 1f, TunnelScene.R + 1f);

			// Moving the set to z -10 brings it within range, and one tick is expected to switch
			// the animator on, play the PillerObstacle state and fire its sound once.
			set.transform.position = new Vector3(0f, 0f, -10f);
			Engine.Tick();
			Assert.True(pillar.anim.enabled);
			Assert.Equal("PillerObstacle", pillar.anim.CurrentState);
			Assert.Same(TunnelSoundClips.Instance.pillerObstacle, SoundManager.Instance.fxSource.lastOneShot);

			// The circle obstacle stays idle until the run starts. After Start and 0.5 s it plays
			// its CircleObstacle state.
			Start();
			Engine.Run(0.5f);
			Assert.Equal("CircleObstacle", circle.anim.CurrentState);
		}

		[Fact]
		public void SegmentsAreLaidEndToEndAheadAndRetiredBehind()
		{
			Load();
			TunnelPlatformObstacleSet first = Sets[0];
			Assert.Single(Sets);
			Assert.All(first.coinLanes, l => Assert.False(l.gameObject.activeSelf));

			Start();
			// Moving the player to z 31 should retire the first set and leave two sets, at z 25
			// and z 45, laid 20 apart.
			Player.transform.position = new Vector3(0f, 0f, 31f);
			Engine.Run(0.05f);
			Assert.False(first.gameObject.activeSelf);
			Assert.DoesNotContain(first, Sets);
			Assert.Equal(new[] { 25f, 45f }, Sets.Select(s => Mathf.Round(s.transform.position.z)));
			// Each set is allowed at most one active coin lane.
			Assert.All(Sets, s => Assert.True(s.coinLanes.Count(l => l.gameObject.activeSelf) <= 1));
		}

		[Theory]
		[InlineData(25, 26f, 3.55f)]
		[InlineData(26, 25f, 3.5f)]
		public void TheSpeedRampsOnlyAtTheKeyScores(int score, float forwardSpeed, float rotationSpeed)
		{
			Play();
			Engine.Tick();
			ScoreManager.SetScore(score);
			Engine.Run(0.5f);
			Assert.Equal(forwardSpeed, Player.forwardSpeed, 0.1f);
			Assert.Equal(rotationSpeed, Player.inverseRotationSpeed, 0.01f);
		}

		[Fact]
		public void TheBackgroundCyclesThroughTheBankColours()
		{
			Load();
			Image image = Object.FindObjectOfType<TunnelColorChanger>().image;
			HashSet<Color> seen = new HashSet<Color>();
			// Over 40 ticks, every colour the background shows must come from the bank. The bank
			// does not have to be fully covered.
			for (int i = 0; i < 40; i++)
			{
				Engine.Tick();
				seen.Add(image.color);
			}
			Assert.Subset(seen, new HashSet<Color>(TunnelColorBank.Instance.colors));
		}
	}
}
