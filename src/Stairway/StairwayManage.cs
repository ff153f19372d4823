using UnityEngine;

namespace Stairway
{
    /// <summary>
    /// Ends the run: plays the ball's destroy effect and hands over to the game flow for the
    /// tutorial, a level or the endless mode.
    /// </summary>
    public class StairwayManage : MonoBehaviour
    {
        public static StairwayManage Instance;

        public float sceneLoadDelay = 1f;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// The ball calls this on every frame it is below the screen; every ending clears
        /// isInGamePlay, so only the first call counts.
        /// </summary>
        public void DoGameOver()
        {
            if (!GlobalData.isInGamePlay)
                return;

            StairwayEffectManager.Instance.Play(StairwayEffectManager.Instance.destroyEffect, StairwayBall.Instance._transform.position);
            StairwayBall.Instance.meshHolderTransform.gameObject.SetActive(false);

            if (GlobalData.isInTutorial)
            {
                GameManager.TutorialEnd(Scenes.Stairway, sceneLoadDelay);
            }
            else if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                LevelManager.LevelOver(false, sceneLoadDelay);
            }
            else
            {
                GameManager.GameOver(Scenes.Stairway, sceneLoadDelay);
            }
        }
    }
}
