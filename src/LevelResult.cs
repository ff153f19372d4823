/*
 * Configures the level result screen on enable. In LEVEL gameplay it shows the success or the
 * failed panel according to LevelManager.IsLevelComplete. It also lays out the header depending on
 * whether a cross-promotion thumbnail is shown. Disabling the screen always closes the thumbnail.
 */
using UnityEngine;

public class LevelResult : MonoBehaviour
{
    public GameObject logo;
    public RectTransform levelView_modeName;
    public RectTransform levelView_levelNumber;
    public RectTransform levelView_resultInfo;

    public GameObject levelSuccess;
    public GameObject levelFailed;

    void OnEnable ()
    {
        levelSuccess.SetActive(false);
        levelFailed.SetActive(false);

        if(GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
        {
            if (LevelManager.IsLevelComplete)
            {
                levelSuccess.SetActive(true);
            }
            else
            {
                levelFailed.SetActive(true);
            }
        }

        // With the thumbnail shown, the logo is hidden and the mode name, level number and result
        // info are each placed 300 units higher than in the logo layout, for example at 600
        // instead of 300.
        if (CrossPromotion.IsToShowThumbnail() && !IAPStore.IsPurchased(".adremove"))
        {
            CrossPromotion.ShowThumbnail();
            logo.SetActive(false);

            levelView_modeName.anchoredPosition3D = new Vector3(0, 600f, 0);
            levelView_levelNumber.anchoredPosition3D = new Vector3(0, 450f, 0);
            levelView_resultInfo.anchoredPosition3D = new Vector3(0, 350f, 0);
        }
        else
        {
            logo.SetActive(true);

            levelView_modeName.anchoredPosition3D = new Vector3(0, 300f, 0);
            levelView_levelNumber.anchoredPosition3D = new Vector3(0, 150f, 0);
            levelView_resultInfo.anchoredPosition3D = new Vector3(0, 50f, 0);
        }
    }

    private void OnDisable()
    {
        CrossPromotion.CloseThumbnail();
    }
}
