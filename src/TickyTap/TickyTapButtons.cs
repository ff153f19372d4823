/*
 * Button handlers for the TickyTap scene. Play routes to GameManager's tutorial or gameplay
 * depending on Stats, while Retry, DoRevival and Tutorial call into TickyTapManager.Instance.
 * Tutorial sets GlobalData.isInTutorial before calling PlayButtonPressed, and okay and
 * ExitTutorial clear that flag before ending the tutorial or reloading the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TickyTap;

namespace TickyTap
{
    public class TickyTapButtons : MonoBehaviour
    {
        public void Play()
        {
            if (Stats.IsToShowTutorial())
            {
                GameManager.Tutorial();
            }
            else
            {
                GameManager.GamePlay(0);
            }
        }

        public void Retry()
        {
            TickyTapManager.Instance.OnRetry();
        }

        public void DoRevival()
        {
            TickyTapManager.Instance.PlayButtonPressed();
        }

        public void Tutorial()
        {
            GlobalData.isInTutorial = true;
            TickyTapManager.Instance.PlayButtonPressed();
        }

        public void okay()
        {
            GlobalData.isInTutorial = false;
            // A missing key reads as 0 in PlayerPrefs, so the first completed tutorial stores 1.
            if (PlayerPrefs.GetInt("FirstTimeTutorial") == 0)
            {
                PlayerPrefs.SetInt("FirstTimeTutorial", 1);
            }
            GameManager.TutorialEnd(Scenes.TickyTap, 0f);
        }

        public void ExitTutorial()
        {
            GlobalData.isInTutorial = false;
            TickyTapManager.gameStarted = false;
            Navigation.LoadScene(Scenes.TickyTap, 0f);
        }
    }
}
