/*
 * A UI button that shows either its back or its home image, chosen by BACK_BUTTON_TYPE. When
 * clicked, it loads the menu scene or the scene set in customSceneToLoad and plays the button
 * sound. Its listeners are attached on enable and cleared on disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackButton : MonoBehaviour
{
    public Button backButton;
    public BACK_BUTTON_TYPE backButtonType;

    public Scenes customSceneToLoad;

    public GameObject backImage;
    public GameObject homeImage;

    private void OnEnable()
    {
        // Back is added before PlayButtonSound, so on click the scene load is requested before the
        // sound is played.
        backButton.onClick.AddListener(Back);
        backButton.onClick.AddListener(PlayButtonSound);
    }

    private void OnDisable()
    {
        // Clears every listener on the event, including any assigned in the Inspector, not only
        // the two added in OnEnable.
        backButton.onClick.RemoveAllListeners();
    }

    private void Start()
    {
        if (backButtonType == BACK_BUTTON_TYPE.Back)
        {
            backImage.SetActive(true);
            homeImage.SetActive(false);
        }
        else if (backButtonType == BACK_BUTTON_TYPE.Home)
        {
            backImage.SetActive(false);
            homeImage.SetActive(true);
        }
        else if (backButtonType == BACK_BUTTON_TYPE.Custom)
        {
            backImage.SetActive(true);
            homeImage.SetActive(false);
        }

    }

    public void PlayButtonSound()
    {
        SoundManager.PlayButtonSound();
    }

    public void Back()
    {
        if(backButtonType == BACK_BUTTON_TYPE.Back)
        {
            // Only the Back type clears this flag before going to the menu; Home loads the same
            // scene and leaves the flag as it is.
            GameModeView.isToAutoScroll = false;
            Navigation.LoadScene(Scenes.Menu);
        }
        else if(backButtonType == BACK_BUTTON_TYPE.Home)
        {
            Navigation.LoadScene(Scenes.Menu);
        }
        else if(backButtonType == BACK_BUTTON_TYPE.Custom)
        {
            Navigation.LoadScene(customSceneToLoad);
        }
    }
}
