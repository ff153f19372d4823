/*
 * Wraps Unity Ads for three placements: interstitial image, interstitial video and rewarded video.
 * Awake initializes the SDK once per app run, guarded by a static flag, and the IsAvailable
 * methods report whether a placement is ready. Rewarded results come back through
 * HandleShowResult, which hands them to the callback stored in AdManager's static fields. It
 * clears the flag first, so each stored callback fires at most once.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
    /// <summary>
    /// Copied from AdManager once, when this class's statics are initialized, so later changes
    /// there are not seen here.
    /// </summary>
    private static bool debug = AdManager.debug;
    private static string gameName = AdManager.gameName;

    const string placementId_interstitialImage = "interstitialImage";
    const string placementId_interstitialVideo = "interstitialVideo";
    const string placementId_rewardedVideo = "rewardedVideo";

    private static bool isInitialized = false;
    private void Awake()
    {
        InitializeUnityAdsSdk();
    }

    private void InitializeUnityAdsSdk()
    {
        // The flag is static, so extra instances and scene reloads skip a second Initialize call.
        if (isInitialized) { return; }
        isInitialized = true;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    #region isAvailable
    public bool IsAvailableInterstitialImage()
    {
        bool isReady = Advertisement.IsReady(placementId_interstitialImage);
        if(debug) { Debug.Log(gameName + "AdMngr: IsAvailableInterstitialImageAd ? " + isReady); }
        return isReady;
    }
    public bool IsAvailableInterstitialVideo()
    {
        bool isReady = Advertisement.IsReady(placementId_interstitialVideo);
        if(debug) { Debug.Log(gameName + "AdMngr: IsAvailableInterstitialVideoAd ? " + isReady); }
        return isReady;
    }
    public bool IsAvailableRewardVideo()
    {
        bool isReady = Advertisement.IsReady(placementId_rewardedVideo);
        if(debug) { Debug.Log(gameName + "AdMngr: IsAvailableRewardVideo ? " + isReady); }
        return isReady;
    }
    #endregion
    public void ShowInterstitialImage()
    {
        if(debug) { Debug.Log(gameName + "AdMngr: ShowInterstitialImageAd"); }
        Advertisement.Show(placementId_interstitialImage);
    }
    public void ShowInterstitialVideo()
    {
        if(debug) { Debug.Log(gameName + "AdMngr: ShowInterstitialVideoAd"); }
        Advertisement.Show(placementId_interstitialVideo);
    }
    public void ShowRewardVideo(System.Action<bool> _rewardedVideoCallback = null)
    {
        if(debug){ Debug.Log(gameName + "AdMngr: ShowRewardVideo"); }
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        // Without a callback, any callback still stored in AdManager from an earlier call stays in
        // place and will receive this ad's result.
        if (_rewardedVideoCallback != null) 
        {
            AdManager.isAvailableRewardedVideoCallback = true;
            AdManager.RewardedVideoCallback = _rewardedVideoCallback;
        }
        Advertisement.Show(placementId_rewardedVideo, options);
    }

    void HandleShowResult(ShowResult result)
    {
        // Finished reports true, while Skipped and Failed report false. The flag is cleared before
        // the call, so the callback can start another rewarded ad and register a new callback.
        if (result == ShowResult.Finished)
        {
            if(AdManager.isAvailableRewardedVideoCallback)
            {
                AdManager.isAvailableRewardedVideoCallback = false;
                AdManager.RewardedVideoCallback(true);  
            }
        }
        else if (result == ShowResult.Skipped)
        {
            if (AdManager.isAvailableRewardedVideoCallback)
            {
                AdManager.isAvailableRewardedVideoCallback = false;
                AdManager.RewardedVideoCallback(false);
            }
        }
        else if (result == ShowResult.Failed)
        {
            if (AdManager.isAvailableRewardedVideoCallback)
            {
                AdManager.isAvailableRewardedVideoCallback = false;
                AdManager.RewardedVideoCallback(false);
            }
        }
    }
}
