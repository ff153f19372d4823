/*
 * Builds the level-select and level-finish canvases. Awake configures both canvases and
 * instantiates their prefabs from InternalViewPrefabs under them, setting anchored positions on
 * most pieces. It keeps references in public fields and does this whatever the current game mode.
 * During a scene load, the raycasters on both canvases are off, so neither takes pointer input.
 */
using UnityEngine;
using UnityEngine.UI;

public class InternalLevelView : MonoBehaviour {
    public bool isLevelSelectViewOpen, isLevelFinishViewOpen;

    [Header("Instantiated Things- Level Select")]
    [HideInInspector] public RectTransform backgroundRect;
    [HideInInspector] public RectTransform levelPanelRect;
    [HideInInspector] public RectTransform levelHeaderRect;
    [HideInInspector] public RectTransform levelTypeSelectRect;
    [HideInInspector] public RectTransform backButtonRect;

    [Header("Instantiated Things- Level Finish")]
    [HideInInspector] public RectTransform background_finishLevelRect;
    [HideInInspector] public RectTransform backToLevelSelectRect;
    [HideInInspector] public RectTransform levelResultRect;

    [Header("Scene Things")]
    public Canvas levelSelectCanvas;
    public Canvas levelFinishCanvas;

    private InternalViewPrefabs prefabs;

    /// <summary>
    /// Subscribed only while enabled and removed in OnDisable, so a disabled view receives no load
    /// events.
    /// </summary>
    private void OnEnable() {
        GameEvents.OnSceneLoadStarted += OnSceneLoadStarted;
        GameEvents.OnSceneLoadFinished += OnSceneLoadFinished;
    }

    private void OnDisable() {
        GameEvents.OnSceneLoadStarted -= OnSceneLoadStarted;
        GameEvents.OnSceneLoadFinished -= OnSceneLoadFinished;
    }

    private void OnSceneLoadStarted() {
        levelSelectCanvas.GetComponent<GraphicRaycaster>().enabled = false;
        levelFinishCanvas.GetComponent<GraphicRaycaster>().enabled = false;
    }

    private void OnSceneLoadFinished() {
        levelSelectCanvas.GetComponent<GraphicRaycaster>().enabled = true;
        levelFinishCanvas.GetComponent<GraphicRaycaster>().enabled = true;
    }

    private void Awake() {
        InternalViewManager.SetCanvasProperties(levelSelectCanvas, 1);
        InternalViewManager.SetCanvasProperties(levelFinishCanvas, 1);

        // prefabs must be set before the two Init methods run, since both read every prefab from
        // it.
        prefabs = InternalViewPrefabs.Instance;

        InitLevelSelectCanvasObjects();
        InitLevelFinishCanvasObjects();
    }

    private void InitLevelSelectCanvasObjects() {
        // Instantiated first, so it is the earliest sibling and draws behind the pieces added
        // after it; it keeps the prefab's own position.
        backgroundRect = Instantiate(prefabs.levelView_background, levelSelectCanvas.transform).GetComponent<RectTransform>();

        levelPanelRect = Instantiate(prefabs.levelView_panel, levelSelectCanvas.transform).GetComponent<RectTransform>();
        levelPanelRect.anchoredPosition3D = new Vector3(0f, -275f, 0f);
        // The panel's size is forced to 1080 by 1080 here instead of coming from the prefab.
        levelPanelRect.sizeDelta = new Vector2(1080f, 1080f);

        levelHeaderRect = Instantiate(prefabs.levelView_header, levelSelectCanvas.transform).GetComponent<RectTransform>();
        levelHeaderRect.anchoredPosition3D = new Vector3(0f, -300f, 0f);

        levelTypeSelectRect = Instantiate(prefabs.levelTypeSelector, levelSelectCanvas.transform).GetComponent<RectTransform>();
        levelTypeSelectRect.anchoredPosition3D = new Vector3(0f, 300f, 0f);

        backButtonRect = Instantiate(prefabs.levelView_back, levelSelectCanvas.transform).GetComponent<RectTransform>();
        backButtonRect.anchoredPosition3D = new Vector3(150f, -150f, 0f);
    }

    private void InitLevelFinishCanvasObjects() {
        // Same ordering as the select canvas: the background goes in first so the later pieces
        // draw over it.
        background_finishLevelRect = Instantiate(prefabs.levelView_background_finishLevel, levelFinishCanvas.transform).GetComponent<RectTransform>();

        backToLevelSelectRect = Instantiate(prefabs.levelView_backToLevelSelect, levelFinishCanvas.transform).GetComponent<RectTransform>();
        backToLevelSelectRect.anchoredPosition3D = new Vector3(150, -150, 0);
        // The button's type is set to Home after creation, replacing whatever value the prefab
        // carries.
        BackButton backButton = backToLevelSelectRect.GetComponent<BackButton>();
        backButton.backButtonType = BACK_BUTTON_TYPE.Home;

        // Left at the prefab's own anchored position.
        levelResultRect = Instantiate(prefabs.levelView_levelResult, levelFinishCanvas.transform).GetComponent<RectTransform>();
    }
}
