namespace Nail_It
{
    /// <summary>
    /// The variant being played: TIME in a bonus round, the level's own mode in a level, DEFAULT
    /// otherwise.
    /// </summary>
    public static class NailItGameModeManager
    {
        public static FinalGameMode GetFinalMode()
        {
            if (NailItManager.IsInBonusRound)
            {
                return FinalGameMode.TIME;
            }
            if (LevelManager.IsInLevel && NailItLevelManager.instance != null)
            {
                return NailItLevelManager.instance.levelProperties[LevelManager.CurrentLevelNumber - 1].gameMode;
            }
            return FinalGameMode.DEFAULT;
        }

        public static bool IsFinalMode(FinalGameMode mode)
        {
            return GetFinalMode() == mode;
        }

        /// <summary>
        /// The item the board carries: bottles, bulbs, or pins (CLASSIC) for every other mode.
        /// </summary>
        public static GameModeNailIt GetGameMode()
        {
            switch (GetFinalMode())
            {
                case FinalGameMode.BOTTLE: return GameModeNailIt.BOTTLE;
                case FinalGameMode.BULB: return GameModeNailIt.BULB;
                default: return GameModeNailIt.CLASSIC;
            }
        }
    }
}
