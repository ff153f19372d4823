using UnityEngine;
using UnityEngine.UI;

namespace Ringle
{
	public class RingleHeightCalculator : MonoBehaviour 
	{
        public static RingleHeightCalculator instance;

        public Transform _transform;
        public GameObject FinishLevelPlatform;
        private int score;
        private int markerToMarkerDistance;

        private void Awake()
        {
            instance = (instance == null) ? this : instance;
        }

        void Start()
		{
            // Score is checked four times a second rather than every frame.
            InvokeRepeating("CustomUpdate", 0.01f, 0.25f);
		}

        /// <summary>
        /// After a revival, the last run's score is added to the height so scoring continues from
        /// it. 4 is taken off, so the start height of 4 gives 0 (or that score).
        /// </summary>
        public int GetCurrentHeight()
        {
            if (GlobalData.isInRevival == true)
            {
                return (int)_transform.position.y - 4 + Stats.GetLastGamePlayScore();
            }
            return (int)_transform.position.y - 4;
        }

		public void UpdateScoreByDistance()
		{
			int currentHeight = GetCurrentHeight();

            // checking and calculation for Level
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                int currentLevel = RingleLevelManger.instance.CalculateRunningLevel();

                // Once the target is reached, scoring stops and the level finish is scheduled once,
                // 2 seconds later.
                if (ScoreManager.Score >= RingleLevel.targetScore[currentLevel] && !RingleGameManager.Instance.isCheckedFinishLevel)
                {
                    RingleGameManager.Instance.isCheckedFinishLevel = true;
                    RingleGameManager.Instance.isLevelTargetFulfill = true;
                    Invoke("SuccessfullyFinishLevel", 2f);
                }
                
            }

            // update score
            if (ScoreManager.Score < currentHeight && !RingleGameManager.Instance.isLevelTargetFulfill)
            {
				int amountToUpdate = currentHeight - ScoreManager.Score;
				ScoreManager.UpdateScore(amountToUpdate);

                // Remain Score to reach target score in level
                if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
                {
                    int currentLevel = RingleLevelManger.instance.CalculateRunningLevel();

                    // The remaining points, limited to no less than zero, are written to the first
                    // child of gameScoreInfoRect.
                    RingleLevel.currentLevelScore = RingleLevel.targetScore[currentLevel] - ScoreManager.Score;
                    if (RingleLevel.currentLevelScore < 0)
                        RingleLevel.currentLevelScore = 0;

                    // Updating Game ScoreText
                    InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<Transform>().GetChild(0).GetComponent<Text>().text = RingleLevel.currentLevelScore.ToString();
                }
            }
        }

        private void CustomUpdate()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInGameOver || GlobalData.isInTutorial) { return; }
            // No scoring happens before the first jump.
            if (!RinglePlayerManager.instance.isAnyPlayerJumped) { return; }

            UpdateScoreByDistance();
        }

        public void SuccessfullyFinishLevel()
        {
            LevelManager.LevelOver(true, 0.0f);
        }
    }
}
