/*
 * Drives scene changes and the Escape key. A loading panel fades to opaque to cover each scene
 * load, and the sceneLoaded callback fades it out again and clears the pause and game flags.
 * FadeInOut gives view swaps inside a scene the same cover without loading anything. Static
 * helpers use the first registered Instance, so a Navigation must exist before LoadScene or
 * FadeInOut is called. isInLoading stays true from the start of a fade-in until its fade-out ends,
 * and Escape is ignored for that whole span.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Navigation : MonoBehaviour
{
    /// <summary>
    /// Only the first Navigation to wake is stored here. Later ones still run their own Update and
    /// sceneLoaded handlers, but static calls always go to this one.
    /// </summary>
    static Navigation Instance;

    public static bool isInLoading = false;

    //General
    [SerializeField] Image loadingPanel = null;
    const float loadTime = 0.5f;

    /// <summary>
    /// Blocks a second LoadScene request until the scene has loaded; OnSceneLoaded resets it.
    /// </summary>
    private bool isClicked = false;

    void OnEnable()
    {
        // The handler is added while enabled and removed in OnDisable, so a disabled or destroyed
        // instance isn't called on later loads.
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Unpausing first means a scene loaded from the pause state starts with the game running.
        if (GlobalData.isInPause)
        {
            GameManager.UnPause();
        }
        GameManager.ResetFlags();
        isClicked = false;
        FadeOut();
    }

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        loadingPanel.gameObject.SetActive(false);
    }

    void Update()
    {
        // Escape is handled as a priority chain: open notifications and panels close first, then
        // come the tutorial, level views, pause and finally back-navigation. GetKeyUp fires once
        // per release, so each press triggers only one step of the chain.
        if (Input.GetKeyUp(KeyCode.Escape) && isInLoading == false)
        {
            if (Notification.isNotificationOpened)
            {
                Notification.Cancel();
            }
            else if (Notification.isProgressbarOpened)
            {
                Notification.HideProgressBar();
            }
            else if (IsInMenuScene() && ViewManager.Instance.settingsView.backgroundMusicPanel.isOpen)
            {
                ViewManager.Instance.settingsView.backgroundMusicPanel.CloseMusicPanel(0.5f);
            }
            else if (IsInMenuScene() && ViewManager.Instance.languageView.isOpen)
            {
                ViewManager.Instance.languageView.CloseLanguagePanel();
            }
            else if (IsInMenuScene() && ViewManager.Instance.settingsView.isOpen)
            {
                ViewManager.Instance.settingsView.CloseSettingsPanel();
            }
            else if (GlobalData.isInTutorial)
            {
                // Leaving a tutorial reloads the current scene, after notifying listeners, instead
                // of going to the menu.
                GameManager.ResetFlags();
                GameEvents.OnBackButtonPressedInTutorial.Invoke();
                Navigation.LoadScene(GetCurrentScene());
            }
            else if (IsInGameScene() && InternalViewManager.Instance.levelView.isLevelSelectViewOpen)
            {
                // View switches inside a game scene go through FadeInOut, so the swap happens
                // while the panel is fully opaque.
                FadeInOut(() => {
                    InternalViewManager.Instance.ShowMenuUI();
                });
            }
            else if (IsInGameScene() && InternalViewManager.Instance.levelView.isLevelFinishViewOpen)
            {
                FadeInOut(() => {
                    InternalViewManager.Instance.ShowLevelSelectUI();
                });
            }
            else if (!GlobalData.isInPause)
            {
                // Escape during play pauses the game; outside play it navigates back. When the
                // game is already paused, this branch does nothing.
                if (GlobalData.isInGamePlay)
                {
                    //put game in pause
                    GameManager.Pause();
                }
                else
                {
                    Back();
                }
            }
        }
    }

    private void Back()
    {
        // In the menu, back opens the exit confirmation; from any other scene it loads the menu.
        if (GetCurrentScene() == Scenes.Menu)
        {
            //quit game
            AppExit();
        }
        else if (IsInGameScene())
        {
            Navigation.LoadScene(Scenes.Menu);
        }
        else
        {
            Navigation.LoadScene(Scenes.Menu);
        }
    }

    private void AppExit()
    {
        // The progress bar is hidden so the exit popup doesn't open on top of it.
        Notification.HideProgressBar();

        Notification.OpenPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.exit)),
                                                              Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.quit_game)),
                                                              NotificationType.Exit);
    }

    private void OnApplicationPause()
    {
        if (GlobalData.isInGamePlay)
        {
            //put game in pause
            GameManager.Pause();
        }
    }

    /// <summary>
    /// Marks loading, shows the panel and fades it to opaque over loadTime after the optional
    /// delay. The scene loads only when the fade completes, so the switch happens under full cover.
    /// SetUpdate(true) keeps the fade running even when time is scaled to zero.
    /// </summary>
    void FadeIn(int sceneIndex, float delay = 0f)
    {
        GameEvents.OnSceneLoadStarted.Invoke();

        isInLoading = true;

        loadingPanel.gameObject.SetActive(true);

        loadingPanel.DOFade(1f, loadTime).SetEase(Ease.OutExpo).SetDelay(delay).SetUpdate(true).OnComplete(() =>
        {
            SceneManager.LoadScene(sceneIndex);
        });
    }

    void FadeOut()
    {
        // isInLoading is cleared only when the fade-out completes, so Escape stays blocked until
        // the panel is gone.
        loadingPanel.DOFade(0f, loadTime).SetEase(Ease.OutQuad).SetUpdate(true).OnComplete(() =>
        {
            isInLoading = false;

            loadingPanel.gameObject.SetActive(false);

            GameEvents.OnSceneLoadFinished.Invoke();
        });
    }

    public static Scenes GetCurrentScene()
    {
        // The cast assumes Scenes values equal build indices: a scene at build index 3 reads as
        // the Scenes member whose value is 3.
        return (Scenes)SceneManager.GetActiveScene().buildIndex;
    }

    public static bool IsInGameScene()
    {
        // Thirteen game scenes count as game scenes; Menu and any other scene return false.
        if (GetCurrentScene() == Scenes.Dotzy ||
            GetCurrentScene() == Scenes.Dropple 
            || GetCurrentScene() == Scenes.Degree360 
            || GetCurrentScene() == Scenes.NailIt 
            || GetCurrentScene() == Scenes.Stairway 
            || GetCurrentScene() == Scenes.Qubely 
            || GetCurrentScene() == Scenes.Ringle
            || GetCurrentScene() == Scenes.MadHead
            || GetCurrentScene() == Scenes.Tunnel
            || GetCurrentScene() == Scenes.Duckling
            || GetCurrentScene() == Scenes.BumbleUp
            || GetCurrentScene() == Scenes.TickyTap
            || GetCurrentScene() == Scenes.SwingDwing)
        {
            return true;
        }

        return false;
    }

    public static bool IsInMenuScene()
    {
        if (GetCurrentScene() == Scenes.Menu)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Every pair of layers collides again, so the next scene starts from the default matrix.
    /// </summary>
    public static void LetAllLayersCollide()
    {
        // Both loops run from 0 to 31, covering all 32 layers and clearing each pair in both the
        // 3D and the 2D physics engine.
        for (int i = 0; i <= 31; i++)
        {
            for (int j = 0; j <= 31; j++)
            {
                Physics.IgnoreLayerCollision(i, j, false);
                Physics2D.IgnoreLayerCollision(i, j, false);
            }
        }
    }

    public static void LoadScene(Scenes scene, float loadDelay = 0f)
    {
        // A repeated call while a load is pending is dropped, not queued, so two rapid taps load
        // the scene only once.
        if (Instance.isClicked)
        {
            return;
        }

        Instance.isClicked = true;
        // The enum value is passed straight through as the build index for SceneManager.LoadScene.
        Instance.FadeIn((int)scene, loadDelay);
    }

    /// <summary>
    /// Holds pending FadeInOut requests, each wrapped as a call back into FadeInOut with its own
    /// callback.
    /// </summary>
    static Queue<System.Action> fadeInOutTasks = new Queue<System.Action>();
    static bool IsFadeInOutBusy = false;
    public static void FadeInOut(System.Action Callback = null)
    {
        if (IsFadeInOutBusy)
        {
            // While a fade is running, a new request waits in the queue instead of merging, so
            // each call gets its own full fade.
            fadeInOutTasks.Enqueue(() => { FadeInOut(Callback); });
        }
        else
        {
            IsFadeInOutBusy = true;

            GameEvents.OnSceneLoadStarted.Invoke();

            Instance.loadingPanel.gameObject.SetActive(true);

            Instance.loadingPanel.DOFade(1f, loadTime).SetEase(Ease.OutExpo).SetUpdate(true).OnComplete(() =>
            {
                // The callback runs while the panel is opaque, between the fade-in and the
                // fade-out.
                Callback?.Invoke();

                Instance.loadingPanel.DOFade(0f, loadTime).SetEase(Ease.OutQuad).SetUpdate(true).OnComplete(() =>
                {
                    Instance.loadingPanel.gameObject.SetActive(false);
                    GameEvents.OnSceneLoadFinished.Invoke();

                    // The busy flag is cleared before dequeuing, so the dequeued task can start
                    // its fade at once. Taking one task per completed fade runs queued requests
                    // one after another, in order.
                    IsFadeInOutBusy = false;
                    if(fadeInOutTasks.Count > 0)
                    {
                        System.Action task = fadeInOutTasks.Dequeue();
                        task.Invoke();
                    }
                });
            });
        }
    }

    public static Scenes GetCorrespondingScene(GameMode gameMode)
    {
        // Maps each game mode to its scene; for example, GameMode.TUNNEL gives Scenes.Tunnel. Any
        // unmapped mode falls back to Duckling.
        switch (gameMode)
        {
            case GameMode.DUCKLING:
                return Scenes.Duckling;
            case GameMode.DOTZY:
                return Scenes.Dotzy;
            case GameMode.DEGREE360:
                return Scenes.Degree360;
            case GameMode.NAIL_IT:
                return Scenes.NailIt;
            case GameMode.STAIRWAY:
                return Scenes.Stairway;
            case GameMode.QUBELY:
                return Scenes.Qubely;
            case GameMode.DROPPLE:
                return Scenes.Dropple;
            case GameMode.RINGLE:
                return Scenes.Ringle;
            case GameMode.MAD_HEAD:
                return Scenes.MadHead;
            case GameMode.TUNNEL:
                return Scenes.Tunnel;
            case GameMode.BUMBLE_UP:
                return Scenes.BumbleUp;
            case GameMode.TICKY_TAP:
                return Scenes.TickyTap;
			case GameMode.SWING_DWING:
                return Scenes.SwingDwing;
            default:
                return Scenes.Duckling;
        }
    }
}
