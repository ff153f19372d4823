/*
 * Stores the selected game mode in PlayerPrefs so it survives scene loads and restarts.
 * DROPPLE_GAME_MODE falls back to DEFAULTMODE, never assigned here and so the enum's zero value,
 * while GetGameMode relies on GetInt returning 0 for a missing key.
 */
using UnityEngine;

namespace Dropple
{
    public class DroppleGameModeManager
    {
        private static DroppleGameMode DEFAULTMODE;

        public static DroppleGameMode DROPPLE_GAME_MODE
        {
            get
            {
                return (PlayerPrefs.HasKey(DROPPLE_LAST_SELECTED_MODE) == true)
                    ? (DroppleGameMode)PlayerPrefs.GetInt(DROPPLE_LAST_SELECTED_MODE)
                    : DEFAULTMODE;
            }
        }

        public const string DROPPLE_LAST_SELECTED_MODE = "last_selected_dropple_mode";

        public static void SetGameMode(DroppleGameMode droppleGameMode)
        {
            PlayerPrefs.SetInt(DROPPLE_LAST_SELECTED_MODE, (int)droppleGameMode);
        }

        public static DroppleGameMode GetGameMode()
        {
            return (DroppleGameMode)PlayerPrefs.GetInt(DROPPLE_LAST_SELECTED_MODE);
        }
    }
}
