/*
 * Builds the purchase screen on its canvas from the shared prefab holder and blocks clicks on that
 * canvas while a scene is loading. Unity runs Awake before OnEnable, so both elements exist before
 * the load events are subscribed.
 */
using UnityEngine;
using UnityEngine.UI;

public class InternalPurchaseView : MonoBehaviour
{
    [Header("Scene Things")]
    public Canvas canvas;

    // instantiated things
    [Header("Instantiated Things")]
    [HideInInspector]
    public RectTransform backgroundRect;
    [HideInInspector]
    public RectTransform selectedBoxRect;

    private InternalViewPrefabs prefabs;

    private void OnEnable()
    {
        GameEvents.OnSceneLoadStarted += OnSceneLoadStarted;
        GameEvents.OnSceneLoadFinished += OnSceneLoadFinished;
    }
    private void OnDisable()
    {
        // Removing the handlers here keeps the events from calling into a disabled or destroyed
        // view.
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
        InternalViewManager.SetCanvasProperties(canvas, 0f);

        prefabs = InternalViewPrefabs.Instance;

        backgroundRect = Instantiate(prefabs.purchaseView_background, canvas.transform).GetComponent<RectTransform>();
        backgroundRect.anchoredPosition3D = new Vector3(0f, -50f, 150f);
        backgroundRect.sizeDelta = new Vector2(1200f, 325f);

        // As the later sibling it draws over the background; at 400 by 375 it is a third as wide
        // and 50 units taller.
        selectedBoxRect = Instantiate(prefabs.purchaseView_selectedBox, canvas.transform).GetComponent<RectTransform>();
        selectedBoxRect.anchoredPosition3D = new Vector3(0f, -50f, 150f);
        selectedBoxRect.sizeDelta = new Vector2(400f, 375f);
    }
}
