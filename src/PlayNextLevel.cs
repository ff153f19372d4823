/*
 * A button that plays the click sound and asks LevelManager to play the next level.
 * isButtonPressed drops repeat clicks until disable, which detaches the listener and resets the
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayNextLevel : MonoBehaviour
{
    public Button playNextLevel;

    bool isButtonPressed;

    private void OnEnable()
    {
        playNextLevel.onClick.AddListener(ButtonAction);
    }

    private void OnDisable()
    {
        playNextLevel.onClick.RemoveListener(ButtonAction);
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

        LevelManager.PlayNextLevel();
    }
}
