/*
 * Exercises the shared menu, mode-select, level, pause, settings and scene-loading flow. The tests
 * load scenes, press named buttons and keys, run frames, and then check the game's static managers
 * and views. LoadGame saves the chosen mode and registers a builder for the game scene's index
 * before loading it, so the scene is made from the common part in that mode. Click, Swipe and
 * Escape each run a fixed span of frames after their input, so fades and view switches finish
 * before the asserts. Tests that call Stats.IsToShowTutorial before Play get a run without the
 * tutorial; the one that skips that call gets the tutorial first.
 */
using System.Linq;
using Example;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The game flow, driven from their buttons and keys in the Menu, GameMode and FortuneWheel
	/// scenes and in a game scene that holds only the common part (GameSceneCommon).
	/// </summary>
	public class GameFlowTests : GameTest
	{
		/// <summary>
		/// The game scene these tests load; here it holds only the common part.
		/// </summary>
		const Scenes Game = Scenes.Duckling;

		/// <summary>
		/// The mode is saved first because the builder reads GameModeManager.CURRENT_GAME_MODE when
		/// the scene is built.
		/// </summary>
		internal static void LoadGame(GameMode mode = GameMode.DUCKLING)
		{
			GameModeManager.SaveGameMode(mode);
			RegisterGame();
			// Loads by index, so the builder registered for that index makes the scene; 1 s lets
			// it settle.
			SceneManager.LoadScene((int)Game);
			Engine.Run(1f);
		}

		static void RegisterGame()
		{
			// Registers, under the Duckling index, a builder that builds the common part in the
			// current mode and then calls Make.Activate. ChoosingAModeSavesItAndLoadsItsScene
			// registers it before opening the mode screen, so the load it triggers uses the same
			// builder.
			SceneManager.RegisterBuilder((int)Game, () =>
			{
				GameSceneCommon.Build(GameModeManager.CURRENT_GAME_MODE);
				Make.Activate();
			});
		}

		/// <summary>
		/// Fails, naming the button, when no button of that name is clicked. It then runs 1.2 s by
		/// default; callers pass a shorter span to act in the middle of a transition, as the level
		/// re-tap test does with 0.1 s.
		/// </summary>
		internal static void Click(string name, float seconds = 1.2f)
		{
			Assert.True(Host.Click(name), "no button " + name);
			Engine.Run(seconds);
		}

		/// <summary>
		/// Swipes the carousel on by the given number of characters, one 350-pixel drag each, as
		/// typed hold, hold, release; then lets it snap.
		/// </summary>
		internal static void Swipe(int items)
		{
			for (int i = 0; i < items; i++)
			{
				// Moving x from 900 to 550 in one tick gives the 350-pixel drag; the release at
				// the end point finishes one item, so each item costs three ticks.
				Engine.SetPointer(true, new Vector2(900f, 910f));
				Engine.Tick();
				Engine.SetPointer(true, new Vector2(550f, 910f));
				Engine.Tick();
				Engine.SetPointer(false, new Vector2(550f, 910f));
				Engine.Tick();
			}
			// One second after the last release lets the carousel snap before the caller reads it.
			Engine.Run(1f);
		}

		internal static void Escape()
		{
			// One press, then 1.2 s for the panel close, pop-up or scene change it causes.
			Engine.PressKey(KeyCode.Escape);
			Engine.Run(1.2f);
		}

		static InternalViewManager Views => InternalViewManager.Instance;

		/// <summary>
		/// Both steps go through Click, so 1.2 s runs after opening level select and again after
		/// the level button.
		/// </summary>
		static void PlayLevel(int number)
		{
			Click("LevelSelect");
			Click("Easy" + number);
		}

		[Theory]
		[InlineData(GameMode.DOTZY, 0f)]
		[InlineData(GameMode.QUBELY, 640f)]
		[InlineData(GameMode.SWING_DWING, 2560f)]
		public void TheModeListOpensOnTheCurrentModeWithinItsBounds(GameMode mode, float y)
		{
			// Each mode opens the list at its own vertical offset: 0 for DOTZY, 640 for QUBELY and
			// 2560 for SWING_DWING, checked to 0.1.
			GameModeManager.SaveGameMode(mode);
			Host.Load(Scenes.GameMode);
			Engine.Run(0.5f);
			Assert.Equal(y, GameModeView.Instance.myScrollRect.content.anchoredPosition.y, 1);
		}

		[Fact]
		public void ChoosingAModeSavesItAndLoadsItsScene()
		{
			// A stored Duckling high score of 9 must appear on the Duckling entry.
			PlayerPrefs.SetInt(CONSTANT.KEY_HS_DUCKLING, 9);
			RegisterGame();
			// With QUBELY saved, the list marks QUBELY selected and not Duckling.
			GameModeManager.SaveGameMode(GameMode.QUBELY);
			Host.Load(Scenes.GameMode);
			Engine.Run(0.5f);
			Assert.Equal("9", Object.FindObjectsOfType<GameModeSelect>().Single(m => m.gameMode == GameMode.DUCKLING).bestScoreText.text);
			Assert.True(GameModeView.Instance.selectedQubely.activeSelf);
			Assert.False(GameModeView.Instance.selectedDuckling.activeSelf);

			// Two taps with no frame in between: loading starts, and after 1.5 s the saved mode
			// and scene are Duckling's, so the second tap did not replace the first.
			Assert.True(Host.Click("DUCKLING"));
			Assert.True(Host.Click("DOTZY"));
			Assert.True(Navigation.isInLoading);
			Engine.Run(1.5f);
			Assert.Equal((int)GameMode.DUCKLING, PlayerPrefs.GetInt("key_current_game_mode"));
			Assert.Equal(Game, Navigation.GetCurrentScene());
		}

		// A game that sets its own collision rules leaves every layer pair colliding again
		// for the scene after it.
		[Theory]
		[InlineData(Scenes.Dropple)]
		[InlineData(Scenes.Degree360)]
		[InlineData(Scenes.Stairway)]
		[InlineData(Scenes.Qubely)]
		[InlineData(Scenes.Ringle)]
		[InlineData(Scenes.Tunnel)]
		[InlineData(Scenes.BumbleUp)]
		public void AGameWithItsOwnCollisionRulesRestoresThemWhenLeft(Scenes scene)
		{
			Host.Load(scene);
			Engine.Run(0.5f);
			// Inside each listed scene, layer 0 ignores itself in 3D or 2D physics; after the Menu
			// loads, neither engine ignores it.
			Assert.True(Physics.GetIgnoreLayerCollision(0, 0) || Physics2D.GetIgnoreLayerCollision(0, 0));
			Host.Load(Scenes.Menu);
			Engine.Run(0.5f);
			Assert.False(Physics.GetIgnoreLayerCollision(0, 0) || Physics2D.GetIgnoreLayerCollision(0, 0));
		}

		[Fact]
		public void PlayStartsTheTutorialFirstAndThenAnEndlessRun()
		{
			LoadGame();
			// Without IsToShowTutorial, Play opens the tutorial first.
			Click("Play");
			Assert.True(GlobalData.isInTutorial);
			Assert.True(Views.tutorialView.canvas.gameObject.activeSelf);

			// Ending the tutorial starts an INFINITE run that shows the game view with a score of
			// 0 and hides the menu.
			Click("TutorialEnd");
			Assert.True(GlobalData.isInGamePlay);
			Assert.False(GlobalData.isInTutorial);
			Assert.Equal(GAMEPLAY_TYPE.INFINITE, GameManager.GamePlayType);
			Assert.False(Views.menuView.canvas.gameObject.activeSelf);
			Assert.True(Views.gameView.canvas.gameObject.activeSelf);
			Assert.Equal("0", Views.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>().score.text);
		}

		[Fact]
		public void TutorialFromItsButtonEndsInTheMenu()
		{
			LoadGame();
			// Started from its own button, the tutorial sets IsTutorialViewFromButton.
			Click("TutorialStart");
			Assert.True(GlobalData.isInTutorial && GameManager.IsTutorialViewFromButton);

			// Ending it clears that flag and IsToLoadGamePlayAfterTutorial and returns to the menu
			// without play.
			Click("TutorialEnd");
			Assert.False(GlobalData.isInGamePlay);
			Assert.False(GameManager.IsTutorialViewFromButton || GameManager.IsToLoadGamePlayAfterTutorial);
			Assert.True(Views.menuView.canvas.gameObject.activeSelf);

			Click("TutorialStart");
			// Escape from a button-started tutorial also ends it in the menu.
			Escape();
			Assert.False(GlobalData.isInTutorial);
			Assert.True(Views.menuView.canvas.gameObject.activeSelf);
		}

		[Fact]
		public void GameOverPaysTheRunAndSavesTheScores()
		{
			LoadGame();
			Stats.IsToShowTutorial();
			Click("Play");
			// The run scores 7 and earns 3 rubies.
			ScoreManager.UpdateScore(7);
			CurrencyManager.UpdateCurrency(3);
			Assert.Equal("7", Views.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>().score.text);

			// After GameOver and 1.5 s, both the high and last score keys hold 7, the balance and
			// the menu label show 3, and one game is counted.
			GameManager.GameOver(Game);
			Engine.Run(1.5f);

			Assert.Equal(7, PlayerPrefs.GetInt(CONSTANT.KEY_HS_DUCKLING));
			Assert.Equal(7, PlayerPrefs.GetInt(CONSTANT.KEY_LS_DUCKLING));
			Assert.Equal(3, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.Ruby));
			Assert.Equal("3", Views.menuView.menuRubyInfoRect.GetComponent<MenuCurrencyInfo>().count.text);
			Assert.Equal(1, Stats.GetGamePlayed());
			Assert.True(Views.menuView.canvas.gameObject.activeSelf);
		}

		[Fact]
		public void AcceptingTheRevivalOfferRestartsTheRunAtTheLastScorePaused()
		{
			LoadGame();
			Stats.IsToShowTutorial();
			Click("Play");
			ScoreManager.UpdateScore(4);
			GameManager.GameOver(Game);
			Engine.Run(1.5f);

			// The revival offer is opened directly rather than waited for.
			Notification.OpenPopUp("continue", string.Empty, NotificationType.RevivalOffer);
			// Yes restores the score of 4 and leaves the run paused, with timeScale 0 and the
			// pause pop-up open.
			Click("YesButton");

			Assert.Equal(4, ScoreManager.Score);
			Assert.True(GlobalData.isInRevival && GlobalData.isInPause);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Notification.Instance.pausePopup.activeSelf);
		}

		[Fact]
		public void PauseResumeAndLeave()
		{
			LoadGame();
			Stats.IsToShowTutorial();
			Click("Play");

			// Pause freezes time and opens the pop-up; Resume sets time back to 1.
			Click("Pause");
			Assert.True(GlobalData.isInPause);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(Notification.Instance.pausePopup.activeSelf);
			Click("ResumeButton");
			Assert.Equal(1f, Time.timeScale);
			Assert.False(GlobalData.isInPause);

			// Escape during play pauses as well.
			Escape();
			Assert.True(GlobalData.isInPause);
			Click("ResumeButton");
			// An application pause also pauses the run.
			Engine.ApplicationPause(true);
			Assert.True(GlobalData.isInPause);
			// Home goes to the Menu with timeScale back at 1.
			Click("HomeButton", 1.5f);
			Assert.Equal(Scenes.Menu, Navigation.GetCurrentScene());
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void EscapeClosesTheOpenPanelFirstThenAsksToQuitFromTheMenu()
		{
			// This version's news pop-up was seen, so it does not open 3 s into the Menu.
			PlayerPrefs.SetInt("key_prefix_news" + CONSTANT.BUNDLE_VERSION, 1);
			Host.Load(Scenes.Menu);
			Engine.Run(1f);
			Assert.True(Object.FindObjectOfType<MenuView>().menuCanvas.activeInHierarchy);
			Assert.False(ViewManager.Instance.settingsView.settingsCanvas.activeSelf);
			Click("SettingsButton");
			Assert.True(ViewManager.Instance.settingsView.isOpen);
			Assert.True(ViewManager.Instance.settingsView.holder.activeInHierarchy);
			Click("MusicButton");
			Assert.True(ViewManager.Instance.settingsView.backgroundMusicPanel.isOpen);

			// Each Escape closes the innermost open panel: first the music panel, then settings.
			Escape();
			Assert.False(ViewManager.Instance.settingsView.backgroundMusicPanel.isOpen);
			Assert.True(ViewManager.Instance.settingsView.isOpen);
			Escape();
			Assert.False(ViewManager.Instance.settingsView.isOpen);
			// From the bare menu, Escape opens the exit pop-up with the localized exit title; the
			// next Escape closes it.
			Escape();
			Assert.True(Notification.Instance.exitPopup.gameObject.activeSelf);
			Assert.Equal(Localize.Instance.GetTextValue("exit"), Notification.Instance.exitPopup.titleText.text);
			Escape();
			Assert.False(Notification.isNotificationOpened);
			// The next Escape opens the exit pop-up again, and Yes quits.
			Escape();
			Click("YesButton");
			Assert.True(Application.HasQuit);
		}

		[Fact]
		public void LevelSelectGoesBackToTheInGameMenuAndTheMenuBackToTheMenuScene()
		{
			LoadGame();
			// LevelBack returns to the in-game menu and marks level select closed.
			Click("LevelSelect");
			Click("LevelBack");
			Assert.True(Views.menuView.canvas.gameObject.activeSelf);
			Assert.False(Views.levelView.isLevelSelectViewOpen);

			Click("LevelSelect");
			// Escape from level select also returns to the in-game menu; from that menu it loads
			// the Menu scene.
			Escape();
			Assert.True(Views.menuView.canvas.gameObject.activeSelf);
			Escape();
			Assert.Equal(Scenes.Menu, Navigation.GetCurrentScene());
		}

		[Fact]
		public void FadesRunInTurnBlockTapsAndALoadHappensOnce()
		{
			LoadGame();
			System.Collections.Generic.List<int> order = new System.Collections.Generic.List<int>();
			// Two fades queued back to back run their actions in call order.
			Navigation.FadeInOut(() => order.Add(1));
			Navigation.FadeInOut(() => order.Add(2));
			Engine.Run(0.3f);
			// 0.3 s in, taps are blocked, so Play can't be clicked.
			Assert.False(Host.Click("Play"));
			Engine.Run(2.5f);
			Assert.Equal(new[] { 1, 2 }, order);
			// After both fades the menu's raycaster is on again.
			Assert.True(Views.menuView.canvas.GetComponent<GraphicRaycaster>().enabled);

			int loads = 0;
			// Counts scene loads while two loads are asked for in a row.
			UnityEngine.Events.UnityAction<Scene, LoadSceneMode> count = (s, m) => loads++;
			SceneManager.sceneLoaded += count;
			// Only the first request, Menu, loads; isInLoading is true during the load and false
			// after it.
			Navigation.LoadScene(Scenes.Menu);
			Navigation.LoadScene(Scenes.GameMode);
			Engine.Run(0.3f);
			Assert.True(Navigation.isInLoading);
			Engine.Run(1f);
			// Unsubscribed before asserting so the handler does not outlive the test.
			SceneManager.sceneLoaded -= count;
			Assert.Equal(1, loads);
			Assert.Equal(Scenes.Menu, Navigation.GetCurrentScene());
			Assert.False(Navigation.isInLoading);
		}

		[Fact]
		public void LevelSelectShowsTheModesLevelsAndKeepsTheTab()
		{
			LoadGame(GameMode.DOTZY);
			Click("LevelSelect");
			Assert.True(Views.levelView.levelSelectCanvas.gameObject.activeSelf);
			Assert.True(Views.levelView.isLevelSelectViewOpen);
			LevelPanel panel = Views.levelView.levelPanelRect.GetComponent<LevelPanel>();
			// In DOTZY level select, 16 hard buttons are active and the counter shows 001 of 040.
			Assert.Equal(16, panel.hardLevelButtons.Count(b => b.activeSelf));
			LevelCounter counter = Views.levelView.levelHeaderRect.GetComponent<LevelCounter>();
			Assert.Equal("001 / ", counter.unlockedLevels.text);
			Assert.Equal("040", counter.totalLevels.text);
			Assert.Equal("UNLOCKED\nLEVEL", counter.levelHeader.text.ToUpper());

			// The Hard tab saves LevelType.Hard under the mode's lastSelector key and slides the
			// panel to x -1350.
			Click("HardTab");
			Assert.Equal((int)LevelType.Hard, PlayerPrefs.GetInt("dotzy_lastSelector"));
			Assert.Equal(-1350f, panel.holder.localPosition.x, 1);
			LevelTypeSelector[] tabs = Views.levelView.levelTypeSelectRect.GetComponentsInChildren<LevelTypeSelector>();
			// The first two tab borders are white and the third takes its own tab color; colors
			// are compared through their ToString forms.
			Assert.Equal(new[] { Color.white, Color.white, tabs[2].color }.Select(c => c.ToString()), tabs.Select(t => t.borderImage.color.ToString()));
		}

		[Fact]
		public void AnUnlockedLevelStartsAndALockedOneShakes()
		{
			LoadGame();
			Click("LevelSelect");
			// Easy2 is still locked, so its tap leaves the game out of a level with level select
			// open.
			Click("Easy2");
			Assert.False(LevelManager.IsInLevel);
			Assert.True(Views.levelView.isLevelSelectViewOpen);

			// Easy1 starts a LEVEL play and stores its number and type under the duckling keys.
			Click("Easy1");
			Assert.True(LevelManager.IsInLevel);
			Assert.Equal(GAMEPLAY_TYPE.LEVEL, GameManager.GamePlayType);
			Assert.Equal(1, PlayerPrefs.GetInt("duckling_last_played_level_number"));
			Assert.Equal((int)LevelType.Easy, PlayerPrefs.GetInt("duckling_last_played_level_type"));
			Assert.True(Views.gameView.canvas.gameObject.activeSelf);
			Assert.False(Views.levelView.levelSelectCanvas.gameObject.activeSelf);
		}

		[Fact]
		public void ALevelLeftAtOnceAfterItsTapCanBeTappedAgain()
		{
			LoadGame();
			Click("LevelSelect");
			// Only 0.1 s passes before Escape leaves at once; after that the same button must
			// still start the level.
			Click("Easy1", 0.1f);
			Escape();
			Engine.Run(1f);
			Click("LevelSelect");
			Click("Easy1");
			Assert.True(Views.gameView.canvas.gameObject.activeSelf);
		}

		[Fact]
		public void AWonLevelUnlocksTheNextAndShowsSuccess()
		{
			LoadGame();
			PlayLevel(1);
			// A won Easy 1 sets the Easy2 key to 1 and makes 2 the last unlocked Easy level.
			LevelManager.LevelOver(true);
			Engine.Run(1.5f);

			Assert.Equal(1, PlayerPrefs.GetInt("duckling_level_Easy2"));
			Assert.Equal(2, LevelManager.GetLastUnlockedLevelOfLevelType(LevelType.Easy));
			Assert.True(Views.levelView.isLevelFinishViewOpen);
			LevelResult result = Views.levelView.levelResultRect.GetComponent<LevelResult>();
			Assert.True(result.levelSuccess.activeSelf && !result.levelFailed.activeSelf);
			// The result title is the localized easy label followed by the level number padded to
			// two digits.
			Assert.Equal(Localize.Instance.GetTextValue("easy") + " 01", result.levelView_levelNumber.GetComponent<Text>().text);
		}

		[Fact]
		public void LeavingALevelFromPauseOpensLevelSelect()
		{
			LoadGame();
			PlayLevel(1);
			Click("Pause");
			// Home from pause inside a level stays in the game scene, opens level select, ends the
			// level and sets time back to 1.
			Click("HomeButton", 1.5f);

			Assert.Equal(Game, Navigation.GetCurrentScene());
			Assert.True(Views.levelView.isLevelSelectViewOpen);
			Assert.False(LevelManager.IsInLevel);
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void NextReplayAndSkipStartTheirLevel()
		{
			LoadGame();
			PlayLevel(1);
			LevelManager.LevelOver(true);
			Engine.Run(1.5f);
			// Next goes to level 2, and Replay after a loss keeps level 2.
			Click("PlayNextLevel");
			Assert.True(LevelManager.IsInLevel);
			Assert.Equal(2, LevelManager.CurrentLevelNumber);

			LevelManager.LevelOver(false);
			Engine.Run(1.5f);
			Click("ReplayLevel");
			Assert.True(LevelManager.IsInLevel);
			Assert.Equal(2, LevelManager.CurrentLevelNumber);

			CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.LevelUnlockToken, 1);
			LevelManager.LevelOver(false);
			Engine.Run(1.5f);
			// Skip spends the one token given, moves to level 3 and unlocks it.
			Click("SkipLevelWithToken");
			Assert.Equal(0, CurrencyManager.GetCurrencyBalance(VirtualCurrencyType.LevelUnlockToken));
			Assert.Equal(3, LevelManager.CurrentLevelNumber);
			Assert.True(LevelManager.IsLevelUnlocked(new LevelInfo { levelNumber = 3, levelType = LevelType.Easy }));
		}

		[Fact]
		public void BackToLevelSelectSwitchesTheView()
		{
			LoadGame();
			PlayLevel(1);
			LevelManager.LevelOver(true);
			Engine.Run(1.5f);
			// Back opens level select and hides the finish canvas; Escape then leads to the
			// in-game menu.
			Click("BackToLevelSelect");
			Assert.True(Views.levelView.isLevelSelectViewOpen);
			Assert.False(Views.levelView.levelFinishCanvas.gameObject.activeSelf);
			Escape();
			Assert.True(Views.menuView.canvas.gameObject.activeSelf);
		}

		[Fact]
		public void ASpecialCharacterTellsWhatIsLeftToDo()
		{
			LoadGame(GameMode.QUBELY);
			// After ten swipes in QUBELY the condition panel reads 1/12 and sits at local x 0.
			Swipe(10);
			DidNotCompleteSpecialCharacterCondition condition = Views.menuView.didNotCompleteSpecialCharacterCondition.GetComponent<DidNotCompleteSpecialCharacterCondition>();
			Assert.Equal("1/12", condition.currentStatus.text);
			Assert.Equal(0f, Views.menuView.didNotCompleteSpecialCharacterCondition.localPosition.x, 1);
		}

		[Fact]
		public void ChoosingALanguageSavesItAndRelabels()
		{
			Host.Load(Scenes.Menu);
			Engine.Run(1f);
			Click("SettingsButton");
			Click("LanguageButton");
			// German is saved, set as current and logged as an analytics event.
			Click("German");
			Assert.Contains("Used Language Settings", FirebaseAnalytics.LoggedEvents);
			Assert.Equal("German", PlayerPrefs.GetString("key_current_language"));
			Assert.Equal("German", Localize.currentLanguage);
			// Back in English, the language label equals its localized text and is not empty, and
			// lookups return English words.
			Click("English");
			Assert.Equal(Localize.Instance.GetTextValue("language"), ViewManager.Instance.languageView.languageText.text);
			Assert.NotEqual(string.Empty, ViewManager.Instance.languageView.languageText.text);
			Assert.Equal("EASY", Localize.Instance.GetTextWithVariableKey("easy"));
			Assert.Equal("NEW", Localize.Instance.GetTextValue("new"));
		}

		[Fact]
		public void SettingsOpenTheMusicPanelPickATrackToggleVibrationLikeAndRate()
		{
			PlayerPrefs.SetInt("key_prefix_news" + CONSTANT.BUNDLE_VERSION, 1);
			RateType rated = RateType.None;
			// Captures the rate type raised through GameEvents.OnRateDone.
			GameEvents.OnRateDone += t => rated = t;
			Host.Load(Scenes.Menu);
			Engine.Run(1f);
			Click("SettingsButton");
			Click("MusicButton");
			// The third track button selects BACKGROUND_TRACK.TRACK_2 and colors its background as
			// selected; music keeps playing after the panel closes.
			Click("Track3Button");
			Assert.Equal(SoundManager.BACKGROUND_TRACK.TRACK_2, SoundManager.LAST_SELECTED_BACKGROUND_TRACK);
			BackgroundMusicPanel panel = ViewManager.Instance.settingsView.backgroundMusicPanel;
			Assert.Equal(panel.track3SelectedBgColor, panel.track3Background.color);
			Click("MusicPanelCloseButton");
			Assert.False(panel.isOpen);
			Assert.True(SoundManager.Instance.musicSource.isPlaying);

			// Vibration turns off and its icon switches to the off sprite.
			Click("VibrationButton");
			Assert.False(VibrationManager.isVibrationOn);
			Assert.Equal(VibrationManager.Instance.vibrationOffSprite, ViewManager.Instance.settingsView.vibrationIcon.GetComponent<Image>().sprite);

			// Each button gets only 0.1 s. Only Like and Rate open URLs, Rate raises MenuRate, and
			// the Used events are logged in click order after Used Track Three.
			foreach (string button in new[] { "LikeButton", "RateButton", "LeaderboardButton", "AchievementButton" })
			{
				Click(button, 0.1f);
			}
			Assert.Equal(new[] { CONSTANT.FB_PAGE_LINK, CONSTANT.RATE_URL }, Application.OpenedURLs);
			Assert.Equal(RateType.MenuRate, rated);
			Assert.Equal(new[] { "Used Track Three", "Used Like", "Used Rate", "Used Leaderboard", "Used Achievement" }, FirebaseAnalytics.LoggedEvents.Where(e => e.StartsWith("Used ")));
			Click("CloseButton");
			Assert.False(ViewManager.Instance.settingsView.isOpen);
		}

		[Fact]
		public void PlayTimeGrowsOnlyInLivePlay()
		{
			LoadGame();
			// Session time read after LoadGame. The 1.1 s in the menu adds no play time, and the
			// 2.1 s after Play gives between 1 and 2.1 s of it. Session time grows by 1.1 + 2.1 =
			// 3.2 s, over the 3 checked, and the saved total also passes 3 s.
			float session = Timer.CurrentSessionTime;
			Engine.Run(1.1f);
			Assert.Equal(0f, Timer.CurrentSessionTotalGamePlayTime);
			Stats.IsToShowTutorial();
			Click("Play", 2.1f);
			Assert.InRange(Timer.CurrentSessionTotalGamePlayTime, 1f, 2.1f);
			Assert.True(Timer.CurrentSessionTime > session + 3f);
			Assert.True(PlayerPrefs.GetFloat("key_total_session_time") > 3f);
		}

		[Fact]
		public void TheChallengePopupShowsTheResultOfTheChallenge()
		{
			LoadGame();
			// The popup shows, among its children without a Button, only the one named after the
			// challenge type.
			ChallengerManager.challengeType = ChallengeType.ChallengeSuccessFirstTime;
			Notification.OpenPopUp(string.Empty, string.Empty, NotificationType.Challange);
			ChallengePopup popup = Notification.Instance.challengePopup;
			Assert.True(popup.gameObject.activeSelf);
			Assert.Equal(new[] { "ChallengeSuccessFirstTime" }, Enumerable.Range(0, popup.transform.childCount).Select(i => popup.transform.GetChild(i).gameObject).Where(g => g.activeSelf && g.GetComponent<Button>() == null).Select(g => g.name));
		}

		[Fact]
		public void CameraShakeReturnsTheCameraToItsPlace()
		{
			LoadGame();
			CameraShake shake = Camera.main.GetComponent<CameraShake>();
			Vector3 place = GameSceneCommon.Camera.transform.localPosition;
			// The first shake moves the camera within one tick; a second shake started during it
			// still leaves the camera at its place after 0.5 s.
			shake.ShakeCamera(0.5f, 0.2f, 0.01f);
			Engine.Tick();
			Assert.NotEqual(place, GameSceneCommon.Camera.transform.localPosition);
			shake.ShakeCamera(0.5f, 0.2f, 0.01f);
			Engine.Run(0.5f);
			Assert.Equal(place, GameSceneCommon.Camera.transform.localPosition);
		}

		[Fact]
		public void ACameraShakeFadesOutWhenItsDecayOutrunsItsStrength()
		{
			LoadGame();
			Vector3 place = GameSceneCommon.Camera.transform.localPosition;
			// With these arguments the shake has died out within 0.1 s and the camera is back at
			// its place.
			Camera.main.GetComponent<CameraShake>().ShakeCamera(0.1f, 0.5f, 0.3f);
			Engine.Run(0.1f);
			Assert.Equal(place, GameSceneCommon.Camera.transform.localPosition);
		}

		[Fact]
		public void RotateEffectKeepsTurningTheSameWay()
		{
			GameObject icon = new GameObject("Icon");
			RotateEffect effect = icon.AddComponent<RotateEffect>();
			// The rect is assigned by hand on a bare object; after 1.25 s the z angle is between
			// 200 and 250.
			effect.rect = icon.AddComponent<RectTransform>();
			Engine.Run(1.25f);
			Assert.InRange(effect.rect.localEulerAngles.z, 200f, 250f);
		}
	}
}
