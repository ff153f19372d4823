// Stand-in for Soomla Store's catalogue: IStoreAssets and the virtual items it lists (replacement doing the local work).
namespace Soomla
{
    /// <summary>
    /// An entry of the catalogue, known by its id.
    /// </summary>
    public abstract class SoomlaEntity
    {
        public string Name;
        public string Description;
        public string ID;

        protected SoomlaEntity(string name, string description, string id)
        {
            Name = name;
            Description = description;
            ID = id;
        }
    }
}

namespace Soomla.Store
{
    /// <summary>
    /// The game's catalogue, handed to SoomlaStore.Initialize.
    /// </summary>
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    /// <summary>
    /// An item with a balance kept by the store.
    /// </summary>
    public abstract class VirtualItem : SoomlaEntity
    {
        protected VirtualItem(string name, string description, string itemId) : base(name, description, itemId)
        {
        }

        public string ItemId { get { return ID; } }

        public abstract int GetBalance();
        public abstract int Give(int amount);
        public abstract int Take(int amount);
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId)
        {
        }

        public override int GetBalance() { return VirtualCurrencyStorage.GetBalance(this); }
        public override int Give(int amount) { return VirtualCurrencyStorage.Add(this, amount); }
        public override int Take(int amount) { return VirtualCurrencyStorage.Remove(this, amount); }
    }

    /// <summary>
    /// An item that can be bought the way its PurchaseType says.
    /// </summary>
    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseType PurchaseType;

        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
            PurchaseType.AssociatedItem = this;
        }

        internal void Buy(string payload)
        {
            if (CanBuy())
            {
                PurchaseType.Buy(payload);
            }
        }

        protected virtual bool CanBuy() { return true; }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }

        public override int GetBalance() { return VirtualGoodsStorage.GetBalance(this); }
        public override int Give(int amount) { return VirtualGoodsStorage.Add(this, amount); }
        public override int Take(int amount) { return VirtualGoodsStorage.Remove(this, amount); }
    }

    /// <summary>
    /// A good owned once and for all: its balance is 0 or 1, and an owned one is not bought again.
    /// </summary>
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }

        public override int Give(int amount)
        {
            int balance = GetBalance();
            return balance < 1 && amount > 0 ? base.Give(1) : balance;
        }

        protected override bool CanBuy() { return GetBalance() < 1; }
    }

    /// <summary>
    /// A pack of currency for sale; the catalogue lists none.
    /// </summary>
    public class VirtualCurrencyPack
    {
    }

    /// <summary>
    /// A grouping of goods; the catalogue lists none.
    /// </summary>
    public class VirtualCategory
    {
    }
}
