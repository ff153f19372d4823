using System;
using Example;
using Firebase.Analytics;
using GoogleMobileAds.Api;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Ads, store, currency, gifts, news and analytics, from the Menu and
	/// FortuneWheel scenes.
	/// </summary>
	public class MonetizationTests : GameTest
	{
		const string FirstAdServed = "key_first_ad_served";
		const string LastGift = "key_last_gift_date_time";
		const string LastFreeSpin = "key_last_free_spin_date_time";

		static void Menu()
		{
			Host.Load(Scenes.Menu);
			Engine.Run(0.5f);
		}

		static void Click(string name)
		{
			Assert.True(Host.Click(name), "no button " + name);
			Engine.Run(0.5f);
		}

		static int Balance(VirtualCurrencyType type)
		{
			return CurrencyManager.GetCurrencyBalance(type);
		}

		static GameObject Popup()
		{
			Notification n = Notification.Instance;
			foreach (Component c in new Component[] { n.successPopup, n.errorPopup, n.newsPopup, n.giftPopup })
			{
				if (c.gameObject.activeSelf)
				{
					return c.gameObject;
				}
			}
			return n.revivalOfferPopup.activeSelf ? n.revivalOfferPopup : n.pausePopup.activeSelf ? n.pausePopup : null;
		}

		static string Text(string name)
		{
			return GameObject.Find(name).GetComponentInChildren<Text>().text;
		}

		/// <summary>
		/// Lets time pass in steps of a second (the ad and play timers add up frame times).
		/// </summary>
		static void Pass(float seconds)
		{
			for (; seconds > 0f; seconds -= 1f)
			{
				Engine.Tick(Mathf.Min(1f, seconds));
			}
		}

		/// <summary>
		/// One endless run of the given seconds that ends back in the Menu.
		/// </summary>
		static void Run(float seconds, int score = 0)
		{
			GameManager.GamePlay();
			ScoreManager.UpdateScore(score);
			Pass(seconds);
			GameManager.GameOver(Scenes.Menu);
			Engine.Run(2f);
		}

		// A returning player's run ends -> the next scene load shows an interstitial.
		[Fact]
		public void AfterARunTheNextSceneShowsAnInterstitial()
		{
			PlayerPrefs.SetInt(FirstAdServed, 1);
			Menu();

			Run(5f);

			Assert.Contains("ShowInterstitial", AppLovin.Calls);
			Assert.Equal(1, PlayerPrefs.GetInt("key_first_interstitial_served"));
			Assert.Contains("Interstitial Ad Displayed", FirebaseAnalytics.LoggedEvents);
			Assert.False(GlobalData.isToCallAdExpert);
		}

		// The banner shows; "Remove Ads" is unpaid until the test pays, then ads stop.
		[Fact]
		public void RemoveAdsIsCancelledUnpaidAndStopsAdsOncePaid()
		{
			Menu();
			Assert.True(BannerView.Last.IsShown);
			Click("SettingsButton");

			Click("RemoveAdButton");
			Assert.Same(Notification.Instance.errorPopup.gameObject, Popup());
			Assert.Equal(0, IAPStore.GetBalance(IAPStoreIDS.REMOVE_AD));
			Assert.False(Notification.isProgressbarOpened);

			Click("OkButton");
			SoomlaStore.MarketOutcomeForTests = SoomlaStore.MarketOutcome.Purchased;
			Click("RemoveAdButton");

			Assert.Same(Notification.Instance.successPopup.gameObject, Popup());
			Assert.True(IAPStore.IsPurchased(IAPStoreIDS.REMOVE_AD));
			Assert.False(ViewManager.Instance.settingsView.removeAd.activeSelf);
			Assert.False(BannerView.Last.IsShown);
			Assert.False(AdExpert.IsVideoAvailable());
			Assert.Contains("Remove Ad Purchased", FirebaseAnalytics.LoggedEvents);
		}

		// After the store-events holder is made again, as a reloaded scene makes it: one
		// purchase opens one pop-up.
		[Fact]
		public void ARemadeStoreEventsHolderAnswersAPurchaseOnce()
		{
			Menu();
			GameObject holder = UnityEngine.Object.FindObjectOfType<IAPStoreEvents>().gameObject;
			UnityEngine.Object.Destroy(holder);
			Make.Object("IAPStoreEvents", holder.transform.parent, typeof(IAPStoreEvents));
			Engine.Run(0.5f);
			int opened = 0;
			GameEvents.OnNotificationPopupOpen += () => opened++;
			Click("SettingsButton");
			SoomlaStore.MarketOutcomeForTests = SoomlaStore.MarketOutcome.Purchased;

			Click("RemoveAdButton");

			Assert.Equal(1, opened);
			Assert.Same(Notification.Instance.successPopup.gameObject, Popup());
		}

		// The settings restore button restores what the market says is owned.
		[Theory]
		[InlineData(SoomlaStore.MarketOutcome.Purchased, 1, "SuccessPopup")]
		[InlineData(SoomlaStore.MarketOutcome.Cancelled, 0, "SuccessPopup")]
		[InlineData(SoomlaStore.MarketOutcome.Failed, 0, "ErrorPopup")]
		public void RestoreButtonRestoresPurchases(SoomlaStore.MarketOutcome market, int owned, string popup)
		{
			Menu();
			Click("SettingsButton");
			SoomlaStore.MarketOutcomeForTests = market;

			Click("RestoreButton");

			Assert.Equal(owned, IAPStore.GetBalance(IAPStoreIDS.REMOVE_AD));
			Assert.Equal(popup, Popup().name);
			Assert.Equal(owned == 0, ViewManager.Instance.settingsView.removeAd.activeSelf);
			Assert.False(Notification.isProgressbarOpened);
		}

		// A long run that beats the high score is offered a revival; yes plays a video and
		// restarts the run paused with its score.
		[Fact]
		public void RevivalOfferAcceptedByVideoRestartsTheRunPaused()
		{
			Menu();
			Run(91f, score: 7);
			Assert.Same(Notification.Instance.revivalOfferPopup, Popup());
			Assert.Equal(RevivalType.HighScore, AdExpert.LAST_REVIVAL_TYPE);
			Assert.DoesNotContain("ShowInterstitial", AppLovin.Calls);

			Assert.True(Host.Click("YesButton"));

			Assert.Contains("ShowRewardedInterstitial", AppLovin.Calls);
			Assert.True(GlobalData.isInRevival && GlobalData.isInPause && GlobalData.isInGamePlay);
			Assert.Equal(7, ScoreManager.Score);
			Assert.Same(Notification.Instance.pausePopup, Popup());
			Assert.Equal(0f, Time.timeScale);
			Assert.Contains("Revival Video Accepted", FirebaseAnalytics.LoggedEvents);
		}

		// Revival declined: no video; the expert revival is not offered again.
		[Fact]
		public void DecliningARevivalBlocksTheExpertRevivalNextTime()
		{
			PlayerPrefs.SetInt(FirstAdServed, 1);
			GameModeManager.SaveGameMode(GameMode.DROPPLE);
			PlayerPrefs.SetInt(CONSTANT.KEY_HS_DROPPLE, 500);
			Menu();
			Run(5f, score: 80);
			Assert.Equal(RevivalType.Expert, AdExpert.LAST_REVIVAL_TYPE);

			Assert.True(Host.Click("NoButton"));
			Assert.True(AdExpert.isLastRevivalRefused);
			Assert.DoesNotContain("ShowRewardedInterstitial", AppLovin.Calls);

			Run(5f, score: 80);
			Assert.Null(Popup());
		}

		// The reward runs only when the video is approved; a rejected one shows an error, an
		// unready one nothing.
		[Theory]
		[InlineData(true, false, 1, null)]
		[InlineData(true, true, 0, "ErrorPopup")]
		[InlineData(false, false, 0, null)]
		public void RewardedVideoRewardsOnlyAnApprovedVideo(bool ready, bool rejected, int rewards, string popup)
		{
			Menu();
			AppLovin.ReadyForTests = ready;
			AppLovin.RewardRejectedForTests = rejected;
			int rewarded = 0;

			AdExpert.ShowVideoAd(() => rewarded++);

			Assert.Equal(rewards, rewarded);
			Assert.Equal(popup, Popup()?.name);
			Assert.Equal(1, PlayerPrefs.GetInt("key_first_video_ad_served"));
			Assert.False(AdManager.isAvailableRewardedVideoCallback);
		}

		// Video closed early: no reward, the error pop-up, and no callback left waiting.
		[Fact]
		public void RewardedVideoClosedEarlyRewardsNothing()
		{
			Menu();
			AppLovin.ClosedEarlyForTests = true;
			int rewarded = 0;

			AdExpert.ShowVideoAd(() => rewarded++);

			Assert.Equal(0, rewarded);
			Assert.Same(Notification.Instance.errorPopup.gameObject, Popup());
			Assert.False(AdManager.isAvailableRewardedVideoCallback);
		}

		// Interstitial rules: no ad before 90 s of play; after an interstitial, the next waits for 90 s of
		// play and 5 runs.
		[Fact]
		public void InterstitialsWaitForPlayTimeAndRuns()
		{
			GameManager.SetGamePlayType(GAMEPLAY_TYPE.LEVEL);
			Menu();
			GlobalData.isInGamePlay = true;
			Pass(89f);
			Assert.Equal(0, Ads());

			Pass(1.5f);
			Assert.Equal(1, Ads());
			Assert.Equal(1, PlayerPrefs.GetInt(FirstAdServed));

			Pass(91f);
			for (int i = 0; i < 4; i++)
			{
				GameEvents.OnGamePlay();
			}
			Assert.Equal(1, Ads());
			GameEvents.OnGamePlay();
			Assert.Equal(2, Ads());
		}

		/// <summary>
		/// Asks AdExpert as a scene load after a run does; counts the interstitials shown so far.
		/// </summary>
		static int Ads()
		{
			GlobalData.isToCallAdExpert = true;
			GameEvents.OnSceneLoadFinished();
			return AppLovin.Calls.FindAll(c => c == "ShowInterstitial").Count;
		}

		[Fact]
		public void TutorialAndMenuRubiesAreNotCounted()
		{
			Menu();
			CurrencyManager.UpdateCurrency(5);
			GameManager.Tutorial();
			CurrencyManager.UpdateCurrency(5);
			Assert.Equal(0, CurrencyManager.Ruby);
		}

		// The first daily gift is 25 rubies; afterwards the button counts down to the next.
		[Fact]
		public void DailyGiftGivesRubiesAndCountsDownToTheNext()
		{
			Menu();
			Assert.True(GameObject.Find("Gift").transform.Find("Active").gameObject.activeSelf);

			Click("GiftButton");
			Assert.Same(Notification.Instance.giftPopup.gameObject, Popup());
			Assert.Equal("DAILY GIFT", Notification.Instance.giftPopup.titleText.text);
			Assert.Equal("Enjoy your free gift!", Notification.Instance.giftPopup.descriptionText.text);
			Click("OpenGiftButton");
			Assert.Equal("You receive 25 Rubies", Text("FreeGiftPopup"));
			Click("CollectButton");

			Assert.Equal(25, Balance(VirtualCurrencyType.Ruby));
			Assert.Equal("25", Text("RubyInfo"));
			Assert.Null(Popup());
			Engine.Run(1f);
			Assert.StartsWith("23:59:", Text("Inactive"));
			Assert.Contains("Free Gift From Home Redeemed", FirebaseAnalytics.LoggedEvents);

			// Nothing more until tomorrow.
			Assert.False(Host.Click("GiftButton"));
		}

		// Gift doubled: the gift is collected again after an approved video.
		[Fact]
		public void DailyGiftDoubledByVideo()
		{
			Menu();
			Click("GiftButton");
			Click("OpenGiftButton");

			Click("DoubleGiftButton");
			Assert.Equal("You receive 50 Rubies", Text("DoubleGiftPopup"));
			Click("CollectDoubleButton");

			Assert.Equal(50, Balance(VirtualCurrencyType.Ruby));
			Assert.Contains("ShowRewardedInterstitial", AppLovin.Calls);
		}

		// Like or rate first, then the 25 rubies.
		[Theory]
		[InlineData(GiftType.LikeForRuby, "LikeForRubyButton", CONSTANT.FB_PAGE_LINK)]
		[InlineData(GiftType.RateForRuby, "RateForRubyOkButton", CONSTANT.RATE_URL)]
		public void LikeOrRateGiftOpensThePageThenGivesRubies(GiftType gift, string button, string url)
		{
			Menu();
			GiftManager.giftType = gift;
			Click("GiftButton");
			Click("OpenGiftButton");
			if (gift == GiftType.RateForRuby)
			{
				Assert.False(Host.Click(button));
				Click("Star4");
			}

			Click(button);
			Assert.Contains(url, Application.OpenedURLs);
			Assert.Equal("You receive 25 Rubies", Text("FreeGiftPopup"));
			Click("CollectButton");

			Assert.Equal(25, Balance(VirtualCurrencyType.Ruby));
		}

		[Fact]
		public void RateStarsFillUpToTheTappedStar()
		{
			Menu();
			RateForRubyGiftPopup rate = Notification.Instance.giftPopup.rateForRubyPopup.GetComponent<RateForRubyGiftPopup>();
			rate.Rate(3);
			Assert.Equal(new[] { "star_filled", "star_filled", "star_filled", "star_empty", "star_empty" }, Array.ConvertAll(rate.starImages, i => i.sprite.name));
			Assert.Throws<IndexOutOfRangeException>(() => rate.Rate(6));
		}

		// Day boundary: a gift is on offer again 24 h after the last one.
		[Theory]
		[InlineData(23.5, false, "00:29:")]
		[InlineData(24.01, true, "")]
		public void GiftReturnsADayAfterTheLast(double hoursAgo, bool active, string countDown)
		{
			PlayerPrefs.SetString(LastGift, DateTime.UtcNow.AddHours(-hoursAgo).Ticks.ToString());
			Menu();
			Assert.Equal(active, GameObject.Find("Gift").transform.Find("Active").gameObject.activeSelf);
			Assert.Equal(active, GiftManager.giftType != GiftType.None);
			Assert.StartsWith(countDown, GiftManager.giftCountDownTime);
		}

		// The free spin, then a token spin; each pays the part stopped under the hook, and the
		// count-down tells the time to the next free spin.
		[Fact]
		public void FreeAndTokenSpinsPayThePartUnderTheHook()
		{
			Menu();
			CurrencyManager.GiveVirtualCurrency(VirtualCurrencyType.SpinToken, 1);
			Host.Load(Scenes.FortuneWheel);
			Engine.Run(0.5f);
			Assert.False(FortuneWheelScene.Instance.tokenSpinButton.gameObject.activeSelf);

			// With this seed the free spin stops 16 degrees off a part's centre, still inside its slice.
			UnityEngine.Random.InitState(1);
			Spin("FreeSpinButton", 0);
			Assert.False(FortuneWheelScene.Instance.freeSpinButton.gameObject.activeSelf);
			Assert.StartsWith("daily free spin available in 23:59:", Text("CountDownMessage"));
			Click("ResultOkButton");
			Spin("TokenSpinButton", 1);
			Assert.Equal("0", Text("SpinTokenInfo"));
			Assert.Contains("Used Spin By Rubies", FirebaseAnalytics.LoggedEvents);

			// Back home, the layers the wheel kept apart collide again for the games.
			Click("BackToHomeButton");
			Engine.Run(1f);
			Assert.Equal(Scenes.Menu, Navigation.GetCurrentScene());
			Assert.False(Physics.GetIgnoreLayerCollision(0, 0) || Physics2D.GetIgnoreLayerCollision(0, 0));
		}

		/// <summary>
		/// Spins from the button until the wheel stops; the part under the hook is paid, the tokens
		/// taken, and the back button opens again.
		/// </summary>
		static void Spin(string button, int tokens)
		{
			int[] before = Balances();
			Click(button);
			Assert.False(FortuneWheelScene.Instance.backToHomeButton.interactable);
			Engine.Run(12f);

			WheelPart part = PartUnderHook();
			int[] after = Balances();
			after[(int)part.virtualCurrencyType - 1] -= part.prizeAmount;
			before[(int)VirtualCurrencyType.SpinToken - 1] -= tokens;
			Assert.Equal(before, after);
			Assert.True(FortuneWheelScene.Instance.backToHomeButton.interactable);
		}

		static int[] Balances()
		{
			return new[] { Balance(VirtualCurrencyType.Ruby), Balance(VirtualCurrencyType.SpinToken), Balance(VirtualCurrencyType.CharacterUnlockToken), Balance(VirtualCurrencyType.LevelUnlockToken) };
		}

		/// <summary>
		/// The part whose centre is nearest the hook, from the wheel's stopping angle.
		/// </summary>
		static WheelPart PartUnderHook()
		{
			Vector3 hook = FortuneWheel.Instance.hook.transform.position;
			WheelPart nearest = null;
			foreach (WheelPart part in FortuneWheel.Instance.rb.GetComponentsInChildren<WheelPart>())
			{
				if (nearest == null || (part.transform.position - hook).sqrMagnitude < (nearest.transform.position - hook).sqrMagnitude)
				{
					nearest = part;
				}
			}
			return nearest;
		}

		// A spin without a token: nothing turns; the counter shakes and the message slides in and back.
		[Fact]
		public void SpinWithoutATokenShowsTheMessage()
		{
			PlayerPrefs.SetString(LastFreeSpin, DateTime.UtcNow.Ticks.ToString());
			Host.Load(Scenes.FortuneWheel);
			Engine.Run(0.5f);
			Assert.False(FortuneWheelScene.Instance.tokenSpinButton.gameObject.activeSelf);
			RectTransform counter = GameObject.Find("SpinTokenInfo").GetComponent<RectTransform>();

			FortuneWheel.Instance.RubySpin();
			Engine.Run(0.15f);

			Assert.False(FortuneWheel.Instance.isStartedRotating);
			Assert.True(counter.localScale.x > 1.1f);
			Engine.Run(0.5f);
			Assert.Equal(0f, FortuneWheelScene.Instance.insufficientRubyMessage.localPosition.x, 1);
			Engine.Run(2f);
			Assert.Equal(1400f, FortuneWheelScene.Instance.insufficientRubyMessage.localPosition.x, 1);
			Assert.Equal(1f, counter.localScale.x, 3);
		}

		// Day boundary: the free spin comes back 24 h after the last one.
		[Theory]
		[InlineData(23.9, false)]
		[InlineData(24.01, true)]
		public void FreeSpinReturnsADayAfterTheLast(double hoursAgo, bool offered)
		{
			PlayerPrefs.SetString(LastFreeSpin, DateTime.UtcNow.AddHours(-hoursAgo).Ticks.ToString());
			Host.Load(Scenes.FortuneWheel);
			Engine.Run(0.5f);
			Assert.Equal(offered, FortuneWheelScene.Instance.freeSpinButton.gameObject.activeSelf);
		}

		// The news pop-up opens 3 s into the Menu, once per version; its buttons open the new
		// mode, or the level select of the mode with new levels.
		[Theory]
		[InlineData("NewModeButton", "New Mode", GameMode.SWING_DWING, Scenes.SwingDwing, false)]
		[InlineData("NewLevelButton", "New Level", GameMode.DOTZY, Scenes.Dotzy, true)]
		public void NewsPopupOpensOnceAndPlaysTheNewModeOrLevel(string button, string label, GameMode mode, Scenes scene, bool levelSelect)
		{
			SceneManager_Register(scene);
			Menu();
			Assert.Null(Popup());
			Engine.Run(3f);
			Assert.Same(Notification.Instance.newsPopup.gameObject, Popup());
			Assert.Equal(label, GameObject.Find(button).transform.Find("NewText").GetComponent<Text>().text);

			Click(button);
			Engine.Run(1.5f);

			Assert.Equal(mode, GameModeManager.CURRENT_GAME_MODE);
			Assert.Equal(scene, Navigation.GetCurrentScene());
			Assert.Equal(levelSelect, GlobalData.isToShowLevelSelectView);
			Assert.Null(Popup());
			Menu();
			Engine.Run(3f);
			Assert.Null(Popup());
		}

		static void SceneManager_Register(Scenes scene)
		{
			UnityEngine.SceneManagement.SceneManager.RegisterBuilder((int)scene, () => { });
		}

		// Offline, the cross promotion and the ad config requests fail quietly.
		[Fact]
		public void OfflineRequestsFailQuietly()
		{
			Menu();
			Assert.Contains(APIBridge.API_URL, WWW.Requested);
			Assert.Equal(2, WWW.Requested.Count);
			Assert.False(CrossPromotion.IsToShowThumbnail());
			Assert.Null(UnityEngine.Object.FindObjectOfType<RequestAdConfig>().jsonString);
			Assert.Null(Popup());
		}

		// Sessions, first open once, and one-time duration events.
		[Fact]
		public void AnalyticsCountsSessionsAndSendsOneTimeEventsOnce()
		{
			Menu();
			Run(5f);
			Run(5f);
			Assert.Equal(1, PlayerPrefs.GetInt("key_session_number"));
			Assert.Single(FirebaseAnalytics.LoggedEvents.FindAll(e => e == "First Open"));
			Assert.Single(FirebaseAnalytics.LoggedEvents.FindAll(e => e == "Played Level Less Than 10 Seconds"));
			GameEvents.OnWatchFreeVideo();
			Assert.Contains("Video View", FirebaseAnalytics.LoggedEvents);

			// The next launch.
			Engine.Reset();
			Host.Boot();
			Menu();

			Assert.Equal(2, PlayerPrefs.GetInt("key_session_number"));
			Assert.DoesNotContain("First Open", FirebaseAnalytics.LoggedEvents);
		}
	}
}
