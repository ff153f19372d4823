/*
 * Wraps the AppLovin SDK: initializes it once per process, registers this GameObject as receiver
 * of SDK events, answers availability checks and shows interstitials and rewarded videos.
 * Availability checks double as loaders, requesting a new ad whenever none is ready, and the event
 * handler reloads after an ad is hidden. Rewarded outcomes are delivered by the event handler
 * through the callback stored in AdManager.
 */
using UnityEngine;

public class AppLovinAds : MonoBehaviour
{
    static bool debug = AdManager.debug;
    static string gameName = AdManager.gameName;

    /// <summary>
    /// Static, so a second instance skips SDK setup but still registers its own GameObject as
    /// listener in Awake.
    /// </summary>
    static bool isInitialized = false;

    void Awake()
    {
        InitializeAppLovinSdk();
        SetApplovinAd();
    }

    void InitializeAppLovinSdk()
    {
        if (isInitialized)
            return;
        
        isInitialized = true;

        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
    }

    public void ShowBanner()
    {
        AppLovin.ShowAd();
    }

    public void HideBanner()
    {
        AppLovin.HideAd();
    }

    /// <summary>
    /// A false answer also starts a preload so a later call can succeed.
    /// </summary>
    public bool IsAvailableInterstitialImage()
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            if(debug)
                Debug.Log(gameName + "AdMngr: " + "AppLovin Interstitial Available");

            return true;
        }
        else
        {
            if(debug)
                Debug.Log(gameName + "AdMngr: " + "AppLovin Interstitial Not Available");

            FetchInterstitialImage();
        }

        return false;
    }

    public void FetchInterstitialImage()
    {
        if(debug)
        Debug.Log(gameName + "AdMngr: " + "AppLovin Interstitial Requesting");

        AppLovin.PreloadInterstitial();
    }

    public void ShowInterstitialImage()
    {
        if(debug)
            Debug.Log(gameName + "AdMngr: " + "AppLovin Interstitial Shown");

        AppLovin.ShowInterstitial();
    }


    /// <summary>
    /// A false answer also requests a rewarded ad, so a later check can succeed.
    /// </summary>
    public bool IsAvailableRewardVideo()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            if (debug)
                Debug.Log(gameName + "AdMngr: " + "AppLovin Reward Video Available");
        
            return true;
        }
        else
        {
            if (debug)
                Debug.Log(gameName + "AdMngr: " + "AppLovin RewardVideo Not Available");
        
            InitializeRewardVideo();
        }

        return false;
    }

    public void InitializeRewardVideo()
    {
        if(debug)
            Debug.Log(gameName + "AdMngr: " + "AppLovin Reward Video Requesting");

        AppLovin.LoadRewardedInterstitial();
    }

    public void ShowRewardVideo(System.Action<bool> _rewardedVideoCallback = null)
    {
        if (debug)
            Debug.Log(gameName + "AdMngr: " + "AppLovin Reward Video Shown");

        // With a null callback any earlier stored callback and the pending flag are left as they
        // were.
        if (_rewardedVideoCallback != null)
        {
            AdManager.isAvailableRewardedVideoCallback = true;
            AdManager.RewardedVideoCallback = _rewardedVideoCallback;
        }

        AppLovin.ShowRewardedInterstitial();
    }

    private void SetApplovinAd()
    {
        // Registers this GameObject's name as the target for SDK event messages, which arrive in
        // onAppLovinEventReceived.
        AppLovin.SetUnityAdListener(gameObject.name);
    }

    /// <summary>
    /// Tokens are matched by substring in order and the first matching branch wins. Only
    /// interstitial-hidden and rewarded-hidden events trigger reloads. The three reward outcomes
    /// consume the pending callback once, passing true only for an approved reward.
    /// </summary>
    private void onAppLovinEventReceived(string appLovinEvent)
    {
        if (debug)
            Debug.Log(gameName + "AdMngr: " + "Applovin Event : " + appLovinEvent);

        if (appLovinEvent.Contains("DISPLAYED"))
        {
            // An ad was shown.

        }

        else if (appLovinEvent.Contains("HIDDENINTER"))
        {
            // An interstitial was closed.
            FetchInterstitialImage();
        }

        else if (string.Equals(appLovinEvent, "LOADINTERFAILED"))
        {
            // An interstitial ad failed to load.
        }

        else if (appLovinEvent.Contains("REWARDREJECTED"))
        {
            // The reward was rejected.
            if (AdManager.isAvailableRewardedVideoCallback)
            {
                // Cleared before invoking so a later rejection or early close cannot call the same
                // callback again.
                AdManager.isAvailableRewardedVideoCallback = false;
                AdManager.RewardedVideoCallback(false);
            }
        }

        else if (appLovinEvent.Contains("USERCLOSEDEARLY"))
        {
            if (AdManager.isAvailableRewardedVideoCallback)
            {
                AdManager.isAvailableRewardedVideoCallback = false;
                AdManager.RewardedVideoCallback(false);
            }
        }

        else if (appLovinEvent.Contains("REWARDAPPROVEDINFO"))
        {
            // The reward was approved.
            if (AdManager.isAvailableRewardedVideoCallback)
            {
                AdManager.isAvailableRewardedVideoCallback = false;
                AdManager.RewardedVideoCallback(true);
            }
        }

        else if (appLovinEvent.Contains("LOADREWARDEDFAILED"))
        {
            // An incentivized ad failed to load.
        }

        else if(appLovinEvent.Contains("HIDDENREWARDED"))
        {
            // An incentivized ad was closed. Load the next one.
            InitializeRewardVideo();
        }

        else if (appLovinEvent.Contains("CLICKED"))
        {
        }
    }
}
