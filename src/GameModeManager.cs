/*
 * Stores the selected game mode in PlayerPrefs as an int and turns modes into strings for code,
 * art and on-screen display. CURRENT_GAME_MODE reads the stored value on every access, so a
 * SaveGameMode call is seen at once by every later reader. SaveGameMode also raises
 * GameEvents.OnGameModeSwitched after writing. TotalGameModes counts the enum's names once and
 * caches the count. The name helpers come in pairs with identical logic: one uses the current mode
 * and one takes a mode argument.
 */
using System;
using UnityEngine;

public class GameModeManager
{
    /// <summary>
    /// Changing this key leaves earlier saved selections unread, so players fall back to
    /// DEFAULT_MODE.
    /// </summary>
    private const string KEY_CURRENT_GAME_MODE = "key_current_game_mode";
    private static GameMode DEFAULT_MODE = GameMode.DUCKLING; // default first game mode
    private static int _totalGameModes;

    public static GameMode CURRENT_GAME_MODE
    {
        // The stored int is cast straight back to GameMode. Reordering or renumbering the enum
        // members therefore changes which mode a saved value means, and nothing checks that the
        // value is a defined member.
        get { return (GameMode)(PlayerPrefs.HasKey(KEY_CURRENT_GAME_MODE) ? PlayerPrefs.GetInt(KEY_CURRENT_GAME_MODE) : (int)DEFAULT_MODE); }
    }
    public static int TotalGameModes
    {
        get
        {
            // Zero means the count has not been computed yet. Enum.GetNames counts names, so two
            // members sharing one value are both counted.
            if (_totalGameModes == 0)
            {
                _totalGameModes = Enum.GetNames(typeof(GameMode)).Length; 
            }
            return _totalGameModes;
        }

    }

    public static void SaveGameMode(GameMode gameMode)
    {
        // The write happens before the event is raised, so handlers that read CURRENT_GAME_MODE
        // already see the new mode.
        PlayerPrefs.SetInt(KEY_CURRENT_GAME_MODE, (int)gameMode);
        GameEvents.OnGameModeSwitched();
    }

    // current game mode name
    public static string GetGameModeName()
    {
        // we use this information for script and art, it should be static strings.
        return CURRENT_GAME_MODE.ToString().ToLower();
    }

    /// <summary>
    /// Lower-cases the enum member name, so NAIL_IT gives "nail_it" and the underscore stays.
    /// </summary>
    public static string GetGameModeName(GameMode gameMode)
    {
        // we use this information for script and art, it should be static strings.
        return gameMode.ToString().ToLower();
    }

    /// <summary>
    /// Looks up the mode's localized name through Localize. Only DUCKLING, DOTZY, DROPPLE,
    /// DEGREE360, NAIL_IT, STAIRWAY and QUBELY have cases; any other mode returns an empty string.
    /// </summary>
    public static string GetGameModeNameForView(bool isUpper = false)
    {
        string gameModeName = string.Empty;
        switch (CURRENT_GAME_MODE)
        {
            case GameMode.DUCKLING:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.duckling));
                break;
            case GameMode.DOTZY:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.dotzy));
                break;
            case GameMode.DROPPLE:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.dropple));
                break; 
            case GameMode.DEGREE360:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.degree_360));
                break;
            case GameMode.NAIL_IT:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.nail_it));
                break;
            case GameMode.STAIRWAY:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.stairway));
                break;
            case GameMode.QUBELY:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.qubely));
                break;
        }

        // Case is forced after the lookup, so the localized text's own casing is dropped. ToUpper
        // and ToLower follow the current culture.
        if (isUpper)
        {
            gameModeName = gameModeName.ToUpper();
        }
        else
        {
            gameModeName = gameModeName.ToLower();
        }

        return gameModeName;
    }

    /// <summary>
    /// Same lookup and casing as the overload above, but for the given mode instead of the saved
    /// one.
    /// </summary>
    public static string GetGameModeNameForView(GameMode gameMode, bool isUpper = false)
    {
        string gameModeName = string.Empty;
        switch (gameMode)
        {
            case GameMode.DUCKLING:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.duckling));
                break;
            case GameMode.DOTZY:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.dotzy));
                break;
            case GameMode.DROPPLE:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.dropple));
                break;
            case GameMode.DEGREE360:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.degree_360));
                break;
            case GameMode.NAIL_IT:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.nail_it));
                break;
            case GameMode.STAIRWAY:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.stairway));
                break;
            case GameMode.QUBELY:
                gameModeName = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.qubely));
                break;
        }

        if (isUpper)
        {
            gameModeName = gameModeName.ToUpper();
        }
        else
        {
            gameModeName = gameModeName.ToLower();
        }

        return gameModeName;
    }
}
