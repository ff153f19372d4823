// Stand-in for Soomla Store's SoomlaStore, StoreInfo and StoreInventory (replacement doing the local work; market billing answers unpaid).
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public class SoomlaStore
    {
        /// <summary>
        /// What the market answers to a purchase or a restore.
        /// </summary>
        public enum MarketOutcome
        {
            /// <summary>Unpaid: a purchase is cancelled, a restore finds nothing.</summary>
            Cancelled,
            /// <summary>Paid: a purchase completes, a restore finds every market good owned.</summary>
            Purchased,
            /// <summary>The market fails: an unexpected store error, a failed restore.</summary>
            Failed
        }

        /// <summary>
        /// Only a test's own call sets this; it goes back to Cancelled on an engine reset.
        /// </summary>
        public static MarketOutcome MarketOutcomeForTests = MarketOutcome.Cancelled;

        private const int ERROR_GENERAL = 0;

        public static bool Initialized { get; private set; }

        static SoomlaStore()
        {
            Engine.Resetting += () =>
            {
                Initialized = false;
                StoreInfo.SetStoreAssets(null);
                MarketOutcomeForTests = MarketOutcome.Cancelled;
            };
        }

        /// <summary>
        /// Registers the catalogue once and raises OnSoomlaStoreInitialized; balances kept from an
        /// earlier run stay.
        /// </summary>
        public static bool Initialize(IStoreAssets storeAssets)
        {
            if (Initialized)
            {
                return false;
            }
            StoreInfo.SetStoreAssets(storeAssets);
            Initialized = true;
            StoreEvents.OnSoomlaStoreInitialized();
            return true;
        }

        internal static void BuyMarketItem(PurchasableVirtualItem item, string payload)
        {
            StoreEvents.OnMarketPurchaseStarted(item);
            switch (MarketOutcomeForTests)
            {
                case MarketOutcome.Purchased:
                    item.Give(1);
                    StoreEvents.OnItemPurchased(item, payload);
                    break;
                case MarketOutcome.Failed:
                    StoreEvents.OnUnexpectedStoreError(ERROR_GENERAL);
                    break;
                default:
                    StoreEvents.OnMarketPurchaseCancelled(item);
                    break;
            }
        }

        public static void RestoreTransactions()
        {
            StoreEvents.OnRestoreTransactionsStarted();
            if (MarketOutcomeForTests == MarketOutcome.Purchased)
            {
                foreach (PurchasableVirtualItem item in StoreInfo.MarketItems())
                {
                    item.Give(1);
                }
            }
            StoreEvents.OnRestoreTransactionsFinished(MarketOutcomeForTests != MarketOutcome.Failed);
        }
    }

    /// <summary>
    /// The registered catalogue, by item id.
    /// </summary>
    public class StoreInfo
    {
        private static readonly Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();

        internal static void SetStoreAssets(IStoreAssets storeAssets)
        {
            items.Clear();
            if (storeAssets == null)
            {
                return;
            }
            foreach (VirtualCurrency currency in storeAssets.GetCurrencies())
            {
                items[currency.ItemId] = currency;
            }
            foreach (VirtualGood good in storeAssets.GetGoods())
            {
                items[good.ItemId] = good;
            }
        }

        public static VirtualItem GetItemByItemId(string itemId)
        {
            if (itemId == null || !items.TryGetValue(itemId, out VirtualItem item))
            {
                throw new VirtualItemNotFoundException("itemId", itemId);
            }
            return item;
        }

        internal static IEnumerable<PurchasableVirtualItem> MarketItems()
        {
            foreach (VirtualItem item in items.Values)
            {
                if (item is PurchasableVirtualItem pvi && pvi.PurchaseType is PurchaseWithMarket)
                {
                    yield return pvi;
                }
            }
        }
    }

    public static class StoreInventory
    {
        public static int GetItemBalance(string itemId) { return StoreInfo.GetItemByItemId(itemId).GetBalance(); }
        public static void GiveItem(string itemId, int amount) { StoreInfo.GetItemByItemId(itemId).Give(amount); }
        public static void TakeItem(string itemId, int amount) { StoreInfo.GetItemByItemId(itemId).Take(amount); }

        /// <summary>
        /// Buys the item the way its PurchaseType says; an owned lifetime good is not bought again.
        /// </summary>
        public static void BuyItem(string itemId)
        {
            if (!(StoreInfo.GetItemByItemId(itemId) is PurchasableVirtualItem item))
            {
                throw new VirtualItemNotFoundException("itemId", itemId);
            }
            item.Buy(string.Empty);
        }
    }
}
