// Stand-in for Firebase (FirebaseApp) and Firebase Analytics: records the events logged; nothing is sent.
using System.Collections.Generic;

namespace Firebase
{
    public sealed class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        /// <summary>
        /// Every event name logged, in order.
        /// </summary>
        public static readonly List<string> LoggedEvents = new List<string>();

        static FirebaseAnalytics()
        {
            UnityEngine.Engine.Resetting += LoggedEvents.Clear;
        }

        public static void LogEvent(string name)
        {
            LoggedEvents.Add(name);
        }
    }
}
