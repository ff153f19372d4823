/*
 * Sends the player to level select after a fade. The isButtonPressed flag blocks repeated taps
 * until the fade callback has raised the event.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{
    public Button level;

    private bool isButtonPressed;

    private void OnEnable()
    {
        level.onClick.AddListener(ButtonAction);
    }

    private void OnDisable()
    {
        level.onClick.RemoveListener(ButtonAction);
    }

    private void ButtonAction()
    {
        if (!isButtonPressed)
        {
            isButtonPressed = true;
            SoundManager.PlayButtonSound();

            Navigation.FadeInOut(() =>
            {
                GameEvents.OnLevelSelectPressed();
                isButtonPressed = false;
            });
        }
    }
}
