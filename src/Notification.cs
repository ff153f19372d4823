using UnityEngine;

/// <summary>
/// Opens one pop-up at a time by NotificationType, passes it the title and description, and runs
/// the pop-up buttons' actions; also shows the progress bar used during purchases.
/// </summary>
public class Notification : MonoBehaviour
{
    public static Notification Instance;

    public static bool isNotificationOpened;
    public static bool isProgressbarOpened;

    /// <summary>
    /// The type of the open pop-up, None when no pop-up is open.
    /// </summary>
    private static NotificationType currentType;

    [Header("Progress Bar")]
    public GameObject progressBar;

    /// <summary>
    /// Success has no pop-up class of its own; it has the same title and description as the error
    /// pop-up.
    /// </summary>
    [Header("Pop-ups")]
    public ErrorPopup successPopup;
    public ErrorPopup errorPopup;
    public ExitPopup exitPopup;
    public CurrencyPopup currencyPopup;
    public NewsPopup newsPopup;
    public GiftPopup giftPopup;
    public LevelLockPopup levelLockPopup;
    public ChallengePopup challengePopup;
    public CrossPromotionNotificationPopUp crossPromotionPopup;

    /// <summary>
    /// These pop-ups show fixed texts of their own.
    /// </summary>
    public GameObject ratePopup;
    public GameObject revivalOfferPopup;
    public GameObject pausePopup;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;

            // A new holder starts with nothing open, whatever a destroyed one had open.
            isNotificationOpened = false;
            isProgressbarOpened = false;
            currentType = NotificationType.None;
        }
    }

    public static void OpenPopUp(string title, string description, NotificationType notificationType)
    {
        // A new pop-up replaces the one that is open.
        Instance.HideAllPopups();

        currentType = notificationType;
        Instance.GetPopup(notificationType).SetActive(true);

        switch (notificationType)
        {
            case NotificationType.Success:
                Instance.successPopup.SetText(title, description);
                break;
            case NotificationType.Error:
                Instance.errorPopup.SetText(title, description);
                break;
            case NotificationType.Exit:
                Instance.exitPopup.SetText(title, description);
                break;
            case NotificationType.Currency:
                Instance.currencyPopup.SetText(title, description);
                break;
            case NotificationType.News:
                Instance.newsPopup.SetText(title, description);
                break;
            case NotificationType.Gift:
                Instance.giftPopup.SetText(title, description);
                break;
            case NotificationType.LevelLock:
                Instance.levelLockPopup.SetText(title, description);
                break;
            case NotificationType.CrossPromotion:
                Instance.crossPromotionPopup.SetText(title, description);
                break;
        }

        isNotificationOpened = true;
        GameEvents.OnNotificationPopupOpen();
    }

    /// <summary>
    /// The negative answer of the open pop-up: a paused game resumes and a revival offer counts as
    /// declined; any other pop-up just closes.
    /// </summary>
    public static void Cancel()
    {
        NotificationType closedType = Close();

        if (closedType == NotificationType.Pause)
        {
            GameManager.UnPause();
        }
        else if (closedType == NotificationType.RevivalOffer)
        {
            GameEvents.OnRevivalDeclined();
        }
    }

    /// <summary>
    /// Called by the pop-up buttons.
    /// </summary>
    public static void ButtonPressed(NotificationButtonType buttonType)
    {
        switch (buttonType)
        {
            case NotificationButtonType.Positive:
                Accept();
                break;
            case NotificationButtonType.Negetive:
                Cancel();
                break;
            case NotificationButtonType.Home:
                // Leaving from pause: a level ends through LevelManager and opens level select;
                // infinite play goes back to the menu.
                Close();
                GameEvents.OnPauseBackButtonPressed();
                if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
                {
                    Navigation.LoadScene(Scenes.Menu);
                }
                break;
            case NotificationButtonType.Sound:
                SoundManager.ToggleFX();
                break;
            case NotificationButtonType.Music:
                SoundManager.ToggleMusic();
                break;
        }
    }

    public static void ShowProgressBar()
    {
        Instance.progressBar.SetActive(true);
        isProgressbarOpened = true;
    }

    public static void HideProgressBar()
    {
        Instance.progressBar.SetActive(false);
        isProgressbarOpened = false;
    }

    private static void Accept()
    {
        NotificationType closedType = Close();

        switch (closedType)
        {
            case NotificationType.Pause:
                GameManager.UnPause();
                break;
            case NotificationType.RevivalOffer:
                GameEvents.OnRevivalAccepted();
                GameManager.ShowRevivalVideo();
                break;
            case NotificationType.Rate:
                RateApp.Rate();
                break;
            case NotificationType.Exit:
                GameEvents.OnApplicationExit();
                Application.Quit();
                break;
        }
    }

    /// <summary>
    /// Hides the open pop-up and returns its type.
    /// </summary>
    private static NotificationType Close()
    {
        NotificationType closedType = currentType;

        Instance.HideAllPopups();
        currentType = NotificationType.None;

        isNotificationOpened = false;
        GameEvents.OnNotificationPopupClose();

        return closedType;
    }

    private void HideAllPopups()
    {
        successPopup.gameObject.SetActive(false);
        errorPopup.gameObject.SetActive(false);
        exitPopup.gameObject.SetActive(false);
        currencyPopup.gameObject.SetActive(false);
        newsPopup.gameObject.SetActive(false);
        giftPopup.gameObject.SetActive(false);
        levelLockPopup.gameObject.SetActive(false);
        challengePopup.gameObject.SetActive(false);
        crossPromotionPopup.gameObject.SetActive(false);
        ratePopup.SetActive(false);
        revivalOfferPopup.SetActive(false);
        pausePopup.SetActive(false);
    }

    private GameObject GetPopup(NotificationType notificationType)
    {
        switch (notificationType)
        {
            case NotificationType.Success: return successPopup.gameObject;
            case NotificationType.Error: return errorPopup.gameObject;
            case NotificationType.Exit: return exitPopup.gameObject;
            case NotificationType.Currency: return currencyPopup.gameObject;
            case NotificationType.News: return newsPopup.gameObject;
            case NotificationType.Gift: return giftPopup.gameObject;
            case NotificationType.LevelLock: return levelLockPopup.gameObject;
            case NotificationType.Challange: return challengePopup.gameObject;
            case NotificationType.CrossPromotion: return crossPromotionPopup.gameObject;
            case NotificationType.Rate: return ratePopup;
            case NotificationType.RevivalOffer: return revivalOfferPopup;
            // Pause, and RevivalCancel, which nothing opens
            default: return pausePopup;
        }
    }
}
