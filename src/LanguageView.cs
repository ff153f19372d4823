/*
 * Shows and hides the language panel by toggling its canvas, and tracks whether it is open in
 * isOpen. Opening is immediate. Closing happens inside a fade callback, so isOpen remains true
 * until the fade reaches that point.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LanguageView : MonoBehaviour
{
    /// <summary>
    /// Starts as an empty delegate so callers can invoke it without a null check.
    /// </summary>
    public static Action OnOpenLanguagePanel = delegate { };

    public bool isOpen;

    [Header("Components")]
    public Canvas    canvas;
    public Image     backgroundImage;
    public Text      languageText;
    public RectTransform tableView;
    public RectTransform closeButton;
    public RectTransform holder;

    private void Awake()
    {
        canvas.gameObject.SetActive(false);
    }

    public void OpenLanguagePanel()
    {
        isOpen = true;
        canvas.gameObject.SetActive(true);
    }

    public void CloseLanguagePanel()
    {
        Navigation.FadeInOut(() =>
        {
            isOpen = false;
            canvas.gameObject.SetActive(false);
        });
    }
}
