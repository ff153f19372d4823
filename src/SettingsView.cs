/*
 * Opens and closes a settings panel behind a full-screen overlay, using DOTween: the overlay fades
 * in, the panel's visibility is swapped while the overlay is opaque, then the overlay fades out.
 * The isOpening and isClosing flags work as a shared lock, so only one transition runs at a time
 * and any call made during a transition is ignored. Static events report when an opening starts
 * and when a closing ends. While the panel is open, the icon rotate effect on
 * SettingsViewAnimation repeats on a timer, which is cancelled when the panel closes.
 */
using DG.Tweening;
using UnityEngine;

public class SettingsView : MonoBehaviour
{
    public bool isOpen;

    [Header("Components")]
    public GameObject settingsCanvas;
    public GameObject holder;
    public GameObject background;
    public UnityEngine.UI.Image overlay;
    public RectTransform buttonHolder;
    public RectTransform musicButtonHolder;
    public GameObject musicPanelCloseButton;

    [Header("Button Icons")]
    public RectTransform languageIcon;
    public RectTransform fxIcon;
    public RectTransform musicIcon;
    public RectTransform vibrationIcon;
    public RectTransform leaderboardIcon;
    public RectTransform achivementIcon;
    public RectTransform removeadsIcon;
    public RectTransform restoreIcon;
    public RectTransform likeIcon;
    public RectTransform rateusIcon;

    [Header("Button Backgrounds")]
    public UnityEngine.UI.Image languageBackground;
    public UnityEngine.UI.Image fxBackground;
    public UnityEngine.UI.Image musicBackground;
    public UnityEngine.UI.Image vibrationBackground;
    public UnityEngine.UI.Image leaderboardBackground;
    public UnityEngine.UI.Image achivementBackground;
    public UnityEngine.UI.Image removeadsBackground;
    public UnityEngine.UI.Image restoreBackground;
    public UnityEngine.UI.Image likeBackground;
    public UnityEngine.UI.Image rateusBackground;
    public UnityEngine.UI.Image musicPanelClosebackground;

    [Header("Reference")]
    public SettingsViewAnimation settingsViewAnimation;
    public BackgroundMusicPanel backgroundMusicPanel;
    public GameObject removeAd;

    /// <summary>
    /// Each flag stays set through both fades of its transition, and both public methods check
    /// them.
    /// </summary>
    private bool isOpening;
    private bool isClosing;

    /// <summary>
    /// Total transition length, split evenly between fade-in and fade-out: the default .6 gives two
    /// 0.3 second fades.
    /// </summary>
    public float openCloseTime = .6f;

    public static event System.Action OnSettingsPanelOpen = delegate { };
    public static event System.Action OnSettingsPanelClose = delegate { };

    /// <summary>
    /// Everything starts hidden, so the first OpenSettingsPanel call reveals the panel through the
    /// overlay.
    /// </summary>
    private void Awake()
    {
        settingsCanvas.SetActive(false);
        holder.SetActive(false);
        background.SetActive(false);
        overlay.gameObject.SetActive(false);
    }

    public void OpenSettingsPanel()
    {
        if (isOpening || isClosing)
        {
            return;
        }

        // Fires only after the guard passes, so ignored calls raise no event.
        OnSettingsPanelOpen?.Invoke();

        isOpening = true;
        // Alpha is forced to zero so that the fade-in always starts from transparent, whatever
        // alpha the overlay was left at.
        overlay.color = new Color(overlay.color.r, overlay.color.g, overlay.color.b, 0f);
        overlay.gameObject.SetActive(true);
        settingsCanvas.SetActive(true);
        overlay.DOFade(1f, openCloseTime / 2f).SetEase(Ease.OutExpo).OnComplete(() =>
        {
            background.SetActive(true);
            holder.SetActive(true);

            settingsViewAnimation.ShowButtonIconRotateEffect();
            settingsViewAnimation.ShowButtonBackgroundFadeEffect(1f);

            // isOpen becomes true only when the fade-out finishes; the rotate effect then repeats
            // every 2.5 seconds, starting 2.5 seconds later.
            overlay.DOFade(0f, openCloseTime / 2f).SetEase(Ease.OutExpo).OnComplete(() => { overlay.gameObject.SetActive(false); isOpen = true; isOpening = false; InvokeRepeating("KeepShowingRotateAnimation", 2.5f, 2.5f); });
        });
    }

    public void CloseSettingsPanel()
    {
        if (isOpening || isClosing)
        {
            return;
        }

        isClosing = true;

        overlay.gameObject.SetActive(true);
        overlay.DOFade(1f, openCloseTime / 2f).SetEase(Ease.OutExpo).OnComplete(() =>
        {
            background.SetActive(false);
            holder.SetActive(false);
            // The close event fires only after everything is hidden, whereas the open event fires
            // before its transition starts.
            overlay.DOFade(0f, openCloseTime / 2f).SetEase(Ease.OutExpo).OnComplete(() => { overlay.gameObject.SetActive(false); settingsCanvas.SetActive(false); isOpen = false; isClosing = false; OnSettingsPanelClose?.Invoke(); CancelInvoke("KeepShowingRotateAnimation"); });
        });
    }

    /// <summary>
    /// Called by name through InvokeRepeating and CancelInvoke, so renaming this method requires
    /// changing those strings too.
    /// </summary>
    private void KeepShowingRotateAnimation()
    {
        settingsViewAnimation.ShowButtonIconRotateEffect();
    }
}
