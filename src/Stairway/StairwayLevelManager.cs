/*
 * Builds a fixed level when GameEvents.OnLevelStart fires. It hides the stairs already in the
 * scene, looks up the level by difficulty and 1-based number, and instantiates each described
 * stair box so that StairwayStairManager places it after the previous one. Each stair is then
 * configured from the level data, and a level-complete box closes the sequence. The score label
 * becomes a countdown that OnScoreUpdated lowers on every score increase.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Stairway
{
    public class StairwayLevelManager : MonoBehaviour
    {
        public GameObject[] levelStairBoxPrefabs;
        public GameObject levelCompletePrefab;

        public StairwayLevel[] stairwayEasyLevels;
        public StairwayLevel[] stairwayMediumLevels;
        public StairwayLevel[] stairwayHardLevels;

        int currentLevelTargetScore = 0;
        GameScoreInfo gameScoreInfo;

        private void OnEnable()
        {
            GameEvents.OnLevelStart += LevelStart;
            GameEvents.OnScoreIncreased += OnScoreUpdated;
        }

        private void OnDisable()
        {
            GameEvents.OnLevelStart -= LevelStart;
            GameEvents.OnScoreIncreased -= OnScoreUpdated;
        }

        void Start()
        {
            // Cached here and used by SetScore and OnScoreUpdated to write the countdown.
            gameScoreInfo = InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>();
        }

        void LevelStart(LevelInfo levelInfo)
        {
            // Existing stairs are only deactivated, not destroyed, before the level's boxes are
            // added.
            for (int i = 0; i < StairwayStairManager.Instance.preloadStairs.Count; i++)
            {
                StairwayStairManager.Instance.preloadStairs[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < StairwayStairManager.Instance.activeStairs.Count; i++)
            {
                StairwayStairManager.Instance.activeStairs[i].gameObject.SetActive(false);
            }
            // Clearing this makes the first level box keep its prefab pose, since
            // SpawnStairBoxPrefab only repositions a box when a previous one exists.
            StairwayStairManager.Instance.lastSpawnedStairBox = null;

            if (levelInfo.levelType == LevelType.Easy)
            {
                // levelNumber is 1-based: with 5 easy levels, number 5 passes and plays index 4,
                // while 6 logs an error and builds nothing.
                if (levelInfo.levelNumber > stairwayEasyLevels.Length)
                {
                    Debug.LogError("level banas nai re boka! age EASY level bana, pore khel!");
                    return;
                }

                PlayLevel(LevelType.Easy, levelInfo.levelNumber - 1);
            }
            else if (levelInfo.levelType == LevelType.Medium)
            {
                if (levelInfo.levelNumber > stairwayMediumLevels.Length)
                {
                    Debug.LogError("level banas nai re boka! age MEDIUM level bana, pore khel!");
                    return;
                }

                PlayLevel(LevelType.Medium, levelInfo.levelNumber - 1);
            }
            else if (levelInfo.levelType == LevelType.Hard)
            {
                if (levelInfo.levelNumber > stairwayHardLevels.Length)
                {
                    Debug.LogError("level banas nai re boka! age HARD level bana, pore khel!");
                    return;
                }

                PlayLevel(LevelType.Hard, levelInfo.levelNumber - 1);
            }
        }

        void PlayLevel(LevelType levelType, int levelNumber)
        {
            int stairBoxCount = 0;

            if (levelType == LevelType.Easy)
            {
                stairBoxCount = stairwayEasyLevels[levelNumber].stairBoxInfos.Length;
            }
            else if (levelType == LevelType.Medium)
            {
                stairBoxCount = stairwayMediumLevels[levelNumber].stairBoxInfos.Length;
            }
            else if (levelType == LevelType.Hard)
            {
                stairBoxCount = stairwayHardLevels[levelNumber].stairBoxInfos.Length;
            }

            // Equals the number of boxes spawned, including the level-complete box added after the
            // loop; for example, 12 boxes give a countdown from 13.
            currentLevelTargetScore = stairBoxCount + 1;

            for (int i = 0; i < stairBoxCount; i++)
            {
                StairwayLevel.StairBoxInfo stairBoxInfo = null;

                if (levelType == LevelType.Easy)
                {
                    stairBoxInfo = stairwayEasyLevels[levelNumber].stairBoxInfos[i];
                }
                else if (levelType == LevelType.Medium)
                {
                    stairBoxInfo = stairwayMediumLevels[levelNumber].stairBoxInfos[i];
                }
                else if (levelType == LevelType.Hard)
                {
                    stairBoxInfo = stairwayHardLevels[levelNumber].stairBoxInfos[i];
                }

                int stairBoxIndex = (int)stairBoxInfo.stairBoxPrefab;

                // Spawning and then enabling each box in order matters, because
                // EnableSpawnedStairBox updates lastSpawnedStairBox, which the next spawn is
                // placed after.
                GameObject stairBox = SpawnStairBoxPrefab(levelStairBoxPrefabs[stairBoxIndex]);

                EnableSpawnedStairBox(stairBox);

                int stairCount = stairBoxInfo.stairInfos.Length;

                for (int j = 0; j < stairCount; j++)
                {
                    StairwayLevel.StairInfo stairInfo = stairBoxInfo.stairInfos[j];
                    // Stairs are matched by index to the prefab's StairwayStairBox.stairs array.
                    StairwayStair stair = stairBox.GetComponent<StairwayStairBox>().stairs[j];

                    SetStairElements(stairInfo, stair);
                }
            }

            EnableSpawnedStairBox(SpawnStairBoxPrefab(levelCompletePrefab));

            SetScore();
        }

        GameObject SpawnStairBoxPrefab(GameObject stairBoxPrefab)
        {
            GameObject stairBoxGO = Instantiate(stairBoxPrefab, StairwayStairManager.Instance.gameObject.transform);
            // Resets the name so the instance drops the "(Clone)" suffix that Instantiate adds.
            stairBoxGO.name = stairBoxPrefab.name;

            if (StairwayStairManager.Instance.lastSpawnedStairBox != null)
            {
                // Position and rotation come from StairwayStairManager relative to the last box,
                // while the first box keeps the prefab's local pose under the manager.
                stairBoxGO.transform.SetPositionAndRotation(StairwayStairManager.Instance.SetPosition(), 
                                                            StairwayStairManager.Instance.SetRotation());
            }

            return stairBoxGO;
        }

        void EnableSpawnedStairBox(GameObject spawnedStairBox)
        {
            spawnedStairBox.SetActive(true);
            StairwayStairManager.Instance.activeStairs.Add(spawnedStairBox);
            StairwayStairManager.Instance.lastSpawnedStairBox = spawnedStairBox.GetComponent<StairwayStairBox>();
        }

        void SetStairElements(StairwayLevel.StairInfo stairInfo, StairwayStair stair)
        {
            // Each level enum is converted by its integer value, so None = 0, Left = 1 and so on
            // must line up with the matching placement enum.
            int spikeIndex = (int)stairInfo.spikeInfo;
            int jumpIndex = (int)stairInfo.jumpInfo;
            int shieldIndex = (int)stairInfo.shieldInfo;
            int slowdownIndex = (int)stairInfo.slowdownInfo;
            int rubyIndex = (int)stairInfo.rubyInfo;

            stair.SetLevelSpike((SPIKE_PLACEMENT)spikeIndex);
            stair.SetLevelJump((JUMP_PLACEMENT)jumpIndex);
            stair.SetLevelShield((SHIELD_PLACEMENT)shieldIndex);
            stair.SetLevelSlowDown((SLOW_DOWN_PLACEMENT)slowdownIndex);
            stair.SetLevelRuby((RUBY_PLACEMENT)rubyIndex);
        }

        void SetScore()
        {
            gameScoreInfo.isToDisableScoreAutoUpdate = true;
            // The label starts at the target count, and OnScoreUpdated lowers it from here.
            gameScoreInfo.score.text = "" + currentLevelTargetScore;
        }

        void OnScoreUpdated()
        {
            // Ignored outside level play, so scoring in infinite mode leaves the countdown alone.
            if (LevelManager.IsInLevel == false)
            {
                return;
            }

            currentLevelTargetScore--;

            // Clamped at zero: with a target of 13, the 13th increase shows 0 and any further ones
            // keep it at 0.
            if (currentLevelTargetScore < 0)
            {
                currentLevelTargetScore = 0;
            }

            gameScoreInfo.score.text = "" + currentLevelTargetScore;
        }
    }
}
