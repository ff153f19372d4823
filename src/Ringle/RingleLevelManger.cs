using UnityEngine;

namespace Ringle
{
    /// <summary>
    /// Holds the running level's row in the RingleLevel tables and sets up the level's extra
    /// characters when a level starts.
    /// </summary>
    public class RingleLevelManger : MonoBehaviour
    {
        public static RingleLevelManger instance;

        public bool isLevelFinishLevelPlatformEnable;

        private void Awake()
        {
            instance = (instance == null) ? this : instance;
        }

        private void OnEnable()
        {
            GameEvents.OnLevelStart += OnLevelStart;
        }

        private void OnDisable()
        {
            GameEvents.OnLevelStart -= OnLevelStart;
        }

        /// <summary>
        /// Zero-based row: Easy 1 is 0, Medium 1 is 12, Hard 1 is 24.
        /// </summary>
        public int CalculateRunningLevel()
        {
            return RinglePowerupManager.instance.CalculateRunningLevel();
        }

        /// <summary>
        /// A character whose start score is MAX_LIMIT stays off in that level; otherwise it joins
        /// at a score picked inside its start..end window.
        /// </summary>
        private void OnLevelStart(LevelInfo levelInfo)
        {
            int level = CalculateRunningLevel();

            RingleLevel.secondCharcaterStartAppearanceScore = RingleLevel.secondCharacterAppearanceStartScoreArrray[level];
            RingleLevel.secondCharacterEndAppearanceScore = RingleLevel.secondCharacterAppearanceEndScoreArray[level];
            RingleLevel.isSecondCharacterEnabled = RingleLevel.secondCharcaterStartAppearanceScore != RingleLevel.MAX_LIMIT;
            RingleDifficulty.secondPlayerSpawnScore = Random.Range(RingleLevel.secondCharcaterStartAppearanceScore, RingleLevel.secondCharacterEndAppearanceScore);

            RingleLevel.thirdCharacterStartAppearnceScore = RingleLevel.thirdCharacterAppearanceStartScoreArrray[level];
            RingleLevel.thirdCharacterEndAppearnceScore = RingleLevel.thirdCharacterAppearanceEndScoreArray[level];
            RingleLevel.isThirdCharcterIsEnabled = RingleLevel.thirdCharacterStartAppearnceScore != RingleLevel.MAX_LIMIT;
            RingleDifficulty.thirdPlayerSpawnScore = Random.Range(RingleLevel.thirdCharacterStartAppearnceScore, RingleLevel.thirdCharacterEndAppearnceScore);
        }
    }
}
