/*
 * One shop item: it hides its locker object when IAPStore reports its storeId as owned, and
 * forwards grant, buy and select requests to PurchaseManager.
 */
using UnityEngine;

public class ItemInfo : MonoBehaviour 
{
	[Header("For Purchase View")]
	public string storeId;
	/// <summary>
	/// Saved as the selection and used by PurchaseManager as the position in the mode's item array.
	/// </summary>
	public int index;
	public GameObject locker;
	public bool isSpecialCharacter;
	public GameMode gameMode;
	public LevelType levelType;


	[Header("For Instantiation in Gameplay")]
	public GameObject item;
	public int completeYLevels=-1;
	public int scoreXorMore=-1;
	public int playNGames=-1;

	void Start()
	{
		if (IAPStore.IsPurchased(storeId))
		{
			locker.SetActive(false);
		}
	}

	public void Give()
	{
		PurchaseManager.GiveItem(this);
		locker.SetActive(false);
	}

	public void Buy(VirtualCurrencyType virtualCurrencyType)
	{
		PurchaseManager.PurchaseItem(virtualCurrencyType, this);
		// The locker is hidden once the call returns, whatever the currency type.
		locker.SetActive(false);
	}

	public void BuyAsVideoReward()
	{
		locker.SetActive(false);
		PurchaseManager.GiveItem(this);
	}

	public void SelectPlayer()
	{
		PurchaseManager.SelectItem(this);
	}
}
