/*
 * Builds the Menu scene in code and links its parts to each other. Build makes the language view
 * first, since the settings view's language button calls its OpenLanguagePanel, then the settings
 * view, and gives both to ViewManager. After that it builds the menu canvas: logo, mode and wheel
 * buttons, the settings button, the gift button, two currency counters and NewsManager. Settings
 * makes ten icon buttons through SettingsButton, then adds the vibration toggle, the remove-ad
 * handling, the music-track panel from MusicPanel and an animation component that takes icons and
 * backgrounds in matching order. MusicPanel and Language build their button lists in loops, and
 * each listener captures a copy made inside its own iteration.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The Menu scene: the menu canvas (logo, mode list, fortune wheel, gift and settings buttons,
	/// ruby and spin-token counters), the settings panel with its music-track panel, and the
	/// language panel, held by ViewManager; NewsManager (the news pop-up, once per version).
	/// </summary>
	public static class MenuScene
	{
		[SceneBuilder(Scenes.Menu)]
		public static void Build()
		{
			ViewManager viewManager = Make.Object<ViewManager>("ViewManager");
			// Language must come first because Settings binds the language button to this view's
			// OpenLanguagePanel.
			LanguageView language = Language();
			SettingsView settings = Settings(language);
			viewManager.settingsView = settings;
			viewManager.languageView = language;

			MenuView menu = Make.Object<MenuView>("MenuView");
			Canvas canvas = Make.Canvas("MenuCanvas", menu.transform);
			menu.menuCanvas = canvas.gameObject;

			Logo logo = Make.Rect("Logo", canvas.transform, typeof(Text), typeof(Logo)).GetComponent<Logo>();
			logo.logo = logo.GetComponent<Text>();

			// The mode list and the fortune wheel open through BackButton with the Custom type and
			// a target scene, not through an onClick listener.
			Make.BackButton("GameModeButton", canvas.transform, BACK_BUTTON_TYPE.Custom, Scenes.GameMode);
			Make.BackButton("FortuneWheelButton", canvas.transform, BACK_BUTTON_TYPE.Custom, Scenes.FortuneWheel);
			// Bound to the settings view built above, so Settings must run before this line.
			Make.Button("SettingsButton", canvas.transform, settings.OpenSettingsPanel);

			// The button is the active state: while the next gift is counted down only the count shows.
			GiftButton gift = Make.Rect("Gift", canvas.transform, typeof(GiftButton)).GetComponent<GiftButton>();
			gift.activeState = Make.Rect("Active", gift.transform).gameObject;
			gift.button = Make.Button("GiftButton", gift.activeState.transform);
			gift.inactiveState = Make.Rect("Inactive", gift.transform).gameObject;
			gift.countDownText = Make.Text("CountDown", gift.inactiveState.transform);

			// The two counters sit at the same height, mirrored across x 0: ruby at +325, spin
			// tokens at -325.
			Currency("RubyInfo", canvas.transform, VirtualCurrencyType.Ruby, new Vector3(325f, 800f, 0f));
			Currency("SpinTokenInfo", canvas.transform, VirtualCurrencyType.SpinToken, new Vector3(-325f, 800f, 0f));

			Make.Object("NewsManager", null, typeof(NewsManager));
		}

		/// <summary>
		/// A currency counter (the MenuCurrencyInfo prefab of the game scenes) for one currency.
		/// </summary>
		public static MenuCurrencyInfo Currency(string name, Transform parent, VirtualCurrencyType type, Vector3 position)
		{
			// Also used for the counter in the game scenes. The rect transform it stores is the
			// one on its own object.
			MenuCurrencyInfo info = Make.Rect(name, parent, typeof(MenuCurrencyInfo)).GetComponent<MenuCurrencyInfo>();
			info.virtualCurrencyType = type;
			info.rectTransform = info.GetComponent<RectTransform>();
			info.rectTransform.anchoredPosition3D = position;
			info.currencyImage = Make.Image("CurrencyImage", info.transform);
			info.count = Make.Text("Count", info.transform, "0");
			// All four currency sprites are set whatever type is passed, so one counter carries
			// the sprites for every currency.
			info.rubySprite = Make.Sprite("ruby");
			info.spinTokenSprite = Make.Sprite("spin_token");
			info.charUnlockTokenSprite = Make.Sprite("char_unlock_token");
			info.levelUnlockTokenSprite = Make.Sprite("level_unlock_token");
			return info;
		}

		static SettingsView Settings(LanguageView language)
		{
			SettingsView view = Make.Object<SettingsView>("SettingsView");
			Canvas canvas = Make.Canvas("SettingsCanvas", view.transform);
			view.settingsCanvas = canvas.gameObject;
			view.background = Make.Image("Background", canvas.transform, new Color(0.16f, 0.16f, 0.16f)).gameObject;
			view.holder = Make.Rect("Holder", canvas.transform).gameObject;

			// The title's GameObject name is its language key.
			Make.Text("settings", view.holder.transform, Messages.settings).gameObject.AddComponent<UILocalization>();
			view.buttonHolder = Make.Rect("ButtonHolder", view.holder.transform);
			// Two actions are passed here: opening the language panel and reporting the Language
			// press.
			view.languageIcon = SettingsButton(view, "LanguageButton", out view.languageBackground, language.OpenLanguagePanel, () => GameEvents.OnButtonPressed(MenuButtonType.Language));
			view.fxIcon = SettingsButton(view, "FxButton", out view.fxBackground, SoundManager.ToggleFX);
			// The lambda reads backgroundMusicPanel only when clicked. That is why it works even
			// though the panel is assigned further down, after this button exists.
			view.musicIcon = SettingsButton(view, "MusicButton", out view.musicBackground, () => view.backgroundMusicPanel.OpenMusicPanel(0.5f));
			view.vibrationIcon = SettingsButton(view, "VibrationButton", out view.vibrationBackground, VibrationManager.ToggleVibration);
			view.leaderboardIcon = SettingsButton(view, "LeaderboardButton", out view.leaderboardBackground, () => GameEvents.OnButtonPressed(MenuButtonType.Leaderboard));
			view.achivementIcon = SettingsButton(view, "AchievementButton", out view.achivementBackground, () => GameEvents.OnButtonPressed(MenuButtonType.Achievement));
			// No click action is passed here. The RemoveAd component added below gets this button
			// instead.
			view.removeadsIcon = SettingsButton(view, "RemoveAdButton", out view.removeadsBackground);
			view.restoreIcon = SettingsButton(view, "RestoreButton", out view.restoreBackground, IAPStore.Restore);
			view.likeIcon = SettingsButton(view, "LikeButton", out view.likeBackground, GiftManager.Like, () => GameEvents.OnButtonPressed(MenuButtonType.Like));
			view.rateusIcon = SettingsButton(view, "RateButton", out view.rateusBackground, () => RateApp.Rate(RateType.MenuRate));
			Make.Button("CloseButton", view.holder.transform, view.CloseSettingsPanel);

			VibrationToggle vibration = view.vibrationIcon.gameObject.AddComponent<VibrationToggle>();
			vibration.vibrationImage = view.vibrationIcon.GetComponent<Image>();

			// SettingsButton returns the Icon image, whose parent is the button itself, so this
			// reaches the button object.
			GameObject removeAdButton = view.removeadsIcon.parent.gameObject;
			RemoveAd removeAd = removeAdButton.AddComponent<RemoveAd>();
			removeAd.button = removeAdButton.GetComponent<Button>();
			removeAd.parent = removeAdButton;
			view.removeAd = removeAdButton;

			// The music-track panel slides in from x = 800 beside the buttons.
			view.musicButtonHolder = Make.Rect("MusicButtonHolder", view.holder.transform);
			// Placed 800 units to the right of the buttons, out of the holder's centre, from where
			// the panel slides in.
			view.musicButtonHolder.localPosition = new Vector3(800f, 0f, 0f);
			Button close = Make.Button("MusicPanelCloseButton", view.holder.transform, () => view.backgroundMusicPanel.CloseMusicPanel(0.5f));
			view.musicPanelCloseButton = close.gameObject;
			view.musicPanelClosebackground = close.GetComponent<Image>();
			// 42/255 is about 0.165, close to the panel background's 0.16 grey. Alpha 0 keeps the
			// close button's background invisible.
			view.musicPanelClosebackground.color = new Color(42f / 255f, 42f / 255f, 42f / 255f, 0f);
			// The close button starts inactive.
			close.gameObject.SetActive(false);
			view.backgroundMusicPanel = MusicPanel(view.musicButtonHolder);

			view.overlay = Make.Image("Overlay", canvas.transform, new Color(0f, 0f, 0f, 0f));
			view.settingsViewAnimation = canvas.gameObject.AddComponent<SettingsViewAnimation>();
			// Index i of this array and of buttonBackgrounds belongs to the same button, so the
			// two lists must stay in the same order.
			view.settingsViewAnimation.buttonIcons = new[] { view.languageIcon, view.fxIcon, view.musicIcon, view.vibrationIcon, view.leaderboardIcon, view.achivementIcon, view.removeadsIcon, view.restoreIcon, view.likeIcon, view.rateusIcon };
			view.settingsViewAnimation.buttonBackgrounds = new[] { view.languageBackground, view.fxBackground, view.musicBackground, view.vibrationBackground, view.leaderboardBackground, view.achivementBackground, view.removeadsBackground, view.restoreBackground, view.likeBackground, view.rateusBackground };
			return view;
		}

		/// <summary>
		/// Returns the Icon image's rect and hands back the button's own Image as the background.
		/// Every action in onClick goes to Make.Button.
		/// </summary>
		static RectTransform SettingsButton(SettingsView view, string name, out Image background, params UnityEngine.Events.UnityAction[] onClick)
		{
			Button button = Make.Button(name, view.buttonHolder, onClick);
			background = button.GetComponent<Image>();
			return Make.Image("Icon", button.transform).rectTransform;
		}

		static BackgroundMusicPanel MusicPanel(Transform parent)
		{
			BackgroundMusicPanel panel = Make.Rect("BackgroundMusicPanel", parent, typeof(BackgroundMusicPanel)).GetComponent<BackgroundMusicPanel>();
			panel.musicToggleIcon = Make.Image("MusicToggleIcon", Make.Button("MusicToggleButton", panel.transform, SoundManager.ToggleMusic).transform);
			panel.musicActiveColor = Color.white;
			panel.deactiveColor = Color.gray;

			// The three arrays are filled in one loop, so index i in each belongs to Track(i+1).
			Image[] backgrounds = new Image[4];
			Animator[] animators = new Animator[4];
			RectTransform[] rects = new RectTransform[4];
			for (int i = 0; i < 4; i++)
			{
				// A copy is made inside each iteration. A lambda capturing i would share the loop
				// variable and see its value after the loop ends, 4 for every button.
				SoundManager.BACKGROUND_TRACK track = (SoundManager.BACKGROUND_TRACK)i;
				Button button = Make.Button("Track" + (i + 1) + "Button", panel.transform, () => SoundManager.ChangeBackgroundTrack(track));
				rects[i] = button.GetComponent<RectTransform>();
				// y = 140 - 170*(i-1) stacks the tracks 170 apart: i=0 gives 310, i=1 gives 140,
				// i=2 gives -30 and i=3 gives -200.
				rects[i].localPosition = new Vector3(0f, 140f - 170f * (i - 1), 0f);
				backgrounds[i] = button.GetComponent<Image>();
				animators[i] = button.gameObject.AddComponent<Animator>();
			}
			panel.track1Rect = rects[0];
			panel.track2Rect = rects[1];
			panel.track3Rect = rects[2];
			panel.track4Rect = rects[3];
			panel.track1Background = backgrounds[0];
			panel.track2Background = backgrounds[1];
			panel.track3Background = backgrounds[2];
			panel.track4Background = backgrounds[3];
			panel.track1Animator = animators[0];
			panel.track2Animator = animators[1];
			panel.track3Animator = animators[2];
			panel.track4Animator = animators[3];
			// One grey is shared by all four tracks when deselected; each track has its own colour
			// when selected.
			Color deselected = new Color(0.29f, 0.297f, 0.297f, 1f);
			panel.track1SelectedBgColor = new Color(0.56f, 0.28f, 1f, 1f);
			panel.track2SelectedBgColor = new Color(0.2f, 0.6f, 1f, 1f);
			panel.track3SelectedBgColor = new Color(1f, 0.4f, 0.4f, 1f);
			panel.track4SelectedBgColor = new Color(0.3f, 0.8f, 0.4f, 1f);
			panel.track1deselectedBgColor = deselected;
			panel.track2deselectedBgColor = deselected;
			panel.track3deselectedBgColor = deselected;
			panel.track4deselectedBgColor = deselected;
			return panel;
		}

		static LanguageView Language()
		{
			LanguageView view = Make.Object<LanguageView>("LanguageView");
			view.canvas = Make.Canvas("LanguageCanvas", view.transform);
			view.backgroundImage = Make.Image("Background", view.canvas.transform, new Color(0.16f, 0.16f, 0.16f));
			view.holder = Make.Rect("Holder", view.canvas.transform);
			view.languageText = Make.Text("LanguageTitle", view.holder, Messages.language);
			view.closeButton = Make.Button("LanguageCloseButton", view.holder, view.CloseLanguagePanel).GetComponent<RectTransform>();

			ScrollRect scroll = Make.Rect("TableView", view.holder, typeof(ScrollRect)).GetComponent<ScrollRect>();
			view.tableView = scroll.GetComponent<RectTransform>();
			// The scroll view's content is a vertical layout, so the language buttons stack in
			// creation order.
			RectTransform content = Make.Rect("Content", scroll.transform, typeof(VerticalLayoutGroup));
			scroll.content = content;

			// The page sits on the holder and gets the title and scroll view that were just built.
			LanguagePage page = view.holder.gameObject.AddComponent<LanguagePage>();
			page.languageTitle = view.languageText;
			page.myScrollRect = scroll;
			// One button is made for each name in the Languages enum, and both arrays are sized to
			// that count.
			string[] names = Enum.GetNames(typeof(Languages));
			page.languages = new GameObject[names.Length];
			page.languagesInfos = new LanguageInfo[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				// The button's name is the language key; children: 0 background, 1 flag, 2 name.
				Button button = Make.Button(names[i], content);
				// The button is declared inside the loop, so each listener passes its own button
				// object to ChangeLanguage.
				button.onClick.AddListener(() => page.ChangeLanguage(button.gameObject));
				Make.Image("Background", button.transform);
				Make.Image("Flag", button.transform);
				Make.Text("Name", button.transform, names[i]);
				page.languages[i] = button.gameObject;
				// Each entry starts as a default LanguageInfo, one for each button at the same
				// index.
				page.languagesInfos[i] = new LanguageInfo();
			}
			return view;
		}
	}
}
