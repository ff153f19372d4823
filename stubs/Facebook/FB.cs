// Stand-in for the Facebook SDK (Facebook.Unity.FB): records the app events logged; nothing is sent.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        private const string ACTIVATED_APP = "fb_mobile_activate_app";
        private const string PURCHASED = "fb_mobile_purchase";

        /// <summary>
        /// Every app event logged (activation and purchases too), in order.
        /// </summary>
        public static readonly List<(string Name, float? ValueToSum, Dictionary<string, object> Parameters)> LoggedEvents =
            new List<(string, float?, Dictionary<string, object>)>();

        public static bool IsInitialized { get; private set; }

        static FB()
        {
            UnityEngine.Engine.Resetting += () =>
            {
                LoggedEvents.Clear();
                IsInitialized = false;
            };
        }

        /// <summary>
        /// onHideUnity and authResponse are ignored in this stub, unlike the Facebook SDK, which
        /// calls onHideUnity when it hides the game.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
            LogAppEvent(ACTIVATED_APP);
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            LoggedEvents.Add((logEvent, valueToSum, parameters));
        }

        /// <summary>
        /// currency is dropped in this stub, while the Facebook SDK logs it with the purchase.
        /// </summary>
        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            LoggedEvents.Add((PURCHASED, logPurchase, parameters));
        }
    }
}
