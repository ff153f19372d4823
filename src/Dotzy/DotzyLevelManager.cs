using UnityEngine;

namespace Dotzy
{
    /// <summary>
    /// Dotzy's running level, 1 to 40: its layout, the PlayerPrefs level CircleManager sizes the
    /// board from, and the highest level unlocked.
    /// </summary>
    public class DotzyLevelManager : MonoBehaviour
    {
        public static DotzyLevelManager Instance;
        /// <summary>
        /// PlayerPrefs key of the highest level unlocked; the mode list shows it as Dotzy's best.
        /// </summary>
        public const string MaxLevelUnlocked = "DotzyMaxLevelUnlocked";
        const string CurrentLevelNumber = "CurrentLevelNumber";
        const string LevelBeforeTuto = "LevelBeforeTuto";
        public static int LevelNumber = 1;

        public GameObject levelPopup;
        public GameObject starUI;
        /// <summary>
        /// Running level N plays levels[(N - 1) % levels.Length].
        /// </summary>
        public DotzyLevel[] levels;
        [HideInInspector]
        public DotzyLevel level;
        [HideInInspector]
        public bool levelCompleted;

        void Awake()
        {
            Instance = this;
            level = levels[0];
        }

        /// <summary>
        /// In level play the running level counts on through the types: Medium 1 is 13 and Hard 1
        /// is 25. Endless play and the tutorial use LevelNumber.
        /// </summary>
        public int CalculateRunningLevel()
        {
            if (GameManager.GamePlayType != GAMEPLAY_TYPE.LEVEL || GlobalData.isInTutorial)
            {
                return LevelNumber;
            }
            int running = LevelManager.CurrentLevelNumber;
            if (LevelManager.CurrentLevelType == LevelType.Medium)
            {
                running += LevelManager.TOTAL_EASY_LEVEL;
            }
            else if (LevelManager.CurrentLevelType == LevelType.Hard)
            {
                running += LevelManager.TOTAL_EASY_LEVEL + LevelManager.TOTAL_MEDIUM_LEVEL;
            }
            return running;
        }

        /// <summary>
        /// Called on play, before the board is built. The tutorial keeps the level 1 that
        /// ButtonsDotzy set; the first play after it gets the saved level back.
        /// </summary>
        public void SetUpLevel()
        {
            levelCompleted = false;
            if (!GlobalData.isInTutorial)
            {
                if (PlayerPrefs.HasKey(LevelBeforeTuto))
                {
                    PlayerPrefs.SetInt(CurrentLevelNumber, PlayerPrefs.GetInt(LevelBeforeTuto));
                    PlayerPrefs.DeleteKey(LevelBeforeTuto);
                }
                LevelNumber = GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL ? CalculateRunningLevel() : Mathf.Max(1, PlayerPrefs.GetInt(CurrentLevelNumber));
                PlayerPrefs.SetInt(CurrentLevelNumber, LevelNumber);
            }
            ShowLevel();
        }

        void ShowLevel()
        {
            level = levels[(Mathf.Max(1, LevelNumber) - 1) % levels.Length];
            for (int i = 0; i < levels.Length; i++)
            {
                levels[i].gameObject.SetActive(levels[i] == level);
            }
            for (int i = 0; i < level.movingSpikes.Length; i++)
            {
                level.movingSpikes[i].StarMoving();
            }
        }

        /// <summary>
        /// All targets collected: unlocks the next level. Level play ends the level; endless play
        /// ends the run, and the next play starts at the next level.
        /// </summary>
        public void LevelComplete()
        {
            levelCompleted = true;
            int next = Mathf.Min(CalculateRunningLevel() + 1, LevelManager.TOTAL_LEVEL);
            if (next > PlayerPrefs.GetInt(MaxLevelUnlocked))
            {
                PlayerPrefs.SetInt(MaxLevelUnlocked, next);
            }
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                LevelManager.LevelOver(true, 0);
            }
            else
            {
                PlayerPrefs.SetInt(CurrentLevelNumber, next);
                ManagerDotzy.GameOverEvent();
            }
        }
    }
}
