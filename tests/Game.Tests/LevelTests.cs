/*
 * Checks level order, unlock keys, fail counts, scores, the tutorial flag, pause and Back against
 * the static managers and PlayerPrefs. The GameTest base gives each test fresh PlayerPrefs and
 * statics, so a test can unlock levels by writing keys such as "duckling_level_Easy2" itself.
 * LoadGame, Click and Escape come from GameFlowTests. Engine.Run then lets scene loads and result
 * screens finish before the test asserts.
 */
using System.Collections.Generic;
using Example;
using UnityEngine;
using Xunit;
using static Game.Tests.GameFlowTests;

namespace Game.Tests
{
	/// <summary>
	/// The rules the game flow rests on: level order and unlock keys, fail counts, scores per
	/// mode, the tutorial once per mode, pause and time scale, and the order of Back.
	/// </summary>
	public class LevelTests : GameTest
	{
		/// <summary>
		/// Builds the LevelInfo key the managers take, setting only type and number.
		/// </summary>
		static LevelInfo Level(LevelType type, int number)
		{
			return new LevelInfo { levelType = type, levelNumber = number };
		}

		/// <summary>
		/// DUCKLING steps from Easy 12 to Medium 1 and from Medium 12 to Hard 1, and its Hard 12
		/// returns itself. DOTZY goes on from Hard 12 to Hard 13, so its Hard type is longer.
		/// </summary>
		[Theory]
		[InlineData(GameMode.DUCKLING, LevelType.Easy, 12, LevelType.Medium, 1)]
		[InlineData(GameMode.DUCKLING, LevelType.Medium, 12, LevelType.Hard, 1)]
		[InlineData(GameMode.DUCKLING, LevelType.Hard, 12, LevelType.Hard, 12)]
		[InlineData(GameMode.DOTZY, LevelType.Hard, 12, LevelType.Hard, 13)]
		public void TheNextLevelRunsThroughTheTypesAndStopsAtTheLastHardLevel(GameMode mode, LevelType type, int number, LevelType nextType, int nextNumber)
		{
			// The mode is saved first because the next level depends on the current mode.
			GameModeManager.SaveGameMode(mode);
			LevelInfo next = LevelManager.GetNextLevelInfo(Level(type, number));
			Assert.Equal((nextType, nextNumber), (next.levelType, next.levelNumber));
		}

		[Fact]
		public void OnlyEasyOneIsOpenAtFirstAndUnlockKeysArePerMode()
		{
			GameModeManager.SaveGameMode(GameMode.DUCKLING);
			Assert.True(LevelManager.IsLevelUnlocked(Level(LevelType.Easy, 1)));
			Assert.False(LevelManager.IsLevelUnlocked(Level(LevelType.Easy, 2)));

			// The key only has to exist: it unlocks Easy 2 even with the value 0, but only under
			// the DUCKLING prefix.
			PlayerPrefs.SetInt("duckling_level_Easy2", 0);
			Assert.True(LevelManager.IsLevelUnlocked(Level(LevelType.Easy, 2)));
			Assert.False(LevelManager.IsLevelUnlocked(GameMode.DOTZY, Level(LevelType.Easy, 2)));
			// Easy 1, which is always open, plus the Easy 2 key gives 2.
			Assert.Equal(2, LevelManager.GetUnlockedLevels(GameMode.DUCKLING, LevelType.Easy));
			PlayerPrefs.SetInt("dotzy_level_Hard16", 1);
			// A lone "dotzy_level_Hard16" key yields 1, not 16.
			Assert.Equal(1, LevelManager.GetUnlockedLevels(GameMode.DOTZY, LevelType.Hard));
			// The current mode is still DUCKLING, which has no Hard key, and the test expects
			// -9999 there.
			Assert.Equal(-9999, LevelManager.GetLastUnlockedLevelOfLevelType(LevelType.Hard));
		}

		[Fact]
		public void NextAfterTheLastButOneHardLevelPlaysTheLastOneAndAfterTheLastOpensLevelSelect()
		{
			LoadGame();
			// This opens Hard 11. The waits let the level scene load (1.2 s) and the win result
			// show (1.5 s).
			PlayerPrefs.SetInt("duckling_level_Hard11", 1);
			GameEvents.OnLevelButtonPressed(Level(LevelType.Hard, 11));
			Engine.Run(1.2f);
			LevelManager.LevelOver(true);
			Engine.Run(1.5f);

			Click("PlayNextLevel");
			Assert.Equal((LevelType.Hard, 12), (LevelManager.CurrentLevelType, LevelManager.CurrentLevelNumber));
			LevelManager.LevelOver(true);
			Engine.Run(1.5f);
			// After Hard 12, the last DUCKLING level, PlayNextLevel leaves the level for level
			// select and does not replay it.
			Click("PlayNextLevel");
			Assert.False(LevelManager.IsInLevel);
			Assert.True(InternalViewManager.Instance.levelView.isLevelSelectViewOpen);
		}

		[Fact]
		public void ACompletedLastLevelOfItsTypeIsNotHighlighted()
		{
			GameModeManager.SaveGameMode(GameMode.DOTZY);
			PlayerPrefs.SetInt("dotzy_level_Hard16", 1);
			// Hard 16 is marked unlocked, last unlocked and succeeded once before the menu loads.
			PlayerPrefs.SetInt("dotzy_level_key_last_unlocked_level_hard", 16);
			PlayerPrefs.SetInt(Stats.GetKeyForLevelBasedDataSavingAndAnalytics(Level(LevelType.Hard, 16)) + "key_level_succeeded_count", 1);
			LoadGame(GameMode.DOTZY);
			Click("LevelSelect");

			LevelPanel panel = InternalViewManager.Instance.levelView.levelPanelRect.GetComponent<LevelPanel>();
			// Index 15 is Hard 16 in the zero-based button array.
			Assert.False(panel.hardLevelButtons[15].GetComponent<LevelButton>().levelBorderImage.gameObject.activeSelf);
		}

		[Fact]
		public void OnlyALostLevelCountsAsAFailureAndEveryFourthOffersTheVideoSkip()
		{
			LoadGame();
			// The count starts at 2, so the first lost level below makes it 3.
			PlayerPrefs.SetInt("key_level_failed_count_ducklingEasy1", 2);
			// This call uses up the tutorial offer so that play starts a normal run.
			Stats.IsToShowTutorial();
			GameManager.GamePlay();
			// An endless run that ends in game over must not add to Easy 1's fail count.
			GameManager.GameOver(Scenes.Duckling);
			Engine.Run(1.5f);
			// A token is given so that the failed screen offers the token skip instead of the
			// video.
			CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.LevelUnlockToken, 1);
			GameEvents.OnLevelButtonPressed(Level(LevelType.Easy, 1));
			Engine.Run(1.2f);
			LevelManager.LevelOver(false);
			Engine.Run(1.5f);
			Assert.Equal(3, LevelFailCounter.GetLevelFailCount(Level(LevelType.Easy, 1)));
			Assert.False(PlayerPrefs.HasKey("duckling_level_Easy2"));
			Assert.True(Failed().skipLevelWithToken.activeSelf && !Failed().skipLevelWithVideo.activeSelf);

			// Once the token is taken, the fourth failure shows the video skip.
			CurrencyManager.TakeVirtualCurrency(VirtualCurrencyType.LevelUnlockToken, 1);
			Click("ReplayLevel");
			LevelManager.LevelOver(false);
			Engine.Run(1.5f);
			Assert.True(Failed().skipLevelWithVideo.activeSelf);

			Click("SkipLevelWithVideo");
			// The video skip starts Easy 2, and winning it leaves Easy 1 at 4 and Easy 2 at 0. The
			// DOTZY key for Easy 1 stays 0 because fail counts are kept per mode.
			Assert.Equal((LevelType.Easy, 2), (LevelManager.CurrentLevelType, LevelManager.CurrentLevelNumber));
			LevelManager.LevelOver(true);
			Engine.Run(1.5f);
			Assert.Equal(4, LevelFailCounter.GetLevelFailCount(Level(LevelType.Easy, 1)));
			Assert.Equal(0, LevelFailCounter.GetLevelFailCount(Level(LevelType.Easy, 2)));
			Assert.Equal(0, PlayerPrefs.GetInt("key_level_failed_count_dotzyEasy1"));
		}

		/// <summary>
		/// Walks from the level view to the result panel and from there to its failed panel.
		/// </summary>
		static LevelFailed Failed()
		{
			return InternalViewManager.Instance.levelView.levelResultRect.GetComponent<LevelResult>().levelFailed.GetComponent<LevelFailed>();
		}

		[Fact]
		public void TheHighScoreOnlyRisesIsKeptPerModeAndIsAnnouncedOnce()
		{
			int announced = 0;
			GameEvents.OnHighScoreAchieved += () => announced++;
			GameModeManager.SaveGameMode(GameMode.DOTZY);
			// UpdateScore adds, so 0 + 5 + 1 gives 6, and the first SaveHighScore stores and
			// announces 6. SetScore(3) is below 6, so the next SaveHighScore neither lowers the
			// high score nor announces again. SaveLastScore still stores 3.
			ScoreManager.SetScore(0);
			ScoreManager.UpdateScore(5);
			ScoreManager.UpdateScore(1);
			ScoreManager.SaveHighScore();
			ScoreManager.SetScore(3);
			ScoreManager.SaveHighScore();
			ScoreManager.SaveLastScore();

			Assert.Equal(1, announced);
			Assert.Equal(6, PlayerPrefs.GetInt(CONSTANT.KEY_HS_DOTZY));
			Assert.Equal(3, PlayerPrefs.GetInt(CONSTANT.KEY_LS_DOTZY));
			Assert.Equal(6, Stats.GetBestScore(GameMode.DOTZY));
			Assert.Equal(0, Stats.GetBestScore(GameMode.QUBELY));
		}

		[Fact]
		public void TheTutorialIsOfferedOncePerMode()
		{
			GameModeManager.SaveGameMode(GameMode.DOTZY);
			// The first call returns true and marks the tutorial seen, the second returns false,
			// and another mode starts unseen.
			Assert.True(Stats.IsToShowTutorial());
			Assert.False(Stats.IsToShowTutorial());
			GameModeManager.SaveGameMode(GameMode.QUBELY);
			Assert.True(Stats.IsToShowTutorial());
		}

		[Fact]
		public void PauseStopsScaledTimeUntilResumedOrTheNextSceneLoads()
		{
			LoadGame();
			Stats.IsToShowTutorial();
			Click("Play");
			Click("Pause");
			// While paused, Time.time stays still across 0.5 s of frames.
			float time = Time.time;
			Engine.Run(0.5f);
			Assert.Equal(time, Time.time);

			// Loading a scene has to clear both pause and gameplay flags and put timeScale back to
			// 1.
			Navigation.LoadScene(Scenes.Menu);
			Engine.Run(1.2f);
			Assert.Equal(Scenes.Menu, Navigation.GetCurrentScene());
			Assert.False(GlobalData.isInPause || GlobalData.isInGamePlay);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void BackClosesAPopupThenTheProgressBarThenPausesThenResumes()
		{
			LoadGame();
			Stats.IsToShowTutorial();
			Click("Play");
			// Opens the progress bar and then a pop-up over it, so Escape meets them in reverse
			// order.
			Notification.ShowProgressBar();
			Notification.OpenPopUp("oops", string.Empty, NotificationType.Error);
			List<string> steps = new List<string>();
			for (int i = 0; i < 4; i++)
			{
				Escape();
				steps.Add((Notification.isNotificationOpened ? "popup " : "") + (Notification.isProgressbarOpened ? "bar " : "") + (GlobalData.isInPause ? "paused" : "playing"));
			}
			// Escape closes the pop-up, then the bar, then pauses, which shows the pause pop-up,
			// then resumes.
			Assert.Equal(new[] { "bar playing", "playing", "popup paused", "playing" }, steps);
		}
	}
}
