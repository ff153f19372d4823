/*
 * Starts play from the menu. A tap raises the play event at once and then chooses between tutorial
 * and gameplay inside a fade callback, guarded against repeated taps. DoAutoPlay reaches the same
 * outcome immediately, without sound, fade or guard.
 */
using UnityEngine;
using UnityEngine.UI;

public class Play : MonoBehaviour
{
    public Button play;

    private bool isPlayPressed;

    private void OnEnable()
    {
        play.onClick.AddListener(ButtonAction);
    }

    private void OnDisable()
    {
        play.onClick.RemoveListener(ButtonAction);
    }

    public void ButtonAction()
    {
        if (!isPlayPressed)
        {
            isPlayPressed = true;
            SoundManager.PlayButtonSound();
            GameEvents.OnPlayButtonPressed();

            Navigation.FadeInOut(() =>
            {
                DoPlay();
                isPlayPressed = false;
            });
        }
    }

    /// <summary>
    /// Skips the button sound, the fade and the isPlayPressed guard.
    /// </summary>
    public void DoAutoPlay()
    {
        GameEvents.OnPlayButtonPressed();
        DoPlay();
    }

    public void DoPlay()
    {
        // Shows the tutorial instead of gameplay whenever stats say it should be shown.
        if (Stats.IsToShowTutorial())
        {
            GameManager.Tutorial();
        }
        else
        {
            GameManager.GamePlay();
        }
    }
}
