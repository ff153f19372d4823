/*
 * Builds Notification and, on one child canvas, its pop-ups, each wired the way a prefab would be
 * and then switched off. Pressed pairs a button name with a closure that calls
 * Notification.ButtonPressed with a fixed NotificationButtonType, and Popup turns each pair into a
 * child button. Texts adds the pop-up component and sets its titleText and descriptionText by
 * name. The Hidden overloads deactivate their argument and hand back the value a Notification
 * field takes. Gift builds the gift pop-up's nested panels, hiding each one before hiding the
 * whole.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The Notification object with its progress bar and one hidden pop-up per NotificationType; the
	/// pop-up buttons call Notification.ButtonPressed or the pop-up's own methods, as the prefabs do.
	/// </summary>
	public static class Popups
	{
		public static void Build(Transform root)
		{
			Notification notification = Make.Object<Notification>("Notification", root);
			// Make.Canvas adds a GraphicRaycaster, which Host.Click checks is enabled before it
			// clicks any button under this canvas.
			Transform canvas = Make.Canvas("NotificationCanvas", notification.transform).transform;

			// A bare RectTransform picks the non-generic Hidden overload, which returns the
			// GameObject the progressBar field takes.
			notification.progressBar = Hidden(Make.Rect("ProgressBar", canvas));
			// Success and error pop-ups share the ErrorPopup component; only the field and the
			// object name tell them apart.
			notification.successPopup = Texts<ErrorPopup>("SuccessPopup", canvas, Pressed("OkButton", NotificationButtonType.Positive));
			notification.errorPopup = Texts<ErrorPopup>("ErrorPopup", canvas, Pressed("OkButton", NotificationButtonType.Positive));
			// Yes reports Positive and No reports Negetive, because Pressed captures the type for
			// each button.
			notification.exitPopup = Texts<ExitPopup>("ExitPopup", canvas, Pressed("YesButton", NotificationButtonType.Positive), Pressed("NoButton", NotificationButtonType.Negetive));
			notification.currencyPopup = Texts<CurrencyPopup>("CurrencyPopup", canvas, Pressed("OkButton", NotificationButtonType.Positive));
			notification.newsPopup = Texts<NewsPopup>("NewsPopup", canvas, Pressed("CloseButton", NotificationButtonType.Negetive));
			// Added after the pop-up was hidden: as children they stay active themselves and
			// appear whenever the pop-up does.
			News(notification.newsPopup.transform, "NewModeButton", NewsPlayButton.ButtonType.Mode, GameMode.SWING_DWING);
			// News returns the component, so the level button's levelType is set on it directly.
			News(notification.newsPopup.transform, "NewLevelButton", NewsPlayButton.ButtonType.Level, GameMode.DOTZY).levelType = LevelType.Hard;
			notification.levelLockPopup = Texts<LevelLockPopup>("LevelLockPopup", canvas, Pressed("OkButton", NotificationButtonType.Positive));
			// Popup returns a GameObject with no component of its own, so the GameObject overload
			// of Hidden applies.
			notification.ratePopup = Hidden(Popup("RatePopup", canvas, Pressed("RateButton", NotificationButtonType.Positive), Pressed("LaterButton", NotificationButtonType.Negetive)));
			notification.revivalOfferPopup = Hidden(Popup("RevivalOfferPopup", canvas, Pressed("YesButton", NotificationButtonType.Positive), Pressed("NoButton", NotificationButtonType.Negetive)));
			notification.pausePopup = Hidden(Popup("PausePopup", canvas, Pressed("ResumeButton", NotificationButtonType.Positive), Pressed("HomeButton", NotificationButtonType.Home),
				Pressed("PauseFxButton", NotificationButtonType.Sound), Pressed("PauseMusicButton", NotificationButtonType.Music)));

			// The ChallengePopup component goes on the object after its OK button; its nine panels
			// are made active under it, so hiding the parent at the end hides them all.
			ChallengePopup challenge = Popup("ChallengePopup", canvas, Pressed("OkButton", NotificationButtonType.Positive)).AddComponent<ChallengePopup>();
			challenge.challengeFirstTimePopup = Make.Rect("ChallengeFirstTime", challenge.transform).gameObject;
			challenge.dailyChallengePopup = Make.Rect("DailyChallenge", challenge.transform).gameObject;
			challenge.takenChallengeExpiredPopup = Make.Rect("TakenChallengeExpired", challenge.transform).gameObject;
			challenge.takenSingleChallengeExpiredFailedPopup = Make.Rect("TakenSingleChallengeExpiredFailed", challenge.transform).gameObject;
			challenge.takenSingleChallengeExpiredSuccessPopup = Make.Rect("TakenSingleChallengeExpiredSuccess", challenge.transform).gameObject;
			challenge.challangeSuccessFirstTimePopup = Make.Rect("ChallengeSuccessFirstTime", challenge.transform).gameObject;
			challenge.challangeFailedFirstTimePopup = Make.Rect("ChallengeFailedFirstTime", challenge.transform).gameObject;
			challenge.takeChallangePopup = Make.Rect("TakeChallenge", challenge.transform).gameObject;
			challenge.takenChallengeExpiredAndFinishedAllChallengesPopup = Make.Rect("TakenChallengeExpiredAndFinishedAllChallenges", challenge.transform).gameObject;
			notification.challengePopup = challenge;
			Hidden(challenge);

			// Texts hides the pop-up, and the icon and download button are then added as its
			// children.
			CrossPromotionNotificationPopUp promotion = Texts<CrossPromotionNotificationPopUp>("CrossPromotionPopup", canvas, Pressed("CloseButton", NotificationButtonType.Negetive));
			promotion.icon = Make.Image("Icon", promotion.transform);
			// The method group Download becomes the button's UnityAction, so a click runs it on
			// this component.
			Make.Button("DownloadButton", promotion.transform, promotion.Download);
			notification.crossPromotionPopup = promotion;

			notification.giftPopup = Gift(canvas);
		}

		/// <summary>
		/// A news pop-up button that plays a new mode, or opens the level select of a mode with new levels;
		/// like the pop-up's other buttons it closes the pop-up.
		/// </summary>
		static NewsPlayButton News(Transform popup, string name, NewsPlayButton.ButtonType type, GameMode mode)
		{
			// The listener closes the news pop-up with Negetive; NewsPlayButton then sits on the
			// button's own object and takes the Image that Make.Button added as its background.
			NewsPlayButton news = Make.Button(name, popup, () => Notification.ButtonPressed(NotificationButtonType.Negetive)).gameObject.AddComponent<NewsPlayButton>();
			news.buttonType = type;
			news.gameMode = mode;
			news.buttonBackground = news.GetComponent<Image>();
			news.buttonText = Make.Text("ModeName", news.transform);
			news.newModeLevelText = Make.Text("NewText", news.transform);
			return news;
		}

		static GiftPopup Gift(Transform canvas)
		{
			GiftPopup gift = Make.Rect("GiftPopup", canvas, typeof(GiftPopup)).GetComponent<GiftPopup>();
			gift.titleText = Make.Text("Title", gift.transform);
			gift.descriptionText = Make.Text("Description", gift.transform);

			gift.mainPopup = Make.Rect("MainPopup", gift.transform).gameObject;
			// Each panel's button calls the matching close method on the GiftPopup, bound as a
			// method group.
			Make.Button("OpenGiftButton", gift.mainPopup.transform, gift.CloseMainPopup);

			FreeGiftPopup free = Make.Rect("FreeGiftPopup", gift.transform, typeof(FreeGiftPopup)).GetComponent<FreeGiftPopup>();
			free.freeGiftInfoImageRubySprite = Make.Sprite("gift_ruby");
			free.freeGiftInfoImageSpinSprite = Make.Sprite("gift_spin");
			free.freeGiftInfoImageCharUnlockSprite = Make.Sprite("gift_char_unlock");
			free.freeGiftInfoImageLevelUnlockSprite = Make.Sprite("gift_level_unlock");
			free.freeGiftInfoImageLeft = Make.Image("InfoImageLeft", free.transform);
			free.freeGiftInfoImageRight = Make.Image("InfoImageRight", free.transform);
			free.freeGiftInfoText = Make.Text("InfoText", free.transform);
			Make.Button("CollectButton", free.transform, gift.CloseFreeGiftPopupByCollect);
			free.doubleGiftWithVideoButton = Make.Button("DoubleGiftButton", free.transform, gift.CloseFreeGiftPopupByVidoeDouble);
			gift.freeGiftPopup = free.gameObject;

			DoubleGiftPopup twice = Make.Rect("DoubleGiftPopup", gift.transform, typeof(DoubleGiftPopup)).GetComponent<DoubleGiftPopup>();
			// The double-gift panel shares the four sprite objects made for the free-gift panel
			// instead of making its own.
			twice.doubleGiftInfoImageRubySprite = free.freeGiftInfoImageRubySprite;
			twice.doubleGiftInfoImageSpinSprite = free.freeGiftInfoImageSpinSprite;
			twice.doubleGiftInfoImageCharUnlockSprite = free.freeGiftInfoImageCharUnlockSprite;
			twice.doubleGiftInfoImageLevelUnlockSprite = free.freeGiftInfoImageLevelUnlockSprite;
			twice.doubleGiftInfoImageLeft = Make.Image("InfoImageLeft", twice.transform);
			twice.doubleGiftInfoImageRight = Make.Image("InfoImageRight", twice.transform);
			twice.doubleGiftInfoText = Make.Text("InfoText", twice.transform);
			Make.Button("CollectDoubleButton", twice.transform, gift.CloseDoubleGiftPopup);
			gift.doubleGiftPopup = twice.gameObject;

			gift.likeForRubyPopup = Make.Rect("LikeForRubyPopup", gift.transform).gameObject;
			Make.Button("LikeForRubyButton", gift.likeForRubyPopup.transform, gift.CloseLikeForRubyPopup);

			RateForRubyGiftPopup rate = Make.Rect("RateForRubyPopup", gift.transform, typeof(RateForRubyGiftPopup)).GetComponent<RateForRubyGiftPopup>();
			rate.emptyStarSprite = Make.Sprite("star_empty");
			rate.filledStarSprite = Make.Sprite("star_filled");
			rate.starImages = new Image[5];
			for (int i = 0; i < rate.starImages.Length; i++)
			{
				// A fresh copy on each pass lets each lambda rate its own star, so Star3 (i 2)
				// calls Rate(3); a lambda on i itself would read its final value 5.
				int star = i + 1;
				Button button = Make.Button("Star" + star, rate.transform, () => rate.Rate(star));
				rate.starImages[i] = button.GetComponent<Image>();
			}
			rate.rateForRubyOkButton = Make.Button("RateForRubyOkButton", rate.transform, gift.CloseRateForRubyPopup);
			gift.rateForRubyPopup = rate.gameObject;

			// Each panel is switched off on its own, so showing the gift pop-up by itself shows
			// none of them.
			gift.mainPopup.SetActive(false);
			free.gameObject.SetActive(false);
			twice.gameObject.SetActive(false);
			gift.likeForRubyPopup.SetActive(false);
			rate.gameObject.SetActive(false);
			return Hidden(gift);
		}

		/// <summary>
		/// A pop-up with title and description texts (component T) and its buttons.
		/// </summary>
		static T Texts<T>(string name, Transform canvas, params (string, UnityAction)[] buttons) where T : Component
		{
			// Popup makes the object and its buttons, then T joins them; Make.Set throws
			// MissingFieldException if T and its bases lack titleText or descriptionText.
			T popup = Popup(name, canvas, buttons).AddComponent<T>();
			Text title = Make.Text("Title", popup.transform);
			Text description = Make.Text("Description", popup.transform);
			Make.Set(popup, "titleText", title);
			Make.Set(popup, "descriptionText", description);
			return Hidden(popup);
		}

		static GameObject Popup(string name, Transform canvas, params (string name, UnityAction action)[] buttons)
		{
			GameObject popup = Make.Rect(name, canvas).gameObject;
			// Buttons are added in the order given, each named by its pair.
			foreach ((string name, UnityAction action) button in buttons)
			{
				Make.Button(button.name, popup.transform, button.action);
			}
			return popup;
		}

		static (string, UnityAction) Pressed(string name, NotificationButtonType type)
		{
			// The closure keeps type, so each button reports the kind it was made with.
			return (name, () => Notification.ButtonPressed(type));
		}

		/// <summary>
		/// The generic form for a pop-up component returns it typed as T, so Texts can hand back
		/// the component itself.
		/// </summary>
		static T Hidden<T>(T popup) where T : Component
		{
			popup.gameObject.SetActive(false);
			return popup;
		}

		static GameObject Hidden(GameObject popup)
		{
			popup.SetActive(false);
			return popup;
		}

		static GameObject Hidden(RectTransform popup)
		{
			popup.gameObject.SetActive(false);
			return popup.gameObject;
		}
	}
}
