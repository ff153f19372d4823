using System.Linq;
using Dotzy;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	public class DotzyTests : GameTest
	{
		static CircleManager c => CircleManager.Instance;

		/// <summary>
		/// Loads the scene and starts a run from the in-game Play button (after the tutorial unless
		/// asked for); the spike is moved off the board and the targets have grown in.
		/// </summary>
		static void Play(int level = 1, bool tutorial = false)
		{
			// The saved level chooses which board Play builds. Without a tutorial,
			// Stats.IsToShowTutorial is called before the click.
			PlayerPrefs.SetInt("CurrentLevelNumber", level);
			Host.Load(Scenes.Dotzy);
			Engine.Run(0.1f);
			if (!tutorial)
			{
				Stats.IsToShowTutorial();
			}
			Assert.True(Host.Click("Play"));
			Start();
		}

		/// <summary>
		/// Starts a level as its level button does.
		/// </summary>
		static void PlayLevel(LevelType type, int number)
		{
			Host.Load(Scenes.Dotzy);
			Engine.Run(0.1f);
			// This is the same entry a level button uses. The running level it computes can differ
			// from number, as the theory cases show.
			LevelManager.LevelPlay(new LevelInfo { levelType = type, levelNumber = number });
			Start();
		}

		static void Start()
		{
			Engine.Run(0.6f);
			c.obs1.transform.position = new Vector3(0f, 20f, 0f);
			Engine.Run(1.5f);
		}

		static void Tap()
		{
			Engine.SetPointer(true, new Vector2(540f, 960f));
			Engine.Tick();
			Engine.SetPointer(false, new Vector2(540f, 960f));
			Engine.Tick();
		}

		/// <summary>
		/// Puts the next live target's shadows under both balls and taps.
		/// </summary>
		static void Collect()
		{
			// The first active target's child 0 holds its two shadows, and one goes under each
			// ball. A tick passes before the tap so the overlap is seen when the tap lands.
			Transform pair = c.dotzys.First(d => d.activeSelf).transform.GetChild(0);
			pair.GetChild(0).position = c.circle1.position;
			pair.GetChild(1).position = c.circle2.position;
			Engine.Tick();
			Tap();
			Engine.Run(0.4f);
		}

		static GameObject[] Live(string name)
		{
			// Spawned copies are found by their (Clone) name, and inactive ones are left out.
			return Object.FindObjectsOfType<Transform>().Where(t => t.name == name + "(Clone)" && t.gameObject.activeInHierarchy).Select(t => t.gameObject).ToArray();
		}

		/// <summary>
		/// Moves a trigger onto the swinging ball for a physics step.
		/// </summary>
		static void Touch(GameObject thing, Transform ball)
		{
			// Re-placing the trigger on the moving ball for three frames makes sure a physics step
			// sees the overlap.
			for (int i = 0; i < 3; i++)
			{
				thing.transform.position = ball.position;
				Engine.Tick();
			}
		}

		[Theory]
		[InlineData(LevelType.Easy, 1, 1, 1)]
		[InlineData(LevelType.Easy, 10, 10, 4)]
		[InlineData(LevelType.Hard, 5, 29, 10)]
		[InlineData(LevelType.Hard, 6, 30, 6)]
		public void LevelPlayBuildsTheBoardForItsRunningLevel(LevelType type, int number, int running, int targets)
		{
			PlayLevel(type, number);

			// Easy levels keep their number, while Hard 5 and 6 run as levels 29 and 30. Boards
			// alternate between two layouts: running 29 uses levels[0] because (29 - 1) % 2 is 0,
			// and 30 uses levels[1]. Clocks appear only above running level 4.
			Assert.Equal(running, DotzyLevelManager.Instance.CalculateRunningLevel());
			Assert.Equal(running, PlayerPrefs.GetInt("CurrentLevelNumber"));
			Assert.Equal(targets, c.dotzys.Count);
			Assert.Equal("twocircleshadow0", c.dotzys[0].name);
			Assert.InRange(Live("Gem").Length, 1, 3);
			Assert.Equal(running > 4, Live("Clock").Length > 0);
			Assert.True(c.circle1.gameObject.activeSelf);
			Assert.False(c.gamepause);
			Assert.Same(DotzyLevelManager.Instance.levels[(running - 1) % 2], DotzyLevelManager.Instance.level);
		}

		[Fact]
		public void RevivalSpawnsOnlyTheTargetsStillMissing()
		{
			Play(10);
			// Level 10 has 4 targets. With 3 counted as collected, revival adds only the one still
			// missing, making 5 in the list and 1 present.
			CircleManager.targetCollect = 3;
			GameManager.RevivalGamePlay();
			Engine.Tick();

			Assert.Equal(4 + 1, c.dotzys.Count);
			Assert.Equal(1, CircleManager.targetPresent);
		}

		[Fact]
		public void TapSwapsThePivotAndCollectingTheLastTargetWinsTheLevel()
		{
			Play(1);
			Tap();
			// A tap makes circle2 the pivot: circle1 is reparented under it and currentCircle1
			// turns false.
			Assert.False(c.currentCircle1);
			Assert.Same(c.circle2, c.circle1.parent);

			Collect();

			// Level 1 has one target, so one collection wins it, and both the unlocked and current
			// level move to 2. Two seconds later the play is counted, the scene is still Dotzy and
			// the ball is hidden.
			Assert.Equal(1, CircleManager.targetCollect);
			Assert.True(DotzyLevelManager.Instance.levelCompleted);
			Assert.Equal(2, PlayerPrefs.GetInt(DotzyLevelManager.MaxLevelUnlocked));
			Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevelNumber"));
			Assert.True(GlobalData.isInGameOver);
			Engine.Run(2f);
			Assert.Equal(1, Stats.GetGamePlayed());
			Assert.Equal((int)Scenes.Dotzy, SceneManager.GetActiveScene().buildIndex);
			Assert.False(c.circle1.gameObject.activeSelf);
		}

		[Fact]
		public void WinningALevelInLevelPlayUnlocksTheNext()
		{
			PlayLevel(LevelType.Easy, 3);
			Collect();
			// Easy level 3 needs two collections, so it is not complete after the first.
			Assert.False(LevelManager.IsLevelComplete);
			Collect();

			Assert.True(LevelManager.IsLevelComplete);
			Assert.True(LevelManager.IsLevelUnlocked(new LevelInfo { levelType = LevelType.Easy, levelNumber = 4 }));
		}

		[Fact]
		public void HoldingSpeedsTheSwingUpAndReleaseSetsItBack()
		{
			Play();
			Engine.SetPointer(true, new Vector2(540f, 960f));
			Engine.Run(10 * Engine.FrameTime);
			// Holding raises angularSpeed to 4.5 after ten frames and to a cap of 7.5 after a
			// further second. The release frame sets it to 3.5.
			Assert.Equal(4.5f, c.angularSpeed, 3);
			Engine.Run(1f);
			Assert.Equal(7.5f, c.angularSpeed);
			Engine.SetPointer(false, new Vector2(540f, 960f));
			Engine.Tick();
			Assert.Equal(3.5f, c.angularSpeed);
		}

		[Fact]
		public void TheTimerDrainsAfterTheFirstTapAndRunsOutIntoGameOver()
		{
			Play();
			Engine.Run(2f);
			// Before the first tap the timer stays full, even after 2 s. From the tap, 8.5 s
			// leaves it between 0.45 and 0.5 with the clock tick playing. After 8 s more the level
			// popup is up and play has stopped, and game over follows 1.4 s later.
			Assert.Equal(1f, c.timer.fillAmount);
			Tap();
			Engine.Run(8.5f);
			Assert.InRange(c.timer.fillAmount, 0.45f, 0.5f);
			Assert.Same(DotzySoundClips.Instance.clockTick, SoundManager.Instance.fxSource.lastOneShot);
			Engine.Run(8f);

			Assert.True(DotzyLevelManager.Instance.levelPopup.activeSelf);
			Assert.False(c.timer.gameObject.activeSelf);
			Assert.False(GlobalData.isInGamePlay);
			Engine.Run(1.4f);
			Assert.True(GlobalData.isInGameOver);
			Assert.Equal(1, Stats.GetGamePlayed());
		}

		[Fact]
		public void GemClockAndShieldPickUpsPayATimeAndAShield()
		{
			Play(6);
			GameObject gem = Live("Gem")[0];
			Touch(gem, c.circle2);
			Assert.Equal(1, CurrencyManager.Ruby);

			// No tap has happened, so the timer does not drain. The clock's gain therefore shows
			// exactly: 0.5 + 0.3 = 0.8.
			c.timer.fillAmount = 0.5f;
			Touch(Live("Clock")[0], c.circle2);
			Engine.Run(0.5f);
			Assert.Equal(0.8f, c.timer.fillAmount, 3);

			Touch(Live("ShieldPickup")[0], c.circle2);
			Assert.True(c.shield1.activeSelf && c.shield2.activeSelf);
			Engine.Run(2f);
			// The collected gem compares equal to null, so it has been destroyed, and the second
			// shield stays on circle2.
			Assert.True(gem == null);
			Assert.Equal(c.circle2.position, c.shield2.transform.position);
		}

		[Fact]
		public void AWallReversesTheSwingOncePerTenthOfASecond()
		{
			Play();
			GameObject wall = GameObject.Find("WallLeft");
			float before = c.circle1.eulerAngles.z;
			Touch(wall, c.circle2);
			// Between touches the wall is moved off to x -9 and a frame passes, so the second
			// touch is a fresh contact.
			wall.transform.position = new Vector3(-9f, 0f, 0f);
			Engine.Tick();
			Touch(wall, c.circle2);
			wall.transform.position = new Vector3(-9f, 0f, 0f);
			Engine.Run(0.5f);

			// The change in angle is folded into -180..180. For example, going from 10 to 350
			// gives (340 + 540) % 360 - 180 = -20, a backward swing.
			Assert.True((c.circle1.eulerAngles.z - before + 540f) % 360f - 180f < 0f);
			Assert.Same(DotzySoundClips.Instance.wallHit, SoundManager.Instance.fxSource.lastOneShot);
		}

		[Fact]
		public void ScreenEdgeWallsSitOnTheEdges()
		{
			Play();
			Assert.Equal(-2.8125f, GameObject.Find("WallLeft").transform.position.x, 3);
			Assert.Equal(2.8125f, GameObject.Find("WallRight").transform.position.x, 3);
			Assert.Equal(-5f, GameObject.Find("WallBottom").transform.position.y, 3);
			Assert.Equal(5f, GameObject.Find("WallTop").transform.position.y, 3);
		}

		[Theory]
		[InlineData(false, false, false)]
		[InlineData(true, false, false)]
		[InlineData(false, true, false)]
		[InlineData(false, true, true)]
		public void ASpikeKillsTheSwingingBallUnlessItsShieldTakesTheHit(bool shield, bool moving, bool level)
		{
			if (level)
			{
				PlayLevel(LevelType.Easy, 2);
			}
			else
			{
				Play(2);
			}
			// This local holds the same instance as the static c property and is read once after
			// the run starts.
			CircleManager c = DotzyTests.c;
			c.shield2.SetActive(shield);
			GameObject spike = moving ? DotzyLevelManager.Instance.level.movingSpikes[0].gameObject : c.obs1;
			Touch(spike, c.circle2);
			// Moving the spike away right after contact leaves a single hit to judge.
			spike.transform.position = new Vector3(0f, 20f, 0f);
			Engine.Run(1.2f);

			// With a shield the ball lives, the shield is spent and no game over follows. Without
			// one, the ball is gone and the explosion shows. Only level play asks for the level
			// finish view, and a spike death never completes the level.
			Assert.Equal(shield, c.circle2.gameObject.activeSelf);
			Assert.Equal(!shield, c.explosion.activeSelf);
			Assert.False(c.shield2.activeSelf);
			Assert.Equal(!shield, GlobalData.isInGameOver);
			Assert.Equal(level, GlobalData.isToShowLevelFinishView);
			Assert.False(LevelManager.IsLevelComplete);
		}

		[Fact]
		public void TheTutorialStopsTheSwingOnTheTargetUntilTheTap()
		{
			PlayerPrefs.SetInt("CurrentLevelNumber", 7);
			Host.Load(Scenes.Dotzy);
			Engine.Run(0.1f);
			Stats.IsToShowTutorial();
			// Level 7 is saved, yet the tutorial plays level 1. The swing holds its angle while
			// the tap hand shows, until the tap.
			Assert.True(Host.Click("DotzyTutorial"));
			Engine.Run(1.5f);

			Assert.True(GlobalData.isInTutorial);
			Assert.Equal(1, DotzyLevelManager.LevelNumber);
			Assert.True(c.tapHand.activeSelf);
			float angle = c.circle1.eulerAngles.z;
			Engine.Run(0.5f);
			Assert.Equal(angle, c.circle1.eulerAngles.z);
			Tap();
			Engine.Run(0.5f);
			Assert.False(c.tapHand.activeSelf);
			Assert.False(c.prefabObject.activeSelf);

			// Ending the tutorial returns play to the saved level 7.
			Assert.True(Host.Click("TutorialEnd"));
			Engine.Run(1.2f);
			Assert.Equal(7, PlayerPrefs.GetInt("CurrentLevelNumber"));
			Assert.Equal(1 + 2, c.dotzys.Count);
		}

		[Fact]
		public void BuyingABallPutsItsSkinOnBothBalls()
		{
			Play();
			// Selecting item 3 and raising the purchase event puts sprite dotzy_ball_3 on circle1
			// and on the shadow prefab's circle2. It also stores index 3 in the prefs and in
			// ManagerDotzy.
			PurchaseManager.SelectItem(PurchaseManager.GetPurchaseItemInfos()[3]);
			GameEvents.OnItemPurchased();

			Assert.Equal("dotzy_ball_3", c.circle1.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal("dotzy_ball_3", c.prefabObject.GetComponent<ShadowCircle>().circle2.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(3, PlayerPrefs.GetInt("CURRENT_CHARACTER"));
			Assert.Equal(3, ManagerDotzy.currentBaseIndex);
		}

		[Fact]
		public void SoundButtonClicksAndRestartReloadsTheScene()
		{
			Play();
			CircleManager old = c;
			Assert.True(Host.Click("Restart"));
			// The click sound plays at once. After 1.5 s the reloaded scene has a new
			// CircleManager.
			Assert.Same(SoundManager.Instance.sound_ButtonClick, SoundManager.Instance.fxSource.lastOneShot);
			Engine.Run(1.5f);
			Assert.NotSame(old, c);
			Assert.Equal((int)Scenes.Dotzy, SceneManager.GetActiveScene().buildIndex);
		}

		[Fact]
		public void TheMovingSpikePatrolsBetweenItsPoints()
		{
			Play(2);
			MovingSpike saw = DotzyLevelManager.Instance.level.movingSpikes[0];
			Assert.Equal(StoreSprites.Instance.sawColor[0], saw.GetComponent<SpriteRenderer>().color);
			Engine.Run(0.5f);
			saw.StarMoving();
			// The bounds start inverted at 9 and -9, so the first sample sets both. Over 300
			// frames the extremes reach pos1 and pos2 to one decimal, and y never changes.
			float min = 9f, max = -9f;
			for (int i = 0; i < 300; i++)
			{
				Engine.Tick();
				min = Mathf.Min(min, saw.transform.localPosition.x);
				max = Mathf.Max(max, saw.transform.localPosition.x);
			}
			Assert.Equal(saw.pos1.localPosition.x, min, 1);
			Assert.Equal(saw.pos2.localPosition.x, max, 1);
			Assert.Equal(saw.pos1.localPosition.y, saw.transform.localPosition.y);
		}
	}
}
