/*
 * Holds the references for a cross-promotion notification. SetText fills in its title and
 * description and skips any text field that isn't assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrossPromotionNotificationPopUp : MonoBehaviour
{
    public Image icon;
    public Text titleText;
    public Text descriptionText;

    public string downloadLink;

    public void Download()
    {
    }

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
