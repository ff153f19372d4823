// Stand-in for Soomla Store's purchase types and store exceptions (replacement doing the local work).
using System;

namespace Soomla.Store
{
    /// <summary>
    /// How an item is paid for.
    /// </summary>
    public abstract class PurchaseType
    {
        public PurchasableVirtualItem AssociatedItem;

        internal abstract void Buy(string payload);
    }

    /// <summary>
    /// Paid with an amount of another item (a currency): taken from its balance, or
    /// InsufficientFundsException when the balance is short.
    /// </summary>
    public class PurchaseWithVirtualItem : PurchaseType
    {
        public string TargetItemId;
        public int Amount;

        public PurchaseWithVirtualItem(string targetItemId, int amount)
        {
            TargetItemId = targetItemId;
            Amount = amount;
        }

        internal override void Buy(string payload)
        {
            StoreEvents.OnItemPurchaseStarted(AssociatedItem);
            VirtualItem target = StoreInfo.GetItemByItemId(TargetItemId);
            if (target.GetBalance() < Amount)
            {
                throw new InsufficientFundsException(TargetItemId);
            }
            target.Take(Amount);
            AssociatedItem.Give(1);
            StoreEvents.OnItemPurchased(AssociatedItem, payload);
        }
    }

    /// <summary>
    /// Paid with real money through the platform's market (billing).
    /// </summary>
    public class PurchaseWithMarket : PurchaseType
    {
        public string ProductId;
        public double Price;

        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }

        internal override void Buy(string payload)
        {
            StoreEvents.OnItemPurchaseStarted(AssociatedItem);
            SoomlaStore.BuyMarketItem(AssociatedItem, payload);
        }
    }

    public class InsufficientFundsException : Exception
    {
        public InsufficientFundsException(string itemId) : base("Not enough of " + itemId + " to buy with.")
        {
        }
    }

    public class VirtualItemNotFoundException : Exception
    {
        public VirtualItemNotFoundException(string lookupBy, string lookupVal)
            : base("Virtual item was not found when searching with " + lookupBy + "=" + lookupVal)
        {
        }
    }
}
