// Stand-in for the AppsFlyer SDK's AppsFlyer class: records the keys and the events tracked; nothing is sent.
using System.Collections.Generic;

public static class AppsFlyer
{
    /// <summary>
    /// Every rich event tracked, in order.
    /// </summary>
    public static readonly List<(string Name, Dictionary<string, string> Values)> TrackedEvents =
        new List<(string, Dictionary<string, string>)>();

    public static string AppsFlyerKey { get; private set; }
    public static string AppId { get; private set; }
    public static string CallbackObjectName { get; private set; }

    static AppsFlyer()
    {
        UnityEngine.Engine.Resetting += TrackedEvents.Clear;
    }

    public static void setAppsFlyerKey(string key) { AppsFlyerKey = key; }
    public static void setAppID(string appleAppId) { AppId = appleAppId; }

    public static void init(string devKey, string callbackObjectName)
    {
        AppsFlyerKey = devKey;
        CallbackObjectName = callbackObjectName;
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        TrackedEvents.Add((eventName, eventValues));
    }
}
