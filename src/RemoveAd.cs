/*
 * Hides the parent object once the ".adremove" product is owned, checking at Start and when the
 * Soomla store initializes; its button starts that purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemoveAd : MonoBehaviour 
{
	public Button button;
	public GameObject parent;

	bool isPlayPressed = false;

	void OnEnable()
	{
		Soomla.Store.StoreEvents.OnSoomlaStoreInitialized += CheckToSetButton;
		button.onClick.AddListener(ButtonAction);
	}

	void OnDisable()
	{
		Soomla.Store.StoreEvents.OnSoomlaStoreInitialized -= CheckToSetButton;
		button.onClick.RemoveListener(ButtonAction);
	}

	void Start()
	{
		CheckToSetButton();
	}

	void CheckToSetButton()
	{
		if (IAPStore.IsPurchased(".adremove"))
		{
			parent.SetActive(false);
		}
	}


	public void ButtonAction()
	{
		if (!isPlayPressed)
		{
			// The flag is cleared within the same call, so it only blocks re-entry while
			// IAPStore.Buy runs.
			isPlayPressed = true ;
			SoundManager.PlayButtonSound();
			IAPStore.Buy(".adremove");
			isPlayPressed = false;
		}
	}
}
