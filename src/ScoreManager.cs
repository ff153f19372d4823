/*
 * Keeps the run's score in a static field and checks it against the current mode's saved high
 * score as it grows. UpdateScore raises OnHighScoreAchieved once per run, the first time the score
 * passes the stored value, and raises OnScoreIncreased on every call. SetScore resets both the
 * score and that flag. High and last scores are written only by the Save methods, and all reads
 * and writes pick their PlayerPrefs key through the two mode switches.
 */
using UnityEngine;

/// <summary>
/// Score of the current run, with the high and last scores of each game mode kept in PlayerPrefs
/// under the CONSTANT.KEY_HS_ and KEY_LS_ keys.
/// </summary>
public static class ScoreManager
{
    private static int score;
    public static int Score { get { return score; } }

    /// <summary>
    /// Set the first time a run passes the saved high score; cleared when a run starts.
    /// </summary>
    public static bool isHighScoreAchived;

    public static void SetScore(int _score)
    {
        score = _score;
        isHighScoreAchived = false;
    }

    public static void UpdateScore(int amount = 1)
    {
        score += amount;

        // The stored high score is not updated during the run, so the check fires once. For
        // example, with a stored 10, reaching 11 raises the event and reaching 12 does not,
        // because the flag is already set.
        if (!isHighScoreAchived && score > GetHighScore())
        {
            isHighScoreAchived = true;
            GameEvents.OnHighScoreAchieved();
        }

        GameEvents.OnScoreIncreased();
    }

    /// <summary>
    /// Adds any amount, zero too, and raises OnScoreIncreased so the score views refresh.
    /// </summary>
    public static void CustomUpdateScore(int amount)
    {
        score += amount;
        GameEvents.OnScoreIncreased();
    }

    /// <summary>
    /// These read a fixed mode, whatever GameModeManager's current mode is.
    /// </summary>
    public static int HighScoreStairway { get { return GetHighScore(GameMode.STAIRWAY); } }

    public static int HighScoreSwingDwing { get { return GetHighScore(GameMode.SWING_DWING); } }

    public static int GetHighScore()
    {
        // The mode is read at call time, so changing the mode between play and saving changes
        // which key is used.
        return GetHighScore(GameModeManager.CURRENT_GAME_MODE);
    }

    public static int GetHighScore(GameMode gameMode)
    {
        // PlayerPrefs.GetInt returns 0 for a key never saved, so a mode's first positive score
        // beats it.
        return PlayerPrefs.GetInt(GetHighScoreKey(gameMode));
    }

    public static void SaveHighScore()
    {
        // Only a strictly higher score is written; an equal score leaves the key unchanged.
        if (score > GetHighScore())
        {
            PlayerPrefs.SetInt(GetHighScoreKey(GameModeManager.CURRENT_GAME_MODE), score);
        }
    }

    public static int GetLastScore()
    {
        return PlayerPrefs.GetInt(GetLastScoreKey(GameModeManager.CURRENT_GAME_MODE));
    }

    public static void SaveLastScore()
    {
        // Overwritten on every call, a score of zero included.
        PlayerPrefs.SetInt(GetLastScoreKey(GameModeManager.CURRENT_GAME_MODE), score);
    }

    private static string GetHighScoreKey(GameMode gameMode)
    {
        switch (gameMode)
        {
            case GameMode.DOTZY: return CONSTANT.KEY_HS_DOTZY;
            case GameMode.DROPPLE: return CONSTANT.KEY_HS_DROPPLE;
            case GameMode.DEGREE360: return CONSTANT.KEY_HS_DEGREE360;
            case GameMode.NAIL_IT: return CONSTANT.KEY_HS_NAIT_IT;
            case GameMode.STAIRWAY: return CONSTANT.KEY_HS_STAIRWAY;
            case GameMode.QUBELY: return CONSTANT.KEY_HS_QUBELY;
            case GameMode.RINGLE: return CONSTANT.KEY_HS_RINGLE;
            case GameMode.MAD_HEAD: return CONSTANT.KEY_HS_MAD_HEAD;
            case GameMode.TUNNEL: return CONSTANT.KEY_HS_TUNNEL;
            case GameMode.DUCKLING: return CONSTANT.KEY_HS_DUCKLING;
            case GameMode.BUMBLE_UP: return CONSTANT.KEY_HS_BUMBLE_UP;
            case GameMode.TICKY_TAP: return CONSTANT.KEY_HS_TICKY_TAP;
            // Every mode without its own case, SWING_DWING among them, uses the Swing Dwing key.
            default: return CONSTANT.KEY_HS_SWING_DWING;
        }
    }

    private static string GetLastScoreKey(GameMode gameMode)
    {
        switch (gameMode)
        {
            case GameMode.DOTZY: return CONSTANT.KEY_LS_DOTZY;
            case GameMode.DROPPLE: return CONSTANT.KEY_LS_DROPPLE;
            case GameMode.DEGREE360: return CONSTANT.KEY_LS_DEGREE360;
            case GameMode.NAIL_IT: return CONSTANT.KEY_LS_NAIL_IT;
            case GameMode.STAIRWAY: return CONSTANT.KEY_LS_STAIRWAY;
            case GameMode.QUBELY: return CONSTANT.KEY_LS_QUBELY;
            case GameMode.RINGLE: return CONSTANT.KEY_LS_RINGLE;
            case GameMode.MAD_HEAD: return CONSTANT.KEY_LS_MAD_HEAD;
            case GameMode.TUNNEL: return CONSTANT.KEY_LS_TUNNEL;
            case GameMode.DUCKLING: return CONSTANT.KEY_LS_DUCKLING;
            case GameMode.BUMBLE_UP: return CONSTANT.KEY_LS_BUMBLE_UP;
            case GameMode.TICKY_TAP: return CONSTANT.KEY_LS_TICKY_TAP;
            // As in GetHighScoreKey, any unlisted mode shares the Swing Dwing key.
            default: return CONSTANT.KEY_LS_SWING_DWING;
        }
    }
}
