/*
 * Builds the tutorial overlay on its canvas: the hand is placed in the scene, while the end and
 * text elements are spawned from the shared prefab holder in Awake. Clicks on the canvas are
 * switched off from the start of a scene load until it finishes, the same way as in the purchase
 * view.
 */
using UnityEngine;
using UnityEngine.UI;

public class InternalTutorialView : MonoBehaviour
{
    [Header("Scene Things")]
    public Canvas canvas;
    public RectTransform tutorialHandRect;

    // instantiated things
    [Header("Instantiated Things")]
    [HideInInspector]
    public RectTransform tutorialEndRect;
    [HideInInspector]
    public RectTransform tutorialTextRect;

    private InternalViewPrefabs prefabs;

    private void OnEnable()
    {
        GameEvents.OnSceneLoadStarted += OnSceneLoadStarted;
        GameEvents.OnSceneLoadFinished += OnSceneLoadFinished;
    }
    private void OnDisable()
    {
        GameEvents.OnSceneLoadStarted -= OnSceneLoadStarted;
        GameEvents.OnSceneLoadFinished -= OnSceneLoadFinished;
    }

    private void OnSceneLoadStarted()
    {
        canvas.GetComponent<GraphicRaycaster>().enabled = false;
    }

    private void OnSceneLoadFinished()
    {
        canvas.GetComponent<GraphicRaycaster>().enabled = true;
    }

    private void Awake()
    {
        // Called with 1f here, where the purchase view passes 0f.
        InternalViewManager.SetCanvasProperties(canvas, 1f);

        prefabs = InternalViewPrefabs.Instance;

        tutorialEndRect = Instantiate(prefabs.tutorialView_tutorialEnd, canvas.transform).GetComponent<RectTransform>();
        tutorialEndRect.anchoredPosition3D = new Vector3(0f, -250f, 0f);

        // Placed 130 units above the end element's -250 height.
        tutorialTextRect = Instantiate(prefabs.tutorialView_tutorialText, canvas.transform).GetComponent<RectTransform>();
        tutorialTextRect.anchoredPosition3D = new Vector3(0f, -120f, 0f);
    }
}
