/*
 * Shows a localized news popup once per bundle version, three seconds after Start.
 */
using UnityEngine;

public class NewsManager : MonoBehaviour
{
    void Start()
    {
        // As Test.Start opens its news pop-up: three seconds after Start, found by name.
        Invoke("ShowNewsPopup", 3f);
    }

    void ShowNewsPopup()
    {
        // The key includes CONSTANT.BUNDLE_VERSION, so a new version uses a new key and the popup
        // appears again. The key is written before the popup opens, so the same version never
        // shows it twice.
        string newsShownKey = "key_prefix_news" + CONSTANT.BUNDLE_VERSION;
        if (!PlayerPrefs.HasKey(newsShownKey))
        {
            PlayerPrefs.SetInt(newsShownKey, 1);
            Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.news)),
                                   Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.new_features_added)),
                                   NotificationType.News);
        }
    }
}
