// Stand-in for Soomla Store's StoreEvents: the store's events, raised by the stand-in store.
using System;
using UnityEngine;

namespace Soomla.Store
{
    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized;
        public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
        public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
        public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
        public static Action<int> OnUnexpectedStoreError;
        public static Action OnRestoreTransactionsStarted;
        public static Action<bool> OnRestoreTransactionsFinished;

        /// <summary>
        /// An engine reset is an app restart: listeners from before it are gone.
        /// </summary>
        static StoreEvents()
        {
            Clear();
            Engine.Resetting += Clear;
        }

        static void Clear()
        {
            OnSoomlaStoreInitialized = delegate { };
            OnCurrencyBalanceChanged = delegate { };
            OnGoodBalanceChanged = delegate { };
            OnItemPurchaseStarted = delegate { };
            OnItemPurchased = delegate { };
            OnMarketPurchaseStarted = delegate { };
            OnMarketPurchaseCancelled = delegate { };
            OnUnexpectedStoreError = delegate { };
            OnRestoreTransactionsStarted = delegate { };
            OnRestoreTransactionsFinished = delegate { };
        }

        /// <summary>
        /// Hands events to the native store; the stand-in has no native side.
        /// </summary>
        public class StoreEventPusher
        {
        }
    }
}
