using UnityEngine;

namespace Dropple
{
    /// <summary>
    /// Starts the first hop when play starts and hands the end of the round to the game flow once.
    /// </summary>
    public class DroppleManage : MonoBehaviour
    {
        public static DroppleManage Instance;

        bool isGameOver;

        void Awake()
        {
            Instance = this;
        }

        void OnEnable()
        {
            GameEvents.OnGamePlay += OnGamePlay;
            GameEvents.OnRevival += DroppleDifficulty.GetLastDifficulty;
        }

        void OnDisable()
        {
            GameEvents.OnGamePlay -= OnGamePlay;
            GameEvents.OnRevival -= DroppleDifficulty.GetLastDifficulty;
        }

        void OnGamePlay()
        {
            isGameOver = false;
            DroppleBallManager.Instance.DoJump(DroppleGamePlay.Instance.currentNode);
        }

        /// <summary>
        /// Reached every frame once the balls are gone, so only the first call ends the round.
        /// </summary>
        public void DoGameOver()
        {
            if (isGameOver)
            {
                return;
            }
            isGameOver = true;

            if (GlobalData.isInTutorial)
            {
                GameManager.TutorialEnd(Scenes.Dropple, 1f);
                return;
            }

            // Saved for a revival, which GetLastDifficulty restores.
            DroppleDifficulty.LAST_MIN_STAIR_MOVE_DURATION = DroppleDifficulty.MIN_STAIR_MOVE_DURATION;
            DroppleDifficulty.LAST_MAX_STAIR_MOVE_DURATION = DroppleDifficulty.MAX_STAIR_MOVE_DURATION;
            DroppleDifficulty.LAST_BALL_JUMP_DURATION = DroppleDifficulty.BALL_JUMP_DURATION;

            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                LevelManager.LevelOver(false, 1f);
            }
            else
            {
                GameManager.GameOver(Scenes.Dropple, 1f);
            }
        }
    }
}
