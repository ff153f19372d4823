/*
 * A button handler that plays the click sound and, through Navigation.FadeInOut, switches the
 * internal view to level select. isButtonPressed ignores further clicks until the component is
 * disabled, which detaches the listener and resets the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackToLevelSelect : MonoBehaviour
{
    public Button backToLevelSelect;

    bool isButtonPressed;

    private void OnEnable()
    {
        backToLevelSelect.onClick.AddListener(ButtonAction);
    }

    private void OnDisable()
    {
        backToLevelSelect.onClick.RemoveListener(ButtonAction);
        isButtonPressed = false;
    }

    private void ButtonAction()
    {
        if (isButtonPressed)
        {
            return;
        }

        isButtonPressed = true;
        SoundManager.PlayButtonSound();

        Navigation.FadeInOut(() =>
        {
            InternalViewManager.Instance.ShowLevelSelectUI();
        });
    }
}
