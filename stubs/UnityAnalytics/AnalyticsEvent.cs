// Stand-in for Unity Analytics (UnityEngine.Analytics.AnalyticsEvent): records the custom events; nothing is sent.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    public static class AnalyticsEvent
    {
        /// <summary>
        /// Every custom event, in order.
        /// </summary>
        public static readonly List<(string Name, IDictionary<string, object> Data)> CustomEvents =
            new List<(string, IDictionary<string, object>)>();

        static AnalyticsEvent()
        {
            Engine.Resetting += CustomEvents.Clear;
        }

        public static AnalyticsResult Custom(string eventName, IDictionary<string, object> eventData = null)
        {
            CustomEvents.Add((eventName, eventData));
            return AnalyticsResult.Ok;
        }
    }
}
