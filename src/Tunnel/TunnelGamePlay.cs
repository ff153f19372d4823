using UnityEngine;

namespace Tunnel
{
    /// <summary>
    /// The round: scores one per scoreDistance the player runs, ramps the speed with the score,
    /// and hands the end of the run to the game flow.
    /// </summary>
    public class TunnelGamePlay : MonoBehaviour
    {
        public static TunnelGamePlay Instance;

        public float scoreDistance = 20f;
        public float sceneLoadDelay = 1f;

        private float nextScorePosition;

        void Awake()
        {
            Instance = this;
        }

        void OnEnable()
        {
            GameEvents.OnGamePlay += OnGamePlay;
            GameEvents.OnRevival += TunnelDifficulty.GetLastDifficulty;
        }

        void OnDisable()
        {
            GameEvents.OnGamePlay -= OnGamePlay;
            GameEvents.OnRevival -= TunnelDifficulty.GetLastDifficulty;
        }

        void OnGamePlay()
        {
            nextScorePosition = TunnelPlayer.Instance.transform.position.z + scoreDistance;
        }

        void Update()
        {
            if (!GlobalData.isInGamePlay)
            {
                return;
            }

            // One point at a time, so the difficulty keys, which are exact scores, are all met.
            if (TunnelPlayer.Instance.transform.position.z >= nextScorePosition)
            {
                nextScorePosition += scoreDistance;
                ScoreManager.UpdateScore(1);
            }
            TunnelDifficulty.UpdateDifficulty();
        }

        /// <summary>
        /// The speed reached is kept for a revival, which GetLastDifficulty restores.
        /// </summary>
        public void DoGameOver()
        {
            if (!GlobalData.isInGamePlay)
            {
                return;
            }

            TunnelDifficulty.SetLastDifficulty();

            if (GlobalData.isInTutorial)
            {
                GameManager.TutorialEnd(Scenes.Tunnel, sceneLoadDelay);
            }
            else
            {
                GameManager.GameOver(Scenes.Tunnel, sceneLoadDelay);
            }
        }
    }
}
