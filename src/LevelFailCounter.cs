/*
 * Keeps a per-level failure tally in PlayerPrefs, keyed by mode name, level type and number. The
 * game-over handler increments it for each unfinished level, and GetLevelFailCount reads it back.
 */
using UnityEngine;

public class LevelFailCounter {

	/// <summary>
	/// A static constructor runs only on first use of the class, so the handler is attached only
	/// after some static member here has been touched.
	/// </summary>
	static LevelFailCounter () {
		GameEvents.OnGameOver += SaveLevelFailInfo;   
	}

	private static void SaveLevelFailInfo () {
		if (GameManager.GamePlayType != GAMEPLAY_TYPE.LEVEL) {
			return;
		}

		// Reads the completion flag that LevelManager.LevelOver sets; LevelPlay resets it to
		// false.
		if (LevelManager.IsLevelComplete) {
			return;
		}

		LevelInfo levelInfo = LevelManager.CurrentLevelInfo;
		// GetInt yields 0 for a missing key, so the first failure stores 1.
		int failCount = PlayerPrefs.GetInt (GetLevelFailKey (levelInfo));
		failCount++;

		PlayerPrefs.SetInt (GetLevelFailKey (levelInfo), failCount);
	}

	private static string GetLevelFailKey (LevelInfo levelInfo) {
		return "key_level_failed_count_" 
		+ GameModeManager.GetGameModeName () 
		+ levelInfo.levelType.ToString () 
		+ levelInfo.levelNumber.ToString ();
	}

	public static int GetLevelFailCount (LevelInfo levelInfo) {
		return PlayerPrefs.GetInt (GetLevelFailKey (levelInfo));
	}
}
