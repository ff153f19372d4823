/*
 * Drives a ruby purchase button for the focused shop item. It works in one of two modes, chosen by
 * isSpecial. Special buttons hand out special characters without any currency check. Normal
 * buttons require 100 rubies and buy the item only if it is not owned yet. Focus changes and
 * completed store purchases both make the menu view redraw its button set.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public class BuyWithRuby : MonoBehaviour
{
	public Button button;
	/// <summary>
	/// When true, the ruby cost and ownership checks are bypassed entirely.
	/// </summary>
	public bool  isSpecial;

	private VirtualCurrencyType virtualCurrencyType = VirtualCurrencyType.Ruby;

	private void OnEnable()
	{
		StoreEvents.OnItemPurchased += OnItemPurchased;
		button.onClick.AddListener(BuyItem);
		GameEvents.OnItemFocused += OnItemFocused;
	}

	private void OnDisable()
	{
		StoreEvents.OnItemPurchased -= OnItemPurchased;
		button.onClick.RemoveListener(BuyItem);
		GameEvents.OnItemFocused -= OnItemFocused;
	}

	private void BuyItem()
	{
		SoundManager.PlayButtonSound();

		if (isSpecial)
		{
			// A special button does nothing for an item that is not flagged as a special
			// character, and it does nothing when no item is focused.
			if (PurchaseView.currentFocusedItemInfo != null && PurchaseView.currentFocusedItemInfo.isSpecialCharacter)
			{
				PurchaseView.currentFocusedItemInfo.Give();
			}
		}
		else
		{
			// The threshold is 100 rubies regardless of the item, so an item priced differently is
			// still gated by this fixed amount.
			if (CurrencyManager.IsCurrencyAvailable(virtualCurrencyType, 100))
			{
				if (PurchaseView.currentFocusedItemInfo != null)
				{
					if (!IAPStore.IsPurchased(PurchaseView.currentFocusedItemInfo.storeId))
					{
						PurchaseView.currentFocusedItemInfo.Buy(virtualCurrencyType);
					}
				}
				else
				{
					Debug.LogError("PurchaseView.currentFocusedItemInfo == null");
				}
			}
			else
			{
				CurrencyManager.NotEnoughCurrency(virtualCurrencyType);
			}
		}
	}

	private void OnItemFocused()
	{
		InternalViewManager.Instance.menuView.ShowAppopriateButtonSet();
	}

	private void OnItemPurchased(PurchasableVirtualItem pvi, string payload)
	{
		InternalViewManager.Instance.menuView.ShowAppopriateButtonSet();
	}
}
