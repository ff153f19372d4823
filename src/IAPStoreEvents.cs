/*
 * Connects the Soomla store's events to the game's ads, progress bar and localized pop-ups. Start
 * subscribes five handlers and starts the store if it is not already running, and OnDestroy
 * removes those same five subscriptions. The restore handlers are added separately through
 * InitializeRestoreTransactionEvents. The progress bar is shown when a remove-ad purchase or a
 * restore begins, and it is hidden by every purchase, cancel, error and restore-finished handler.
 * AdExpert.CheckToRemoveAd is called after store initialization, after a remove-ad purchase and
 * after every restore.
 */
using UnityEngine;
using Soomla.Store;
using UnityEngine.Advertisements;

public class IAPStoreEvents : MonoBehaviour
{
	/// <summary>
	/// Static, so the restore subscriptions are made at most once across all instances of this
	/// component, however often InitializeRestoreTransactionEvents is called.
	/// </summary>
	static bool isRestoreTransactionInitialized;

	void Start()
	{
		//Subscribe to events
		StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
		StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
		StoreEvents.OnUnexpectedStoreError += OnUnexpectedStoreError;

		// Skips initialization when the store is already running, for example when another
		// instance of this component starts later.
		if (!SoomlaStore.Initialized)
		{
			SoomlaStore.Initialize(new IAPStoreCredits());
		}
	}

	void OnDestroy()
	{
		StoreEvents.OnSoomlaStoreInitialized -= OnSoomlaStoreInitialized;
		StoreEvents.OnItemPurchaseStarted -= OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased -= OnItemPurchased;
		StoreEvents.OnMarketPurchaseCancelled -= OnMarketPurchaseCancelled;
		StoreEvents.OnUnexpectedStoreError -= OnUnexpectedStoreError;
	}

	public void InitializeRestoreTransactionEvents()
	{
		if (!isRestoreTransactionInitialized)
		{
			isRestoreTransactionInitialized = true;
			StoreEvents.OnRestoreTransactionsStarted += OnRestoreTransactionsStarted;
			StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinished;
		}
	}

	void OnSoomlaStoreInitialized()
	{
		AdExpert.InitAdManager(gameObject);
		AdExpert.CheckToRemoveAd();

		// cross promotion contents are only downloaded while the ad removal is not purchased
		if (!IAPStore.IsPurchased(IAPStoreIDS.REMOVE_AD))
		{
			// The download callback is empty, so the download result is ignored here.
			CrossPromotion.DownloadContents(downloaded =>
			{
			});
		}
	}

	void OnItemPurchaseStarted(PurchasableVirtualItem pv)
	{
		// Only the remove-ad purchase shows the progress bar, but OnItemPurchased and the failure
		// handlers hide it for any item.
		if (pv.ID == IAPStoreIDS.REMOVE_AD)
		{
			Notification.ShowProgressBar();
		}
    }

	void OnItemPurchased(PurchasableVirtualItem pv, string s)
	{
		Notification.HideProgressBar();

		if (pv.ID == IAPStoreIDS.REMOVE_AD)
		{
			// Re-checks the ad state now that the remove-ad item has been bought.
			AdExpert.CheckToRemoveAd();

			// Keys come from Messages field names: GetMemberName(() => Messages.congratulation)
			// yields "congratulation", which GetTextValue looks up in the current language table.
			Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.congratulation)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.removed_all_ad)),
			NotificationType.Success);
		}
	}

    void OnRestoreTransactionsStarted()
	{
		Notification.ShowProgressBar();
	}

	void OnMarketPurchaseCancelled(PurchasableVirtualItem pv)
	{
		Notification.HideProgressBar();

		Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.oops)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.there_was_a_problem_during_purchase)),
            NotificationType.Error);
	}

    void OnRestoreTransactionsFinished(bool success)
	{
		Notification.HideProgressBar();

		if (success)
		{
			Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.congratulation)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.restored_all_items)),
                NotificationType.Success);
        }
		else
        {
			Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.oops)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.there_was_a_problem_during_restore_purchase)),
                NotificationType.Error);
		}

		// Runs for both outcomes, so the ad state is re-read after any restore attempt.
		AdExpert.CheckToRemoveAd();
	}

	void OnUnexpectedStoreError(int error)
	{
		// Shows the same purchase-problem message as a cancelled purchase, and the error code is
		// not shown to the player.
		Notification.HideProgressBar();

		Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.oops)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.there_was_a_problem_during_purchase)),
            NotificationType.Error);
    }
}
