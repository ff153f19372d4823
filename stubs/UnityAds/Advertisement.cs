// Stand-in for Unity Ads (UnityEngine.Advertisements): records the shows; a show reports its result at once.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>
        /// The placement ids shown, in order.
        /// </summary>
        public static readonly List<string> Shown = new List<string>();

        /// <summary>
        /// Test-only: false makes every placement not ready (a show then fails).
        /// </summary>
        public static bool ReadyForTests = true;

        public static bool isInitialized { get; private set; }

        static Advertisement()
        {
            Engine.Resetting += () =>
            {
                Shown.Clear();
                ReadyForTests = true;
            };
        }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return ReadyForTests;
        }

        public static void Show(string placementId)
        {
            Show(placementId, null);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Shown.Add(placementId);
            if (showOptions != null && showOptions.resultCallback != null)
            {
                showOptions.resultCallback(ReadyForTests ? ShowResult.Finished : ShowResult.Failed);
            }
        }
    }
}
