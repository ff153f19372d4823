// Stand-in for the AppLovin SDK's AppLovin class: records the calls; a shown rewarded video reports back to the listener object.
using System.Collections.Generic;
using UnityEngine;

public static class AppLovin
{
    /// <summary>
    /// Every call, by method name, in order.
    /// </summary>
    public static readonly List<string> Calls = new List<string>();

    /// <summary>
    /// Test-only: false makes interstitials and rewarded videos not ready.
    /// </summary>
    public static bool ReadyForTests = true;

    /// <summary>
    /// Test-only: true makes a shown rewarded video end with its reward rejected.
    /// </summary>
    public static bool RewardRejectedForTests;

    /// <summary>
    /// Test-only: true makes the user close a shown rewarded video before its end.
    /// </summary>
    public static bool ClosedEarlyForTests;

    private const string LISTENER_METHOD = "onAppLovinEventReceived";

    private static string listenerName;

    static AppLovin()
    {
        Engine.Resetting += () =>
        {
            Calls.Clear();
            ReadyForTests = true;
            RewardRejectedForTests = false;
            ClosedEarlyForTests = false;
            listenerName = null;
        };
    }

    public static void SetSdkKey(string sdkKey) { Calls.Add(nameof(SetSdkKey)); }
    public static void InitializeSdk() { Calls.Add(nameof(InitializeSdk)); }
    public static void ShowAd() { Calls.Add(nameof(ShowAd)); }
    public static void HideAd() { Calls.Add(nameof(HideAd)); }
    public static void PreloadInterstitial() { Calls.Add(nameof(PreloadInterstitial)); }
    public static void ShowInterstitial() { Calls.Add(nameof(ShowInterstitial)); }
    public static void LoadRewardedInterstitial() { Calls.Add(nameof(LoadRewardedInterstitial)); }

    public static bool HasPreloadedInterstitial()
    {
        Calls.Add(nameof(HasPreloadedInterstitial));
        return ReadyForTests;
    }

    public static bool IsIncentInterstitialReady()
    {
        Calls.Add(nameof(IsIncentInterstitialReady));
        return ReadyForTests;
    }

    /// <summary>
    /// The events reach the listener object's onAppLovinEventReceived(string) as the SDK sends them.
    /// </summary>
    public static void SetUnityAdListener(string gameObjectName)
    {
        Calls.Add(nameof(SetUnityAdListener));
        listenerName = gameObjectName;
    }

    /// <summary>
    /// A ready video is displayed, then its reward approved (or rejected) at its end, or the
    /// user's early close reported; then hidden.
    /// </summary>
    public static void ShowRewardedInterstitial()
    {
        Calls.Add(nameof(ShowRewardedInterstitial));
        if (!ReadyForTests)
        {
            return;
        }
        Send("DISPLAYEDREWARDED");
        Send(ClosedEarlyForTests ? "USERCLOSEDEARLY" : RewardRejectedForTests ? "REWARDREJECTED" : "REWARDAPPROVEDINFO");
        Send("HIDDENREWARDED");
    }

    static void Send(string message)
    {
        GameObject listener = listenerName == null ? null : GameObject.Find(listenerName);
        if (listener != null)
        {
            listener.SendMessage(LISTENER_METHOD, message);
        }
    }
}
