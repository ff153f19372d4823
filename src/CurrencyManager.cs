/*
 * Keeps the in-game ruby count in a static field and wraps the Soomla store inventory for four
 * virtual currencies. Ruby collected during play is added through UpdateCurrency, which counts
 * only in gameplay outside the tutorial. It then raises OnCurrencyIncreasedInGamePlay so displays
 * can refresh. The store methods map a VirtualCurrencyType to its item id and give, take or read
 * that balance, and GetVirtualCurrencyType maps an id back to its type.
 */
using Soomla.Store;
using UnityEngine;

public class CurrencyManager
{
    private static int _ruby;

    public static int Ruby { get { return _ruby; } }

    private static int _spinToken;

    public static int SpinToken { get { return _spinToken; } }

    private static int _charUnlockToken;

    public static int CharacterUnlockToken { get { return _charUnlockToken; } }

    private static int _levelUnlockToken;

    public static int LevelUnlockToken { get { return _levelUnlockToken; } }


    /// <summary>
    /// Overwrites the count instead of adding to it, so callers pass the full balance.
    /// </summary>
    public static void SetCurrency(int currency)
    {
        _ruby = currency;
    }

    //This function is called on gameplay scene to get ruby from coin colletible and bonus powerup
    public static void UpdateCurrency(int amount = 1)
    {
        // Calls outside active gameplay, or during the tutorial, do nothing: no add, no sound and
        // no event.
        if(!GlobalData.isInGamePlay || GlobalData.isInTutorial) { return; }

        // No bound is applied, so a negative amount lowers the count. The sound and event follow
        // the add, so listeners that read Ruby see the new value.
        _ruby += amount;
        SoundManager.PlaySound(SoundManager.Instance.sound_CurrencyGet);
        GameEvents.OnCurrencyIncreasedInGamePlay();
    }


    // #########  SOOMLA IAP


    public static void GiveVirtualCurrency(VirtualCurrencyType virtualCurrencyType, int amount)
    {
        string nameOfTheCurenecyItemInIAPStore = string.Empty;
        // Uses the same four-way mapping as TakeVirtualCurrency and GetCurrencyBalance. A type
        // other than those four, such as None, matches no branch.
        if (virtualCurrencyType == VirtualCurrencyType.Ruby) { nameOfTheCurenecyItemInIAPStore = "vc"; }
        else if (virtualCurrencyType == VirtualCurrencyType.SpinToken) { nameOfTheCurenecyItemInIAPStore = "virtual_currency_spin_token";}
        else if (virtualCurrencyType == VirtualCurrencyType.CharacterUnlockToken) { nameOfTheCurenecyItemInIAPStore = "virtual_currency_char_unlock_token";}
        else if (virtualCurrencyType == VirtualCurrencyType.LevelUnlockToken) { nameOfTheCurenecyItemInIAPStore = "virtual_currency_level_unlock_token";}
        StoreInventory.GiveItem(nameOfTheCurenecyItemInIAPStore, amount);
    }
    public static void TakeVirtualCurrency(VirtualCurrencyType virtualCurrencyType, int amount)
    {
        string nameOfTheCurenecyItemInIAPStore = string.Empty;
        if (virtualCurrencyType == VirtualCurrencyType.Ruby) { nameOfTheCurenecyItemInIAPStore = "vc"; }
        else if (virtualCurrencyType == VirtualCurrencyType.SpinToken) { nameOfTheCurenecyItemInIAPStore = "virtual_currency_spin_token"; }
        else if (virtualCurrencyType == VirtualCurrencyType.CharacterUnlockToken) { nameOfTheCurenecyItemInIAPStore = "virtual_currency_char_unlock_token"; }
        else if (virtualCurrencyType == VirtualCurrencyType.LevelUnlockToken) { nameOfTheCurenecyItemInIAPStore = "virtual_currency_level_unlock_token"; }
        StoreInventory.TakeItem(nameOfTheCurenecyItemInIAPStore, amount);
    }
    public static int GetCurrencyBalance(VirtualCurrencyType virtualCurrencyType)
    {
        string nameOfTheCurenecyItemInIAPStore = string.Empty;
        if (virtualCurrencyType == VirtualCurrencyType.Ruby) { nameOfTheCurenecyItemInIAPStore = "vc"; }
        else if (virtualCurrencyType == VirtualCurrencyType.SpinToken) { nameOfTheCurenecyItemInIAPStore = "virtual_currency_spin_token"; }
        else if (virtualCurrencyType == VirtualCurrencyType.CharacterUnlockToken) { nameOfTheCurenecyItemInIAPStore = "virtual_currency_char_unlock_token"; }
        else if (virtualCurrencyType == VirtualCurrencyType.LevelUnlockToken) { nameOfTheCurenecyItemInIAPStore = "virtual_currency_level_unlock_token"; }
        // The balance is read through IAPStore, while give and take go through StoreInventory
        // directly.
        return IAPStore.GetBalance(nameOfTheCurenecyItemInIAPStore);
    }
    public static bool IsCurrencyAvailable(VirtualCurrencyType virtualCurrencyType, int itemPrice)
    {
        // The check is inclusive: a balance of 50 covers a price of 50 but not 51.
        return GetCurrencyBalance(virtualCurrencyType) >= itemPrice;
    }
    public static void NotEnoughCurrency(VirtualCurrencyType virtualCurrencyType)
    {
        // Only raises the event; any prompt or purchase flow is left to its listeners.
        GameEvents.OnNotEnoughCurrency(virtualCurrencyType);
    }
    public static VirtualCurrencyType GetVirtualCurrencyType(string virtualCurrencyId)
    {
        // The inverse of the id mapping above. Any other id, including one that differs only in
        // letter case, returns VirtualCurrencyType.None.
        if (virtualCurrencyId == "vc") { return VirtualCurrencyType.Ruby; }
        else if(virtualCurrencyId == "virtual_currency_spin_token") { return VirtualCurrencyType.SpinToken; }
        else if(virtualCurrencyId == "virtual_currency_char_unlock_token") { return VirtualCurrencyType.CharacterUnlockToken; }
        else if(virtualCurrencyId == "virtual_currency_level_unlock_token") { return VirtualCurrencyType.LevelUnlockToken; }
        else { return VirtualCurrencyType.None; }
    }
}
