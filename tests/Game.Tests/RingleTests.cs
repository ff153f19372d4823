/*
 * Drives the Ringle game through the scene host and the frame loop, then checks the game's
 * singletons after simulated taps. Play loads the scene and clicks the in-game Play button. Tap
 * projects a slice's world position through the follow camera and presses and releases there.
 * PillerOf and Lit choose the target slice in the current ball's pillar, and AutoPlay repeats that
 * choice while the first ball falls. Tests share PlayerPrefs, static difficulty fields and
 * singletons such as ScoreManager. Each test therefore starts by loading the scene, and the level
 * tests go through Level instead of Play.
 */
using System.Linq;
using Example;
using Ringle;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class RingleTests : GameTest
	{
		/// <summary>
		/// Always the first entry of playerScripts; tests about extra balls read playerScripts[1]
		/// and playerObjects directly.
		/// </summary>
		static RinglePlayer Ball => RinglePlayerManager.instance.playerScripts[0];
		/// <summary>
		/// The rig's height is how far the view has climbed, and tests use it to bound the expected
		/// score.
		/// </summary>
		static Transform Rig => RingleCameraFollow.instance.camComponents;

		/// <summary>
		/// Loads the scene and presses the in-game Play button (the tutorial only when asked).
		/// </summary>
		static void Play(bool tutorial = false)
		{
			// The tutorial-shown key is written only when no tutorial is wanted; with tutorial
			// true the stored value is left as it is.
			if (!tutorial)
			{
				PlayerPrefs.SetInt("ringle_key_tutorial_shown", 1);
			}
			Host.Load(Scenes.Ringle);
			// A short run before the click lets the freshly loaded scene start up; the assertion
			// fails the test when Host.Click reports no click.
			Engine.Run(0.1f);
			Assert.True(Host.Click("Play"));
			// Gives the start of the run 0.6 s to play out before tests read positions or flags.
			Engine.Run(0.6f);
		}

		/// <summary>
		/// Left and Right map to their own pillars; any other BallPosition falls through to the
		/// middle pillar.
		/// </summary>
		static RinglePiller PillerOf(RinglePlayer ball) => ball.ballPosition == BallPosition.Left ? RinglePillerManager.Instance.leftPiller
			: ball.ballPosition == BallPosition.Right ? RinglePillerManager.Instance.rightPiller : RinglePillerManager.Instance.midPiller;

		/// <summary>
		/// Taps the slice on the screen where the ball's camera shows it.
		/// </summary>
		static void Tap(RingleSlice slice)
		{
			// WorldToScreenPoint returns pixels in x and y with depth in z, so only x and y become
			// the pointer position.
			Vector3 screen = RingleCameraFollow.instance.cam.WorldToScreenPoint(slice._transform.position);
			Engine.SetPointer(true, new Vector2(screen.x, screen.y));
			// Press and release each get their own tick, so input code sees a frame with the
			// pointer down and then one with it up.
			Engine.Tick();
			Engine.SetPointer(false, new Vector2(screen.x, screen.y));
			Engine.Tick();
		}

		/// <summary>
		/// The highest lit slice below the ball in its pillar that is not out yet, or null.
		/// </summary>
		static RingleSlice Lit(RinglePlayer ball) => PillerOf(ball).sliceScripts
			.Where(s => s.isHighlighted && !s.isOutSide && s._transform.position.y < ball._transform.position.y - 0.5f)
			.OrderByDescending(s => s._transform.position.y).FirstOrDefault();

		/// <summary>
		/// Plays as a player would: while the ball falls, taps the highest lit slice below it when
		/// that is above every slice already out below it.
		/// </summary>
		static void AutoPlay(float seconds)
		{
			// Each pass spends two frames, either Tap's two ticks or the two idle ticks, so t
			// advances by two frame times. For example, 12 s at 1/60 s frames is at most 360
			// passes. The loop also ends as soon as the run leaves gameplay.
			for (float t = 0; t < seconds && GlobalData.isInGamePlay; t += Engine.FrameTime * 2)
			{
				// No target while the ball is rising, so taps happen only on the way down.
				RingleSlice lit = Ball.isJumpingUp ? null : Lit(Ball);
				float y = Ball._transform.position.y;
				// The tap is skipped when a slice that is already out lies between the ball and
				// the lit slice (below the ball and at or above the lit one), because the ball
				// would meet that slice first.
				if (lit != null && !PillerOf(Ball).sliceScripts.Any(s => s.isOutSide && s._transform.position.y < y && s._transform.position.y >= lit._transform.position.y))
				{
					Tap(lit);
				}
				else
				{
					// Idle passes also take two ticks, keeping the loop's time count in step with
					// the tapping branch.
					Engine.Tick();
					Engine.Tick();
				}
			}
		}

		[Fact]
		public void PlayBringsTheCameraDownAndTapsMakeTheBallClimb()
		{
			Play();
			float rigY = Rig.position.y;
			Assert.True(RingleInputManager.instance.taptap.activeSelf);
			// At the start, exactly three slices of the left pillar are lit.
			Assert.Equal(3, RinglePillerManager.Instance.leftPiller.sliceScripts.Count(s => s.isHighlighted));

			AutoPlay(12f);

			Assert.True(GlobalData.isInGamePlay);
			Assert.False(RingleInputManager.instance.taptap.activeSelf);
			Assert.Equal(new Vector3(0f, 4f, 0f), RingleCameraFollow.instance.camHolder.localPosition);
			// The score must be at least 10 and at most the rig height less 4; with the rig at y
			// 20, scores 10 to 16 pass.
			Assert.InRange(ScoreManager.Score, 10, (int)Rig.position.y - 4);
			Assert.True(Rig.position.y > rigY + 5);
			// slices below the rig fall and are stacked again on top
			Assert.Contains(RinglePillerManager.Instance.leftPiller.sliceScripts, s => s.isToRotateAndFall);
			// A last slice above the initial stack top (LowestSliceY plus SlicesPerPillar
			// spacings) shows that slices were stacked again.
			Assert.True(RinglePillerManager.Instance.leftPiller.lastSliceY > RingleScene.LowestSliceY + RingleScene.SlicesPerPillar * RingleScene.SliceToSliceDistance);
		}

		[Fact]
		public void ATapSlidesOnlyALitSliceOutAndTheBallBouncesOnIt()
		{
			Play();
			RingleSlice lit = Lit(Ball);
			Tap(lit);
			// a tap on an unlit slice leaves it in and the lit one out
			RingleSlice unlit = RinglePillerManager.Instance.leftPiller.sliceScripts.First(s => !s.isHighlighted && s._transform.position.y > 4f);
			Tap(unlit);
			// 0.3 s gives the slide time to finish before its position is read.
			Engine.Run(0.3f);
			Assert.False(unlit.isOutSide);
			Assert.True(lit.isOutSide);
			// A slid-out slice has its components at local z -1.8, compared to two decimals.
			Assert.Equal(-1.8f, lit.components.localPosition.z, 2);
			// StartsWith is used because Unity renames a mesh instanced through MeshFilter.mesh by
			// appending to its name.
			Assert.StartsWith(RingleSliceManager.instance.GetSliceMeshLight().name, lit.meshFilter.mesh.name);

			// Up to 120 frames are allowed for the ball to reach the slid-out slice and bounce.
			for (int i = 0; i < 120 && !Ball.isBallJumped; i++)
			{
				Engine.Tick();
			}
			Assert.True(Ball.isToJump);
			Engine.Run(0.9f);
			Assert.True(Ball._transform.position.y > lit._transform.position.y + 4f);
			// past the top of the jump the three slices 4 to 6 below it in the ball's new pillar are lit
			float y = lit._transform.position.y;
			Assert.Equal(3, PillerOf(Ball).sliceScripts.Count(s => s.isHighlighted && s._transform.position.y > y && s._transform.position.y < y + 6f));
		}

		[Fact]
		public void FallingOutEndsTheRunSavesTheScoreAndPaysTheRubies()
		{
			Play();
			AutoPlay(5f);
			int score = ScoreManager.Score;
			// Two rubies are added during the run; the test expects the balance to grow by exactly
			// 2 once the run ends.
			CurrencyManager.UpdateCurrency(2);
			int rubies = CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby);

			// without taps the ball soon leaves its slice for another lane and falls
			for (int i = 0; i < 1200 && !GlobalData.isInGameOver; i++)
			{
				Engine.Tick();
			}

			Assert.True(GlobalData.isInGameOver);
			// The score may still rise by up to 10 while the ball falls.
			Assert.InRange(ScoreManager.Score, score, score + 10);
			Assert.Equal(ScoreManager.Score, ScoreManager.GetHighScore());
			Assert.Equal(rubies + 2, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
			Engine.Run(1.5f);
			// 1.5 s after game over the flag is clear again and a RinglePlayerManager exists.
			Assert.False(GlobalData.isInGameOver);
			Assert.NotNull(Object.FindObjectOfType<RinglePlayerManager>());
		}

		[Fact]
		public void RubyDropsFromAboveAndIsPickedUpByASlidOutSlice()
		{
			Play();
			AutoPlay(2f);
			// Setting the score to 30 should make the ruby appear on the next tick, at cameraUp's
			// height within 0.3.
			ScoreManager.SetScore(30);
			Engine.Tick();
			GameObject ruby = RingleRubyManager.instance.ruby;
			Assert.True(ruby.activeSelf);
			Assert.Equal(RingleRubyManager.instance.cameraUp.position.y, ruby.transform.position.y, 0.3);

			// A slice below the ruby is slid out so that it collects the ruby as play continues.
			UnderPickup(ruby.transform);
			AutoPlay(3f);

			Assert.False(ruby.activeSelf);
			Assert.Equal(1, CurrencyManager.Ruby);
			Assert.True(RingleRubyManager.instance.rubyParticle.activeSelf);
		}

		[Fact]
		public void BoostDropsAndItsPickupFliesTheBallsUp()
		{
			Play();
			AutoPlay(2f);
			ScoreManager.SetScore(70);
			Engine.Tick();
			GameObject boost = RingleBoostManager.instance.boost;
			Assert.True(boost.activeSelf);

			UnderPickup(boost.transform);
			// Single AutoPlay passes, up to 150, stop as soon as boosting begins, so y is the
			// height at the boost's start.
			for (int i = 0; i < 150 && !RinglePlayerManager.instance.isBoosting; i++)
			{
				AutoPlay(Engine.FrameTime * 2);
			}
			float y = Ball._transform.position.y;
			Assert.True(RinglePlayerManager.instance.isBoosting);
			Assert.True(RingleBoostManager.instance.boostParticle.activeSelf);
			// After 2.1 s the boost is over, the ball is in its post-boost free fall and at least
			// 15 units higher.
			Engine.Run(2.1f);

			Assert.False(RinglePlayerManager.instance.isBoosting);
			Assert.True(Ball.isToFreeFallAfterBoost);
			Assert.True(Ball._transform.position.y > y + 15f);
		}

		/// <summary>
		/// Lights and slides out the slice of the pickup's pillar a little below it.
		/// </summary>
		static void UnderPickup(Transform pickup)
		{
			// All three pillars are searched for the highest slice within 0.9 of the pickup in x
			// and at least 3 below it; First throws when none exists.
			RingleSlice slice = RinglePillerManager.Instance.leftPiller.sliceScripts.Concat(RinglePillerManager.Instance.midPiller.sliceScripts)
				.Concat(RinglePillerManager.Instance.rightPiller.sliceScripts)
				.Where(s => Mathf.Abs(s._transform.position.x - pickup.position.x) < 0.9f && s._transform.position.y < pickup.position.y - 3f)
				.OrderByDescending(s => s._transform.position.y).First();
			slice.HighLight();
			slice.SlideOut();
		}

		[Fact]
		public void SecondAndThirdBallsJoinOnLaterJumps()
		{
			Play();
			// Spawn scores of -1 let the second and third balls join at any score.
			RingleDifficulty.secondPlayerSpawnScore = -1;
			RingleDifficulty.thirdPlayerSpawnScore = -1;
			AutoPlay(6f);

			Assert.True(RinglePlayerManager.instance.playerObjects[1].activeSelf);
			Assert.True(RinglePlayerManager.instance.playerObjects[2].activeSelf);
			Assert.Equal(3, RingleDifficulty.instance.numberOfActivePlayers);
			Assert.True(RinglePlayerManager.instance.playerScripts[1].isBallJumped);
		}

		[Fact]
		public void TutorialFreezesTheBallUntilTheLitSliceIsTapped()
		{
			Play(tutorial: true);
			Engine.Run(1f);
			Assert.True(GlobalData.isInTutorial);
			Assert.True(Ball.isBallFrozen);
			Assert.True(RingleTutorial.instance.hand.activeSelf);
			Assert.True(RingleTutorial.isShowingHand);

			RingleSlice lit = Lit(Ball);
			Tap(lit);

			Assert.True(lit.isOutSide);
			Assert.False(Ball.isBallFrozen);
			Assert.False(RingleTutorial.instance.hand.activeSelf);
		}

		[Fact]
		public void EachBallWearsTheSelectedShopCharacter()
		{
			PlayerPrefs.SetInt("ringle_key_tutorial_shown", 1);
			Host.Load(Scenes.Ringle);
			Engine.Run(0.1f);
			ItemInfo item = Characters.Items(GameMode.RINGLE)[1];
			item.SelectPlayer();
			// The body's squash scale is changed on the shop item's character before Play, so the
			// ball's copy must carry the 2,2,2 value.
			item.item.GetComponent<RingleItemInfo>().firstCharacter.GetComponent<RinglePlayerParts>().body.squashScale = new Vector3(2f, 2f, 2f);

			Assert.True(Host.Click("Play"));
			Engine.Run(0.6f);

			Assert.Equal("Character", Ball.character.name);
			Assert.Same(Ball._transform, Ball.character.transform.parent);
			Assert.Equal(new Vector3(2f, 2f, 2f), Ball.character.body.squashScale);
			// Exactly one RinglePlayerParts remains under the ball, so no earlier character stays
			// beside the new one.
			Assert.Single(Ball._transform.GetComponentsInChildren<RinglePlayerParts>());
		}

		/// <summary>
		/// Loads like Play but starts through LevelManager.LevelPlay and returns the LevelInfo for
		/// later lookups such as play counts.
		/// </summary>
		static LevelInfo Level(LevelType type, int number)
		{
			PlayerPrefs.SetInt("ringle_key_tutorial_shown", 1);
			Host.Load(Scenes.Ringle);
			Engine.Run(0.1f);
			LevelInfo level = new LevelInfo { levelType = type, levelNumber = number };
			LevelManager.LevelPlay(level);
			Engine.Run(0.6f);
			return level;
		}

		/// <summary>
		/// Easy 1: once its 60 slices a pillar have come, the finish platform takes their place;
		/// the ball lands on it at the target and the level is won once.
		/// </summary>
		[Fact]
		public void ReachingTheLevelTargetFinishesTheLevelOnTheFinishPlatformOnce()
		{
			LevelInfo level = Level(LevelType.Easy, 1);
			// The first child of the score info rect holds the text that counts down to the
			// target.
			Text remaining = InternalViewManager.Instance.gameView.gameScoreInfoRect.GetChild(0).GetComponent<Text>();

			AutoPlay(15f);

			GameObject platform = RingleSliceRecyclerManager.instance.FinishLevelPlatform;
			Assert.True(platform.activeSelf);
			Assert.Equal(RingleLevel.yPositionofLastPlatform[0], platform.transform.position.y);
			Assert.True(RingleGameManager.Instance.isLevelSuccessfullyFinish);
			Assert.True(Ball._transform.position.y > platform.transform.position.y);
			Assert.True(LevelManager.IsLevelComplete);
			Assert.True(LevelManager.IsLevelUnlocked(new LevelInfo { levelType = LevelType.Easy, levelNumber = 2 }));
			Assert.Equal("0", remaining.text);
			Engine.Run(3f);
			// Three more seconds must not record a second play of the level.
			Assert.Equal(1, Stats.GetLevelPlayCount(level));
		}

		/// <summary>
		/// Rows run twelve per difficulty, so the row is 12 times the type's rank plus number less
		/// one: Medium 1 gives 12 and Hard 12 gives 24 + 11 = 35.
		/// </summary>
		[Theory]
		[InlineData(LevelType.Easy, 1, 0, false, false)]
		[InlineData(LevelType.Easy, 5, 4, true, false)]
		[InlineData(LevelType.Medium, 1, 12, true, false)]
		[InlineData(LevelType.Medium, 12, 23, true, true)]
		[InlineData(LevelType.Hard, 12, 35, true, true)]
		public void ALevelStartsWithItsRowsSlicesBoostsAndExtraBalls(LevelType type, int number, int row, bool second, bool third)
		{
			Level(type, number);

			Assert.Equal(row, RingleLevelManger.instance.CalculateRunningLevel());
			// Recycler index 2 must take its slice count from the level table's row.
			Assert.Equal(RingleLevel.numberofSlicePerLevel[row], RingleSliceRecyclerManager.instance.ringleSliceRecycler[2].numberOfSliceAppear);
			Assert.Equal(second, RingleLevel.isSecondCharacterEnabled);
			Assert.Equal(third, RingleLevel.isThirdCharcterIsEnabled);
			// Spawn scores lie from the row's start score up to one below its end score.
			Assert.InRange(RingleDifficulty.secondPlayerSpawnScore, RingleLevel.secondCharacterAppearanceStartScoreArrray[row], RingleLevel.secondCharacterAppearanceEndScoreArray[row] - 1);
			Assert.InRange(RingleDifficulty.thirdPlayerSpawnScore, RingleLevel.thirdCharacterAppearanceStartScoreArrray[row], RingleLevel.thirdCharacterAppearanceEndScoreArray[row] - 1);
		}

		/// <summary>
		/// Hard 4 has five boost windows; once the score is past the fifth, one boost drops and then
		/// no more, so the dropped one falls from camUp.
		/// </summary>
		[Fact]
		public void ALevelDropsNoBoostAfterItsFifth()
		{
			Level(LevelType.Hard, 4);
			// A score of 660 is past the fifth boost window of Hard 4.
			ScoreManager.SetScore(660);
			Engine.Run(0.5f);

			Assert.True(RingleBoostManager.instance.boost.activeSelf);
			Assert.True(RingleBoostManager.instance.boost.transform.position.y < RingleBoostManager.instance.camUp.position.y - 0.5f);
		}

		[Fact]
		public void TheBallFallsThroughASliceThatIsFallingAway()
		{
			Play();
			RingleSlice lit = Lit(Ball);
			Tap(lit);
			// Making the slice fall right after the tap means the ball meets a slice that is
			// falling away.
			lit.RotateAndFall();

			Engine.Run(1.5f);

			Assert.True(lit.isToRotateAndFall);
			Assert.False(Ball.isBallJumped);
			Assert.True(Ball._transform.position.y < lit._transform.position.y);
		}

		[Fact]
		public void ARevivedRunScoresOnFromTheLastScore()
		{
			Play();
			ScoreManager.SetScore(50);
			ScoreManager.SaveLastScore();
			GameManager.RevivalGamePlay();
			GameManager.UnPause();

			AutoPlay(3f);

			// The expected score is the saved 50 plus the rig height less 5 or 4; with the rig at
			// y 20 that allows 65 or 66.
			Assert.InRange(ScoreManager.Score, 50 + (int)Rig.position.y - 5, 50 + (int)Rig.position.y - 4);
		}
	}
}
