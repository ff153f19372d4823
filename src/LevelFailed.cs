/*
 * Sets up the failed-level screen each time it is enabled, choosing which skip option to show
 * beside replay and placing the buttons to match. A level-unlock token takes precedence over a
 * video skip.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailed : MonoBehaviour
{
    public GameObject replaylevel;
    public GameObject skipLevelWithToken;
    public GameObject skipLevelWithVideo;

    private void OnEnable()
    {
        CheckToShowSkipLevel();
    }

    private void OnDisable()
    {

    }

    private void CheckToShowSkipLevel()
    {
        // Starts from replay alone, so no skip button from an earlier showing stays visible.
        replaylevel.SetActive(true);
        skipLevelWithVideo.SetActive(false);
        skipLevelWithToken.SetActive(false);

        if (CheckToOfferUnlockByToken())
        {
            skipLevelWithToken.SetActive(true);
        }
        else if (CheckToOfferUnlockByVideo())
        {
            skipLevelWithVideo.SetActive(true);

            replaylevel.transform.localPosition = new Vector3(0.0f, -275f, 0.0f);
            skipLevelWithVideo.transform.localPosition = new Vector3(0.0f, -450f, 0.0f);
        }
        else
        {
            replaylevel.transform.localPosition = new Vector3(0.0f, -450f, 0.0f);
            skipLevelWithVideo.transform.localPosition = new Vector3(0.0f, -450f, 0.0f);
        }
    }

    private bool CheckToOfferUnlockByVideo()
    {
        if (AdExpert.IsVideoAvailable())
        {
            if (!LevelManager.IsLevelUnlocked(LevelManager.GetNextLevelInfo(LevelManager.CurrentLevelInfo)))
            {
                // True only when a video is available, the next level is still locked, and the
                // fail count is a non-zero multiple of 4. For example, counts 4 or 8 qualify, but
                // 0 or 5 do not.
                if ((LevelFailCounter.GetLevelFailCount(LevelManager.CurrentLevelInfo) % 4) == 0 && LevelFailCounter.GetLevelFailCount(LevelManager.CurrentLevelInfo) != 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private bool CheckToOfferUnlockByToken()
    {
        return CurrencyManager.IsCurrencyAvailable(VirtualCurrencyType.LevelUnlockToken, 1);
    }


    private void MoveReplayButton()
    {
        replaylevel.transform.localPosition = PV.V_0_0_0;
    }
}
