/*
 * Drives the Dropple scene through the shared Host and Engine frame loop. Each test stores a game
 * mode, optionally marks the tutorial as seen, loads the scene and presses Play. It then stops the
 * moving stair by placing its body and tapping, and checks what the game's singletons report about
 * score, currency, mode and difficulty. The tests call Load, then Play, then Tap, because Tap
 * works on the stair manager's current moving stair. Stairs and Ball are read again on every
 * access, so after a scene reload they name the new scene's objects rather than ones a test
 * captured earlier.
 */
using Dropple;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	public class DroppleTests : GameTest
	{
		/// <summary>
		/// Not cached, so after a reload (as in the miss test) these return the rebuilt manager and
		/// ball; Ball is the first entry of the ball manager's list.
		/// </summary>
		static DroppleStairManager Stairs => DroppleStairManager.Instance;
		static DroppleBall Ball => DroppleBallManager.Instance.balls[0];

		/// <summary>
		/// The mode is stored before the scene loads, so the scene starts in that mode.
		/// </summary>
		static void Load(DroppleGameMode mode = DroppleGameMode.CLASSIC, bool tutorialShown = true)
		{
			DroppleGameModeManager.SetGameMode(mode);
			if (tutorialShown)
			{
				// The tutorial test passes false and leaves this pref unset, which makes Play open
				// the tutorial.
				PlayerPrefs.SetInt("dropple_key_tutorial_shown", 1);
			}
			Host.Load(Scenes.Dropple);
			// 0.1 s of frames lets the scene's start-up run before the test reads it.
			Engine.Run(0.1f);
		}

		/// <summary>
		/// Fails the test when no Play button is found; 0.6 s lets the run begin before any tap.
		/// </summary>
		static void Play()
		{
			Assert.True(Host.Click("Play"));
			Engine.Run(0.6f);
		}

		/// <summary>
		/// Puts the moving stair under the balls' path (or at z) and taps.
		/// </summary>
		static DroppleStair Tap(float z = 0f)
		{
			// Captured before tapping because the tap makes another stair the active one; the
			// returned reference is the stair that was stopped.
			DroppleStair stair = Stairs.lastActiveStair;
			// Only the body moves, in local space: z 0 keeps it under the ball's path, and other z
			// values shift it off along z.
			stair.Body.transform.localPosition = new Vector3(0f, 0f, z);
			// Down and up are on separate ticks, so the game sees one pressed frame and then a
			// released frame at the same point.
			Engine.SetPointer(true, new Vector2(540f, 960f));
			Engine.Tick();
			Engine.SetPointer(false, new Vector2(540f, 960f));
			Engine.Tick();
			return stair;
		}

		[Fact]
		public void ModeButtonStoresTheModeAndReloadsTheScene()
		{
			Load();
			// Held to show the scene was rebuilt: after the reload Stairs names a different
			// instance.
			DroppleStairManager before = Stairs;
			Assert.True(Host.Click("Flip"));
			// 2 s covers the button's scene reload.
			Engine.Run(2f);
			Assert.Equal(DroppleGameMode.FLIP, DroppleGameModeManager.DROPPLE_GAME_MODE);
			Assert.Equal((int)Scenes.Dropple, SceneManager.GetActiveScene().buildIndex);
			Assert.NotSame(before, Stairs);
		}

		[Fact]
		public void PlayDressesTheBallsInTheSelectedCharacter()
		{
			Load();
			// The mesh from before Play is kept so the test can show Play destroyed it.
			GameObject mesh = Ball.ballMesh;
			Play();
			// A destroyed Unity object converts to false, which Assert.False checks.
			Assert.False(mesh);
			// The replacement mesh sits under the ball's box collider.
			Assert.Same(Ball.boxCollider.transform, Ball.ballMesh.transform.parent);
			Assert.Equal("dropple_char0_jump", DroppleSoundClips.Instance.jumpSound.name);
			Assert.Equal("DestroyEffect(Clone)", DroppleEffectManager.Instance.destroyEffect.name);
		}

		[Fact]
		public void PlayStartsTheIdleHopOnTheRootUntilTheFirstTap()
		{
			Load();
			Play();
			// With no tap, after 1.5 s the ball has hopped but is still on the first node of the
			// first stair box, the score is 0, and the box's second stair is moving.
			Engine.Run(1.5f);
			Assert.True(DroppleBallManager.Instance.isJumped);
			Assert.Same(Stairs.firstStairBox.stairInfos[0].node, DroppleGamePlay.Instance.currentNode);
			Assert.Equal(0, ScoreManager.Score);
			Assert.True(Stairs.firstStairBox.stairInfos[1].isToMove);
		}

		[Fact]
		public void TapFreezesTheMovingStairAndStartsTheNext()
		{
			Load();
			Play();
			DroppleStair stair = Tap();
			// One tap freezes the stair, records it as the last fixed one, and makes the stair on
			// its node's next node active and moving.
			Assert.False(stair.isToMove);
			Assert.Same(stair, Stairs.lastFixedStair);
			// The next stair is reached through the node chain, not found by search.
			Assert.Same(stair.node.nextNode.stair, Stairs.lastActiveStair);
			Assert.True(Stairs.lastActiveStair.isToMove && Stairs.lastActiveStair.Body.activeSelf);
		}

		[Fact]
		public void LandingScoresOneHopsOnAndTheCameraFollows()
		{
			Load();
			Play();
			DroppleStair stair = Tap();
			// Ticks until the camera targets the tapped stair, capped at 200 so a miss fails the
			// assertion below instead of looping forever.
			for (int i = 0; i < 200 && DroppleCameraFollow.Instance.target != stair._transform; i++)
			{
				Engine.Tick();
			}
			Assert.Same(stair._transform, DroppleCameraFollow.Instance.target);
			Assert.True(Ball.isOnFloor);
			// Landing gives 1 point. Within 0.2 s the test expects a second point, with the
			// current node moved on to the next node.
			Assert.Equal(1, ScoreManager.Score);
			// No game over is expected while the ball keeps landing.
			Engine.Run(0.2f);
			Assert.Equal(2, ScoreManager.Score);
			Assert.Same(stair.node.nextNode, DroppleGamePlay.Instance.currentNode);
			Assert.False(GlobalData.isInGameOver);
		}

		[Fact]
		public void AMissEndsTheRunSavesTheScoreAndPaysTheRubies()
		{
			Load();
			Play();
			// A ruby is shown at the first stair before the miss, so that after game over the
			// balance of 1 shows it was paid along with the high score of 1.
			Stairs.firstStairBox.stairInfos[0].ruby.gameObject.SetActive(true);
			// At z 0.95 the stair is off the ball's path, so the ball falls.
			Tap(0.95f);
			Engine.Run(2.5f);
			DroppleBall ball = Ball;
			Assert.True(ball.isFallen);
			Assert.True(GlobalData.isInGameOver);
			Assert.Equal(1, ScoreManager.GetHighScore());
			Assert.Equal(1, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
			// A second DoGameOver leaves the balance at 1, so the run's rubies are paid once.
			DroppleManage.Instance.DoGameOver();
			Assert.Equal(1, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
			// By 3 s later the scene has reloaded, so Ball returns a different object than the one
			// held.
			Engine.Run(3f);
			Assert.NotSame(ball, Ball);
		}

		[Fact]
		public void LandingOnAStairStillMovingDropsEveryStair()
		{
			Load();
			Play();
			Tap();
			// After the first tap this is the next stair, still moving.
			DroppleStair moving = Stairs.lastActiveStair;
			DroppleRuby ruby = Stairs.firstStairBox.stairInfos[0].ruby;
			ruby.gameObject.SetActive(true);
			for (int i = 0; i < 300 && !GlobalData.isInGameOver; i++)
			{
				// The stair is pinned under the ball each tick so the ball lands on it while it is
				// still moving; the loop is capped at 300 ticks.
				moving.Body.transform.localPosition = Vector3.zero;
				Engine.Tick();
			}
			Assert.True(GlobalData.isInGameOver);
			// On this game over the moving stair, the first stair and the ruby all fall under
			// gravity.
			Assert.True(moving.rb.useGravity && !moving.rb.isKinematic);
			Assert.True(Stairs.firstStairBox.stairInfos[0].rb.useGravity);
			Assert.True(ruby.GetComponent<Rigidbody>().useGravity);
		}

		/// <summary>
		/// The layer matrix lets the ball meet rubies but not the land layer.
		/// </summary>
		[Theory]
		[InlineData(10, 1)]
		[InlineData(14, 0)]
		public void ARubyOnTheLandingStairIsCollected(int layer, int rubies)
		{
			Load();
			Play();
			DroppleStair stair = Tap();
			stair.ruby.gameObject.SetActive(true);
			// Puts the ruby's collider on the given layer. At 10 the ruby is taken (hidden,
			// balance 1); at 14 the ball passes it by (still shown, balance 0).
			stair.ruby.GetComponentInChildren<DroppleRubyCollider>().gameObject.layer = layer;
			Engine.Run(2f);
			// The ruby stays active exactly when none were counted.
			Assert.Equal(rubies == 0, stair.ruby.gameObject.activeSelf);
			Assert.Equal(rubies, CurrencyManager.Ruby);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ASpikeKillsEveryBallInSpikeMode(bool godMode)
		{
			Load(DroppleGameMode.SPIKE);
			Play();
			// Set after Play; the spike hides the ball and marks it deadBySpike either way, but
			// only without god mode does the run end.
			DroppleGamePlay.Instance.GOD_MOD_ACTIVE = godMode;
			DroppleStair stair = Tap();
			// Switches on the second of the stair's obstacle colliders under the ball.
			stair.obstacles.colliders[1].SetActive(true);
			Engine.Run(2f);
			Assert.False(Ball.gameObject.activeSelf);
			Assert.True(Ball.deadBySpike);
			Assert.Equal(!godMode, GlobalData.isInGameOver);
		}

		[Fact]
		public void TheLevelPlaysInItsOwnModeEndsAtItsTargetStairAndCompletes()
		{
			Load(DroppleGameMode.SLASH);
			// Starting the level switches the stored mode to CLASSIC although the scene was loaded
			// in SLASH.
			LevelManager.LevelPlay(new LevelInfo { levelNumber = 1, levelType = LevelType.Easy });
			Engine.Run(2f);
			Assert.Equal(DroppleGameMode.CLASSIC, DroppleGameModeManager.DROPPLE_GAME_MODE);
			// Ten taps reach the level's last stair, whose node has no next node.
			for (int i = 0; i < 10; i++)
			{
				Tap();
			}
			Assert.Null(Stairs.lastFixedStair.node.nextNode);
			Assert.True(Stairs.levelComplete.gameObject.activeSelf);
			// The completion marker is placed at the last fixed stair's node.
			Assert.Equal(Stairs.lastFixedStair.node.transform.position, Stairs.levelComplete.transform.position);

			// The trigger is delivered by message, with the marker's collider as argument, instead
			// of waiting for physics to raise it.
			Ball.gameObject.SendMessage("OnTriggerEnter", Stairs.levelComplete.GetComponent<Collider>());
			Engine.Run(3f);
			Assert.True(LevelManager.IsLevelComplete);
			Assert.True(GlobalData.isToShowLevelFinishView);
		}

		[Fact]
		public void TheTutorialOpensATapWindowAndHopsOnlyAfterATap()
		{
			// tutorialShown false leaves the pref unset, so Play starts the tutorial.
			Load(DroppleGameMode.CLASSIC, false);
			Play();
			Assert.True(GlobalData.isInTutorial);
			GameObject hand = InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject;
			DroppleStair stair = Stairs.lastActiveStair;
			// At z 0.5 the stair is away from the ball's path; for 1.5 s the ball stays on the
			// first node.
			stair.Body.transform.localPosition = new Vector3(0f, 0f, 0.5f);
			Engine.Run(1.5f);
			Assert.Same(Stairs.firstStairBox.stairInfos[0].node, DroppleGamePlay.Instance.currentNode);

			// At z 0.05 one tick is enough for the hand hint to show and tapping to be allowed.
			stair.Body.transform.localPosition = new Vector3(0f, 0f, 0.05f);
			Engine.Tick();
			Assert.True(hand.activeSelf && DroppleGamePlay.Instance.isAvailableToTap);
			// The tap records this stair's node as the tutorial node. The ball then lands on the
			// stair and the next stair starts moving, while the score stays 0.
			Tap(0.05f);
			Assert.Same(stair.node, DroppleGamePlay.Instance.tutorialNode);
			Engine.Run(2.5f);
			Assert.Same(stair._transform, DroppleCameraFollow.Instance.target);
			Assert.True(Stairs.lastActiveStair.isToMove && Stairs.lastActiveStair != stair);
			Assert.Equal(0, ScoreManager.Score);
		}

		[Theory]
		[InlineData(DroppleGameMode.CLASSIC, 10, 0.8f)]
		[InlineData(DroppleGameMode.ONE_CHANCE, 10, 0.55f)]
		public void TheHopShortensAtScoreSteps(DroppleGameMode mode, int score, float jump)
		{
			Load(mode);
			// One tick after setting score 10 the difficulty has updated: the CLASSIC jump
			// duration is 0.8 and the separate ONE_CHANCE duration 0.55.
			ScoreManager.SetScore(score);
			Engine.Tick();
			// Only the field for the loaded mode is compared.
			Assert.Equal(jump, mode == DroppleGameMode.ONE_CHANCE ? DroppleDifficulty.ONE_CHANCE_BALL_JUMP_DURATION : DroppleDifficulty.BALL_JUMP_DURATION);
		}

		[Fact]
		public void ARevivalResumesAtTheDifficultyOfTheLostRun()
		{
			Load();
			Play();
			// The tick at 20 applies that score's difficulty; 25 is set with no tick before game
			// over.
			ScoreManager.SetScore(20);
			Engine.Tick();
			ScoreManager.SetScore(25);
			// After game over the jump duration is back at 1.
			DroppleManage.Instance.DoGameOver();
			Engine.Run(2f);
			Assert.Equal(1f, DroppleDifficulty.BALL_JUMP_DURATION);

			// After revival the jump duration is 0.7 and the maximum stair move 0.5, the values
			// the test expects from the lost run.
			GameManager.RevivalGamePlay();
			Engine.Tick();
			Assert.Equal(0.7f, DroppleDifficulty.BALL_JUMP_DURATION);
			Assert.Equal(0.5f, DroppleDifficulty.MAX_STAIR_MOVE_DURATION);
		}

		[Theory]
		[InlineData(0.3f, 0.7f, 0)]
		[InlineData(0.05f, 1f, 1)]
		public void SlashTrimsTheOverhangOrCountsACombo(float z, float width, int combo)
		{
			Load(DroppleGameMode.SLASH);
			Play();
			// At z 0.3 the stair overhangs: its z scale becomes 0.7 (1 minus 0.3), no combo,
			// rubble shown. At z 0.05 the width stays 1, the combo is 1 and there is no rubble.
			DroppleStair stair = Tap(z);
			Assert.Equal(width, stair.Body.transform.localScale.z, 3);
			Assert.Equal(combo, DroppleGamePlay.Instance.combo);
			Assert.Equal(combo == 0, stair.rubble.gameObject.activeSelf);
		}

		[Fact]
		public void AStopNearTheFixedStairGlidesOntoIt()
		{
			Load();
			Play();
			DroppleStair stair = Stairs.lastActiveStair;
			// Direction 1 with a stop at -0.15 leaves the stair just short of the fixed one.
			stair.moveDirection = 1f;
			DroppleStair tapped = Tap(-0.15f);
			Engine.Run(0.3f);
			// After 0.3 s it has slid to z 0 and a bonus score is showing.
			Assert.Equal(0f, tapped.Body.transform.localPosition.z, 3);
			Assert.Contains(DroppleBonusScoreHandler.Instance.bonusScores, b => b.IsActive());
		}

		[Theory]
		[InlineData(20f, true, false)]
		[InlineData(90f, false, true)]
		public void FlipMatchesOnlyNearLevel(float angle, bool match, bool fastFall)
		{
			Load(DroppleGameMode.FLIP);
			Play();
			DroppleStair stair = Stairs.lastActiveStair;
			// Rotation 0 with a z tilt of 20 degrees counts as a match; 90 is no match and sets
			// the fast-fall flag.
			stair.rotation = 0f;
			stair.Body.transform.localEulerAngles = new Vector3(0f, 0f, angle);
			Tap();
			Assert.Equal(match, stair.match);
			// isFastFallBall is a static on the ball manager, read after the tap.
			Assert.Equal(fastFall, DroppleBallManager.isFastFallBall);
		}

		[Fact]
		public void FlipTakesALevelStairAsLevelWhateverTheBallsTurn()
		{
			Load(DroppleGameMode.FLIP);
			Play();
			// The ball is turned 30 degrees while the stair is level.
			Ball.ballTransform.rotation = Quaternion.Euler(0f, 0f, 30f);
			DroppleStair stair = Stairs.lastActiveStair;
			stair.rotation = 0f;
			stair.Body.transform.localEulerAngles = Vector3.zero;
			Tap();
			// The camera still reaches the stair within the 200-tick cap, so the ball's turn does
			// not stop the landing.
			for (int i = 0; i < 200 && DroppleCameraFollow.Instance.target != stair._transform; i++)
			{
				Engine.Tick();
			}
			Assert.Same(stair._transform, DroppleCameraFollow.Instance.target);
		}

		[Fact]
		public void AWaveStopJustShortOfLevelShiftsTheNextNode()
		{
			Load(DroppleGameMode.WAVE);
			Play();
			DroppleStair stair = Stairs.lastActiveStair;
			stair.rotation = 0f;
			// An x tilt of 340 degrees (20 short of a full turn) still matches.
			stair.Body.transform.localEulerAngles = new Vector3(340f, 0f, 0f);
			Tap();
			Assert.True(stair.match);
			// Only the next node is shifted, to z -0.25; the node after it stays at 0.
			Assert.Equal(-0.25f, stair.node.nextNode.transform.localPosition.z, 3);
			Assert.Equal(0f, stair.node.nextNode.nextNode.transform.localPosition.z, 3);
		}
	}
}
