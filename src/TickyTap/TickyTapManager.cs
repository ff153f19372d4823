using UnityEngine;

namespace TickyTap
{
    /// <summary>
    /// Starts the round when play starts (the Play button, the tutorial or a revival) and reloads
    /// the scene on retry.
    /// </summary>
    public class TickyTapManager : MonoBehaviour
    {
        public static TickyTapManager Instance;

        /// <summary>
        /// True while the round runs; kept across scene reloads.
        /// </summary>
        public static bool gameStarted;

        private void Awake()
        {
            Instance = this;
        }

        private void OnEnable()
        {
            GameEvents.OnGamePlay += PlayButtonPressed;
        }

        private void OnDisable()
        {
            GameEvents.OnGamePlay -= PlayButtonPressed;
        }

        public void PlayButtonPressed()
        {
            gameStarted = true;
            if (GlobalData.isInTutorial)
            {
                InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(true);
            }
        }

        public void OnRetry()
        {
            Navigation.LoadScene(Scenes.TickyTap, 0f);
        }
    }
}
