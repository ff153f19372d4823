/*
 * Inspector-set data for one game mode: its purchasable items, its default item and an optional
 * free item.
 */
using UnityEngine;

public class Inventory : MonoBehaviour {

	[Header("Game Mode")]
	public GameMode gameMode;

	[Header("All Items")]
	public ItemInfo[] purchaseableItemInfo;

	[Header("Default Item")]
	public ItemInfo defaultItemInfo;

	[Header("Free Item (Optional)")]
	public ItemInfo freeCharacterInfo;
}
