/*
 * Opens the tutorial from a button. It records that the tutorial was opened this way so
 * TutorialEnd can tell it apart from the automatic tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialStart : MonoBehaviour
{
    public Button tutorialStart;

    private void OnEnable()
    {
        tutorialStart.onClick.AddListener(TutorialStartAction);
    }

    private void OnDisable()
    {
        tutorialStart.onClick.RemoveAllListeners();
    }

    public void TutorialStartAction()
    {
        SoundManager.PlayButtonSound();
        GameManager.Tutorial();
        // The flag is set after GameManager.Tutorial() returns.
        GameManager.IsTutorialViewFromButton = true;
    }
}
