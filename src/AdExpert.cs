/*
 * Decides, after certain scene loads, whether to offer a revival popup backed by a rewarded video
 * or to show an interstitial, and keeps the banner shown or hidden by the ad-removal purchase.
 * Game and store events feed it: gameplay starts bump a counter, revival answers set a flag, and a
 * scene load with GlobalData.isToCallAdExpert set runs the decision in
 * ShowFullScreenAdIfAppropriate. Per-frame timers measure active play since the last video and
 * interstitial. PlayerPrefs keys remember whether the first ad, interstitial and video were ever
 * served. The interstitial kind follows a five-slot pattern built in Start and walked by
 * COUNTER_INTERSTITIAL, while AdManager does the actual showing.
 */
using UnityEngine;
using System;
using System.Linq.Expressions;
using Soomla.Store;

//Manages Videos and Image/Video Interstitials
public class AdExpert : MonoBehaviour
{
    /// <summary>
    /// When true, each decision step is logged with gameName as prefix; AdManager and AppLovinAds
    /// copy this bool into their own flags when their types initialize, so changing it later does
    /// not change theirs.
    /// </summary>
    public static bool debug;
    public static string gameName = "QUAK - ";

    #region Constants
    
	/// <summary>
	/// The first key is read as an int equal to 1, the other two only by presence, so any stored
	/// value counts as served.
	/// </summary>
	private const string KEY_FIRST_AD_SERVED = "key_first_ad_served";
	private const string KEY_FIRST_INTERSTITIAL_SERVED = "key_first_interstitial_served";
	private const string KEY_FIRST_VIDEO_AD_SERVED = "key_first_video_ad_served";
    
    #endregion

    #region Variables

    /// <summary>
    /// Set by SetRevivalFlags when a revival is taken; the next decision sees it, clears it and
    /// returns without any ad.
    /// </summary>
    public static bool alreadyInRevival;
    /// <summary>
    /// Set by the revival accept and decline events; while true the Expert case in IsToOfferRevival
    /// cannot match.
    /// </summary>
    public static bool isLastRevivalRefused;

    /// <summary>
    /// Records whether the latest full-screen ad started here was an interstitial or a video.
    /// </summary>
    static  FullScreenAdType LAST_AD_TYPE;
    /// <summary>
    /// Holds the case of IsToOfferRevival that last returned true.
    /// </summary>
    public static RevivalType LAST_REVIVAL_TYPE;
    public static InterstitialType LAST_INTERSTITIAL_TYPE;

    // Counters
    static float TIME_SINCE_LAST_VIDEO_AD;
    /// <summary>
    /// Seconds of active play since the last video or interstitial. Static and not saved, so both
    /// timers start at 0 each launch; e.g. with a 60 s interstitial wait and a first interstitial
    /// recorded in an earlier session, a new session needs 60 s of play before the next one.
    /// </summary>
    static float TIME_SINCE_LAST_INTERSTITIAL;

    /// <summary>
    /// Source of the pattern slot; raised both when an interstitial is shown and when the chosen
    /// type is unavailable, so an unavailable slot is passed over rather than retried.
    /// </summary>
    static int COUNTER_INTERSTITIAL;
    /// <summary>
    /// Gameplay starts outside tutorial and revival since the last interstitial; ShowInterstitialAd
    /// resets it to 0.
    /// </summary>
    static int COUNTER_GAMEPLAY_SINCE_LAST_INTERSTITIAL;
    /// <summary>
    /// Total active play time, only ever increased here; compared against
    /// AdConfig.minSecondsToShowFirstAd until the first ad is recorded.
    /// </summary>
    static float LAST_AD_TIME_COUNTER;

    /// <summary>
    /// Null until Start fills it, so GetInterstitialType and the debug logs that index it must not
    /// run before Start.
    /// </summary>
    static InterstitialType[] interstitialTypes = null;

    #endregion

    /// <summary>
    /// Subscribes six handlers while enabled; OnDisable removes the same six so a disabled object
    /// receives no events.
    /// </summary>
    void OnEnable()
    {
        GameEvents.OnRevivalAccepted += OnRevivalAccepted;
        GameEvents.OnRevivalDeclined += OnRevivalDeclined;
        GameEvents.OnGamePlay += OnGamePlay;
        GameEvents.OnSceneLoadFinished += CheckToShowFullScreenAdIfAppropriate;
		// Banner state is rechecked when the store finishes initializing and after each purchase,
		// since both can change what IsRemovedAd returns.
		StoreEvents.OnSoomlaStoreInitialized += CheckToShowBanner;
        StoreEvents.OnItemPurchased += OnItemPurchased;
    }

    void OnDisable()
    {
        GameEvents.OnRevivalAccepted -= OnRevivalAccepted;
        GameEvents.OnRevivalDeclined -= OnRevivalDeclined;
        GameEvents.OnGamePlay -= OnGamePlay;
        GameEvents.OnSceneLoadFinished -= CheckToShowFullScreenAdIfAppropriate;
        StoreEvents.OnSoomlaStoreInitialized -= CheckToShowBanner;
        StoreEvents.OnItemPurchased -= OnItemPurchased;
    }

    /// <summary>
    /// Any purchase triggers the check, not only the ad-removal item; the payload is ignored.
    /// </summary>
    void OnItemPurchased(PurchasableVirtualItem pvi, string payload)
    {
        CheckToShowBanner();
    }

    /// <summary>
    /// Called on each scene load, store initialization and purchase; hides the banner once the
    /// ad-removal item is owned.
    /// </summary>
    public static void CheckToShowBanner()
    {
        if (!IsRemovedAd())
            AdManager.Showbanner();
        else
            AdManager.Hidebanner();
    }

    /// <summary>
    /// Starts during tutorial or revival do not count toward the interstitial gameplay spacing.
    /// </summary>
    void OnGamePlay()
    {
        if (GlobalData.isInTutorial || GlobalData.isInRevival)
            return;

        COUNTER_GAMEPLAY_SINCE_LAST_INTERSTITIAL++;
    }

    void CheckToShowFullScreenAdIfAppropriate()
    {
        if (GlobalData.isToCallAdExpert)
        {
            // Clearing the flag first means one request yields one decision; later scene loads
            // skip the full-screen check until the flag is set again.
            GlobalData.isToCallAdExpert = false;
            ShowFullScreenAdIfAppropriate();
        }

        //On Each scene load show Banner if it is not hidden
        CheckToShowBanner();
    }

    void OnRevivalAccepted()
    {
        isLastRevivalRefused = false;
    }

    void OnRevivalDeclined()
    {
        isLastRevivalRefused = true;
    }

    #region Other Functions

    void Start ()
    {
        GenerateRandomnessInInterstitialOrder();
    }

    /// <summary>
    /// Builds four Static entries and one Video at a random index 0–4; e.g. randomValue 2 gives
    /// Static, Static, Video, Static, Static, so one slot in each cycle of five is a video. The
    /// array is static, so a new instance redraws the shared pattern in its Start.
    /// </summary>
    void GenerateRandomnessInInterstitialOrder()
    {
        interstitialTypes = new InterstitialType[5];

        for (int i = 0; i < interstitialTypes.Length; i++)
            interstitialTypes[i] = InterstitialType.Static;

        int randomValue = UnityEngine.Random.Range(0, interstitialTypes.Length);
        interstitialTypes[randomValue] = InterstitialType.Video;
    }

    void Update()
    {
        CountSeconds();
    }

    /// <summary>
    /// Timers advance only during active gameplay outside tutorial, pause and game over, so menus
    /// and pauses do not count toward any wait.
    /// </summary>
    void CountSeconds()
    {
        if (!GlobalData.isInGamePlay || GlobalData.isInTutorial || GlobalData.isInPause || GlobalData.isInGameOver)
            return;

        LAST_AD_TIME_COUNTER += Time.deltaTime;

        TIME_SINCE_LAST_VIDEO_AD += Time.deltaTime;

        TIME_SINCE_LAST_INTERSTITIAL += Time.deltaTime;
    }

    #endregion

    /// <summary>
    /// Fixed order: a pending revival skips everything, ad removal skips everything, the first-ad
    /// delay gates all ads, then infinite mode tries revival before falling through to the
    /// interstitial when revival isn't warranted or no video is ready.
    /// </summary>
    void ShowFullScreenAdIfAppropriate()
	{
        if (debug)
            Debug.Log(gameName + "ShowFullScreenAdIfAppropriate");

        //We don't want to show Ad on Revival. As it's conuterproductive.
        if (alreadyInRevival)
        {
            if (debug)
                Debug.Log(gameName + "Already In Revival");

            // Reset here so only the one decision right after a revival is skipped.
            alreadyInRevival = false; //Reset Flag
            return;
        }

        if (IsRemovedAd())
        {
            if (debug)
                Debug.Log(gameName + "Removed Ad");
             
            return;
        }

        // Until the first ad is recorded nothing is shown before LAST_AD_TIME_COUNTER reaches the
        // minimum; e.g. with a 90 s minimum, 70 s of play returns here, while at 95 s the key is
        // set and this same call goes on to try an ad.
        if (!IsFirstAdServed())
        {
            if (debug)
            {
                Debug.Log(gameName + "First Ad Not Served...");
                Debug.Log(gameName + "Last Ad: " + LAST_AD_TIME_COUNTER + ">=" + AdConfig.minSecondsToShowFirstAd + " ?:" + (LAST_AD_TIME_COUNTER >= AdConfig.minSecondsToShowFirstAd));
            }

            //show first Ad only if minSecondsToShowFirstAd has been passed
            if(LAST_AD_TIME_COUNTER >= AdConfig.minSecondsToShowFirstAd)
            {
                if (debug)
                    Debug.Log(gameName + "More than " + AdConfig.minSecondsToShowFirstAd + " Seconds passed. We'll serve First Ad");

                // Stored as soon as the threshold is crossed, before any ad is known to be
                // available, so the first-ad delay does not apply again in later sessions.
                PlayerPrefs.SetInt(KEY_FIRST_AD_SERVED, 1);
            }
            else
            {
                return; // otherwise just skip ad now
            }
        }

        // Always true when reached, since the branch above either set the key or returned.
        if (IsFirstAdServed())
        {
            if (debug)
            {
                Debug.Log(gameName + "First Ad Served");

                if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
                {
                    Debug.Log(gameName + "GamePlay Type INFINITE. Try REVIVAL.");
                }
                else
                {
                    Debug.Log(gameName + "GamePlay Type LEVEL. Try INTERSTITIAL.");
                    Debug.Log(gameName + "Inters Serial: " + interstitialTypes[0].ToString() + " " + interstitialTypes[1].ToString() + " " + interstitialTypes[2].ToString() + " " + interstitialTypes[3].ToString() + " " + interstitialTypes[4].ToString());
                }
            }


            // When a revival is offered the method returns; otherwise control falls to the
            // interstitial check below.
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE) // Revival is available on Infinite mode only
            {
                // IsToOfferRevival sets LAST_REVIVAL_TYPE even when no video then turns out to be
                // available.
                if (IsToOfferRevival())
                {
                    if (debug)
                        Debug.Log(gameName + "IS_TO_OFFER_REVIVAL: True");

                       //Revival don't need to check G-P Since it's an explicit situation

					if (IsVideoAvailable())
                    {
                        if (debug)
                            Debug.Log(gameName + "Vdo Available");

                        OfferRevival();
                        return;
                    }
                    else
                    {
                        if (debug)
                            Debug.Log(gameName + "Vdo Not Available");
                    }
                    
                }
                else
                {
                    if (debug)
                    {
                        Debug.Log(gameName + "IS_TO_OFFER_REVIVAL: False");
                        Debug.Log(gameName + "GamePlay Type INFINITE. Try INTERSTITIAL.");
                        Debug.Log(gameName + "Inters Serial: " + interstitialTypes[0].ToString() + " " + interstitialTypes[1].ToString() + " " + interstitialTypes[2].ToString() + " " + interstitialTypes[3].ToString() + " " + interstitialTypes[4].ToString());
                    }
                }

            }

            // The spacing rules apply in both gameplay modes.
            if (IsToShowInterstitialAd())
            {
                if (debug)
                    Debug.Log(gameName + "IS_TO_SHOW_INTERSTITIAL_AD: True");

                // The type comes from the rotating pattern, whatever is currently loaded.
                InterstitialType interstitialType = GetInterstitialType();
                    
                if (IsInterstitialAvailable(interstitialType))
                {
                    if (debug)
                        Debug.Log(gameName + "Interstitial Available of Type: " + interstitialType);

                    ShowInterstitialAd(interstitialType);
                }
                else
                {
                    // The counter still advances so the next attempt reads the following slot;
                    // e.g. at COUNTER_INTERSTITIAL 7 the slot is 2, and if that type is missing
                    // the next try uses slot 3. Timers and the gameplay counter are left as they
                    // are.
                    SkipInterstitialType();

                    if (debug)
                        Debug.Log(gameName + "Interstitial Not Available of Type: " + interstitialType);
                }


            }
            else
            {
                if (debug)
                    Debug.Log(gameName + "IS_TO_SHOW_INTERSTITIAL_AD: False");
            }
        }

    }

    void SkipInterstitialType()
    {
        COUNTER_INTERSTITIAL++;
    }


    #region First Ad

    /// <summary>
    /// First Ad means the very first Ad being served to user
    /// </summary>
    /// <returns>true if so, otherwise false</returns>
    bool IsFirstAdServed()
    {
        // set pref to 1 on serving first time ad.

        if (PlayerPrefs.GetInt(KEY_FIRST_AD_SERVED) == 1)
            return true;

        return false;
    }

    #endregion


    #region Interstitial 

    /// <summary>
    /// Returns false if any wait is unmet. The video wait counts only once some video was recorded,
    /// and both interstitial waits only once some interstitial was, so a fresh install passes all
    /// three. E.g. waits of 60 s and 3 gameplays, with 75 s and 2 starts since the last
    /// interstitial, give false on the gameplay rule.
    /// </summary>
    bool IsToShowInterstitialAd()
    {
        if (debug)
        {
            Debug.Log(gameName + "Interstitial will be skipped if any condition is True");
            
            Debug.Log((gameName + "I_SkpC1: " + "TimeSncLstVdo " + (int)TIME_SINCE_LAST_VIDEO_AD + " < " + "MinSecWaitAftrVdo " + AdConfig.minSecondsWaitAfterVideoAdToShowInterstitial + " && " + "IsFstVdoSrvd(" + IsFirstVideoServed() + ")" + " ?: " + (TIME_SINCE_LAST_VIDEO_AD < AdConfig.minSecondsWaitAfterVideoAdToShowInterstitial && IsFirstVideoServed())));
            
            Debug.Log((gameName + "I_SkpC2: " + "TimeSncLstInters " + (int)TIME_SINCE_LAST_INTERSTITIAL + " < " + "MinSecWaitAftrInters " + AdConfig.minSecondsWaitAfterInterstitialAd + " && " + "FstIntersSrvd(" + IsFirstInterstitialServed() + ")" + " ?: " + (TIME_SINCE_LAST_INTERSTITIAL < AdConfig.minSecondsWaitAfterInterstitialAd && IsFirstInterstitialServed())));
            
            Debug.Log((gameName + "I_SkpC3: " + "GP_CntSncLstInters " + COUNTER_GAMEPLAY_SINCE_LAST_INTERSTITIAL + " < " + "MinGP_WaitAftrInters " + AdConfig.minGameplayWaitAfterInterstitialAd + " && " + "FstIntersSrvd(" + IsFirstInterstitialServed() + ")" + " ?: " + (COUNTER_GAMEPLAY_SINCE_LAST_INTERSTITIAL < AdConfig.minGameplayWaitAfterInterstitialAd && IsFirstInterstitialServed())));

        }


        //Video Or Gameplay condition comes first. So if Video and any other condition is True, it will not be shown


        // If Time Since Last Video is < MinSecWait AND Is FirstVideo Served, show video ad later.
        if (TIME_SINCE_LAST_VIDEO_AD < AdConfig.minSecondsWaitAfterVideoAdToShowInterstitial && IsFirstVideoServed())
            return false;


        // If Time Since Last Interstitial is < MinSecWait AND First Interstitial Served, show Interstitial later.
        if (TIME_SINCE_LAST_INTERSTITIAL < AdConfig.minSecondsWaitAfterInterstitialAd && IsFirstInterstitialServed())
            return false;


        // If GamePlay since last Interstitial is < MinGamePlay AND First Interstitial Served, show Interstitial later.
        if (COUNTER_GAMEPLAY_SINCE_LAST_INTERSTITIAL < AdConfig.minGameplayWaitAfterInterstitialAd && IsFirstInterstitialServed())
            return false;


        return true;
    }

    /// <summary>
    /// First Interstitial means the very first Interstitial being served to user
    /// </summary>
    /// <returns>true if so, otherwise false</returns>
    bool IsFirstInterstitialServed()
    {
        // Presence of the key alone counts, whatever value it holds.
        if (PlayerPrefs.HasKey(KEY_FIRST_INTERSTITIAL_SERVED))
            return true;

        return false;
    }

    /// <summary>
    /// First Video means the very first Video being served to user
    /// </summary>
    /// <returns>true if so, otherwise false</returns>
    bool IsFirstVideoServed()
    {
        if(PlayerPrefs.HasKey(KEY_FIRST_VIDEO_AD_SERVED))
            return true;

        return false;
    }

    #endregion

    #region Revival

    /// <summary>
    /// Tries three cases in order and stores the first match in LAST_REVIVAL_TYPE: a new high
    /// score, then a last session longer than the wait with a score at least
    /// percentageForExpertRevival of the best, then a score at the expert minimum if the last offer
    /// wasn't declined. E.g. best 500, percentage 0.8, a long enough session and score 420 gives
    /// Time, as 420 &gt;= 400.
    /// </summary>
    bool IsToOfferRevival()
    {
        if (debug)
        {
            Debug.Log(gameName + "Revival will be offered if any condition is True");
            Debug.Log(gameName + "Rv_OfrC1: " + "IsHighScoreAchived ? : " + ScoreManager.isHighScoreAchived);
            Debug.Log((gameName + "Rv_OfrC2: " + "LastGamePlayTime "  + (int)Timer.CurrentSessionLastGamePlayTime  + " > " + AdConfig.minSecondsWaitForRevival + "  && " +"Score " + CurrentScore() + " > " + (BestScore() * AdConfig.percentageForExpertRevival) + " (" + 80 + "% of " + BestScore() + ") ?: " + (Timer.CurrentSessionLastGamePlayTime > AdConfig.minSecondsWaitForRevival && CurrentScore() >= BestScore() * AdConfig.percentageForExpertRevival)));
            Debug.Log(gameName + "Rv_OfrC3: " + "Score " + CurrentScore() + " >= MinScoreForExpRev(" + AdConfig.GetMinimumScoreForExpertRevival() + ") && " + "LastRevNotRefused(" + !isLastRevivalRefused + ") ?: " + (CurrentScore() >= AdConfig.GetMinimumScoreForExpertRevival() && !isLastRevivalRefused));
        }

        //Case 1 - High Score Achieved
        if (ScoreManager.isHighScoreAchived)
        {
            LAST_REVIVAL_TYPE = RevivalType.HighScore;
            return true;
        }

        //Case 2 When user's last session lasts longer than minSecondsWaitForRevival
        else if (Timer.CurrentSessionLastGamePlayTime > AdConfig.minSecondsWaitForRevival && CurrentScore() >= BestScore() * AdConfig.percentageForExpertRevival)
        {
            LAST_REVIVAL_TYPE = RevivalType.Time;
            return true;
        }

        //Case 3 Last Chance By Expert

        else if(CurrentScore() >= AdConfig.GetMinimumScoreForExpertRevival() && !isLastRevivalRefused)
        {
            LAST_REVIVAL_TYPE = RevivalType.Expert;
            return true;
        }
        
        else
        {
            return false;
        }
        
    }

    /// <summary>
    /// Shows no video itself; it raises OnRevivalOffered and opens a RevivalOffer popup with the
    /// localized continue_playing text and an empty body.
    /// </summary>
    void OfferRevival()
    {
        if(debug)
            Debug.Log(gameName + "Showing PopUp for Revival");

        GameEvents.OnRevivalOffered.Invoke();
        Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.continue_playing)), string.Empty, NotificationType.RevivalOffer);
    }

    #endregion

    #region 

    /// <summary>
    /// Static maps to image availability, Video to rewarded-video availability, and any other value
    /// returns false. Through AdManager these checks can also start an AppLovin load when nothing
    /// is ready.
    /// </summary>
    public static bool IsInterstitialAvailable(InterstitialType interstitialType)
    {
        if (interstitialType == InterstitialType.Static)
            return IsInterstitialImageAdAvailable();
        else if (interstitialType == InterstitialType.Video)
            return IsAvailableInterstitialVideoAd();

        return false; //Shouldn't come here
    }

    public static bool IsInterstitialImageAdAvailable()
    {
        return AdManager.IsAvailableInterstitialImage();
    }

    /// <summary>
    /// Video interstitial availability is answered by the rewarded-video check.
    /// </summary>
    public static bool IsAvailableInterstitialVideoAd()
    {
        return AdManager.IsAvailableRewardVideo();
    }

    /// <summary>
    /// All bookkeeping happens before the show call: timers and gameplay count reset, the pattern
    /// counter advances and the first-interstitial key is stored, while AdManager shows only if its
    /// own availability check still passes.
    /// </summary>
    void ShowInterstitialAd(InterstitialType interstitialType)
    {
        if(debug)
            Debug.Log(gameName + "Showing Interstitial");

        LAST_AD_TYPE = FullScreenAdType.Interstitial;
        LAST_INTERSTITIAL_TYPE = interstitialType;

        GameEvents.OnInterstitialAdWatch();

        TIME_SINCE_LAST_INTERSTITIAL = 0;
        COUNTER_GAMEPLAY_SINCE_LAST_INTERSTITIAL = 0;

        COUNTER_INTERSTITIAL++;
        if(debug)
            Debug.Log(gameName + "COUNTER_INTERSTITIAL++");

        PlayerPrefs.SetInt(KEY_FIRST_INTERSTITIAL_SERVED, 1);

        if (interstitialType == InterstitialType.Static)
        {
            if(debug)
                Debug.Log(gameName + "Showing Interstitial Image");

            AdManager.ShowInterstitialImage();
        }
        else if (interstitialType == InterstitialType.Video)
        {
            if(debug)
                Debug.Log(gameName + "Showing Interstitial Video");

            AdManager.ShowInterstitialVideo();
        }
    }

    /// <summary>
    /// Slot is COUNTER_INTERSTITIAL modulo 5; e.g. counter 12 gives slot 2.
    /// </summary>
    InterstitialType GetInterstitialType()
    {
        int index = COUNTER_INTERSTITIAL % interstitialTypes.Length;
        if (debug)
        {
            Debug.Log((gameName + "COUNTER_INTERSTITIAL: " + COUNTER_INTERSTITIAL));
            Debug.Log((gameName + "Index of interstitialTypes: " + index));
            Debug.Log((gameName + "interstitialTypes[" + index + "] = " + interstitialTypes[index]));
        }

        return interstitialTypes[index];
    }

    #endregion

    #region Video

    /// <summary>
    /// Unlike IsInterstitialAvailable, this also returns false once ads are removed.
    /// </summary>
    public static bool IsVideoAvailable()
    {
        if(IsRemovedAd()) 
            return false;

        return AdManager.IsAvailableRewardVideo();
    }

 
    /// <summary>
    /// Records the video (event, last type, timer reset, first-video key) before asking AdManager
    /// to show it. The result arrives later through AppLovinAds' event handling: a completed view
    /// runs the callback, an incomplete one opens an error popup, and with a null callback neither
    /// happens.
    /// </summary>
    public static void ShowVideoAd(Action callback = null)
    {
         if (debug)
            Debug.Log(gameName + "Showing Video Ad");

        GameEvents.OnVideoAdWatch();

        LAST_AD_TYPE = FullScreenAdType.Video;

        TIME_SINCE_LAST_VIDEO_AD = 0;

        PlayerPrefs.SetInt(KEY_FIRST_VIDEO_AD_SERVED, 1);

        AdManager.ShowRewardVideo((isCompleted) => 
        {
            if (callback != null)
            {
                if (isCompleted)
                    callback();
                else
                    Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.oops)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.video_stopped_by_user)), NotificationType.Error);
            }
        });

    }

	#endregion

    #region Current Score

    int CurrentScore()
    {
        return ScoreManager.Score;
    }

    int BestScore()
    {
        return Stats.GetBestScore();
    }

    #endregion

	#region Removed Ad
    /// <summary>
    /// True once the item with id ".adremove" is owned.
    /// </summary>
    static bool IsRemovedAd()
    {
		return IAPStore.IsPurchased (".adremove");
    }

	/// <summary>
	/// The null check lets this run before a ViewManager exists; the settings remove-ad control is
	/// then left untouched.
	/// </summary>
	public static void CheckToRemoveAd(){
		if (IAPStore.IsPurchased (".adremove")) { 
			RemoveAd ();
			if ((ViewManager.Instance != null))
			ViewManager.Instance.settingsView.removeAd.SetActive (false);
		}
	}
	#endregion

    #region Set Flags

    /// <summary>
    /// Makes the next decision skip all full-screen ads.
    /// </summary>
    public static void SetRevivalFlags()
    {
        if (debug)
            Debug.Log(gameName + "Revival Taken");

        alreadyInRevival = true;
    }

    #endregion

	public static void InitAdManager(GameObject go)
	{			
	
	}

	public static void RemoveAd ()
	{
        return;

	}
}
