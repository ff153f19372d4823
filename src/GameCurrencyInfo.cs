/*
 * Shows the ruby count in a UI Text and refreshes it when gameplay adds currency. It hides the
 * text for the tutorial, and it subscribes only while enabled, so a disabled display gets no
 * updates.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCurrencyInfo : MonoBehaviour
{
    public Text count;

    private void OnEnable()
    {
        GameEvents.OnCurrencyIncreasedInGamePlay += OnCurrencyIncreasedInGamePlay;
        GameEvents.OnTutorial += Deactive;
        ShowCurrencyInfo();
    }

    private void OnDisable()
    {
        GameEvents.OnCurrencyIncreasedInGamePlay -= OnCurrencyIncreasedInGamePlay;
        GameEvents.OnTutorial -= Deactive;
    }

    private void ShowCurrencyInfo()
    {
        count.text = CurrencyManager.Ruby.ToString();
        if(GlobalData.isInTutorial) { Deactive(); }
    }
    private void OnCurrencyIncreasedInGamePlay()
    {
        count.text = CurrencyManager.Ruby.ToString();
    }

    private void Deactive()
    {
        // Hides only the count's GameObject, and nothing in this class shows it again.
        count.gameObject.SetActive(false);
    }
}
