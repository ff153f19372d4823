/*
 * Wraps the Soomla store inventory in static helpers for checking, buying, granting, taking and
 * restoring items. The balance reads give false or 0 until SoomlaStore is initialized. A failed
 * purchase hides the progress bar and shows a localized error popup. A restore sets up restore
 * events before it asks Soomla to restore transactions.
 */
using Soomla.Store;
using UnityEngine;

public class IAPStore : MonoBehaviour
{
    /// <summary>
    /// Only a balance of exactly 1 counts as purchased, so 0 or an uninitialized store yields
    /// false.
    /// </summary>
    public static bool IsPurchased(string id) =>
        SoomlaStore.Initialized && StoreInventory.GetItemBalance(id) == 1;

    public static void Buy(string id)
    {
        try
        {
            StoreInventory.BuyItem(id);
        }
        catch
        {
            Notification.HideProgressBar();
            Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.oops)),
                Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.there_was_a_problem_during_purchase)),
                NotificationType.Error);
        }
    }

    public static void BuyWithVC(string id, int totalCurrency)
    {
        // One unit of the item is granted first, then totalCurrency is deducted from the "vc" item
        // balance.
        StoreInventory.GiveItem(id, 1);
        Take("vc", totalCurrency);
    }

    public static void Give(string id, int amount)
    {
        StoreInventory.GiveItem(id, amount);
    }

    public static void Take(string id, int amount)
    {
        StoreInventory.TakeItem(id, amount);
    }

    public static int GetBalance(string id) => SoomlaStore.Initialized ? StoreInventory.GetItemBalance(id) : 0;


    public static void Restore()
    {
        // Restore events are initialized before the restore starts, so the restore's results reach
        // them.
        Singleton<IAPStoreEvents>.Instance.InitializeRestoreTransactionEvents();
        SoomlaStore.RestoreTransactions();
    }
}
