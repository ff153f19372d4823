/*
 * Ends the tutorial when tapped. The flag set by TutorialStart determines what happens next: if
 * the tutorial was opened from its button, the flag is cleared. Otherwise the game is flagged to
 * load gameplay after the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialEnd : MonoBehaviour
{
    public Button tutorialEnd;

    private void OnEnable()
    {
        tutorialEnd.onClick.AddListener(TutorialEndAction);
    }

    private void OnDisable()
    {
        // Removes every listener added from script, not only TutorialEndAction.
        tutorialEnd.onClick.RemoveAllListeners();
    }

    private void TutorialEndAction()
    {
        SoundManager.PlayButtonSound();
        // GameManager.TutorialEnd is called while both tutorial flags still hold their previous
        // values.
        GameManager.TutorialEnd(Navigation.GetCurrentScene());

        if (GameManager.IsTutorialViewFromButton)
        {
            GameManager.IsTutorialViewFromButton = false;
        }
        else
        {
            GameManager.IsToLoadGamePlayAfterTutorial = true;
        }
    }
}
