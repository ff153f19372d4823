using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches a game scene between its views: the in-game menu with the shop, level select, level
/// finish, and the game HUD with the tutorial overlay. At start it opens the view the previous
/// scene asked for through GlobalData and GameManager.
/// </summary>
public class InternalViewManager : MonoBehaviour
{
    public static InternalViewManager Instance;

    public InternalMenuView menuView;
    public InternalGameView gameView;
    public InternalLevelView levelView;
    public InternalTutorialView tutorialView;
    public InternalPurchaseView purchaseView;

    /// <summary>
    /// Puts a canvas on the main camera. The value is how the canvas scales with the screen: 0
    /// follows the width and 1 the height.
    /// </summary>
    public static void SetCanvasProperties(Canvas canvas, float matchWidthOrHeight = 1f)
    {
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.pixelPerfect = false;
        canvas.worldCamera = Camera.main;

        CanvasScaler canvasScaler = canvas.GetComponent<CanvasScaler>();
        if (canvasScaler != null)
        {
            canvasScaler.matchWidthOrHeight = matchWidthOrHeight;
        }
    }

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        // Both subscribe to level and game-over events in their static constructors, which would
        // otherwise first run after this scene's first level has already raised them.
        RuntimeHelpers.RunClassConstructor(typeof(LevelManager).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(LevelFailCounter).TypeHandle);
    }

    void OnEnable()
    {
        GameEvents.OnLevelSelectPressed += ShowLevelSelectUI;
        GameEvents.OnLevelBackButtonPressed += ShowMenuUI;
        GameEvents.OnGamePlay += ShowGameUI;
    }

    void OnDisable()
    {
        GameEvents.OnLevelSelectPressed -= ShowLevelSelectUI;
        GameEvents.OnLevelBackButtonPressed -= ShowMenuUI;
        GameEvents.OnGamePlay -= ShowGameUI;
    }

    /// <summary>
    /// Each flag is cleared as it is read, so it opens its view once.
    /// </summary>
    void Start()
    {
        if (GlobalData.isToShowLevelFinishView)
        {
            GlobalData.isToShowLevelFinishView = false;
            ShowLevelFinishUI();
        }
        else if (GlobalData.isToShowLevelSelectView)
        {
            GlobalData.isToShowLevelSelectView = false;
            ShowLevelSelectUI();
        }
        else if (GameManager.IsToLoadGamePlayAfterTutorial)
        {
            GameManager.IsToLoadGamePlayAfterTutorial = false;
            ShowMenuUI();
            // Invoked after this frame's Start calls, so every game object is set up when play
            // starts.
            Invoke("AutoPlay", 0f);
        }
        else
        {
            ShowMenuUI();
        }
    }

    /// <summary>
    /// Invoked by name; renaming it breaks the Invoke in Start silently.
    /// </summary>
    private void AutoPlay()
    {
        menuView.playButtonRect.GetComponent<Play>().DoAutoPlay();
    }

    public void ShowMenuUI()
    {
        ShowCanvases(true, false, false, false);
    }

    public void ShowLevelSelectUI()
    {
        ShowCanvases(false, true, false, false);
    }

    public void ShowLevelFinishUI()
    {
        ShowCanvases(false, false, true, false);
    }

    private void ShowGameUI()
    {
        ShowCanvases(false, false, false, true);
    }

    /// <summary>
    /// The shop shows with the menu; the tutorial overlay shows with the HUD during a tutorial.
    /// </summary>
    private void ShowCanvases(bool isMenu, bool isLevelSelect, bool isLevelFinish, bool isGame)
    {
        menuView.canvas.gameObject.SetActive(isMenu);
        purchaseView.canvas.gameObject.SetActive(isMenu);
        levelView.levelSelectCanvas.gameObject.SetActive(isLevelSelect);
        levelView.levelFinishCanvas.gameObject.SetActive(isLevelFinish);
        gameView.canvas.gameObject.SetActive(isGame);
        tutorialView.canvas.gameObject.SetActive(isGame && GlobalData.isInTutorial);

        levelView.isLevelSelectViewOpen = isLevelSelect;
        levelView.isLevelFinishViewOpen = isLevelFinish;
    }
}
