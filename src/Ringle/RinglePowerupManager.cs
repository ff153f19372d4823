/*
 * Decides when a boost pickup drops. It keeps a score threshold, and once the score passes it
 * while no boost is running, it rolls the next threshold and asks RingleBoostManager to drop a
 * boost. The threshold starts at MAX_LIMIT and is first rolled when gameplay starts. In LEVEL mode
 * thresholds come from per-level tables; elsewhere they trail the current score.
 */
using UnityEngine;

namespace Ringle
{
    public class RinglePowerupManager : MonoBehaviour
    {
        /// <summary>
        /// This field is static, so it carries over between scene loads until OnGamePlay rolls it
        /// again.
        /// </summary>
        private static int nextPowerupAtScore = RingleLevel.MAX_LIMIT;
        public static RinglePowerupManager instance;
        /// <summary>
        /// Counts the boosts used in a level run. After five, the threshold is set to MAX_LIMIT and
        /// no more boosts drop.
        /// </summary>
        int boostSlot = 0;

        private void Awake()
        {
            instance = (instance == null) ? this : instance;
        }

        private void OnEnable()
        {
            GameEvents.OnGamePlay += OnGamePlay;
        }

        private void OnDisable()
        {
            GameEvents.OnGamePlay -= OnGamePlay;
        }

        private void OnGamePlay()
        {
            IncreaseNextPowerupAtScore();
        }

        private void IncreaseNextPowerupAtScore()
        {
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                if (boostSlot < 5)
                {
                    int level = CalculateRunningLevel();
                    // Integer Random.Range excludes the end value, so the table's end score itself
                    // is never picked. Here level is the zero-based row.
                    nextPowerupAtScore = Random.Range(RingleLevel.boosterAppearanceStartingScore[level, boostSlot],
                                                        RingleLevel.boosterAppearanceEndingScore[level, boostSlot]);
                    boostSlot++;
                }
                else
                {
                    nextPowerupAtScore = RingleLevel.MAX_LIMIT;
                }
            }
            else
            {
                // At a score of 100 the next threshold is 140 to 169. Because Update needs a
                // strictly greater score, the earliest drop is at 141.
                nextPowerupAtScore = ScoreManager.Score + Random.Range(40, 70);
            }
        }

        private void Update()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInGameOver || GlobalData.isInTutorial) { return; }

            if (ScoreManager.Score > nextPowerupAtScore && !RinglePlayerManager.instance.IsAnyPowerUpActive())
            {
                // The next threshold is rolled before dropping, from the score at this moment.
                IncreaseNextPowerupAtScore();
                DropPowerup();
            }
        }

        private void DropPowerup()
        {
            RingleBoostManager.instance.DropBoost();
        }

        /// <summary>
        /// Turns type and number into a zero-based row, with 12 levels per type. Medium 3 gives 12
        /// + 3 - 1 = 14. An unknown type gives 0.
        /// </summary>
        public int CalculateRunningLevel()
        {
            int level = 1;

            if (LevelManager.CurrentLevelType == LevelType.Easy)
            {
                level = LevelManager.CurrentLevelNumber;
            }
            else if (LevelManager.CurrentLevelType == LevelType.Medium)
            {
                level = 12 + LevelManager.CurrentLevelNumber;
            }
            else if (LevelManager.CurrentLevelType == LevelType.Hard)
            {
                level = 24 + LevelManager.CurrentLevelNumber;
            }

            level--;

            return level;
        }
    }
}
