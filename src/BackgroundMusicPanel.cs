/*
 * Drives the settings screen's music-track panel: it colours and animates the four track buttons
 * from the selected background track and the music on/off state, and uses DOTween to slide the
 * panel open or shut. While the panel is enabled, GameEvents for music toggling and track changes
 * re-run this colouring. OpenMusicPanel and CloseMusicPanel share isOpen and two in-progress
 * flags, so a call that arrives while either tween runs is dropped. Calling open on an open panel
 * closes it instead. Start must run before either method, because it fetches the SettingsView
 * whose parts they move.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BackgroundMusicPanel : MonoBehaviour
{
    /// <summary>
    /// Set true as soon as opening starts, but set false only when the closing fade completes, so
    /// it stays true through the whole close tween.
    /// </summary>
    public bool isOpen = false;

    [Header("Music Button References")]
    public Color track1SelectedBgColor;
    public Color track1deselectedBgColor;

    public Color track2SelectedBgColor;
    public Color track2deselectedBgColor;

    public Color track3SelectedBgColor;
    public Color track3deselectedBgColor;

    public Color track4SelectedBgColor;
    public Color track4deselectedBgColor;

    public RectTransform track1Rect;
    public RectTransform track2Rect;
    public RectTransform track3Rect;
    public RectTransform track4Rect;

    public Image track1Background;
    public Image track2Background;
    public Image track3Background;
    public Image track4Background;

    public Image musicToggleIcon;

    public Animator track1Animator;
    public Animator track2Animator;
    public Animator track3Animator;
    public Animator track4Animator;

    public Color musicActiveColor;
    public Color deactiveColor;

    /// <summary>
    /// Fetched from ViewManager in Start. OpenMusicPanel and CloseMusicPanel dereference it
    /// directly, so they rely on Start having run.
    /// </summary>
    private SettingsView settingsView;


    /// <summary>
    /// Each flag is set for the duration of its tween, so a second open or close call returns early
    /// instead of starting overlapping tweens.
    /// </summary>
    private bool isOpeningMusicPanel = false;
    private bool isHidingMusicPanel = false;


    private void OnEnable()
    {
        // Paired with the removals in OnDisable, so a disabled panel stops reacting to these
        // events.
        GameEvents.OnMusicToggled += SetMusicToggleIcon;
        GameEvents.OnBackgroundTrackChanged += SetButtonColors;
    }

    private void OnDisable()
    {
        GameEvents.OnMusicToggled -= SetMusicToggleIcon;
        GameEvents.OnBackgroundTrackChanged -= SetButtonColors;
    }

    private void Start()
    {
        settingsView = ViewManager.Instance.settingsView;
        SetButtonColors(SoundManager.LAST_SELECTED_BACKGROUND_TRACK);
        SetMusicToggleIcon();


        // Puts track1 and track3 at track2's anchored position so all three start in one place;
        // OpenMusicPanel later spreads them apart on Y.
        track1Rect.anchoredPosition = track2Rect.anchoredPosition;
        track3Rect.anchoredPosition = track2Rect.anchoredPosition;

    }

    /// <summary>
    /// Gives the selected track's background its selected colour and the other three their
    /// deselected colours. TRACK_0 maps to track1, TRACK_1 to track2, and so on. Animators are
    /// switched only while music is on, enabling just the selected track's animator; with music off
    /// they stay as SetMusicToggleIcon left them. A value outside the four cases changes nothing.
    /// </summary>
    private void SetButtonColors(SoundManager.BACKGROUND_TRACK track)
    {
        switch (track)
        {
            case SoundManager.BACKGROUND_TRACK.TRACK_0:
                track1Background.color = track1SelectedBgColor;

                track2Background.color = track2deselectedBgColor;
                track3Background.color = track3deselectedBgColor;
                track4Background.color = track4deselectedBgColor;

                if (SoundManager.isMusicOn)
                {
                    track1Animator.enabled = true;

                    track2Animator.enabled = false;
                    track3Animator.enabled = false;
                    track4Animator.enabled = false;
                }

                break;

            case SoundManager.BACKGROUND_TRACK.TRACK_1:
                track1Background.color = track1deselectedBgColor;

                track2Background.color = track2SelectedBgColor;
                track3Background.color = track3deselectedBgColor;
                track4Background.color = track4deselectedBgColor;

                if (SoundManager.isMusicOn)
                {
                    track1Animator.enabled = false;

                    track2Animator.enabled = true;
                    track3Animator.enabled = false;
                    track4Animator.enabled = false;
                }

                break;

            case SoundManager.BACKGROUND_TRACK.TRACK_2:
                track1Background.color = track1deselectedBgColor;

                track2Background.color = track2deselectedBgColor;
                track3Background.color = track3SelectedBgColor;
                track4Background.color = track4deselectedBgColor;

                if (SoundManager.isMusicOn)
                {
                    track1Animator.enabled = false;

                    track2Animator.enabled = false;
                    track3Animator.enabled = true;
                    track4Animator.enabled = false;
                }

                break;

            case SoundManager.BACKGROUND_TRACK.TRACK_3:
                track1Background.color = track1deselectedBgColor;

                track2Background.color = track2deselectedBgColor;
                track3Background.color = track3deselectedBgColor;
                track4Background.color = track4SelectedBgColor;

                if (SoundManager.isMusicOn)
                {
                    track1Animator.enabled = false;

                    track2Animator.enabled = false;
                    track3Animator.enabled = false;
                    track4Animator.enabled = true;
                }

                break;
        }
    }

    /// <summary>
    /// With music on, this shows the on icon and reapplies SetButtonColors so the selected track's
    /// animator runs again. With music off, it stops all four animators and tweens each track's
    /// scale back to 1 over 0.01 s, undoing whatever scale a stopped animator left behind.
    /// </summary>
    private void SetMusicToggleIcon()
    {
        if (SoundManager.isMusicOn)
        {
            musicToggleIcon.sprite = SoundManager.Instance.musicOnSprite;
            musicToggleIcon.color = musicActiveColor;

            SetButtonColors(SoundManager.LAST_SELECTED_BACKGROUND_TRACK);
        }
        else
        {
            musicToggleIcon.sprite = SoundManager.Instance.musicOffSprite;
            musicToggleIcon.color = deactiveColor;

            track1Animator.enabled = false;

            track2Animator.enabled = false;
            track3Animator.enabled = false;
            track4Animator.enabled = false;

            track1Rect.DOScale(1f, 0.01f);
            track2Rect.DOScale(1f, 0.01f);
            track3Rect.DOScale(1f, 0.01f);
            track4Rect.DOScale(1f, 0.01f);
        }
    }

    /// <summary>
    /// With the default showTime of 0.5, track1 eases to local Y 310 and track3 to -30. The
    /// backdrop fades from alpha 0 to 0.8, and buttonHolder and musicButtonHolder slide to X -280
    /// and 300. isOpeningMusicPanel clears only when the musicButtonHolder tween completes.
    /// </summary>
    public void OpenMusicPanel(float showTime = 0.5f)
    {
        if (isOpeningMusicPanel || isHidingMusicPanel)
        {
            return;
        }

        if (isOpen)
        {
            CloseMusicPanel();
            return;
        }

        isOpen = true;
        isOpeningMusicPanel = true;

        track1Rect.DOLocalMoveY(310f, showTime).SetEase(Ease.OutExpo);

        track3Rect.DOLocalMoveY(-30f, showTime).SetEase(Ease.OutExpo);

        // Resets the backdrop to grey 42/255 per channel at alpha 0 before the fade-in, so every
        // opening fades up from fully transparent.
        settingsView.musicPanelClosebackground.color = new Color(42.0f / 255.0f, 42.0f / 255.0f, 42.0f / 255.0f, 0.0f);
        settingsView.musicPanelCloseButton.SetActive(true);
        settingsView.musicPanelClosebackground.DOFade(0.8f, showTime).SetEase(Ease.OutCirc);

        settingsView.buttonHolder.DOLocalMoveX(-280f, showTime).SetEase(Ease.OutCirc);
        settingsView.musicButtonHolder.DOLocalMoveX(300f, showTime).SetEase(Ease.OutCirc).OnComplete(() =>
        {
            isOpeningMusicPanel = false;
        });
    }

    /// <summary>
    /// Reverses the opening: track1 and track3 both return to local Y 140, the backdrop fades to 0,
    /// and the holders slide to X 0 and 800. The close button is hidden and isOpen and
    /// isHidingMusicPanel are cleared only in the fade's completion callback, so the fade's length
    /// decides when the panel can be opened again.
    /// </summary>
    public void CloseMusicPanel(float hideTime = 0.5f)
    {
        if (isOpeningMusicPanel || isHidingMusicPanel)
        {
            return;
        }

        isHidingMusicPanel = true;

        track1Rect.DOLocalMoveY(140f, hideTime).SetEase(Ease.OutCirc);
        track3Rect.DOLocalMoveY(140f, hideTime).SetEase(Ease.OutCirc);

        settingsView.musicPanelClosebackground.DOFade(0f, hideTime).SetEase(Ease.OutCirc).OnComplete(() =>
        {
            settingsView.musicPanelCloseButton.SetActive(false);
            isOpen = false;
            isHidingMusicPanel = false;
        });


        settingsView.buttonHolder.DOLocalMoveX(0f, hideTime).SetEase(Ease.OutCirc);
        settingsView.musicButtonHolder.DOLocalMoveX(800f, hideTime).SetEase(Ease.OutCirc);
    }

    
}
