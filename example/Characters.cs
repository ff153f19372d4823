using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The character inventory (PurchaseManager with InventoryManager), one Inventory per game mode in
	/// GameMode order, each with one ItemInfo per character the store sells for that mode
	/// ("&lt;mode&gt;_char&lt;i&gt;"); item 0 is the default and the eleventh, where a mode has one, is the
	/// special character. A game adds its own item components to Items(mode)[i].item.
	/// </summary>
	public static class Characters
	{
		public static void Build(Transform root)
		{
			GameObject manager = Make.Object("PurchaseManager", root, typeof(InventoryManager));
			InventoryManager inventory = manager.GetComponent<InventoryManager>();
			GameMode[] modes = Enum.GetValues(typeof(GameMode)).Cast<GameMode>().Where(m => m != GameMode.NONE).ToArray();
			inventory.inventory = new Inventory[modes.Length];
			string[] ids = new IAPStoreCredits().GetGoods().Select(g => g.ItemId).ToArray();
			foreach (GameMode mode in modes)
			{
				Inventory modeInventory = Make.Object<Inventory>(mode.ToString(), manager.transform);
				modeInventory.gameMode = mode;
				// The originals are prefabs: the carousel shows clones of them.
				Transform items = Make.Object("Items", modeInventory.transform).transform;
				items.gameObject.SetActive(false);
				string prefix = GameModeManager.GetGameModeName(mode) + "_char";
				int count = ids.Count(id => id.StartsWith(prefix));
				modeInventory.purchaseableItemInfo = new ItemInfo[count];
				for (int i = 0; i < count; i++)
				{
					ItemInfo item = Make.Rect(prefix + i, items, typeof(Image), typeof(Button), typeof(ItemInfo)).GetComponent<ItemInfo>();
					item.storeId = prefix + i;
					item.index = i;
					item.gameMode = mode;
					item.locker = Make.Image("Locker", item.transform).gameObject;
					item.item = Make.Image("Item", item.transform).gameObject;
					if (i == 10)
					{
						item.isSpecialCharacter = true;
						item.levelType = LevelType.Easy;
						item.completeYLevels = 12;
					}
					modeInventory.purchaseableItemInfo[i] = item;
				}
				modeInventory.defaultItemInfo = modeInventory.purchaseableItemInfo[0];
				inventory.inventory[(int)mode] = modeInventory;
			}
			manager.AddComponent<PurchaseManager>();
		}

		/// <summary>
		/// The character items of a mode, for game builders to add their item components to.
		/// </summary>
		public static ItemInfo[] Items(GameMode mode)
		{
			return UnityEngine.Object.FindObjectOfType<InventoryManager>().inventory[(int)mode].purchaseableItemInfo;
		}
	}
}
