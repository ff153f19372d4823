/*
 * Pause button: plays the click sound and calls GameManager.Pause. On disable, all listeners are
 * removed, including Inspector ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour
{
    public Button pauseButton;

    private void OnEnable()
    {
        pauseButton.onClick.AddListener(PauseButtonAction);
    }

    private void OnDisable()
    {
        pauseButton.onClick.RemoveAllListeners();
    }

    private void PauseButtonAction()
    {
        SoundManager.PlayButtonSound();
        GameManager.Pause();
    }
}
