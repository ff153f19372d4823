/*
 * Grants, buys and selects items through IAPStore, and keeps the chosen item index per game mode
 * in PlayerPrefs. Awake caches the sibling InventoryManager in a static field that every static
 * method reads, so those calls need a PurchaseManager to have run Awake first. When the Soomla
 * store reports it is initialized, each mode's optional free item is granted, and its default item
 * is granted and selected if not owned. Purchases and grants fire GameEvents.OnItemPurchased,
 * select the item and play the celebration sound.
 */
using UnityEngine;

[RequireComponent(typeof(InventoryManager))]
public class PurchaseManager : MonoBehaviour {

	static InventoryManager inventoryManager;

	/// <summary>
	/// Suffix joined to a mode name to build the PlayerPrefs key, so each mode keeps its own
	/// selection.
	/// </summary>
	const string _POSTFIX = "_key_selected_item_index";

	public static string KEY_SELECTED_ITEM_INDEX()
	{
		return GameModeManager.GetGameModeName(GameModeManager.CURRENT_GAME_MODE) + _POSTFIX;
	}

	public static string KEY_SELECTED_ITEM_INDEX(GameMode gameMode)
	{
		return GameModeManager.GetGameModeName(gameMode) + _POSTFIX;
	}

	public const int itemPriceInRuby = 100;
	public const int itemPriceInCharUnlockToken = 1;

	void Awake()
	{
		inventoryManager = GetComponent<InventoryManager>();
	}

	void OnEnable()
	{
		Soomla.Store.StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;
	}

	void OnDisable()
	{
		Soomla.Store.StoreEvents.OnSoomlaStoreInitialized -= OnSoomlaStoreInitialized;
	}

	void OnSoomlaStoreInitialized() 
	{
		GiveDefaultItemForAllModes();
	}

	public void GiveDefaultItemForAllModes()
	{
		int totalModes = inventoryManager.inventory.Length;
		for (int i = 0; i < totalModes; i++)
		{
			string defaultCharacterStoreId = inventoryManager.inventory[i].defaultItemInfo.storeId;
			ItemInfo defaultCharacterItemInfo = inventoryManager.inventory[i].defaultItemInfo;
			GameMode mode = inventoryManager.inventory[i].gameMode;

			// The free item is granted on every store initialization, with no ownership check.
			if(inventoryManager.inventory[i].freeCharacterInfo!=null)
			{
				string freeCharacterStoreId = inventoryManager.inventory[i].freeCharacterInfo.storeId;
				IAPStore.Give(freeCharacterStoreId, 1);
			}

			// Only a default that isn't owned yet is granted and selected, so a selection saved in
			// an earlier session is kept.
			if (!IAPStore.IsPurchased(defaultCharacterStoreId))
			{
				IAPStore.Give(defaultCharacterStoreId, 1);
				SelectItem(mode, defaultCharacterItemInfo);
			}
		}
	}

	public static GameObject GetSelectedItem()
	{
		// Indexes inventory by the numeric value of the current mode and the item array by the
		// saved index, which PlayerPrefs returns as 0 when no key exists. The copy is returned
		// inactive, so the caller must activate it.
		GameObject instantiated = GameObject.Instantiate(inventoryManager.inventory[(int)GameModeManager.CURRENT_GAME_MODE].purchaseableItemInfo[GetSelectedItemIndex()].item);
		instantiated.SetActive(false);
		return instantiated;
	}

	public static string GetSelectedItemStoreId()
	{
		return inventoryManager.inventory[(int)GameModeManager.CURRENT_GAME_MODE].purchaseableItemInfo[GetSelectedItemIndex()].storeId;
	}

	public static int GetSelectedItemIndex()
	{

		return PlayerPrefs.GetInt(KEY_SELECTED_ITEM_INDEX());
	}

	public static void SelectItem(ItemInfo itemInfo)
	{
		// Stores ItemInfo.index, not an array position; GetSelectedItem uses it as the position,
		// so the two must agree.
		PlayerPrefs.SetInt(KEY_SELECTED_ITEM_INDEX(), itemInfo.index);
	}

	static void SelectItem(GameMode gameMode,ItemInfo itemInfo)
	{
		PlayerPrefs.SetInt(KEY_SELECTED_ITEM_INDEX(gameMode), itemInfo.index);
	}

	public static ItemInfo[] GetPurchaseItemInfos()
	{
		return inventoryManager.GetItemInfos();
	}

	public static void PurchaseItem(VirtualCurrencyType virtualCurrencyType, ItemInfo itemInfo)
	{

		// Any other currency type skips both branches but still fires the event, selects the item
		// and plays the sound.
		if (virtualCurrencyType == VirtualCurrencyType.Ruby)
		{
			IAPStore.Buy(itemInfo.storeId);
		}
		else if (virtualCurrencyType == VirtualCurrencyType.CharacterUnlockToken)
		{
			IAPStore.Take("virtual_currency_char_unlock_token", 1);
			IAPStore.Give(itemInfo.storeId, 1);
		}

		GameEvents.OnItemPurchased.Invoke();

		SelectItem(itemInfo);												//  store a reference to the purchased player
		SoundManager.PlaySound(SoundManager.Instance.sound_Celebration);	// play celebration sound
	}

	public static void GiveItem(ItemInfo itemInfo)
	{
		IAPStore.Give(itemInfo.storeId, 1);

		GameEvents.OnItemPurchased.Invoke();

		SelectItem(itemInfo);												//  store a reference to the purchased player
		SoundManager.PlaySound(SoundManager.Instance.sound_Celebration);	// play celebration sound
	}
}
