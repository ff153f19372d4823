using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives the fortune wheel prize, shows it on the result panel and opens the scene's buttons again
/// for the next spin.
/// </summary>
public class FortuneWheelResult : MonoBehaviour
{
    public static FortuneWheelResult Instance;

    public GameObject resultPanel;
    public Text prizeAmountText;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        resultPanel.SetActive(false);
    }

    public void OpenResultPanel(VirtualCurrencyType virtualCurrencyType, int prizeAmount)
    {
        CurrencyManager.GiveVirtualCurrency(virtualCurrencyType, prizeAmount);
        SoundManager.PlaySound(SoundManager.Instance.sound_Celebration);

        prizeAmountText.text = prizeAmount.ToString();
        resultPanel.SetActive(true);

        // FortuneWheel disabled these when the spin started. The free spin is used for the day,
        // so only a token can start the next spin.
        FortuneWheelScene.Instance.backToHomeButton.interactable = true;
        if (CurrencyManager.IsCurrencyAvailable(VirtualCurrencyType.SpinToken, 1))
        {
            FortuneWheelScene.Instance.tokenSpinButton.gameObject.SetActive(true);
            FortuneWheelScene.Instance.tokenSpinButton.interactable = true;
        }
    }

    /// <summary>
    /// Called by the result panel's button.
    /// </summary>
    public void CloseResultPanel()
    {
        resultPanel.SetActive(false);
    }
}
