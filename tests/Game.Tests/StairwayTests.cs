/*
 * Exercises the Stairway game. Load saves the game mode and loads the scene, and Play and
 * PlayLevel then click through GameFlowTests. Tap presses the screen centre for one frame and
 * releases it the next. RunUntil ticks frames until a condition holds, and TurnAt uses it to wait
 * until the ball is over a box's first stair and then taps. Tests steer through the boxes listed
 * in StairwayStairManager.activeStairs this way. Many tests place rubies, spikes, shields,
 * slowdowns or jump pads on chosen stairs before the first tap, then check the ball's velocity,
 * the score or currency.
 */
using System.Linq;
using Example;
using Stairway;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Stairway through its scene builder: a run starts from the Play button, taps turn the
	/// ball at the corners of the stair boxes the stair manager lays.
	/// </summary>
	public class StairwayTests : GameTest
	{
		static StairwayBall Ball => StairwayBall.Instance;
		/// <summary>
		/// Indexes follow the order of activeStairs, so after a box is recycled Box(0) refers to a
		/// different box.
		/// </summary>
		static StairwayStairBox Box(int i) => StairwayStairManager.Instance.activeStairs[i].GetComponent<StairwayStairBox>();
		/// <summary>
		/// In level mode this text counts down; the level tests read "3", "2" and "0" from it.
		/// </summary>
		static string Countdown => InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>().score.text;

		static void Load(bool tutorial = false)
		{
			GameModeManager.SaveGameMode(GameMode.STAIRWAY);
			if (!tutorial)
			{
				// The call is skipped only when a tutorial is wanted, which
				// TheTutorialStopsAtEachCornerForATap relies on.
				Stats.IsToShowTutorial();
			}
			Host.Load(Scenes.Stairway);
			// Half a second of frames lets the scene lay its boxes before any click.
			Engine.Run(0.5f);
		}

		static void Play(bool tutorial = false)
		{
			Load(tutorial);
			GameFlowTests.Click("Play");
		}

		static void PlayLevel()
		{
			Load();
			GameFlowTests.Click("LevelSelect");
			GameFlowTests.Click("Easy1");
		}

		static void Tap()
		{
			// A fixed point is used, since a turn only needs a tap and not a position.
			Vector2 centre = new Vector2(540f, 960f);
			Engine.SetPointer(true, centre);
			Engine.Tick();
			Engine.SetPointer(false, centre);
			Engine.Tick();
		}

		/// <summary>
		/// Runs until the ball is on the middle lane of a box's corner stair, then taps.
		/// </summary>
		static void TurnAt(StairwayStairBox box)
		{
			// Flat drops height, so only the horizontal distance to the first stair counts; the
			// ball must come within 0.25 inside 6 s.
			RunUntil(() => Flat(Ball._transform.position - box.stairs[0].transform.position).magnitude < 0.25f, 6f);
			Tap();
		}

		static void RunUntil(System.Func<bool> done, float seconds)
		{
			// seconds times 60 frames, so 6 s is at most 360 ticks. Unlike SwingDwing's version
			// this does not assert, so callers check the outcome themselves.
			for (int i = 0; i < seconds * 60f && !done(); i++)
			{
				Engine.Tick();
			}
		}

		static Vector3 Flat(Vector3 v)
		{
			return new Vector3(v.x, 0f, v.z);
		}

		[Fact]
		public void PlayDressesTheBallInTheSelectedCharacter()
		{
			Load();
			PurchaseManager.SelectItem(Characters.Items(GameMode.STAIRWAY)[5]);
			GameFlowTests.Click("Play");

			StairwayItemInfo item = Characters.Items(GameMode.STAIRWAY)[5].item.GetComponent<StairwayItemInfo>();
			Assert.Same(item.bodyMesh, Ball.meshFilter.mesh);
			Assert.Equal(1.15f, Ball.sphereCollider.radius);
			Assert.Same(Ball._transform, Ball.ballEffect.transform.parent);
			Assert.Same(StairwayEffectManager.Instance.transform, StairwayEffectManager.Instance.destroyEffect.transform.parent);
		}

		[Fact]
		public void TapsTurnAtTheCornersAndScoreOncePerBox()
		{
			Play();
			Tap();
			Tap();
			// The opening tap and one more score just 1, and the starting speed lies in 110 to
			// 119.
			Assert.Equal(1, ScoreManager.Score);
			Assert.InRange(Ball.speed, 110, 119);

			TurnAt(Box(1));
			Engine.Run(0.1f);

			Assert.Equal(2, ScoreManager.Score);
			// After the turn the camera follows box 1's center.
			Assert.Same(Box(1).center.transform, StairwayCameraFollow.Instance.target);
			Assert.True(Ball.rb.velocity.z > 2f);
		}

		[Fact]
		public void ABoxTurnedAboutReadsItsHeadingForTheTap()
		{
			Load();
			// A yaw of -180 reads back as 179.99998.
			Box(0).transform.rotation = Quaternion.Euler(0f, -180f, 0f);
			GameFlowTests.Click("Play");
			Tap();
			Engine.Run(0.1f);

			Assert.True(Ball.rb.velocity.x > 2f);
		}

		[Fact]
		public void TheEndlessPathChainsDecoratesAndRecyclesBoxes()
		{
			Play();
			StairwayStairManager manager = StairwayStairManager.Instance;
			// A fresh run lays boxes numbered 1 to 4.
			Assert.Equal(Enumerable.Range(1, 4), manager.activeStairs.Select(b => b.GetComponent<StairwayStairBox>().stairBoxNumber));
			for (int i = 1; i < 4; i++)
			{
				StairwayStairBox last = Box(i - 1);
				// Each box ends L back and H down per stair in its own space; for n stairs that is
				// (-L n, -H n, 0), and the next box must start there within 0.01.
				Vector3 end = last.transform.TransformPoint(new Vector3(-StairwayScene.L * last.stairs.Length, -StairwayScene.H * last.stairs.Length, 0f));
				Assert.True((Box(i).transform.position - end).magnitude < 0.01f);
				// Consecutive boxes face different ways, judged by whether forward.z exceeds 0.5.
				Assert.NotEqual(Box(i).transform.forward.z > 0.5f, last.transform.forward.z > 0.5f);
			}

			Tap();
			TurnAt(Box(1));
			TurnAt(Box(2));
			// After two turns the first box is recycled: four boxes stay active and the newest one
			// is number 5.
			RunUntil(() => Box(0).stairBoxNumber > 1, 4f);

			Assert.Equal(4, manager.activeStairs.Count);
			Assert.True(Box(0).stairBoxNumber > 1);
			Assert.Equal(5, manager.lastSpawnedStairBox.stairBoxNumber);
		}

		[Fact]
		public void SpikesKeepOffTheRubyLane()
		{
			Play();
			StairwayStairBox box = Box(1);
			// With the frequency at 1, SetDiamondStatus is expected to place a ruby in this box.
			box.MAX_FREQUENCY_TO_SHOW_DIAMOND = 1;
			box.SetDiamondStatus();
			Engine.Run(0.2f);

			int ruby = box.DIAMOND_COLUMN_INDEX;
			// On every stair with obstacles, the ruby's lane has no spike collider while at least
			// one other lane does.
			foreach (StairwayStair stair in box.stairs.Where(s => s.obstacles != null))
			{
				Assert.True(stair.ruby.rubies[ruby].activeInHierarchy);
				Assert.False(stair.obstacles.colliders[ruby].activeSelf);
				Assert.Contains(stair.obstacles.colliders, c => c.activeSelf);
			}
		}

		[Fact]
		public void EveryStartLeavesTheFirstBoxPassableAndDecoratesTheNext()
		{
			int rubies = 0;
			// Placement varies between starts, so ten runs are summed and only a total above zero
			// is required.
			for (int i = 0; i < 10; i++)
			{
				Play();
				Engine.Run(0.2f);
				// The middle lane of the first box never has an active spike.
				Assert.DoesNotContain(Box(0).stairs.Where(s => s.obstacles != null), s => s.obstacles.colliders[1].activeSelf);
				rubies += Enumerable.Range(1, 3).Sum(b => Box(b).stairs.Count(s => s.ruby != null && s.ruby.rubies.Any(r => r.activeInHierarchy)));
			}
			Assert.True(rubies > 0);
		}

		[Fact]
		public void ARubyOnTheLaneIsCollectedAndPaidAtTheEnd()
		{
			Play();
			StairwayStair stair = Box(0).stairs[1];
			stair.ruby.gameObject.SetActive(true);
			stair.ruby.ShowRuby(1);
			// The second argument is the ruby's lane, which the spikes keep off; here it matches
			// the ruby shown in lane 1.
			stair.obstacles.Active(true, 1);

			Tap();
			RunUntil(() => CurrencyManager.Ruby > 0, 2f);
			Assert.True(stair.ruby.rubies[1].GetComponent<StairwayRubyCollider>().isTaken);

			// The ruby is counted for the run at once and added to the balance when the run ends.
			RunUntil(() => !GlobalData.isInGamePlay, 8f);
			Assert.Equal(1, CurrencyManager.Ruby);
			Assert.Equal(1, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
		}

		[Fact]
		public void AShieldTakesOneSpikeInsteadOfTheRun()
		{
			Play();
			// A shield sits in the middle lane of the first box's last stair, and box 1's first
			// spiked stair gets spikes around lane 0.
			Box(0).stairs.Last().shield.shields[1].SetActive(true);
			Box(1).stairs[1].obstacles.Active(true, 0);

			Tap();
			// Taking the shield also turns on box 1's railing.
			RunUntil(() => Ball.isShieldActive, 4f);
			Assert.True(Ball.shieldObject.activeSelf && Box(1).railing.gameObject.activeSelf);

			TurnAt(Box(1));
			RunUntil(() => !Ball.isShieldActive, 2f);
			Assert.True(GlobalData.isInGamePlay);
			Assert.False(Box(1).railing.gameObject.activeSelf);
			// The shield is used up on stair 2, where it stood in for a spike hit.
			Assert.Equal(2, StairwayShieldInfo.Instance.shieldDeactiveStairNumber);
		}

		[Fact]
		public void AShieldedBallMissingTheTurnIsTurnedByTheRailing()
		{
			Play();
			// A jump box laid again from the pool: its OnEnable turns its faded stairs back on.
			GameObject pooled = Object.Instantiate(StairwayStairManager.Instance.stairBoxPrefabs[4]);
			pooled.SetActive(true);
			pooled.GetComponent<StairwayStairBox>().stairs[1].gameObject.SetActive(false);
			pooled.SetActive(false);
			pooled.SetActive(true);
			pooled.SetActive(false);
			Box(0).stairs.Last().shield.shields[1].SetActive(true);
			// The railing turns the ball into box 1's left lane: spikes there only on the stair it clears.
			foreach (StairwayStair stair in Box(1).stairs.Where(s => s.obstacles != null))
			{
				stair.obstacles.Active(true, 0);
			}
			Box(1).stairs[2].obstacles.Active(false, 0);

			Tap();
			// Score 2 marks the turn the railing made without a tap.
			RunUntil(() => ScoreManager.Score == 2, 6f);
			Engine.Run(0.1f);

			Assert.Equal(2, ScoreManager.Score);
			Assert.False(Ball.isShieldActive);
			Assert.True(Ball.rb.velocity.z > 2f);
			// The ball must get below stair 2 of box 1 with the run still going.
			RunUntil(() => Ball._transform.position.y < Box(1).stairs[2].transform.position.y, 4f);
			Assert.True(GlobalData.isInGamePlay);
		}

		[Fact]
		public void ASlowdownSlowsTheNextTurn()
		{
			Play();
			StairwayStair last = Box(0).stairs.Last();
			last.slowdown.slowdowns[1].SetActive(true);
			// Obstacles keep off lane 1, so the slowdown in the middle lane is reachable.
			last.obstacles.Active(true, 1);

			Tap();
			RunUntil(() => StairwaySlowdownInfo.Instance.isInSlowdown, 4f);
			Engine.Run(0.5f);
			// Half a second into the slowdown the multiplier lies in 0.9 to 0.96.
			Assert.InRange(StairwaySlowdownInfo.Instance.slowdownMultiplier, 0.9f, 0.96f);
			TurnAt(Box(1));

			// After the turn the speed falls below the starting 110 to 119.
			Assert.InRange(Ball.speed, 70, 109);
			RunUntil(() => StairwaySlowdownInfo.Instance.isInSpeedup, 3f);
			// During the speed-up that follows, the multiplier lies in 0.7 to 0.75.
			Assert.InRange(StairwaySlowdownInfo.Instance.slowdownMultiplier, 0.7f, 0.75f);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void AJumpPadCarriesTheBallOverTheGap(bool withPad)
		{
			Play();
			// The first box is hidden and a copy of the jump box prefab stands in for it.
			Box(0).gameObject.SetActive(false);
			GameObject box = Object.Instantiate(StairwayStairManager.Instance.stairBoxPrefabs[3]);
			box.SetActive(true);
			StairwayStairBox jumpBox = box.GetComponent<StairwayStairBox>();
			for (int c = 0; c < 3; c++)
			{
				// A pad is placed only in the middle lane, and only when withPad is true.
				jumpBox.stairs[2].jump.jumps[c].SetActive(withPad && c == 1);
			}
			// A ruby on the left puts spikes in the middle lane, on every stair of the box that has them.
			foreach (StairwayStair stair in jumpBox.stairs.Where(s => s.obstacles != null))
			{
				stair.obstacles.Active(true, 0);
			}
			Engine.Run(0.1f);

			Tap();
			// The wait ends once the ball is past x -8.5 or its collider has been turned off.
			RunUntil(() => Ball._transform.position.x < -8.5f || !Ball.sphereCollider.enabled, 5f);

			// With a pad the ball keeps its collider and the run and has gravity off; without one
			// it falls under gravity.
			Assert.Equal(withPad, Ball.sphereCollider.enabled && GlobalData.isInGamePlay);
			Assert.Equal(!withPad, Ball.rb.useGravity);
		}

		[Fact]
		public void MissingATurnEndsTheRunAndSavesTheScore()
		{
			Play();
			Tap();
			RunUntil(() => !GlobalData.isInGamePlay, 8f);
			// 2.5 s after the end gives the flow time to save the score and open the menu.
			Engine.Run(2.5f);

			Assert.Equal(1, PlayerPrefs.GetInt(CONSTANT.KEY_HS_STAIRWAY));
			Assert.Equal(1, Stats.GetGamePlayed());
			Assert.False(GlobalData.isInGamePlay);
			Assert.True(InternalViewManager.Instance.menuView.canvas.gameObject.activeSelf);
		}

		[Fact]
		public void ALevelIsBuiltWhereTheBallStandsWithACountdown()
		{
			PlayLevel();
			StairwayStairManager manager = StairwayStairManager.Instance;
			// A level lays seven boxes with four inactive; the fifth box sits at the origin and
			// the countdown starts at 3.
			Assert.Equal(7, manager.activeStairs.Count);
			Assert.Equal(4, manager.activeStairs.Count(b => !b.activeSelf));
			Assert.Equal(Vector3.zero, Box(4).transform.position);
			Assert.Equal("3", Countdown);

			Tap();
			Assert.Equal("2", Countdown);
		}

		[Fact]
		public void ReachingTheGoalCompletesTheLevel()
		{
			PlayLevel();
			Tap();
			// The opening tap and two turns bring the countdown to 0.
			TurnAt(Box(5));
			TurnAt(Box(6));
			Assert.Equal("0", Countdown);
			RunUntil(() => InternalViewManager.Instance.levelView.isLevelFinishViewOpen, 8f);

			Assert.True(LevelManager.IsLevelUnlocked(new LevelInfo { levelNumber = 2, levelType = LevelType.Easy }));
			Assert.True(InternalViewManager.Instance.levelView.isLevelFinishViewOpen);
			Assert.True(CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby) > 0);
		}

		[Fact]
		public void FallingOffFailsTheLevel()
		{
			PlayLevel();
			// Only the opening tap, so the ball misses the next corner and falls.
			Tap();
			RunUntil(() => InternalViewManager.Instance.levelView.isLevelFinishViewOpen, 8f);

			Assert.False(LevelManager.IsLevelComplete);
			Assert.False(LevelManager.IsLevelUnlocked(new LevelInfo { levelNumber = 2, levelType = LevelType.Easy }));
			Assert.True(InternalViewManager.Instance.levelView.isLevelFinishViewOpen);
		}

		[Fact]
		public void TheTutorialStopsAtEachCornerForATap()
		{
			Play(true);
			GameObject hand = InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject;
			Assert.True(GlobalData.isInTutorial && hand.activeSelf);

			Tap();
			Assert.False(hand.activeSelf);
			// The hand must come back at the next corner with no score, the ball within 0.5 of box
			// 1's first stair.
			RunUntil(() => hand.activeSelf, 6f);

			Assert.True(hand.activeSelf);
			Assert.Equal(0, ScoreManager.Score);
			Assert.True(Flat(Ball._transform.position - Box(1).stairs[0].transform.position).magnitude < 0.5f);
		}

		[Theory]
		[InlineData(0, 110, 119)]
		[InlineData(30, 120, 129)]
		[InlineData(300, 150, 154)]
		public void EndlessSpeedRisesWithTheBestScore(int highScore, int low, int high)
		{
			PlayerPrefs.SetInt(CONSTANT.KEY_HS_STAIRWAY, highScore);
			Play();
			// Difficulty is read again after Play; scores of 0, 30 and 300 give speeds of 110 to
			// 119, 120 to 129 and 150 to 154.
			StairwayDifficulty.GetDifficulty();
			Assert.InRange(Ball.speed, low, high);
		}

		[Fact]
		public void TheRunEndsOnceThoughTheBallStaysBelowTheScreen()
		{
			Play();
			StairwayManage.Instance.DoGameOver();
			// A second call must not count another game played.
			StairwayManage.Instance.DoGameOver();
			Assert.Equal(1, Stats.GetGamePlayed());
		}
	}
}
