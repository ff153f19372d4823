/*
 * Picks the current game mode's purchasable item array from the inspector-filled inventory list,
 * using a fixed mode-to-slot mapping.
 */
using UnityEngine;

public class InventoryManager : MonoBehaviour 
{
	public Inventory[] inventory;

	public ItemInfo[] GetItemInfos()
	{
		// Slots follow this switch order: RINGLE reads inventory[6] and SWING_DWING reads
		// inventory[12], so the array needs 13 entries in this order, and a shorter array throws
		// IndexOutOfRangeException for the higher slots.
		switch (GameModeManager.CURRENT_GAME_MODE)
		{
			case GameMode.DOTZY:
				return inventory[0].purchaseableItemInfo;
			case GameMode.DROPPLE:
				return inventory[1].purchaseableItemInfo;
			case GameMode.DEGREE360:
				return inventory[2].purchaseableItemInfo;
			case GameMode.NAIL_IT:
				return inventory[3].purchaseableItemInfo;
			case GameMode.STAIRWAY:
				return inventory[4].purchaseableItemInfo;
			case GameMode.QUBELY:
				return inventory[5].purchaseableItemInfo;
			case GameMode.RINGLE:
				return inventory[6].purchaseableItemInfo;
			case GameMode.MAD_HEAD:
				return inventory[7].purchaseableItemInfo;
			case GameMode.TUNNEL:
				return inventory[8].purchaseableItemInfo;
			case GameMode.DUCKLING:
				return inventory[9].purchaseableItemInfo;
			case GameMode.BUMBLE_UP:
				return inventory[10].purchaseableItemInfo;
			case GameMode.TICKY_TAP:
				return inventory[11].purchaseableItemInfo;
			case GameMode.SWING_DWING:
				return inventory[12].purchaseableItemInfo;
		}
		// Any mode not listed above yields null, which callers must handle.
		return null;
	}
}
