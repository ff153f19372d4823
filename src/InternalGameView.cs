/*
 * Sets up the in-game HUD canvas. Awake configures the canvas and, outside the lobby, instantiates
 * the currency, score and pause prefabs from InternalViewPrefabs under it at fixed anchored
 * positions. While a scene loads, the canvas's GraphicRaycaster is switched off so its UI takes no
 * pointer input; it is switched back on when loading finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class InternalGameView : MonoBehaviour {
    [Header("Scene Things")]
    public Canvas canvas;

    [Header("Instantiated Things")]
    [HideInInspector] public RectTransform gameCurrencyInfoRect;
    [HideInInspector] public RectTransform gameScoreInfoRect;
    [HideInInspector] public RectTransform pauseRect;

    private InternalViewPrefabs prefabs;

    /// <summary>
    /// Handlers are added here and removed in OnDisable, so a disabled or destroyed view receives
    /// no load events.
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
        canvas.GetComponent<GraphicRaycaster>().enabled = false;
    }

    private void OnSceneLoadFinished() {
        canvas.GetComponent<GraphicRaycaster>().enabled = true;
    }

    private void Awake() {
        InternalViewManager.SetCanvasProperties(canvas, 1);

        //No need to instantiate anything if we are in-lobby
        if (GameModeManager.CURRENT_GAME_MODE == GameMode.NONE) {
            // In the lobby the three rect fields stay null.
            return;
        }

        prefabs = InternalViewPrefabs.Instance;

        gameCurrencyInfoRect = Instantiate(prefabs.gameView_gameCurrencyInfo, canvas.transform).GetComponent<RectTransform>();
        gameCurrencyInfoRect.anchoredPosition3D = new Vector3(138f, -105f, 0);

        gameScoreInfoRect = Instantiate(prefabs.gameView_gameScoreInfo, canvas.transform).GetComponent<RectTransform>();
        gameScoreInfoRect.anchoredPosition3D = new Vector3(0f, -105f, 0);

        pauseRect = Instantiate(prefabs.gameView_pause, canvas.transform).GetComponent<RectTransform>();
        pauseRect.anchoredPosition3D = new Vector3(-100f, -100f, 0);
    }
}
