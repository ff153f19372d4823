/*
 * Turns game and store events into analytics reports, each one a CustomEvent passed to the static
 * SendCustomEvent overloads, which hand its event name to AnalyticsTrackerService.Report. Handlers
 * are attached in OnEnable and detached in OnDisable, so events are reported only while the
 * component is enabled. Start raises the session number kept in PlayerPrefs, logs a first open
 * once, and then polls play time every second for time milestone events. PlayerPrefs flags keep
 * first open, time milestones and duration buckets from being sent again in later sessions, while
 * the per-mode play counts and the video ad counter reset each run.
 */
using System.Collections.Generic;
using JsonFx.Json;
using Soomla.Store;
using UnityEngine;

namespace KochavaAnalytics
{
    /// <summary>
    /// Most handlers fill Mode, LevelType and LevelNumber from the current game state when the
    /// event arrives, not from the event's own arguments.
    /// </summary>
    public class AnalyticsService : MonoBehaviour
    {
        /// <summary>
        /// PlayerPrefs key whose mere presence means the first open event has already been sent;
        /// the stored value is never read.
        /// </summary>
        private const string KEY_APP_FIRST_OPEN = "key_quak_first_open";
        private const string KEY_SESSION_NUMBER = "key_session_number";
        private const string KEY_TOTAL_TIME_IN_SECONDS = "key_total_time_in_seconds";
        /// <summary>
        /// Static, so the count is shared by every instance and starts at zero again only when the
        /// process restarts.
        /// </summary>
        public static int GAME_MODE_COUNTER;
        /// <summary>
        /// Counts video ads watched in this run; OnVideoAdWatch raises it and compares it against
        /// 3.
        /// </summary>
        public static int VIDEO_AD_COUNTER;


        /// <summary>
        /// Kept in PlayerPrefs so it lasts across launches. GetInt returns 0 when the key is
        /// missing, so the first Start call moves it to 1, and that value is what the first-session
        /// checks look for.
        /// </summary>
        int SESSION_NUMBER
        {
            get { return PlayerPrefs.GetInt(KEY_SESSION_NUMBER); }
            set { PlayerPrefs.SetInt(KEY_SESSION_NUMBER, value); }
        }


        #region EVENT LISTENERS

        /// <summary>
        /// OnItemPurchased is added twice. The StoreEvents delegate takes the two-argument overload
        /// and the GameEvents delegate takes the parameterless one, and C# picks each overload by
        /// the delegate's signature.
        /// </summary>
        void OnEnable()
        {
            StoreEvents.OnItemPurchased += OnItemPurchased;


            GameEvents.OnGamePlay += OnGamePlay;
            GameEvents.OnVideoAdWatch += OnVideoAdWatch;
            GameEvents.OnInterstitialAdWatch += OnInterstitialAdWatch;

            GameEvents.OnBackgroundTrackChanged += OnBackgroundTrackChanged;
            GameEvents.OnFortuneWheelSpin += OnFortuneWheelSpin;
            GameEvents.OnFreeGiftOffered += OnFreeGiftOffered;
            GameEvents.OnFreeGiftRedeemed += OnFreeGiftRedeemed;
            GameEvents.OnWatchFreeVideo += OnWatchFreeVideo;
            GameEvents.OnButtonPressed += OnButtonPressed;

            GameEvents.OnItemPurchased += OnItemPurchased;
            GameEvents.OnCharacterPurchasedWithVideo += OnCharacterPurchasedWithVideo;
            GameEvents.OnTutorial += OnTutorial;
            GameEvents.OnRevivalOffered += OnRevivalOffered;
            GameEvents.OnRevivalAccepted += OnRevivalAccepted;
            GameEvents.OnRevival += OnRevivalRedeemed;
            GameEvents.OnGameOver += OnGameOver;
            GameEvents.OnRateDone += OnRateDone;
            GameEvents.OnSkipLevelPressed += OnLevelSkip;
            GameEvents.OnLevelReplayAfterCompletion += OnLevelReplayAfterCompletion;

            GameEvents.OnRateOffered += OnRateOffered;

            GameEvents.OnModeChangeStart += OnGameModeChangeStart;
        }

        /// <summary>
        /// Removes exactly the handlers OnEnable adds. Disabling and enabling the component again
        /// therefore leaves one subscription per event, not two.
        /// </summary>
        void OnDisable()
        {
            StoreEvents.OnItemPurchased -= OnItemPurchased;

            GameEvents.OnGamePlay -= OnGamePlay;
            GameEvents.OnVideoAdWatch -= OnVideoAdWatch;
            GameEvents.OnInterstitialAdWatch -= OnInterstitialAdWatch;

            GameEvents.OnBackgroundTrackChanged -= OnBackgroundTrackChanged;
            GameEvents.OnFortuneWheelSpin -= OnFortuneWheelSpin;
            GameEvents.OnFreeGiftOffered -= OnFreeGiftOffered;
            GameEvents.OnFreeGiftRedeemed -= OnFreeGiftRedeemed;
            GameEvents.OnWatchFreeVideo -= OnWatchFreeVideo;
            GameEvents.OnButtonPressed -= OnButtonPressed;

            GameEvents.OnItemPurchased -= OnItemPurchased;
            GameEvents.OnCharacterPurchasedWithVideo -= OnCharacterPurchasedWithVideo;
            GameEvents.OnTutorial -= OnTutorial;
            GameEvents.OnRevivalOffered -= OnRevivalOffered;
            GameEvents.OnRevivalAccepted -= OnRevivalAccepted;
            GameEvents.OnRevival -= OnRevivalRedeemed;
            GameEvents.OnGameOver -= OnGameOver;
            GameEvents.OnRateDone -= OnRateDone;
            GameEvents.OnSkipLevelPressed -= OnLevelSkip;
            GameEvents.OnLevelReplayAfterCompletion -= OnLevelReplayAfterCompletion;

            GameEvents.OnRateOffered -= OnRateOffered;

            GameEvents.OnModeChangeStart -= OnGameModeChangeStart;
        }

        /// <summary>
        /// Counts starts per mode name before sending anything, so the three-mode check below
        /// already sees the mode that just started.
        /// </summary>
        void OnGamePlay()
        {
            string gameMode = GameModeManager.GetGameModeName();

            if (gameModeDictionary.ContainsKey(gameMode))
            {
                int gamesStarted = gameModeDictionary[gameMode];
                // The pre-increment writes back the raised count. For example, a stored 2 becomes
                // 3.
                gameModeDictionary[gameMode] = ++gamesStarted;
            }
            else
                gameModeDictionary.Add(gameMode, 1);


            // Gameplay types other than INFINITE and LEVEL send no play event, but they are still
            // counted above.
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
            {
                SendInfiniteGamePlayEvent();
            }
            else if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                SendLevelGamePlayEvent();
            }


            SendThreeModePlayedInFirstSessionEvent();
        }

        /// <summary>
        /// Count is the number of distinct mode names played in this run. For example, plays of A,
        /// B, A, C reach 3 on the fourth play. From then on, every further play in session 1 sends
        /// the event again.
        /// </summary>
        private void SendThreeModePlayedInFirstSessionEvent()
        {
            // SESSION_NUMBER == 1 limits this to the first launch after install, or whenever the
            // stored key is missing.
            if (SESSION_NUMBER == 1 && gameModeDictionary.Count >= 3)
            {
                SendCustomEvent(CustomEventType.ThreeModesPlayedInFirstSession);
            }
        }

        /// <summary>
        /// Once the counter reaches 3 in session 1, this sends on the third video ad and again on
        /// each later one in the same run.
        /// </summary>
        void OnVideoAdWatch()
        {
            ++VIDEO_AD_COUNTER;
            if(SESSION_NUMBER == 1 && VIDEO_AD_COUNTER >= 3)
            {
                SendCustomEvent(CustomEventType.ThreeVideoAdWatchedInFirstSession);
            }
        }

        void OnInterstitialAdWatch()
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.InterstitialAdDisplayed);
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
            // Reads the interstitial type AdExpert last recorded, so it must be set before this
            // event is raised.
            customEvent.InterstitialType = AdExpert.LAST_INTERSTITIAL_TYPE;
            customEvent.LevelType = GetLevelType();
            customEvent.LevelNumber = GetLevelNumber();

            SendCustomEvent(customEvent);
        }

        /// <summary>
        /// Store purchase overload: only the item with ID ".adremove" produces an event, and every
        /// other purchase is ignored.
        /// </summary>
        void OnItemPurchased(PurchasableVirtualItem pvi, string payload)
        {
            if (pvi.ID == ".adremove")
            {
                CustomEvent customEvent = new CustomEvent(CustomEventType.RemoveAdPurchased);
                customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
                // Reads LevelManager directly instead of going through GetLevelType and
                // GetLevelNumber, so infinite play is not forced to None and 0 here.
                customEvent.LevelType = LevelManager.CurrentLevelType;
                customEvent.LevelNumber = LevelManager.CurrentLevelNumber;
                SendCustomEvent(customEvent);
            }
        }

        void OnBackgroundTrackChanged(SoundManager.BACKGROUND_TRACK backgroundTrack)
        {
            // Maps TRACK_0 through TRACK_3 to the events for tracks One through Four. Any other
            // value sends nothing.
            switch (backgroundTrack)
            {
                case SoundManager.BACKGROUND_TRACK.TRACK_0:
                    SendCustomEvent(CustomEventType.UsedTrackOne);
                    break;
                case SoundManager.BACKGROUND_TRACK.TRACK_1:
                    SendCustomEvent(CustomEventType.UsedTrackTwo);
                    break;
                case SoundManager.BACKGROUND_TRACK.TRACK_2:
                    SendCustomEvent(CustomEventType.UsedTrackThree);
                    break;
                case SoundManager.BACKGROUND_TRACK.TRACK_3:
                    SendCustomEvent(CustomEventType.UsedTrackFour);
                    break;
            }
        }

        void OnFortuneWheelSpin(SpinType spinType)
        {
            // Only free and token spins are reported; other spin types fall through silently.
            switch (spinType)
            {
                case SpinType.FreeSpin:
                    SendCustomEvent(CustomEventType.UsedDailyFreeSpin);
                    break;
                case SpinType.TokenSpin:
                    SendCustomEvent(CustomEventType.UsedSpinByRubies);
                    break;
            }
        }

        void OnFreeGiftOffered()
        {
            SendCustomEvent(CustomEventType.FreeGiftFromHomeOffered);
        }

        void OnFreeGiftRedeemed()
        {
            SendCustomEvent(CustomEventType.FreeGiftFromHomeRedeemed);
        }

        void OnWatchFreeVideo()
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.VideoView);
            // Records the scene in which the free video was watched.
            customEvent.Scene = Navigation.GetCurrentScene();
            SendCustomEvent(customEvent);
        }

        void OnCharacterPurchasedWithVideo(ItemInfo itemInfo)
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.CharacterPurchasedWithVideo);
            // The character comes from the storeId of the item passed in, not from the currently
            // selected item.
            customEvent.Character = itemInfo.storeId;
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
            customEvent.LevelType = GetLevelType();
            customEvent.LevelNumber = GetLevelNumber();
            SendCustomEvent(customEvent);
        }

        void OnButtonPressed(MenuButtonType buttonType)
        {
            // Only these four button types are reported; other buttons are ignored.
            switch (buttonType)
            {
                case MenuButtonType.Achievement:
                    SendCustomEvent(CustomEventType.UsedAchievement);
                    break;
                case MenuButtonType.Leaderboard:
                    SendCustomEvent(CustomEventType.UsedLeaderboard);
                    break;
                case MenuButtonType.Language:
                    SendCustomEvent(CustomEventType.UsedLanguageSettings);
                    break;
                case MenuButtonType.Like:
                    SendCustomEvent(CustomEventType.UsedLike);
                    break;
            }
        }

        /// <summary>
        /// GameEvents overload with no arguments: the character is whatever PurchaseManager reports
        /// as selected when the event arrives.
        /// </summary>
        void OnItemPurchased()
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.RedeemedCharacter);
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
            customEvent.LevelType = GetLevelType();
            customEvent.LevelNumber = GetLevelNumber();
            customEvent.Character = PurchaseManager.GetSelectedItemStoreId();

            SendCustomEvent(customEvent);
        }

        void OnTutorial()
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.ViewedHelp);
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
            // Try holds the total games played as reported by Stats, not a count for this level.
            customEvent.Try = Stats.GetGamePlayed();
            SendCustomEvent(customEvent);
        }

        /// <summary>
        /// The three revival handlers differ only in event type, and each reads
        /// AdExpert.LAST_REVIVAL_TYPE at the moment of the call.
        /// </summary>
        private void OnRevivalOffered()
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.RevivalVideoOffered);
            customEvent.RevivalType = AdExpert.LAST_REVIVAL_TYPE;
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;

            SendCustomEvent(customEvent);
        }

        private void OnRevivalAccepted()
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.RevivalVideoAccepted);
            customEvent.RevivalType = AdExpert.LAST_REVIVAL_TYPE;
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;

            SendCustomEvent(customEvent);
        }

        private void OnRevivalRedeemed()
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.RevivalVideoRedeemed);
            customEvent.RevivalType = AdExpert.LAST_REVIVAL_TYPE;
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;

            SendCustomEvent(customEvent);
        }

        /// <summary>
        /// Like the store purchase handler, this takes level type and number straight from
        /// LevelManager.
        /// </summary>
        private void OnLevelSkip()
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.VideoViewedToSkipLevel);
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
            customEvent.LevelType = LevelManager.CurrentLevelType;
            customEvent.LevelNumber = LevelManager.CurrentLevelNumber;
            SendCustomEvent(customEvent);
        }


        /// <summary>
        /// Duration buckets go first for the level or infinite run, then for the whole mode.
        /// Completion and failure events are sent only for level play.
        /// </summary>
        private void OnGameOver()
        {
            SendLevelDurationEvents();
            SendModeDurationEvents();
            
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                SendLevelGamePlayOverEvents();
            }
        }

        /// <summary>
        /// Chooses one duration bucket for the finished run and sends it at most once for each
        /// level key, through SendDurationEvent.
        /// </summary>
        private void SendLevelDurationEvents()
        {
            int duration = 0;
            
            // In infinite play the general time spent is used; in level play the time spent in the
            // current level is used.
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
            {
                duration = Stats.GetTimeSpent();
            }
            else if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                duration = Stats.GetTimeSpentInLevel(LevelManager.CurrentLevelInfo);
            }


            string keyPrefix = string.Empty;
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
            {
                // Infinite play has no real level, so a LevelInfo with type None and number 0
                // gives it a single key that every infinite run shares.
                LevelInfo levelInfoForInfinite = new LevelInfo();
                levelInfoForInfinite.levelType = LevelType.None;
                levelInfoForInfinite.levelNumber = 0;
                keyPrefix = Stats.GetKeyForLevelBasedDataSavingAndAnalytics(levelInfoForInfinite);
            }
            else if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                keyPrefix = Stats.GetKeyForLevelBasedDataSavingAndAnalytics(LevelManager.CurrentLevelInfo);
            }
            
            // The branches are checked top down, so a value goes to the first range that holds it.
            // For example, 8 gives LessThan_10, 25 gives LessThan_30 and 75 gives
            // MoreThan_1_Minute.
            if (duration <= 10)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedLevelLessThan_10_Seconds);
            }                
            else if (duration <= 30)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedLevelLessThan_30_Seconds);
            }
                
            else if (duration <= 45)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedLevelLessThan_45_Seconds);
            }
                
            else if (duration >= 60 && duration < 300)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedLevelMoreThan_1_Minute);
            }
                
            else if (duration >= 300 && duration < 600)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedLevelMoreThan_5_Minute);
            }
                
            else if (duration >= 600 && duration < 900)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedLevelMoreThan_10_Minute);
            }
                
            else if (duration >= 900 && duration < 1800)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedLevelMoreThan_15_Minute);
            }
            else if (duration >= 1800 && duration < 3600)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedLevelMoreThan_30_Minute);
            }
                
            else if (duration >= 3600)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedLevelMoreThan_60_Minute);
            }
        }

        /// <summary>
        /// Mode time is the general time spent plus the total over all levels of the mode, both
        /// from Stats. Below 60 seconds nothing is sent.
        /// </summary>
        private void SendModeDurationEvents()
        {
            int duration = Stats.GetTimeSpent() + Stats.GetTotalTimePlayedInAllLevelsOfGameMode();
            // Keying by mode name means each bucket fires once per mode, no matter which level was
            // played.
            string keyPrefix = GameModeManager.GetGameModeName();
            
            // For example, 200 plus 500 gives 700, which falls in 600 to 899 and sends
            // MoreThan_10_Minute.
            if (duration >= 60 && duration < 300)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedGameModeMoreThan_1_Minute);
            }
                
            else if (duration >= 300 && duration < 600)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedGameModeMoreThan_5_Minute);
            }
                
            else if (duration >= 600 && duration < 900)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedGameModeMoreThan_10_Minute);
            }
                
            else if (duration >= 900 && duration < 1800)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedGameModeMoreThan_15_Minute);
            }
            else if (duration >= 1800 && duration < 3600)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedGameModeMoreThan_30_Minute);
            }
                
            else if (duration >= 3600)
            {
                SendDurationEvent(keyPrefix, CustomEventType.PlayedGameModeMoreThan_60_Minute);
            }
        }

        /// <summary>
        /// The fail count is read before the completion check, but it is used only in the failure
        /// branch.
        /// </summary>
        void SendLevelGamePlayOverEvents()
        {
            int failCount = Stats.GetFailCountInLevel(LevelManager.CurrentLevelInfo);

            if (LevelManager.IsLevelComplete)
            {
                CustomEvent customEvent = new CustomEvent(CustomEventType.CompletedLevel);

                customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
                customEvent.LevelType = GetLevelType();
                customEvent.LevelNumber = GetLevelNumber();
                customEvent.Character = PurchaseManager.GetSelectedItemStoreId();
                // Try on completion is the level's play count from Stats, not the fail count.
                customEvent.Try = Stats.GetLevelPlayCount(LevelManager.CurrentLevelInfo);

                SendCustomEvent(customEvent);
            }
            else
            {
                // Failures are reported only when the count is exactly 10, 20 or 30. For example,
                // 15 or 31 sends nothing.
                switch (failCount)
                {
                    case 10:
                    case 20:
                    case 30:
                        {
                            CustomEvent customEvent = new CustomEvent(CustomEventType.FailedToCompleteLevel);
                            customEvent.Try = failCount;
                            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
                            customEvent.LevelType = GetLevelType();
                            customEvent.LevelNumber = GetLevelNumber();
                            SendCustomEvent(customEvent);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sends an event at most once for each key prefix and event type pair, as long as
        /// PlayerPrefs keeps its data.
        /// </summary>
        void SendDurationEvent(string keyPrefix, CustomEventType customEventType)
        {
            // The key joins the prefix and the enum name. For example, a mode named Classic with
            // MoreThan_1_Minute gives "ClassicPlayedGameModeMoreThan_1_Minute".
            string conditionKey = keyPrefix + customEventType.ToString();

            if (!PlayerPrefs.HasKey(conditionKey))
            {
                // The flag is written before the send, so the event is not sent again for this key
                // even if the send fails.
                PlayerPrefs.SetInt(conditionKey, 1);

                CustomEvent customEvent = new CustomEvent(customEventType);
                customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
                // Mode and level fields are read from the current state, not taken from keyPrefix.
                customEvent.LevelType = GetLevelType();
                customEvent.LevelNumber = GetLevelNumber();
                SendCustomEvent(customEvent);
            }
        }

        void OnRateOffered(RateType rateType)
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.OfferedRate);
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
            customEvent.LevelType = GetLevelType();
            customEvent.LevelNumber = GetLevelNumber();
            // Carries the rate type given by the event, so offers of different kinds can be told
            // apart.
            customEvent.RateType = rateType;
            SendCustomEvent(customEvent);
        }

        /// <summary>
        /// Scene, mode and level are always set: Scenes has no loading scene to leave them out for.
        /// </summary>
        void OnRateDone(RateType rateType)
        {
            // Same fields as OnRateOffered, plus the current scene.
            CustomEvent customEvent = new CustomEvent(CustomEventType.UsedRate);
            customEvent.Scene = Navigation.GetCurrentScene();
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
            customEvent.LevelType = GetLevelType();
            customEvent.LevelNumber = GetLevelNumber();
            customEvent.RateType = rateType;
            SendCustomEvent(customEvent);
        }

        /// <summary>
        /// Level type and number come from the argument, not from LevelManager, so the replayed
        /// level is reported even if the current level differs.
        /// </summary>
        void OnLevelReplayAfterCompletion(LevelInfo levelInfo)
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.LevelReplayedAfterCompletion);
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
            customEvent.LevelType = levelInfo.levelType;
            customEvent.LevelNumber = levelInfo.levelNumber;
            // Try holds how many times the level has been completed before, as reported by Stats.
            customEvent.Try = Stats.GetSucceededCountInLevel(levelInfo);
            SendCustomEvent(customEvent);
        }

        /// <summary>
        /// Fired when a mode change starts, so Mode is expected to still hold the mode being left.
        /// </summary>
        void OnGameModeChangeStart()
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.ModeSwitched);
            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
            customEvent.LevelType = LevelManager.CurrentLevelType;
            customEvent.LevelNumber = LevelManager.CurrentLevelNumber;
            SendCustomEvent(customEvent);
        }

        #endregion

        /// <summary>
        /// SetSession has to run before the first poll, because InvokeRepeating with delay 0 starts
        /// the checks right away and they read SESSION_NUMBER.
        /// </summary>
        private void Start()
        {
            SetSession();

            CheckToLogAppFirstOpen();
            // The method is found by its name string, so renaming CheckToSendTimeEvents without
            // changing this string would stop the polling.
            InvokeRepeating("CheckToSendTimeEvents", 0, 1);
        }

        void SetSession()
        {
            // Reads, adds one and writes back to PlayerPrefs through the property, once per Start.
            ++SESSION_NUMBER;
        }

        /// <summary>
        /// The event is sent only when the key is missing, so it goes once per install unless
        /// PlayerPrefs is cleared.
        /// </summary>
        void CheckToLogAppFirstOpen()
        {
            if (PlayerPrefs.HasKey(KEY_APP_FIRST_OPEN))
                return;

            PlayerPrefs.SetInt(KEY_APP_FIRST_OPEN, 1);
            CustomEvent customEvent = new CustomEvent(CustomEventType.FirstOpen);
            SendCustomEvent(customEvent);
        }

        /// <summary>
        /// Runs once a second for as long as the component exists.
        /// </summary>
        void CheckToSendTimeEvents()
        {
            SendFirstSessionGamePlayTimeEvents();
            SendTotalGamePlayTimeEvents();
        }

        /// <summary>
        /// A milestone matches only when the truncated session time equals it exactly at a poll.
        /// For example, 60.4 seconds truncates to 60 and sends, while 59.9 truncates to 59 and
        /// sends nothing.
        /// </summary>
        void SendFirstSessionGamePlayTimeEvents()
        {
            if (SESSION_NUMBER != 1)
                return;

            // The cast cuts off the fraction, so values from 60.0 up to 60.99 all match 60.
            int currentSessionTime = (int)Timer.CurrentSessionTime;

            switch (currentSessionTime)
            {
                case 60:
                    SendCustomEvent(CustomEventType.PlayedMoreThan_1_MinuteInFirstSession);
                    break;
                case 300:
                    SendCustomEvent(CustomEventType.PlayedMoreThan_5_MinuteInFirstSession);
                    break;
                case 600:
                    SendCustomEvent(CustomEventType.PlayedMoreThan_10_MinuteInFirstSession);
                    break;
            }
        }

        /// <summary>
        /// Same exact-second matching as above, but every milestone also has a PlayerPrefs flag
        /// named after its enum, so it is sent once across sessions.
        /// </summary>
        void SendTotalGamePlayTimeEvents()
        {
            int totalGamePlayTime = (int)Timer.TotalGamePlayTime;

            switch (totalGamePlayTime)
            {
                case 60:
                    // return leaves the whole method, which is fine here because only one case can
                    // match each poll.
                    if (PlayerPrefs.HasKey(CustomEventType.TotalGamePlayTimeMoreThan_1_Minute.ToString()))
                        return;
                    PlayerPrefs.SetInt(CustomEventType.TotalGamePlayTimeMoreThan_1_Minute.ToString(), 1);
                    SendCustomEvent(CustomEventType.TotalGamePlayTimeMoreThan_1_Minute);
                    break;
                case 120:
                    if (PlayerPrefs.HasKey(CustomEventType.TotalGamePlayTimeMoreThan_2_Minute.ToString()))
                        return;

                    PlayerPrefs.SetInt(CustomEventType.TotalGamePlayTimeMoreThan_2_Minute.ToString(), 1);
                    SendCustomEvent(CustomEventType.TotalGamePlayTimeMoreThan_2_Minute);
                    break;
                case 180:
                    if (PlayerPrefs.HasKey(CustomEventType.TotalGamePlayTimeMoreThan_3_Minute.ToString()))
                        return;

                    PlayerPrefs.SetInt(CustomEventType.TotalGamePlayTimeMoreThan_3_Minute.ToString(), 1);
                    SendCustomEvent(CustomEventType.TotalGamePlayTimeMoreThan_3_Minute);
                    break;
                case 240:
                    if (PlayerPrefs.HasKey(CustomEventType.TotalGamePlayTimeMoreThan_4_Minute.ToString()))
                        return;

                    PlayerPrefs.SetInt(CustomEventType.TotalGamePlayTimeMoreThan_4_Minute.ToString(), 1);
                    SendCustomEvent(CustomEventType.TotalGamePlayTimeMoreThan_4_Minute);
                    break;
                case 300:
                    if (PlayerPrefs.HasKey(CustomEventType.TotalGamePlayTimeMoreThan_5_Minute.ToString()))
                        return;

                    PlayerPrefs.SetInt(CustomEventType.TotalGamePlayTimeMoreThan_5_Minute.ToString(), 1);
                    SendCustomEvent(CustomEventType.TotalGamePlayTimeMoreThan_5_Minute);
                    break;
                case 600:
                    if (PlayerPrefs.HasKey(CustomEventType.TotalGamePlayTimeMoreThan_10_Minute.ToString()))
                        return;

                    PlayerPrefs.SetInt(CustomEventType.TotalGamePlayTimeMoreThan_10_Minute.ToString(), 1);
                    SendCustomEvent(CustomEventType.TotalGamePlayTimeMoreThan_10_Minute);
                    break;
                case 900:
                    if (PlayerPrefs.HasKey(CustomEventType.TotalGamePlayTimeMoreThan_15_Minute.ToString()))
                        return;

                    PlayerPrefs.SetInt(CustomEventType.TotalGamePlayTimeMoreThan_15_Minute.ToString(), 1);
                    SendCustomEvent(CustomEventType.TotalGamePlayTimeMoreThan_15_Minute);
                    break;
                case 1800:
                    if (PlayerPrefs.HasKey(CustomEventType.TotalGamePlayTimeMoreThan_30_Minute.ToString()))
                        return;

                    PlayerPrefs.SetInt(CustomEventType.TotalGamePlayTimeMoreThan_30_Minute.ToString(), 1);
                    SendCustomEvent(CustomEventType.TotalGamePlayTimeMoreThan_30_Minute);
                    break;
                case 3600:
                    if (PlayerPrefs.HasKey(CustomEventType.TotalGamePlayTimeMoreThan_60_Minute.ToString()))
                        return;

                    PlayerPrefs.SetInt(CustomEventType.TotalGamePlayTimeMoreThan_60_Minute.ToString(), 1);
                    SendCustomEvent(CustomEventType.TotalGamePlayTimeMoreThan_60_Minute);
                    break;
            }
        }

        /// <summary>
        /// Builds a dictionary of the event's fields and serializes it with JsonWriter, but only
        /// the event name goes to AnalyticsTrackerService.Report.
        /// </summary>
        public static void SendCustomEvent(CustomEvent customEvent)
        {
            string eventJson = JsonWriter.Serialize(customEvent.GetDictionary());
            AnalyticsTrackerService.Report(customEvent.GetEventName());
        }

        /// <summary>
        /// Overload for events with no fields: it builds a CustomEvent from the type alone and
        /// reports its name.
        /// </summary>
        public static void SendCustomEvent(CustomEventType customEventType)
        {
            CustomEvent customEvent = new CustomEvent(customEventType);
            AnalyticsTrackerService.Report(customEvent.GetEventName());
        }

        /// <summary>
        /// Infinite play reports LevelType.None, matching the prefix SendLevelDurationEvents builds
        /// for infinite runs.
        /// </summary>
        private LevelType GetLevelType()
        {
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
                return LevelType.None;

            return LevelManager.CurrentLevelType;
        }

        /// <summary>
        /// Infinite play reports level 0; any other gameplay type uses LevelManager's current
        /// level.
        /// </summary>
        private int GetLevelNumber()
        {
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
                return 0;

            return LevelManager.CurrentLevelNumber;
        }

        /// <summary>
        /// Play start event for infinite mode; Character is the item currently selected in
        /// PurchaseManager.
        /// </summary>
        void SendInfiniteGamePlayEvent()
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.PlayedInfiniteGamePlay);

            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
            customEvent.LevelType = GetLevelType();
            customEvent.LevelNumber = GetLevelNumber();
            customEvent.Character = PurchaseManager.GetSelectedItemStoreId();

            SendCustomEvent(customEvent);
        }

        /// <summary>
        /// Play start event for level mode; it has the same fields as the infinite one and differs
        /// only in event type.
        /// </summary>
        void SendLevelGamePlayEvent()
        {
            CustomEvent customEvent = new CustomEvent(CustomEventType.PlayedLevelGamePlay);

            customEvent.Mode = GameModeManager.CURRENT_GAME_MODE;
            customEvent.LevelType = GetLevelType();
            customEvent.LevelNumber = GetLevelNumber();
            customEvent.Character = PurchaseManager.GetSelectedItemStoreId();

            SendCustomEvent(customEvent);
        }

        /// <summary>
        /// Maps each mode name to how many times OnGamePlay saw it in this run. It is not saved, so
        /// it starts empty on every launch.
        /// </summary>
        private Dictionary<string, int> gameModeDictionary = new Dictionary<string, int>();
    }
}
