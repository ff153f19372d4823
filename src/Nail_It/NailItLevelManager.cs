using System;
using UnityEngine;

namespace Nail_It
{
    /// <summary>
    /// Level tables per level type; at level start it sets the countdown of pins still to strike
    /// and shows it in place of the score.
    /// </summary>
    public class NailItLevelManager : MonoBehaviour
    {
        public static NailItLevelManager instance;

        public NailItLevel[] easyLevels;
        public NailItLevel[] mediumLevels;
        public NailItLevel[] hardLevels;

        /// <summary>
        /// The current level type's table; level numbers restart at 1 in each type.
        /// </summary>
        public NailItLevel[] levelProperties
        {
            get
            {
                switch (LevelManager.CurrentLevelType)
                {
                    case LevelType.Medium: return mediumLevels;
                    case LevelType.Hard: return hardLevels;
                    default: return easyLevels;
                }
            }
        }

        void Awake()
        {
            instance = this;
        }

        void OnEnable()
        {
            GameEvents.OnLevelStart += LevelStart;
        }

        void OnDisable()
        {
            GameEvents.OnLevelStart -= LevelStart;
        }

        void LevelStart(LevelInfo levelInfo)
        {
            NailItHammer.levelScore = levelProperties[levelInfo.levelNumber - 1].score;
            GameScoreInfo info = InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>();
            info.isToDisableScoreAutoUpdate = true;
            info.score.text = NailItHammer.levelScore.ToString();
        }
    }

    /// <summary>
    /// One level: the variant played and the total score that completes it.
    /// </summary>
    [Serializable]
    public class NailItLevel
    {
        public FinalGameMode gameMode;
        public int score;
    }
}
