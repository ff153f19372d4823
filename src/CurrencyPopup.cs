/*
 * Fills a currency popup's title and description. A text field left unassigned in the inspector is
 * skipped rather than written.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrencyPopup : MonoBehaviour
{
    public Text titleText;
    public Text descriptionText;

    public void SetText(string title, string description)
    {
        if (titleText != null)
        {
            titleText.text = title;
        }

        if (descriptionText != null)
        {
            descriptionText.text = description;
        }
    }
}
