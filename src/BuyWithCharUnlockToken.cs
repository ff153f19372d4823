/*
 * Drives a button that unlocks the currently focused shop item by spending one character unlock
 * token. While enabled it listens for taps, item focus changes and store balance changes. Focus
 * and balance changes both make the menu view redraw its button set, so the button shown matches
 * the item's new state.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public class BuyWithCharUnlockToken : MonoBehaviour
{
	public Button button;

	private VirtualCurrencyType virtualCurrencyType = VirtualCurrencyType.CharacterUnlockToken;

	private void OnEnable()
	{
		StoreEvents.OnGoodBalanceChanged += OnItemPurchased;
		button.onClick.AddListener(UnlockItem);
		GameEvents.OnItemFocused += OnItemFocused;
	}

	private void OnDisable()
	{
		StoreEvents.OnGoodBalanceChanged -= OnItemPurchased;
		button.onClick.RemoveListener(UnlockItem);
		GameEvents.OnItemFocused -= OnItemFocused;
	}

	private void UnlockItem()
	{
		SoundManager.PlayButtonSound();
		// Only one token is needed. If the player has fewer, the purchase is skipped and the
		// currency manager handles the shortfall.
		if (CurrencyManager.IsCurrencyAvailable(virtualCurrencyType, 1))
		{
			if (PurchaseView.currentFocusedItemInfo != null)
			{
				// An item that is already owned is left alone, so a second tap after buying spends
				// nothing.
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

	private void OnItemFocused()
	{
		InternalViewManager.Instance.menuView.ShowAppopriateButtonSet();
	}

	/// <summary>
	/// Any good's balance change triggers a redraw, whatever its amount, because the parameters are
	/// ignored.
	/// </summary>
	private void OnItemPurchased(VirtualGood virtualGood, int balance, int changeAmount)
	{
		InternalViewManager.Instance.menuView.ShowAppopriateButtonSet();
	}
}
