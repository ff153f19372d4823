/*
 * Tracks which level is being played and keeps level progress in PlayerPrefs, with most keys
 * prefixed by the active game mode's name. Level-button and replay events call LevelPlay, which
 * sets the current level state inside a fade callback. LevelOver or the pause-back handler later
 * clears the in-level flag and hands off to GameManager, and a successful non-challenge finish
 * unlocks the next level. Levels run Easy, then Medium, then Hard, each numbered from 1, and
 * GetNextLevelInfo defines that order for unlocking, playing next and counting. A level counts as
 * unlocked when its key exists, except Easy 1, which always counts as unlocked.
 */
using System;
using UnityEngine;

public static class LevelManager {
    public const int DEFAULT_LEVEL = 1;

    /// <summary>
    /// Handles the pause-back button. The isInLevel guard makes repeat presses after the level has
    /// ended do nothing. Unlike LevelOver, it leaves isLevelComplete untouched and unlocks nothing.
    /// In a challenge, it switches the play type to INFINITE and calls GameManager.LevelOver with a
    /// 0.5 second delay; otherwise it calls it with no delay.
    /// </summary>
    private static void EndLevelAndShowLevelSelectView()
    {
        if (!isInLevel)
        {
            return;
        }

        isInLevel = false;

        if (ChallengerManager.Instance.IsInChallenge)
        {
            ChallengerManager.Instance.ShowChallengeComplete();
            GameManager.SetGamePlayType(GAMEPLAY_TYPE.INFINITE);
            GameManager.LevelOver(0.5f, true, true);
        }
        else
        {
            GameManager.LevelOver(0f, true, false);
        }
    }

    /// <summary>
    /// Runs once, before the first access to any static member, so the three event subscriptions
    /// exist only after something has touched LevelManager.
    /// </summary>
    static LevelManager()
    {
        GameEvents.OnPauseBackButtonPressed += EndLevelAndShowLevelSelectView;
        GameEvents.OnLevelButtonPressed += LevelPlay;
        GameEvents.OnReplayLevelButtonPressed += LevelPlay;
    }

    private static bool isInLevel;
    private static bool isLevelComplete;

    private static int currentLevelNumber;
    private static LevelType currentLevelType;
    /// <summary>
    /// Set only by LevelPlay. LevelOver, PlayNextLevel and UnlockLevelAndPlay read it, so they
    /// require LevelPlay to have run first.
    /// </summary>
    private static LevelInfo currentLevelInfo;

    /// <summary>
    /// These keys are rebuilt from the active mode on every read, so switching modes points them at
    /// that mode's own records.
    /// </summary>
    private static string KEY_LEVEL_UNLOCK_CHECK_PREFIX { get { return GameModeManager.GetGameModeName() + "_level_"; } }
    private static string KEY_LAST_PLAYED_LEVEL_NUMBER { get { return GameModeManager.GetGameModeName() + "_last_played_level_number"; } }
    private static string KEY_LAST_PLAYED_LEVEL_TYPE { get { return GameModeManager.GetGameModeName() + "_last_played_level_type"; } }
    private static string KEY_LAST_UNLOCKED_LEVEL_NUMBER { get { return GameModeManager.GetGameModeName() + "_last_unlocked_level_number"; } }
    private static string KEY_LAST_UNLOCKED_LEVEL_TYPE { get { return GameModeManager.GetGameModeName() + "_last_unlocked_level_type"; } }

    private static bool isToUnlockAllLevels;

    /// <summary>
    /// Each suffix is appended to the mode's '_level_' prefix to record the highest unlocked number
    /// per type, giving a key such as the mode name, then '_level_key_last_unlocked_level_easy'.
    /// </summary>
    private static string KEY_LAST_UNLOCKED_LEVEL_EASY = "key_last_unlocked_level_easy";
    private static string KEY_LAST_UNLOCKED_LEVEL_MEDIUM = "key_last_unlocked_level_medium";
    private static string KEY_LAST_UNLOCKED_LEVEL_HARD = "key_last_unlocked_level_hard";

    public static bool IsInLevel { get { return isInLevel; } }
    public static bool IsLevelComplete { get { return isLevelComplete; } }

    /// <summary>
    /// True only while a level is running. CurrentLevelType on its own still returns the last
    /// level's type after that level ends.
    /// </summary>
    public static bool IsInEasyLevel { get { return IsInLevel && CurrentLevelType == LevelType.Easy; } }
    public static bool IsInMediumLevel { get { return IsInLevel && CurrentLevelType == LevelType.Medium; } }
    public static bool IsInHardLevel { get { return IsInLevel && CurrentLevelType == LevelType.Hard; } }

    public static int CurrentLevelNumber { get { return currentLevelNumber; } }
    public static LevelType CurrentLevelType { get { return currentLevelType; } }
    public static LevelInfo CurrentLevelInfo { get { return currentLevelInfo; } }

    /// <summary>
    /// Fetched from LevelStructureInfos on every read, not cached, so the counts follow the active
    /// mode.
    /// </summary>
    public static int TOTAL_LEVEL { get { return LevelStructureInfos.GetTotalLevel(); } }
    public static int TOTAL_EASY_LEVEL { get { return LevelStructureInfos.GetTotalEasyLevel(); } }
    public static int TOTAL_MEDIUM_LEVEL { get { return LevelStructureInfos.GetTotalMediumLevel(); } }
    public static int TOTAL_HARD_LEVEL { get { return LevelStructureInfos.GetTotalHardLevel(); } }

    private static string GetKey_LevelUnlockCheckPrefix(GameMode gameMode)
    {
        return GameModeManager.GetGameModeName(gameMode) + "_level_";
    }

    private static string GetKey_LevelUnlockCheckPrefixOfCurrentMode()
    {
        return GameModeManager.GetGameModeName() + "_level_";
    }

    public static bool IsToUnlockAllLevels
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Easy 1 is unlocked without any stored key. Every other level needs its unlock key for the
    /// active mode to exist, whatever value that key holds.
    /// </summary>
    public static bool IsLevelUnlocked(LevelInfo levelInfo)
    {
        if (IsDefaultLevel(levelInfo))
        {
            return true;
        }

        if (PlayerPrefs.HasKey(GetKeyForLevelUnlockCheck(levelInfo)))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same test, but against the given mode's keys instead of the active mode's.
    /// </summary>
    public static bool IsLevelUnlocked(GameMode gameMode, LevelInfo levelInfo)
    {
        if (IsDefaultLevel(levelInfo))
        {
            return true;
        }

        if (PlayerPrefs.HasKey(GetKeyForLevelUnlockCheckOfMode(gameMode, levelInfo)))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Triggered when Level Button is pressed.
    /// </summary>
    public static void LevelPlay(LevelInfo levelInfo)
    {
        // All state changes and the save happen inside the callback. Until Navigation.FadeInOut
        // invokes it, IsInLevel and the current level still describe the previous state.
        Navigation.FadeInOut(() =>
        {
            currentLevelNumber = levelInfo.levelNumber;
            currentLevelType = levelInfo.levelType;
            currentLevelInfo = levelInfo;
            isInLevel = true;
            isLevelComplete = false;

            // Recorded every time a level starts, including replays, so the last-played record is
            // not limited to progress.
            SaveLastPlayedLevel(levelInfo);

            GameManager.LevelPlay(levelInfo);
        });
    }

    public static void LevelOver(bool success, float sceneLoadDelay = 0.0f)
    {
        // isLevelComplete keeps this result after the level ends; LevelFailCounter reads it to
        // decide whether the run counts as a failure.
        isInLevel = false;
        isLevelComplete = success;

        // Challenge runs skip unlocking entirely.
        if (ChallengerManager.Instance.IsInChallenge)
        {
            ChallengerManager.Instance.ShowChallengeComplete();
            GameManager.SetGamePlayType(GAMEPLAY_TYPE.INFINITE);
            GameManager.LevelOver(sceneLoadDelay, false, true);
        }
        else
        {
            // Example with 10 Easy levels: finishing Easy 10 successfully unlocks Medium 1. After
            // the last Hard level, the next level is that same level, already unlocked, so nothing
            // changes.
            LevelInfo nextLevelInfo = GetNextLevelInfo(currentLevelInfo);

            if (success && !IsLevelUnlocked(nextLevelInfo))
            {
                UnlockLevel(nextLevelInfo);            
            }

            GameManager.LevelOver(sceneLoadDelay, false, false);
        }
    }

    public static void PlayNextLevel()
    {
        LevelInfo nextLevelInfo = GetNextLevelInfo(currentLevelInfo);

        // On the last Hard level, GetNextLevelInfo returns that level itself; once it is unlocked,
        // this shows level select instead of replaying. Any other level starts the next one
        // whether or not it is unlocked.
        if (IsLastLevel(currentLevelInfo) && IsLevelUnlocked(nextLevelInfo))
        {
            Navigation.FadeInOut(() =>
            {
                InternalViewManager.Instance.ShowLevelSelectUI();
            });
        }
        else
        {
            LevelPlay(nextLevelInfo);
        }
    }

    private static void UnlockLevel(LevelInfo levelInfo)
    {
        // IsLevelUnlocked checks only that the key exists, so the stored 1 is just a marker.
        PlayerPrefs.SetInt(GetKeyForLevelUnlockCheck(levelInfo), 1);
        // Moves the last-unlocked records to this level even when it is lower than the level they
        // held.
        SaveLastUnlockedLevelInfo(levelInfo);
    }

    public static int GetLastPlayedLevelNumber()
    {
        // Falls back to DEFAULT_LEVEL when nothing was saved for the active mode.
        int lastPlayedLevelNumber = DEFAULT_LEVEL;

        if (PlayerPrefs.HasKey(KEY_LAST_PLAYED_LEVEL_NUMBER))
        {
            lastPlayedLevelNumber = PlayerPrefs.GetInt(KEY_LAST_PLAYED_LEVEL_NUMBER);
        }

        return lastPlayedLevelNumber;
    }

    public static LevelType GetLastPlayedLevelType()
    {
        // There is no existence check here: a missing key reads as 0, which is cast to LevelType
        // as is.
        return (LevelType)PlayerPrefs.GetInt(KEY_LAST_PLAYED_LEVEL_TYPE);
    }

    private static void SaveLastPlayedLevel(LevelInfo levelInfo)
    {
        PlayerPrefs.SetInt(KEY_LAST_PLAYED_LEVEL_NUMBER, levelInfo.levelNumber);
        PlayerPrefs.SetInt(KEY_LAST_PLAYED_LEVEL_TYPE, (int)levelInfo.levelType);
    }

    public static int GetLastUnlockedLevelNumber()
    {
        int lastUnlockedLevelNumber = DEFAULT_LEVEL;

        if (PlayerPrefs.HasKey(KEY_LAST_UNLOCKED_LEVEL_NUMBER))
        {
            lastUnlockedLevelNumber = PlayerPrefs.GetInt(KEY_LAST_UNLOCKED_LEVEL_NUMBER);
        }

        return lastUnlockedLevelNumber;
    }

    public static LevelType GetLastUnlockedLevelType()
    {
        // Like the last-played type, a missing key reads as 0 and is cast unchecked.
        return (LevelType)PlayerPrefs.GetInt(KEY_LAST_UNLOCKED_LEVEL_TYPE);
    }

    private static void SaveLastUnlockedLevelInfo(LevelInfo levelInfo)
    {
        PlayerPrefs.SetInt(KEY_LAST_UNLOCKED_LEVEL_NUMBER, levelInfo.levelNumber);
        PlayerPrefs.SetInt(KEY_LAST_UNLOCKED_LEVEL_TYPE, (int)levelInfo.levelType);

        SaveLastUnlockedLevelOfLevelType(levelInfo.levelType, levelInfo.levelNumber);
    }

    /// <summary>
    /// Reads the per-type record for the active mode. Without a record, Easy reports DEFAULT_LEVEL,
    /// while Medium or Hard report -9999, so callers can tell a type with nothing unlocked apart
    /// from level 1.
    /// </summary>
    public static int GetLastUnlockedLevelOfLevelType(LevelType levelType)
    {
        string typeKeyPostfix = string.Empty;
        string keyPrefix = GetKey_LevelUnlockCheckPrefixOfCurrentMode();

        if (levelType == LevelType.Easy)
        {
            typeKeyPostfix = KEY_LAST_UNLOCKED_LEVEL_EASY;
        }
        else if (levelType == LevelType.Medium)
        {
            typeKeyPostfix = KEY_LAST_UNLOCKED_LEVEL_MEDIUM;
        }
        else if (levelType == LevelType.Hard)
        {
            typeKeyPostfix = KEY_LAST_UNLOCKED_LEVEL_HARD;
        }

        if (PlayerPrefs.HasKey(keyPrefix + typeKeyPostfix))
        {
            return PlayerPrefs.GetInt(keyPrefix + typeKeyPostfix);
        }
        else if (levelType.Equals(LevelType.Easy))
        {
            return DEFAULT_LEVEL;
        }
        else
        {
            return -9999;
        }
    }

    /// <summary>
    /// Per-type counterpart of the last-unlocked pair. A type outside Easy, Medium and Hard writes
    /// nothing.
    /// </summary>
    private static void SaveLastUnlockedLevelOfLevelType(LevelType levelType, int levelNumber)
    {
        string keyPrefix = GetKey_LevelUnlockCheckPrefixOfCurrentMode();

        if (levelType == LevelType.Easy)
        {
            PlayerPrefs.SetInt(keyPrefix + KEY_LAST_UNLOCKED_LEVEL_EASY, levelNumber);
        }
        else if (levelType == LevelType.Medium)
        {
            PlayerPrefs.SetInt(keyPrefix + KEY_LAST_UNLOCKED_LEVEL_MEDIUM, levelNumber);
        }
        else if (levelType == LevelType.Hard)
        {
            PlayerPrefs.SetInt(keyPrefix + KEY_LAST_UNLOCKED_LEVEL_HARD, levelNumber);
        }
    }

    /// <summary>
    /// Steps within a type until its last number, then moves to level 1 of the next type; the last
    /// Hard level maps to itself. Example with 10 Easy and 8 Medium levels: Easy 4 gives Easy 5,
    /// Easy 10 gives Medium 1, and Medium 8 gives Hard 1. Counts come from the active mode.
    /// </summary>
    public static LevelInfo GetNextLevelInfo(LevelInfo levelInfo)
    {
        LevelInfo nextLevelInfo = new LevelInfo();

        if (levelInfo.levelType == LevelType.Easy)
        {
            if (levelInfo.levelNumber == LevelStructureInfos.GetTotalEasyLevel())
            {
                nextLevelInfo.levelNumber = DEFAULT_LEVEL;
                nextLevelInfo.levelType = LevelType.Medium;
            }
            else
            {
                nextLevelInfo.levelNumber = levelInfo.levelNumber + 1;
                nextLevelInfo.levelType = LevelType.Easy;
            }
        }
        else if (levelInfo.levelType == LevelType.Medium)
        {
            if (levelInfo.levelNumber == LevelStructureInfos.GetTotalMediumLevel())
            {
                nextLevelInfo.levelNumber = DEFAULT_LEVEL;
                nextLevelInfo.levelType = LevelType.Hard;
            }
            else
            {
                nextLevelInfo.levelNumber = levelInfo.levelNumber + 1;
                nextLevelInfo.levelType = LevelType.Medium;
            }
        }
        else
        {
            if (levelInfo.levelNumber == LevelStructureInfos.GetTotalHardLevel())
            {
                nextLevelInfo.levelNumber = levelInfo.levelNumber;
                nextLevelInfo.levelType = LevelType.Hard;
            }
            else
            {
                nextLevelInfo.levelNumber = levelInfo.levelNumber + 1;
                nextLevelInfo.levelType = LevelType.Hard;
            }
        }

        return nextLevelInfo;
    }

    private static bool IsDefaultLevel(LevelInfo levelInfo)
    {
        if (levelInfo.levelType == LevelType.Easy && levelInfo.levelNumber == DEFAULT_LEVEL)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only the final Hard level counts as last; the ends of Easy and Medium do not.
    /// </summary>
    private static bool IsLastLevel(LevelInfo levelInfo)
    {
        if (levelInfo.levelType == LevelType.Hard && levelInfo.levelNumber == LevelStructureInfos.GetTotalHardLevel())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Unlocks the next level unconditionally, then starts it, so it rewrites the last-unlocked
    /// records even if that level was already unlocked.
    /// </summary>
    public static void UnlockLevelAndPlay()
    {
        LevelInfo nextLevelInfo = GetNextLevelInfo(currentLevelInfo);

        UnlockLevel(nextLevelInfo);

        LevelPlay(nextLevelInfo);
    }

    /// <summary>
    /// The key is the mode name, '_level_', then the type name and number with no separator; for
    /// example, Medium 4 appends 'Medium4'.
    /// </summary>
    private static string GetKeyForLevelUnlockCheck(LevelInfo levelInfo)
    {
        return GetKey_LevelUnlockCheckPrefixOfCurrentMode()
            + levelInfo.levelType.ToString()
            + levelInfo.levelNumber.ToString();
    }

    private static string GetKeyForLevelUnlockCheckOfMode(GameMode gameMode, LevelInfo levelInfo)
    {
        return GetKey_LevelUnlockCheckPrefix(gameMode)
            + levelInfo.levelType.ToString()
            + levelInfo.levelNumber.ToString();
    }

    /// <summary>
    /// Counts by testing each level's unlock key for the active mode, not by reading the
    /// last-unlocked records.
    /// </summary>
    public static int GetTotalUnlockedLevel()
    {
        return GetUnlockedLevel(LevelType.Easy)
            + GetUnlockedLevel(LevelType.Medium)
            + GetUnlockedLevel(LevelType.Hard);
    }

    /// <summary>
    /// Walks from level 1 to the type's total through GetNextLevelInfo. With exactly that many
    /// steps, the walk never checks a level of the next type; for example, 3 Easy levels checks
    /// Easy 1, 2 and 3.
    /// </summary>
    private static int GetUnlockedLevel(LevelType levelType)
    {
        int totalLevel = 0;
        int totalUnlockedLevel = 0;

        LevelInfo levelInfo = new LevelInfo();
        levelInfo.levelNumber = DEFAULT_LEVEL;

        if (levelType == LevelType.Easy)
        {
            totalLevel = LevelStructureInfos.GetTotalEasyLevel();
            levelInfo.levelType = LevelType.Easy;
        }
        else if (levelType == LevelType.Medium)
        {
            totalLevel = LevelStructureInfos.GetTotalMediumLevel();
            levelInfo.levelType = LevelType.Medium;
        }
        else
        {
            totalLevel = LevelStructureInfos.GetTotalHardLevel();
            levelInfo.levelType = LevelType.Hard;
        }

        for (int i = 0; i < totalLevel; i++)
        {
            if (IsLevelUnlocked(levelInfo))
            {
                totalUnlockedLevel++;
            }

            levelInfo = GetNextLevelInfo(levelInfo);
        }

        return totalUnlockedLevel;
    }

    /// <summary>
    /// Counts as GetUnlockedLevel does, but it reads counts and unlock keys for the given mode
    /// instead of the active one.
    /// </summary>
    public static int GetUnlockedLevels(GameMode gameMode, LevelType levelType)
    {
        int totalLevel = 0;
        int totalUnlockedLevel = 0;

        LevelInfo levelInfo = new LevelInfo();
        levelInfo.levelNumber = DEFAULT_LEVEL;

        if (levelType == LevelType.Easy)
        {
            totalLevel = LevelStructureInfos.GetTotalEasyLevelsOfMode(gameMode);
            levelInfo.levelType = LevelType.Easy;
        }
        else if (levelType == LevelType.Medium)
        {
            totalLevel = LevelStructureInfos.GetTotalMediumLevelsOfMode(gameMode);
            levelInfo.levelType = LevelType.Medium;
        }
        else
        {
            totalLevel = LevelStructureInfos.GetTotalHardLevelsOfMode(gameMode);
            levelInfo.levelType = LevelType.Hard;
        }

        // Checks numbers DEFAULT_LEVEL through the given mode's total for this type, all within
        // the given type.
        for (int i = 0; i < totalLevel; i++)
        {
            if (IsLevelUnlocked(gameMode, levelInfo))
            {
                totalUnlockedLevel++;
            }

            // GetNextLevelInfo follows the active mode's counts, so the walk steps the number
            // itself and stays in the given mode's type.
            levelInfo.levelNumber++;
        }

        return totalUnlockedLevel;
    }
}
