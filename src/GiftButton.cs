/*
 * Shows a gift button that switches between active and inactive visuals as gift events fire, and
 * opens a gift claim popup when pressed. The click listener and event handlers are attached in
 * OnEnable and removed in OnDisable, so a disabled button ignores gift events.
 */
using UnityEngine;
using UnityEngine.UI;


public class GiftButton : MonoBehaviour
{
    // inspector fields
    public Button       button;
    public GameObject   activeState;
    public GameObject   inactiveState;
    public Text         countDownText;
    /// <summary>
    /// Set on the first press and cleared only when a notification popup closes, so repeat clicks
    /// while the popup is open do nothing.
    /// </summary>
    private bool        isSelected;

    // lifecycle
    void OnEnable()
    {
        this.button.onClick.AddListener(ButtonAction);

        GameEvents.OnActiveGift += OnActiveGift;
        GameEvents.OnInactiveGift += OnInactiveGift;
        GameEvents.OnNotificationPopupClose += OnNotificationPopupClose;
    }
    void OnDisable()
    {
        this.button.onClick.RemoveListener(ButtonAction);

        GameEvents.OnActiveGift -= OnActiveGift;
        GameEvents.OnInactiveGift -= OnInactiveGift;
        GameEvents.OnNotificationPopupClose -= OnNotificationPopupClose;
    }

    // callbacks
    private void OnNotificationPopupClose()
    {
        this.isSelected = false;
    } 
    void OnActiveGift()
    {
        // switch to active state
        activeState.SetActive(true);
        inactiveState.SetActive(false);
    }
    void OnInactiveGift()
    {
        // switch to inactive state
        activeState.SetActive(false);
        inactiveState.SetActive(true);

        // The countdown text is refreshed only when the inactive event fires, so it shows the
        // GiftManager value as of that moment.
        this.countDownText.text = GiftManager.giftCountDownTime;
    }
    void ButtonAction()
    {
        // to prevent multiple selection
        if (this.isSelected)
            return;
        else
            this.isSelected = true;

        SoundManager.PlayButtonSound();    

        // open pop up to claim reward
        Notification.OpenPopUp(Localize.Instance.GetTextValue("daily_gift"), Localize.Instance.GetTextValue("enjoy_free_gift"), NotificationType.Gift);
    }
}
