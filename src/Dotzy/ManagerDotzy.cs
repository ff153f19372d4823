using UnityEngine;

namespace Dotzy
{
    /// <summary>
    /// Starts each Dotzy round on play and ends it once, the way the current play type ends.
    /// </summary>
    public class ManagerDotzy : MonoBehaviour
    {
        public static ManagerDotzy Instance;
        public static int currentBaseIndex;
        static bool isGameOver;

        void Awake()
        {
            Instance = this;
        }

        void OnEnable()
        {
            GameEvents.OnGamePlay += OnGamePlay;
        }

        void OnDisable()
        {
            GameEvents.OnGamePlay -= OnGamePlay;
        }

        /// <summary>
        /// CircleManager.Start hides circle1 until play; the board is built for the level set up
        /// here. The tutorial markers stop the swing, so they are shown in the tutorial only.
        /// </summary>
        void OnGamePlay()
        {
            isGameOver = false;
            DotzyLevelManager.Instance.SetUpLevel();
            CircleManager.Instance.tutorialObj.SetActive(GlobalData.isInTutorial);
            CircleManager.Instance.circle1.gameObject.SetActive(true);
            CircleManager.Instance.ResetDestination(0);
        }

        /// <summary>
        /// Timeout and spike deaths both land here; only the first call of a round counts.
        /// </summary>
        public static void GameOverEvent()
        {
            if (isGameOver)
            {
                return;
            }
            isGameOver = true;
            if (GlobalData.isInTutorial)
            {
                GameManager.TutorialEnd(Scenes.Dotzy);
            }
            else if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                LevelManager.LevelOver(false);
            }
            else
            {
                GameManager.GameOver(Scenes.Dotzy);
            }
        }

        public void RubyScoreIncrease()
        {
            CurrencyManager.UpdateCurrency(1);
        }
    }
}
