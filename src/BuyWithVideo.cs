/*
 * Offers the focused item in exchange for watching a video ad. A tap starts the ad, and the item
 * is granted only from the ad's completion callback. The game object hides itself at startup when
 * no video is available. Purchase events refresh the menu's button set. The game's own purchase
 * event waits one second before refreshing, while a store purchase refreshes at once and also
 * hides the item's lock overlay once the item is owned.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public class BuyWithVideo : MonoBehaviour
{
	public Button   buyWithRuby;
	private ItemInfo itemInfo;

	private void OnEnable()
	{
		buyWithRuby.onClick.AddListener(BuyWithVideoButtonAction);
		GameEvents.OnItemFocused += OnItemFocused;
		GameEvents.OnItemPurchased += OnItemPurchased;
		StoreEvents.OnItemPurchased += OnItemPurchased_Soomla;
	}

	private void Start()
	{
		// Deactivating here also runs OnDisable, so the listeners added in OnEnable are removed
		// again.
		if (!AdExpert.IsVideoAvailable())
		{
			gameObject.SetActive(false);
		}
	}

	private void OnDisable()
	{
		buyWithRuby.onClick.RemoveListener(BuyWithVideoButtonAction);
		GameEvents.OnItemFocused -= OnItemFocused;
		GameEvents.OnItemPurchased -= OnItemPurchased;
		StoreEvents.OnItemPurchased -= OnItemPurchased_Soomla;
	}

	private void BuyWithVideoButtonAction()
	{
		SoundManager.PlayButtonSound();
		// GiveItem is passed as the callback and runs only when the ad reports back, not on tap.
		AdExpert.ShowVideoAd(GiveItem);
	}

	private void GiveItem()
	{
		if (PurchaseView.currentFocusedItemInfo != null)
		{
			PurchaseView.currentFocusedItemInfo.BuyAsVideoReward();
			// The reward is granted first, then the event is raised with the same focused item.
			GameEvents.OnCharacterPurchasedWithVideo(PurchaseView.currentFocusedItemInfo);
		}
		else
		{
			Debug.LogError("PurchaseView.currentFocusedItemInfo == null");
		}
	}

	private void OnItemFocused()
	{
		InternalViewManager.Instance.menuView.ShowAppopriateButtonSet();
	}

	private void OnItemPurchased()
	{
		// Invoke looks the method up by its string name, so renaming _ShowAppopriateButtonSet
		// silently stops the delayed refresh.
		Invoke("_ShowAppopriateButtonSet", 1);
	}

	private void _ShowAppopriateButtonSet()
	{
		InternalViewManager.Instance.menuView.ShowAppopriateButtonSet();
	}

	private void OnItemPurchased_Soomla(PurchasableVirtualItem pvi, string payload)
	{
		_ShowAppopriateButtonSet();

		if (IAPStore.IsPurchased(PurchaseView.currentFocusedItemInfo.storeId))
		{
			PurchaseView.currentFocusedItemInfo.locker.SetActive(false);
		}
	}
}
