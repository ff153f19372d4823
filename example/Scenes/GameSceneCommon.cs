/*
 * Builds the pieces every game scene shares and keeps the game camera and the cross-scene camera
 * from rendering together. A game builder calls Build(mode) before its own setup. Build saves the
 * mode, turns the lasting camera off, makes a new tagged camera, fills InternalViewPrefabs with
 * templates under an inactive holder, then builds the manager's five views and returns it. The
 * static prefabs field holds that holder and must be set before Prefabs runs, since Prefab and
 * Button<T> parent to it by default. A sceneLoaded handler turns the lasting camera back on once a
 * game camera is gone.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The part every game scene holds, built once for all game builders: the game camera (Camera.main
	/// there, with CameraShake), InternalViewPrefabs, and InternalViewManager with its views: the
	/// in-game menu with the character carousel, level select, level finish, the HUD and the tutorial
	/// overlay. A game builder calls Build(mode) first, which selects the scene's mode. Buttons are named after their
	/// script (Play, LevelSelect, TutorialStart, Back, BuyWithRuby, BuyWithCharUnlockToken,
	/// BuySpecialCharacter, BuyWithVideo, Pause, TutorialEnd, LevelBack, EasyTab/MediumTab/HardTab,
	/// Easy1..Hard16, PlayNextLevel, ReplayLevel, SkipLevelWithToken, SkipLevelWithVideo,
	/// BackToLevelSelect, Home); instantiated ones end in "(Clone)", which Host.Click ignores.
	/// </summary>
	public static class GameSceneCommon
	{
		/// <summary>
		/// The game scene's own camera (Camera.main there), destroyed with the scene; game camera
		/// scripts go on it.
		/// </summary>
		public static Camera Camera { get; private set; }

		/// <summary>
		/// The camera that lives across scenes: off while a game scene has its own.
		/// </summary>
		static Camera lasting;

		static Transform prefabs;

		/// <summary>
		/// A static constructor runs once, so this handler is added once for the whole run, however
		/// many game scenes get built.
		/// </summary>
		static GameSceneCommon()
		{
			SceneManager.sceneLoaded += (scene, mode) =>
			{
				// Under Unity's overloaded ==, a destroyed game camera compares equal to null.
				// After its scene is gone the lasting camera is switched back on; while the game
				// camera exists, the lasting one stays off.
				if (lasting != null)
				{
					lasting.enabled = Camera == null;
				}
			};
		}

		public static InternalViewManager Build(GameMode mode)
		{
			GameModeManager.SaveGameMode(mode);
			// Camera.main is read before the new camera is tagged MainCamera, so it finds the
			// camera that was already there. Once found, that camera is kept and never looked up
			// again.
			if (lasting == null)
			{
				lasting = Camera.main;
			}
			if (lasting != null)
			{
				lasting.enabled = false;
			}
			Camera = Make.Object<Camera>("Main Camera");
			Camera.tag = "MainCamera";
			Camera.orthographic = true;
			// Ten units back on z keeps sprites at z 0 inside the camera's default clipping range.
			Camera.transform.position = new Vector3(0f, 0f, -10f);
			Camera.gameObject.AddComponent<CameraShake>();

			InternalViewPrefabs registry = Make.Object<InternalViewPrefabs>("InternalViewPrefabs");
			// The holder is switched off before any template is made under it, so the templates
			// stay inactive in the hierarchy and their scripts do not run in place. Each Build
			// makes a fresh holder and replaces the field.
			prefabs = Make.Object("Prefabs", registry.transform).transform;
			prefabs.gameObject.SetActive(false);
			Prefabs(registry);

			InternalViewManager manager = Make.Object<InternalViewManager>("InternalViewManager");
			Transform root = manager.transform;
			manager.menuView = Make.Object<InternalMenuView>("InternalMenuView", root);
			manager.menuView.canvas = Make.Canvas("MenuCanvas", manager.menuView.transform);
			manager.menuView.highScoreCelebrationRect = Make.Rect("HighScoreCelebration", manager.menuView.canvas.transform);

			manager.purchaseView = Make.Object<InternalPurchaseView>("InternalPurchaseView", root);
			manager.purchaseView.canvas = Make.Canvas("PurchaseCanvas", manager.purchaseView.transform);
			PurchaseView carousel = manager.purchaseView.gameObject.AddComponent<PurchaseView>();
			// The carousel is set to rotate about the y axis at speed 60 while an item is
			// selected.
			carousel.isToRotateWhileSelected = true;
			carousel.rotationVector = new Vector3(0f, 1f, 0f);
			carousel.rotationSpeed = 60f;

			manager.levelView = Make.Object<InternalLevelView>("InternalLevelView", root);
			// Only the menu and purchase canvases start active. The level select, level finish,
			// game and tutorial canvases are built hidden.
			manager.levelView.levelSelectCanvas = Hidden(Make.Canvas("LevelSelectCanvas", manager.levelView.transform));
			manager.levelView.levelFinishCanvas = Hidden(Make.Canvas("LevelFinishCanvas", manager.levelView.transform));

			manager.gameView = Make.Object<InternalGameView>("InternalGameView", root);
			manager.gameView.canvas = Hidden(Make.Canvas("GameCanvas", manager.gameView.transform));

			manager.tutorialView = Make.Object<InternalTutorialView>("InternalTutorialView", root);
			manager.tutorialView.canvas = Hidden(Make.Canvas("TutorialCanvas", manager.tutorialView.transform));
			manager.tutorialView.tutorialHandRect = Make.Image("TutorialHand", manager.tutorialView.canvas.transform).rectTransform;
			// The tutorial hand starts hidden as well, even under its hidden canvas.
			manager.tutorialView.tutorialHandRect.gameObject.SetActive(false);
			return manager;
		}

		/// <summary>
		/// Hides a canvas and hands it back, so it can be assigned in the same expression.
		/// </summary>
		static Canvas Hidden(Canvas canvas)
		{
			canvas.gameObject.SetActive(false);
			return canvas;
		}

		/// <summary>
		/// Fills every template slot of the registry, grouped by the view that uses it. Each
		/// template is a RectTransform object under the inactive holder unless another parent is
		/// passed.
		/// </summary>
		static void Prefabs(InternalViewPrefabs registry)
		{
			GameCurrencyInfo currency = Prefab("GameCurrencyInfo", typeof(GameCurrencyInfo)).GetComponent<GameCurrencyInfo>();
			currency.count = Make.Text("Count", currency.transform, "0");
			registry.gameView_gameCurrencyInfo = currency.gameObject;
			GameScoreInfo score = Prefab("GameScoreInfo", typeof(GameScoreInfo)).GetComponent<GameScoreInfo>();
			score.score = Make.Text("Score", score.transform, "0");
			registry.gameView_gameScoreInfo = score.gameObject;
			// The second argument of Button<T> names the Button field on the script; Pause
			// receives its own Button through its pauseButton field.
			registry.gameView_pause = Button<Pause>("Pause", "pauseButton");

			registry.tutorialView_tutorialEnd = Button<TutorialEnd>("TutorialEnd", "tutorialEnd");
			TutorialText tutorialText = Prefab("TutorialText", typeof(Text), typeof(TutorialText)).GetComponent<TutorialText>();
			tutorialText.tutorial = tutorialText.GetComponent<Text>();
			registry.tutorialView_tutorialText = tutorialText.gameObject;

			registry.menuView_background = Prefab("MenuBackground", typeof(Image));
			registry.menuView_menuCurrencyInfo = MenuCurrency();
			registry.menuView_tutorialStart = Button<TutorialStart>("TutorialStart", "tutorialStart");
			registry.menuView_back = Back("Back", BACK_BUTTON_TYPE.Back);
			registry.menuView_menuScoreInfo = Prefab("MenuScoreInfo", typeof(Text));
			Logo logo = Prefab("Logo", typeof(Text), typeof(Logo)).GetComponent<Logo>();
			logo.logo = logo.GetComponent<Text>();
			registry.menuView_logo = logo.gameObject;
			registry.menuView_play = Button<Play>("Play", "play");
			registry.menuView_levelSelect = Button<LevelSelect>("LevelSelect", "level");
			registry.menuView_buyWithCharUnlockToken = Button<BuyWithCharUnlockToken>("BuyWithCharUnlockToken", "button");
			registry.menuView_buyWithRuby = Button<BuyWithRuby>("BuyWithRuby", "button");
			// The video offer sits beside the ruby price on the same button.
			BuyWithVideo video = Make.Rect("BuyWithVideo", registry.menuView_buyWithRuby.transform, typeof(Image), typeof(Button), typeof(BuyWithVideo)).GetComponent<BuyWithVideo>();
			// The BuyWithVideo field named buyWithRuby receives the video object's own Button, not
			// the ruby button it is nested under.
			video.buyWithRuby = video.GetComponent<Button>();
			// The special character offer reuses BuyWithRuby and is told apart only by isSpecial
			// and its object name.
			registry.menuView_buySpecialCharacter = Button<BuyWithRuby>("BuySpecialCharacter", "button");
			registry.menuView_buySpecialCharacter.GetComponent<BuyWithRuby>().isSpecial = true;
			DidNotCompleteSpecialCharacterCondition condition = Prefab("DidNotCompleteSpecialCharacterCondition", typeof(DidNotCompleteSpecialCharacterCondition)).GetComponent<DidNotCompleteSpecialCharacterCondition>();
			condition.title = Make.Text("Title", condition.transform);
			condition.currentStatus = Make.Text("CurrentStatus", condition.transform);
			registry.menuView_didNotCompleteSpecialCharacterCondition = condition.gameObject;

			registry.purchaseView_background = Prefab("PurchaseBackground", typeof(Image));
			registry.purchaseView_selectedBox = Prefab("SelectedBox", typeof(Image));

			registry.levelView_background = Prefab("LevelBackground", typeof(Image));
			registry.levelView_back = Button<LevelBack>("LevelBack", "backButton");
			LevelCounter counter = Prefab("LevelHeader", typeof(LevelCounter)).GetComponent<LevelCounter>();
			counter.levelHeader = Make.Text("LevelHeaderText", counter.transform);
			counter.unlockedLevels = Make.Text("UnlockedLevels", counter.transform);
			counter.totalLevels = Make.Text("TotalLevels", counter.transform);
			registry.levelView_header = counter.gameObject;
			registry.levelTypeSelector = TypeSelector();
			registry.levelView_panel = Panel();

			registry.levelView_background_finishLevel = Prefab("LevelFinishBackground", typeof(Image));
			registry.levelView_backToLevelSelect = Back("Home", BACK_BUTTON_TYPE.Home);
			registry.crossPromotionIcon = Prefab("CrossPromotionIcon", typeof(Image), typeof(Button));
			registry.levelView_levelResult = Result();

			registry.levelLockSprite = Make.Sprite("level_lock");
			registry.levelUnlockSprite = Make.Sprite("level_unlock");
		}

		/// <summary>
		/// Every template made here shares one parent, the inactive holder set in Build.
		/// </summary>
		static GameObject Prefab(string name, params Type[] components)
		{
			return Make.Rect(name, prefabs, components).gameObject;
		}

		/// <summary>
		/// A button GameObject with script T, whose Button field is named field.
		/// </summary>
		static GameObject Button<T>(string name, string field, Transform parent = null) where T : Component
		{
			// With no parent given, the button goes under the template holder. TypeSelector and
			// Result pass their own parent to nest buttons inside a template.
			GameObject go = Make.Rect(name, parent ?? prefabs, typeof(Image), typeof(Button), typeof(T)).gameObject;
			// Make.Set receives the field name as text, so it must match the field on T exactly.
			Make.Set(go.GetComponent<T>(), field, go.GetComponent<Button>());
			return go;
		}

		static GameObject Back(string name, BACK_BUTTON_TYPE type)
		{
			BackButton back = Button<BackButton>(name, "backButton").GetComponent<BackButton>();
			back.backButtonType = type;
			back.backImage = Make.Image("BackImage", back.transform).gameObject;
			back.homeImage = Make.Image("HomeImage", back.transform).gameObject;
			return back.gameObject;
		}

		static GameObject MenuCurrency()
		{
			// All four currency sprites are attached to the one template, and the count text
			// starts at 0.
			MenuCurrencyInfo info = Prefab("MenuCurrencyInfo", typeof(MenuCurrencyInfo)).GetComponent<MenuCurrencyInfo>();
			info.rectTransform = info.GetComponent<RectTransform>();
			info.currencyImage = Make.Image("CurrencyImage", info.transform);
			info.count = Make.Text("Count", info.transform, "0");
			info.rubySprite = Make.Sprite("ruby");
			info.spinTokenSprite = Make.Sprite("spin_token");
			info.charUnlockTokenSprite = Make.Sprite("char_unlock_token");
			info.levelUnlockTokenSprite = Make.Sprite("level_unlock_token");
			return info.gameObject;
		}

		/// <summary>
		/// The Easy, Medium and Hard tabs; the panel holder moves to 1350, 0 or -1350 to show a page.
		/// </summary>
		static GameObject TypeSelector()
		{
			GameObject tabs = Prefab("LevelTypeSelector");
			Color[] colors = { new Color(0.3f, 0.8f, 0.4f), new Color(1f, 0.75f, 0.2f), new Color(1f, 0.4f, 0.4f) };
			for (int i = 0; i < 3; i++)
			{
				// Tabs take LevelType values 1 to 3, the same numbering Page uses to place pages.
				// Tab i sits at x -350 + 350i, so at -350, 0 and 350, and its object name comes
				// from the enum name, such as EasyTab.
				LevelType type = (LevelType)(i + 1);
				LevelTypeSelector tab = Button<LevelTypeSelector>(type + "Tab", "levelSeletorButton", tabs.transform).GetComponent<LevelTypeSelector>();
				tab.levelSelectorType = type;
				tab.borderImage = Make.Image("Border", tab.transform, Color.white);
				tab.color = colors[i];
				tab.transform.localPosition = new Vector3(-350f + 350f * i, 0f, 0f);
			}
			return tabs;
		}

		/// <summary>
		/// One page per level type in the holder, with as many buttons as the mode with the most
		/// levels of that type has (Dotzy: 16 hard); LevelPanel shows the current mode's count.
		/// </summary>
		static GameObject Panel()
		{
			LevelPanel panel = Prefab("LevelPanel", typeof(LevelPanel)).GetComponent<LevelPanel>();
			panel.holder = Make.Rect("Holder", panel.transform);
			panel.easyLevelButtons = Page(panel.holder, LevelType.Easy, 12);
			panel.mediumLevelButtons = Page(panel.holder, LevelType.Medium, 12);
			// Hard gets 16 buttons and the other types 12 each. LevelPanel shows only as many as
			// the current mode uses.
			panel.hardLevelButtons = Page(panel.holder, LevelType.Hard, 16);
			return panel.gameObject;
		}

		static GameObject[] Page(Transform holder, LevelType type, int count)
		{
			RectTransform page = Make.Rect(type + "Page", holder);
			// Type value 1 puts its page at x -1350, value 2 at 0 and value 3 at 1350. Moving the
			// holder by the opposite offset brings one page to the centre.
			page.localPosition = new Vector3(-1350f + 1350f * ((int)type - 1), 0f, 0f);
			GameObject[] buttons = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				LevelButton button = Make.Rect(type.ToString() + (i + 1), page, typeof(Image), typeof(Button), typeof(LevelButton)).GetComponent<LevelButton>();
				// Buttons form four columns 250 apart. Button i = 5 lands in column 1, row 1, at
				// (-125, 150); the 16th hard button ends the fourth row at y -350.
				button.transform.localPosition = new Vector3(-375f + 250f * (i % 4), 400f - 250f * (i / 4), 0f);
				// Level numbers start at 1, matching object names such as Easy1 and Hard16.
				button.levelInfo = new LevelInfo { levelNumber = i + 1, levelType = type };
				button.levelButton = button.GetComponent<Button>();
				button.levelBgImage = button.GetComponent<Image>();
				button.holderTransform = Make.Rect("Holder", button.transform);
				// The border, number, done and lock images sit under an inner holder rather than
				// on the button itself.
				button.levelBorderImage = Make.Image("Border", button.holderTransform);
				button.levelText = Make.Text("Number", button.holderTransform);
				button.levelDoneImage = Make.Image("Done", button.holderTransform);
				button.levelLockImage = Make.Image("Lock", button.holderTransform);
				buttons[i] = button.gameObject;
			}
			return buttons;
		}

		/// <summary>
		/// The finish view: mode name, level number and result texts, the success buttons (next,
		/// replay), the failure buttons (replay, skip with a token or a video) and back to level select.
		/// </summary>
		static GameObject Result()
		{
			// The mode name, level number and result info are each a Text with its own script. The
			// result keeps their RectTransforms, followed by the success and failure button
			// groups.
			LevelResult result = Prefab("LevelResult", typeof(LevelResult)).GetComponent<LevelResult>();
			Transform t = result.transform;
			result.logo = Make.Image("Logo", t).gameObject;
			Logo modeName = Make.Rect("ModeName", t, typeof(Text), typeof(Logo)).GetComponent<Logo>();
			modeName.logo = modeName.GetComponent<Text>();
			result.levelView_modeName = modeName.GetComponent<RectTransform>();
			LevelNumber number = Make.Rect("LevelNumber", t, typeof(Text), typeof(LevelNumber)).GetComponent<LevelNumber>();
			number.levelNumber = number.GetComponent<Text>();
			result.levelView_levelNumber = number.GetComponent<RectTransform>();
			ResultInfo info = Make.Rect("ResultInfo", t, typeof(Text), typeof(ResultInfo)).GetComponent<ResultInfo>();
			info.resultInfo = info.GetComponent<Text>();
			result.levelView_resultInfo = info.GetComponent<RectTransform>();

			result.levelSuccess = Make.Rect("LevelSuccess", t, typeof(LevelSuccess)).gameObject;
			// The success buttons are reachable only as children of LevelSuccess; no field keeps
			// them.
			Button<PlayNextLevel>("PlayNextLevel", "playNextLevel", result.levelSuccess.transform);
			Button<ReplayLevel>("ReplayLevel", "replay", result.levelSuccess.transform);

			LevelFailed failed = Make.Rect("LevelFailed", t, typeof(LevelFailed)).GetComponent<LevelFailed>();
			// A second ReplayLevel with the same name sits under LevelFailed and is stored on it.
			failed.replaylevel = Button<ReplayLevel>("ReplayLevel", "replay", failed.transform);
			failed.skipLevelWithToken = Button<LevelSkip>("SkipLevelWithToken", "button", failed.transform);
			// The two skip buttons share LevelSkip and differ only in skipType.
			failed.skipLevelWithToken.GetComponent<LevelSkip>().skipType = SkipType.TokenSkip;
			failed.skipLevelWithVideo = Button<LevelSkip>("SkipLevelWithVideo", "button", failed.transform);
			failed.skipLevelWithVideo.GetComponent<LevelSkip>().skipType = SkipType.VideoSkip;
			result.levelFailed = failed.gameObject;

			// The back button hangs on the result root, outside both groups, so it is present
			// whichever group is showing.
			Button<BackToLevelSelect>("BackToLevelSelect", "backToLevelSelect", t);
			return result.gameObject;
		}
	}
}
