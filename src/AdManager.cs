/*
 * Static front for ad calls: AdExpert asks it about availability and showing, and it forwards to
 * the ad components on the one registered instance, AdMob for the banner and AppLovin for
 * interstitials and rewarded videos. The rewarded-video callback and its pending flag live here so
 * AppLovinAds can fire them when its SDK reports an outcome.
 */
using UnityEngine;
using System;

public class AdManager : MonoBehaviour
{
    public static bool debug = AdExpert.debug;
    public static string gameName = "Quak ~ ";

    /// <summary>
    /// Only the first Awake sets it; each static method dereferences it, so none may run before an
    /// AdManager has awakened.
    /// </summary>
    public static AdManager instance;

    public UnityAds unityAds;
    public AppLovinAds appLovinAds;
    public AdmobAd admobAd;


    /// <summary>
    /// Empty by default; AppLovinAds.ShowRewardVideo replaces it when given a callback, and it is
    /// only invoked while isAvailableRewardedVideoCallback is true.
    /// </summary>
    public static Action<bool> RewardedVideoCallback =
            (isCompleted) => { };

    /// <summary>
    /// Each reward outcome clears this before invoking, so one stored callback fires at most once.
    /// </summary>
    public static bool isAvailableRewardedVideoCallback = false;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public static bool IsAvailableInterstitialImage()
    {
        bool isAvailable = instance.unityAds.IsAvailableInterstitialImage();

        if (!isAvailable)
            isAvailable = instance.appLovinAds.IsAvailableInterstitialImage();

        if (debug)
            Debug.Log(gameName + "AdMngr: " + "IsAvailableInterstitialImageAd ? " + isAvailable);

        return instance.appLovinAds.IsAvailableInterstitialImage();
    }

    public static bool IsAvailableInterstitialVideo()
    {
        bool isAvailable = instance.unityAds.IsAvailableInterstitialVideo();

        if (!isAvailable)
            isAvailable = instance.appLovinAds.IsAvailableInterstitialImage();

        if (debug)
            Debug.Log(gameName + "AdMngr: " + "IsAvailableInterstitialVideoAd ? " + isAvailable);

        return instance.appLovinAds.IsAvailableInterstitialImage();
    }


    public static bool IsAvailableRewardVideo()
    {
        bool isAvailable = instance.unityAds.IsAvailableRewardVideo();

        if (!isAvailable)
            isAvailable = instance.appLovinAds.IsAvailableRewardVideo();

        if(debug)
            Debug.Log(gameName + "AdMngr: " + "IsAvailableRewardVideo ? " + isAvailable);

        return instance.appLovinAds.IsAvailableRewardVideo();
    }

    public static void ShowInterstitialImage()
    {
        if(debug)
            Debug.Log(gameName + "AdMngr: " + "ShowInterstitialImageAd");

        if (instance.appLovinAds.IsAvailableInterstitialImage())
            instance.appLovinAds.ShowInterstitialImage();
    }

    public static void ShowInterstitialVideo()
    {
        if(debug)
            Debug.Log(gameName + "AdMngr: " + "ShowInterstitialVideoAd");

        if (instance.appLovinAds.IsAvailableInterstitialImage())
            instance.appLovinAds.ShowInterstitialImage();
    }

    /// <summary>
    /// If no rewarded video is ready nothing is shown and the callback is never called.
    /// </summary>
    public static void ShowRewardVideo(Action<bool> _rewardedVideoCallback = null)
    {
        if (debug)
            Debug.Log(gameName + "AdMngr: " + "ShowRewardVideo");

        if (instance.appLovinAds.IsAvailableRewardVideo())
            instance.appLovinAds.ShowRewardVideo(_rewardedVideoCallback);
    }

	public static void Showbanner()
	{
		if(debug)
			Debug.Log(gameName + "AdMngr: " + "ShowBanner");

		instance.admobAd.ShowBanner();
	}

	public static void Hidebanner()
	{
		if(debug)
			Debug.Log(gameName + "AdMngr: " + "HideBanner");
		instance.admobAd.HideBanner();
	}
}
