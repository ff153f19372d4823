/*
 * A replay button that plays the click sound and raises GameEvents.OnReplayLevelButtonPressed with
 * the current level's info. Further clicks are ignored until the component is disabled, which
 * resets the guard.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplayLevel : MonoBehaviour
{
    public Button replay;

    bool isButtonPressed;

    private void OnEnable()
    {
        replay.onClick.AddListener(ButtonAction);
    }

    private void OnDisable()
    {
        replay.onClick.RemoveListener(ButtonAction);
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

        GameEvents.OnReplayLevelButtonPressed(LevelManager.CurrentLevelInfo);
    }
}
