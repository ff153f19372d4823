using UnityEngine;

namespace Nail_It
{
    /// <summary>
    /// Runs one round: starts or revives play from the game flow, hands game over to it once a
    /// round and keeps the bonus-round flags.
    /// </summary>
    public class NailItManager : MonoBehaviour
    {
        public delegate void RubyScoreIncreased();
        public static event RubyScoreIncreased OnNailItRubyScoreIncreased;

        public static NailItManager Instance;

        /// <summary>
        /// Set by the bonus-round button; the next round plays in TIME mode and clears it at its
        /// game over.
        /// </summary>
        public static bool IsInBonusRound;
        public static int lastBonusRound;
        /// <summary>
        /// Rounds finished since the app started.
        /// </summary>
        public static int GamePassed;

        public bool hasStarted;
        bool isGameOver;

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

        void OnGamePlay()
        {
            DoPlay();
            PlayButtonPressed();
        }

        public void DoPlay()
        {
            isGameOver = false;
            hasStarted = true;
        }

        /// <summary>
        /// Starts the pin board for the current mode.
        /// </summary>
        public void PlayButtonPressed()
        {
            NailItPinManager.Instance.Play();
        }

        void DoPause()
        {
            GameManager.Pause();
        }

        public static void RubyScoreIncreaseEvent()
        {
            if (OnNailItRubyScoreIncreased != null)
            {
                OnNailItRubyScoreIncreased();
            }
        }

        /// <summary>
        /// The tutorial ends without a game over; otherwise GameManager.GameOver runs once a round.
        /// </summary>
        public static void GameOverEvent()
        {
            if (GlobalData.isInTutorial)
            {
                GameManager.TutorialEnd(Scenes.NailIt, 0f);
                return;
            }
            if (Instance.isGameOver)
            {
                return;
            }
            Instance.isGameOver = true;
            GamePassed++;
            IsInBonusRound = false;
            GameManager.GameOver(Scenes.NailIt, 0f);
        }
    }
}
