using UnityEngine;
using UnityEngine.UI;

public class LevelBack : MonoBehaviour
{
    public Button backButton;

    /// <summary>
    /// Reset inside the fade callback, so a new press is accepted once the event has fired.
    /// </summary>
    bool isButtonPressed;

    private void OnEnable()
    {
        backButton.onClick.AddListener(LevelBackButtonAction);
    }

    private void OnDisable()
    {
        // Removes every listener, including any set in the Inspector, and leaves isButtonPressed as
        // it is.
        backButton.onClick.RemoveAllListeners();
    }

    public void LevelBackButtonAction()
    {
        if (!isButtonPressed)
        {
            isButtonPressed = true;
            SoundManager.PlayButtonSound();

            Navigation.FadeInOut(() =>
            {
                GameEvents.OnLevelBackButtonPressed();
                isButtonPressed = false;
            });
        }
    }
}
