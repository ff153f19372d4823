/*
 * Sends game analytics events to four services at once: Facebook, Firebase, Unity Analytics and
 * AppsFlyer. As a MonoBehaviour it starts the Facebook SDK in Awake and AppsFlyer in Start, so
 * Facebook setup begins first. The static Report overloads then pass each event name through one
 * private helper per service. On that path Facebook is skipped until FB.IsInitialized is true,
 * while the other three services get every reported event. The Log methods send Facebook's
 * standard level, checkout and purchase events with their fb_ parameter keys.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using Firebase.Analytics;

public class AnalyticsTrackerService : MonoBehaviour
{
    public const string APPSFLYER_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";

    public const string MENU_SCENE = "menu_scene";
    public const string GAME_OVER_SCENE = "game_over_scene";
    public const string GAME_PLAY_SCENE = "game_play_scene";
    public const string PAUSE_SCENE = "pause_scene";

    public const string REVIVAL_VIDEO_OFFERED = "revival_video_offered";
    public const string REVIVAL_VIDEO_TAKEN = "revival_video_taken";
    public const string PURCHASE_SCENE = "purchase_scene";
    public const string AD_REMOVE_PURCHASED = "ad_remove_purchased";
    public const string RATE_OFFERED = "rate_offered";
    public const string CHARACTER_UNLOCK_OFFERED = "character_unlock_offered";
    public const string CHARACTER_UNLOCK_OFFER_TAKEN = "character_unlocked";
    public const string FREE_GIFT_OFFERED = "free_gift_offered";
    public const string FREE_GIFT_TAKEN = "free_gift_taken";
    public const string COIN_VIDEO_OFFERED = "coin_video_offered";
    public const string COIN_VIDEO_TAKEN = "coin_video_taken";
    public const string RATE_CLICKED = "rate_clicked";
    public const string CHARACTED_PURCHASED = "character_purchased";
    public const string SHARE_BUTTON_CLICKED = "share_button_clicked";
    public const string FB_LIKE_OFFERED = "fb_like_offered";
    public const string FB_LIKE_CLICKED = "fb_like_clicked";

    public const string FORTUNE_WHEEL_PLAYED = "fortune_wheel_played";
    public const string FORTUNE_WHEEL_ENDED = "fortune_wheel_ended";
    public const string BANNER_SHOWN = "banner_shown";
    public const string LEVEL_ENDED = "level_ended"; 
    public const string LEVEL_STARTED = "level_started";
    public const string GAME_START = "game_start";

    public const string AD_SHOWN_INTERSTITIAL = "ad_shown_interstitial";
    public const string OMC_SHOWN = "omc_shown";


    void Awake()
    {
        // Either branch ends in FB.ActivateApp once the SDK is ready, so activation is recorded on
        // the first init and also on a later Awake, for example after a scene reload with the SDK
        // already up.
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            // Already initialized, signal an app activation App Event
            FB.ActivateApp();
        }
    }

    void Start()
    {
        // Runs after Awake. The dev key is set first and then passed again to init, together with
        // the name of the callback receiver.
        AppsFlyer.setAppsFlyerKey(APPSFLYER_DEV_KEY);
        AppsFlyer.setAppID("YOUR_APPSFLYER_APP_ID");
        AppsFlyer.init(APPSFLYER_DEV_KEY, "AppsFlyerTrackerCallbacks");
    }

    private void InitCallback()
    {
        // FB.Init calls this when its attempt ends. On failure the message is only logged and
        // nothing retries, so the Report path keeps skipping Facebook.
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            FB.ActivateApp();
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    private void OnHideUnity(bool isGameShown)
    {
        
    }


    #region Reporting
    /// <summary>
    /// Sends one event with no value to each service in turn. Facebook receives it only if the SDK
    /// is already initialized.
    /// </summary>
    public static void Report(string sceneName)
    {
        ReportToFacebook( sceneName);
        ReportToFirebase(sceneName);
        ReportToUA(sceneName);
        ReportToAppsFlyer(sceneName);
        
    }
    public static void Report(string eventName, int number)
    {
        ReportToFacebook(eventName, number);                                                
        // Firebase gets no separate value here because the number is folded into the event name.
        // Report("level_ended", 3) logs "level_ended_3" to Firebase, while the other services get
        // "level_ended" with 3 attached.
        ReportToFirebase( eventName + "_" + number);                                            
        ReportToUA(eventName, number);
        ReportToAppsFlyer(eventName, number);
        
    }
    #endregion


    private static void ReportToUA(string eventName)
    {        
        UnityEngine.Analytics.AnalyticsEvent.Custom(eventName);
    }
    /// <summary>
    /// The value travels as a single parameter named number.
    /// </summary>
    private static void ReportToUA(string eventName, int number)
    {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("number", number);
        UnityEngine.Analytics.AnalyticsEvent.Custom(eventName, dict);
    }

    
    private static void ReportToFirebase(string eventName)
    {
        FirebaseAnalytics.LogEvent(eventName);
    }

    private static void ReportToFacebook(string eventName)
    {
        if (FB.IsInitialized)
        {
            FB.LogAppEvent(eventName);
        }
    }
    /// <summary>
    /// The int goes to Facebook as the event's numeric value.
    /// </summary>
    private static void ReportToFacebook(string eventName, int number)
    {
        if (FB.IsInitialized)
        {
            FB.LogAppEvent(eventName, number);
        }
    }
    
    private static void ReportToAppsFlyer(string eventName)
    {
        Dictionary<string, string> eventValuesDict = new Dictionary<string, string>();        
        eventValuesDict.Add("trigger", string.Empty);
        AppsFlyer.trackRichEvent(eventName, eventValuesDict);
    }
    /// <summary>
    /// The number is sent as text under the trigger key, so 7 arrives as "7".
    /// </summary>
    private static void ReportToAppsFlyer(string eventName, int number)
    {
        Dictionary<string, string> eventValuesDict = new Dictionary<string, string>();
        eventValuesDict.Add("trigger", number.ToString());
        AppsFlyer.trackRichEvent(eventName, eventValuesDict);
    }

    /// <summary>
    /// Sends Facebook's level-achieved event with the level string as fb_level and no numeric
    /// value.
    /// </summary>
    public static void LogAchievedLevelEvent(string level)
    {
        var parameters = new Dictionary<string, object>();
        parameters["fb_level"] = level;
        FB.LogAppEvent("fb_mobile_level_achieved", null, parameters);        
    }

    public static void LogInitiatedCheckoutEvent(string contentId, string contentType, int numItems, 
        bool paymentInfoAvailable, string currency, double totalPrice)
    {
        var parameters = new Dictionary<string, object>();
        parameters["fb_content_id"] = contentId;
        parameters["fb_content_type"] = contentType;
        parameters["fb_num_items"] = numItems;
        // The bool is sent as 1 or 0 rather than as true or false.
        parameters["fb_payment_info_available"] = paymentInfoAvailable ? 1 : 0;
        parameters["fb_currency"] = currency;

        // totalPrice is narrowed from double to float, which keeps about seven significant digits,
        // so 4.99 goes through as the nearest float.
        FB.LogAppEvent("fb_mobile_initiated_checkout", (float)totalPrice, parameters);
    }

    public static void LogPurchasedEvent(int numItems, string contentType, string contentId, string currency, double price)
    {
        var parameters = new Dictionary<string, object>();
        parameters["fb_num_items"] = numItems;
        parameters["fb_content_type"] = contentType;
        parameters["fb_content_id"] = contentId;
        parameters["fb_currency"] = currency;

        // The currency appears both as a parameter entry and as LogPurchase's own currency
        // argument. The price is narrowed to float the same way as in the checkout event.
        FB.LogPurchase((float)price, currency, parameters);
    }

}
