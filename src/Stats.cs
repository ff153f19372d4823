using UnityEngine;

/// <summary>
/// Play statistics kept in PlayerPrefs: games played and time spent per game mode for infinite
/// play, and plays, successes and time per level. Level failures are counted by
/// LevelFailCounter.
/// </summary>
public static class Stats
{
    /// <summary>
    /// Mode keys are the mode name plus these postfixes, like LevelManager's keys; level keys are
    /// the level prefix plus the same postfixes.
    /// </summary>
    private const string KEY_GAMES_PLAYED = "_key_games_played";
    private const string KEY_TIME_SPENT = "_key_time_spent";
    private const string KEY_TIME_SPENT_IN_ALL_LEVELS = "_key_time_spent_in_all_levels";
    private const string KEY_TUTORIAL_SHOWN = "_key_tutorial_shown";
    private const string KEY_LEVEL_PLAY_COUNT = "key_level_play_count";
    private const string KEY_LEVEL_SUCCEEDED_COUNT = "key_level_succeeded_count";
    private const string KEY_LEVEL_TIME_SPENT = "key_level_time_spent";

    public static void UpdateGamePlayStats(int score, int ruby, float secondsPlayed)
    {
        string mode = GameModeManager.GetGameModeName();

        PlayerPrefs.SetInt(mode + KEY_GAMES_PLAYED, GetGamePlayed() + 1);
        PlayerPrefs.SetFloat(mode + KEY_TIME_SPENT, PlayerPrefs.GetFloat(mode + KEY_TIME_SPENT) + secondsPlayed);
    }

    /// <summary>
    /// Runs after LevelManager has set IsLevelComplete, so a completed level counts as a success.
    /// </summary>
    public static void UpdateLevelPlayStats(LevelInfo levelInfo, float secondsPlayed)
    {
        string key = GetKeyForLevelBasedDataSavingAndAnalytics(levelInfo);
        string mode = GameModeManager.GetGameModeName();

        PlayerPrefs.SetInt(key + KEY_LEVEL_PLAY_COUNT, GetLevelPlayCount(levelInfo) + 1);
        if (LevelManager.IsLevelComplete)
        {
            PlayerPrefs.SetInt(key + KEY_LEVEL_SUCCEEDED_COUNT, GetSucceededCountInLevel(levelInfo) + 1);
        }
        PlayerPrefs.SetFloat(key + KEY_LEVEL_TIME_SPENT, PlayerPrefs.GetFloat(key + KEY_LEVEL_TIME_SPENT) + secondsPlayed);
        PlayerPrefs.SetFloat(mode + KEY_TIME_SPENT_IN_ALL_LEVELS, PlayerPrefs.GetFloat(mode + KEY_TIME_SPENT_IN_ALL_LEVELS) + secondsPlayed);
    }

    /// <summary>
    /// The best score is the high score ScoreManager saves.
    /// </summary>
    public static int GetBestScore()
    {
        return ScoreManager.GetHighScore();
    }

    public static int GetBestScore(GameMode gameMode)
    {
        return ScoreManager.GetHighScore(gameMode);
    }

    /// <summary>
    /// The last run's score, which ScoreManager saves at game over for the revival.
    /// </summary>
    public static int GetLastGamePlayScore()
    {
        return ScoreManager.GetLastScore();
    }

    /// <summary>
    /// True once per mode: both callers start the tutorial on a true answer, so the answer is
    /// saved as given and the next play of the mode goes straight to the game.
    /// </summary>
    public static bool IsToShowTutorial()
    {
        string key = GameModeManager.GetGameModeName() + KEY_TUTORIAL_SHOWN;
        if (PlayerPrefs.HasKey(key))
        {
            return false;
        }

        PlayerPrefs.SetInt(key, 1);
        return true;
    }

    public static int GetGamePlayed()
    {
        return PlayerPrefs.GetInt(GameModeManager.GetGameModeName() + KEY_GAMES_PLAYED);
    }

    /// <summary>
    /// Whole seconds of infinite play in the current mode.
    /// </summary>
    public static int GetTimeSpent()
    {
        return (int)PlayerPrefs.GetFloat(GameModeManager.GetGameModeName() + KEY_TIME_SPENT);
    }

    public static int GetTimeSpentInLevel(LevelInfo levelInfo)
    {
        return (int)PlayerPrefs.GetFloat(GetKeyForLevelBasedDataSavingAndAnalytics(levelInfo) + KEY_LEVEL_TIME_SPENT);
    }

    public static int GetTotalTimePlayedInAllLevelsOfGameMode()
    {
        return (int)PlayerPrefs.GetFloat(GameModeManager.GetGameModeName() + KEY_TIME_SPENT_IN_ALL_LEVELS);
    }

    /// <summary>
    /// Example: mode "dotzy", Easy level 3 gives "dotzy_Easy3_".
    /// </summary>
    public static string GetKeyForLevelBasedDataSavingAndAnalytics(LevelInfo levelInfo)
    {
        return GameModeManager.GetGameModeName() + "_" + levelInfo.levelType.ToString() + levelInfo.levelNumber.ToString() + "_";
    }

    public static int GetSucceededCountInLevel(LevelInfo levelInfo)
    {
        return PlayerPrefs.GetInt(GetKeyForLevelBasedDataSavingAndAnalytics(levelInfo) + KEY_LEVEL_SUCCEEDED_COUNT);
    }

    public static int GetFailCountInLevel(LevelInfo levelInfo)
    {
        return LevelFailCounter.GetLevelFailCount(levelInfo);
    }

    public static int GetLevelPlayCount(LevelInfo levelInfo)
    {
        return PlayerPrefs.GetInt(GetKeyForLevelBasedDataSavingAndAnalytics(levelInfo) + KEY_LEVEL_PLAY_COUNT);
    }
}
