// Stand-in for Soomla Store's balance storages: balances kept in PlayerPrefs (replacement doing the local work).
using UnityEngine;

namespace Soomla.Store
{
    /// <summary>
    /// Balances under "&lt;kind&gt;.&lt;itemId&gt;.balance"; a balance never goes below 0.
    /// </summary>
    public abstract class VirtualItemStorage
    {
        private const string KEY_BALANCE_FORMAT = "{0}.{1}.balance";

        protected static int GetBalance(string kind, VirtualItem item)
        {
            return PlayerPrefs.GetInt(string.Format(KEY_BALANCE_FORMAT, kind, item.ItemId), 0);
        }

        /// <summary>
        /// Adds amount (negative to take) and returns the new balance; change is what was really added.
        /// </summary>
        protected static int Change(string kind, VirtualItem item, int amount, out int change)
        {
            int old = GetBalance(kind, item);
            int balance = Mathf.Max(0, old + amount);
            PlayerPrefs.SetInt(string.Format(KEY_BALANCE_FORMAT, kind, item.ItemId), balance);
            change = balance - old;
            return balance;
        }
    }

    public class VirtualCurrencyStorage : VirtualItemStorage
    {
        private const string KIND = "currency";

        public static int GetBalance(VirtualItem item) { return GetBalance(KIND, item); }
        public static int Add(VirtualItem item, int amount) { return Notify(item, Change(KIND, item, amount, out int change), change); }
        public static int Remove(VirtualItem item, int amount) { return Notify(item, Change(KIND, item, -amount, out int change), change); }

        static int Notify(VirtualItem item, int balance, int change)
        {
            StoreEvents.OnCurrencyBalanceChanged((VirtualCurrency)item, balance, change);
            return balance;
        }
    }

    public class VirtualGoodsStorage : VirtualItemStorage
    {
        private const string KIND = "good";

        public static int GetBalance(VirtualItem item) { return GetBalance(KIND, item); }
        public static int Add(VirtualItem item, int amount) { return Notify(item, Change(KIND, item, amount, out int change), change); }
        public static int Remove(VirtualItem item, int amount) { return Notify(item, Change(KIND, item, -amount, out int change), change); }

        static int Notify(VirtualItem item, int balance, int change)
        {
            StoreEvents.OnGoodBalanceChanged((VirtualGood)item, balance, change);
            return balance;
        }
    }
}
