/*
 * Fixed level counts per game mode, split into easy, medium and hard, with a switch-based lookup
 * for each count. The parameterless getters read GameModeManager.CURRENT_GAME_MODE at call time,
 * while the OfMode variants take the mode as an argument, so both give the same number for the
 * same mode. Every switch covers the same twelve modes. Any other value, such as TUNNEL, falls
 * through to -999, which callers must treat as no data rather than a count. GetLevelName maps only
 * the difficulty to an upper-case label.
 */
using UnityEngine;
 
/// <summary>
/// Value type holding one mode's counts. In every entry here totalLevel equals the sum of the three
/// difficulty counts, but nothing enforces it.
/// </summary>
public struct LevelStructure
{
	public int totalLevel;
	public int totalEasyLevel;
	public int totalMediumLevel;
	public int totalHardLevel;

	/// <summary>
	/// Arguments are taken in the order total, easy, medium, hard, and since all are ints, swapping
	/// two of them mislabels counts without any error.
	/// </summary>
	public LevelStructure(int _totalLevel, int _totalEasyLevel, int _totalMediumLevel, int _totalHardLevel)
	{
		totalLevel = _totalLevel;
		totalEasyLevel = _totalEasyLevel;
		totalMediumLevel = _totalMediumLevel;
		totalHardLevel = _totalHardLevel;
	}
}

//This Script containts the info of Total Level count you have for all game mode
public class LevelStructureInfos
{
	/// <summary>
	/// Order matches the constructor: 36 in total, as 12 easy, 12 medium and 12 hard.
	/// </summary>
	static LevelStructure ducklingLevelStructure = new LevelStructure(36, 12, 12, 12);
	/// <summary>
	/// The only uneven entry: 40 levels, as 12 easy, 12 medium and 16 hard, so this mode's hard
	/// tier has four more levels than any other.
	/// </summary>
	static LevelStructure dotzyLevelStructure = new LevelStructure(40, 12, 12, 16);
	/// <summary>
	/// These fields are static and not readonly, so assigning to one changes every later lookup for
	/// that mode for the rest of the run.
	/// </summary>
	static LevelStructure stairwayLevelStructure = new LevelStructure(36, 12, 12, 12);
	static LevelStructure degree360LevelStructure = new LevelStructure(36, 12, 12, 12);
	static LevelStructure nailitLevelStructure = new LevelStructure(36, 12, 12, 12);
	static LevelStructure qubelyLevelStructure = new LevelStructure(36, 12, 12, 12);
	static LevelStructure droppleLevelStructure = new LevelStructure(36, 12, 12, 12);
	static LevelStructure ringleLevelStructure = new LevelStructure(36, 12, 12, 12);
	static LevelStructure madheadLevelStructure = new LevelStructure(36, 12, 12, 12);
	static LevelStructure tickytapLevelStructure = new LevelStructure(36, 12, 12, 12);
	static LevelStructure swingdwingLevelStructure = new LevelStructure(36, 12, 12, 12);
	static LevelStructure bumbleupLevelStructure = new LevelStructure(36, 12, 12, 12);


	/// <summary>
	/// Returns the overall count for the current mode, for example 40 for DOTZY and 36 for each
	/// other listed mode.
	/// </summary>
	public static int GetTotalLevel()
	{
		// Reads the static current mode on each call, so the result follows mode changes without
		// any caching.
		switch (GameModeManager.CURRENT_GAME_MODE)
		{
			case GameMode.DUCKLING:
				return ducklingLevelStructure.totalLevel;
			case GameMode.DOTZY:
				return dotzyLevelStructure.totalLevel;
			case GameMode.STAIRWAY:
				return stairwayLevelStructure.totalLevel;
			case GameMode.DEGREE360:
				return degree360LevelStructure.totalLevel;
			case GameMode.NAIL_IT:
				return nailitLevelStructure.totalLevel;
			case GameMode.QUBELY:
				return qubelyLevelStructure.totalLevel;
			case GameMode.DROPPLE:
				return droppleLevelStructure.totalLevel;
			case GameMode.RINGLE:
				return ringleLevelStructure.totalLevel;
			case GameMode.MAD_HEAD:
				return madheadLevelStructure.totalLevel;
			case GameMode.TICKY_TAP:
				return tickytapLevelStructure.totalLevel;
			case GameMode.SWING_DWING:
				return swingdwingLevelStructure.totalLevel;
			case GameMode.BUMBLE_UP:
				return bumbleupLevelStructure.totalLevel;
		}
		// Sentinel for modes without an entry, such as TUNNEL; being negative, it can't be
		// confused with a real count.
		return -999;
	}


	/// <summary>
	/// Maps Easy, Medium and Hard to upper-case labels; any other LevelType value returns an empty
	/// string.
	/// </summary>
	public static string GetLevelName(GameMode mode,LevelType levelType) 
	{
		string name = string.Empty;
		switch (levelType)
		{
			case LevelType.Easy:
				name = "EASY";
				break;
			case LevelType.Medium:
				name = "MEDIUM";
				break;
			case LevelType.Hard:
				name = "HARD";
				break;
		}
		return name;
	}

	/// <summary>
	/// Easy count for the current mode: 12 for every listed mode, including DOTZY.
	/// </summary>
	public static int GetTotalEasyLevel()
	{
		switch (GameModeManager.CURRENT_GAME_MODE)
		{
			case GameMode.DUCKLING:
				return ducklingLevelStructure.totalEasyLevel;
			case GameMode.DOTZY:
				return dotzyLevelStructure.totalEasyLevel;
			case GameMode.STAIRWAY:
				return stairwayLevelStructure.totalEasyLevel;
			case GameMode.DEGREE360:
				return degree360LevelStructure.totalEasyLevel;
			case GameMode.NAIL_IT:
				return nailitLevelStructure.totalEasyLevel;
			case GameMode.QUBELY:
				return qubelyLevelStructure.totalEasyLevel;
			case GameMode.DROPPLE:
				return droppleLevelStructure.totalEasyLevel;
			case GameMode.RINGLE:
				return ringleLevelStructure.totalEasyLevel;
			case GameMode.MAD_HEAD:
				return madheadLevelStructure.totalEasyLevel;
			case GameMode.TICKY_TAP:
				return tickytapLevelStructure.totalEasyLevel;
			case GameMode.SWING_DWING:
				return swingdwingLevelStructure.totalEasyLevel;
			case GameMode.BUMBLE_UP:
				return bumbleupLevelStructure.totalEasyLevel;
		}
		// Modes without an entry get -999, not 0.
		return -999;
	}

	/// <summary>
	/// Medium count for the current mode, also 12 for each listed mode.
	/// </summary>
	public static int GetTotalMediumLevel()
	{
		switch (GameModeManager.CURRENT_GAME_MODE)
		{
			case GameMode.DUCKLING:
				return ducklingLevelStructure.totalMediumLevel;
			case GameMode.DOTZY:
				return dotzyLevelStructure.totalMediumLevel;
			case GameMode.STAIRWAY:
				return stairwayLevelStructure.totalMediumLevel;
			case GameMode.DEGREE360:
				return degree360LevelStructure.totalMediumLevel;
			case GameMode.NAIL_IT:
				return nailitLevelStructure.totalMediumLevel;
			case GameMode.QUBELY:
				return qubelyLevelStructure.totalMediumLevel;
			case GameMode.DROPPLE:
				return droppleLevelStructure.totalMediumLevel;
			case GameMode.RINGLE:
				return ringleLevelStructure.totalMediumLevel;
			case GameMode.MAD_HEAD:
				return madheadLevelStructure.totalMediumLevel;
			case GameMode.TICKY_TAP:
				return tickytapLevelStructure.totalMediumLevel;
			case GameMode.SWING_DWING:
				return swingdwingLevelStructure.totalMediumLevel;
			case GameMode.BUMBLE_UP:
				return bumbleupLevelStructure.totalMediumLevel;
		}
		return -999;
	}

	/// <summary>
	/// Hard count for the current mode; this is where DOTZY differs, returning 16 instead of 12.
	/// </summary>
	public static int GetTotalHardLevel()
	{
		switch (GameModeManager.CURRENT_GAME_MODE)
		{
			case GameMode.DUCKLING:
				return ducklingLevelStructure.totalHardLevel;
			case GameMode.DOTZY:
				return dotzyLevelStructure.totalHardLevel;
			case GameMode.STAIRWAY:
				return stairwayLevelStructure.totalHardLevel;
			case GameMode.DEGREE360:
				return degree360LevelStructure.totalHardLevel;
			case GameMode.NAIL_IT:
				return nailitLevelStructure.totalHardLevel;
			case GameMode.QUBELY:
				return qubelyLevelStructure.totalHardLevel;
			case GameMode.DROPPLE:
				return droppleLevelStructure.totalHardLevel;
			case GameMode.RINGLE:
				return ringleLevelStructure.totalHardLevel;
			case GameMode.MAD_HEAD:
				return madheadLevelStructure.totalHardLevel;
			case GameMode.TICKY_TAP:
				return tickytapLevelStructure.totalHardLevel;
			case GameMode.SWING_DWING:
				return swingdwingLevelStructure.totalHardLevel;
			case GameMode.BUMBLE_UP:
				return bumbleupLevelStructure.totalHardLevel;
		}
		return -999;
	}

	//This would return the level count of given game mode	
	public static int GetTotalEasyLevelsOfMode(GameMode gameMode)
	{
		// Same table as GetTotalEasyLevel but keyed by the argument, so it can be queried for a
		// mode other than the current one; for example, DOTZY gives 12 while another mode is
		// active.
		switch (gameMode)
		{
			case GameMode.DUCKLING:
				return ducklingLevelStructure.totalEasyLevel;
			case GameMode.DOTZY:
				return dotzyLevelStructure.totalEasyLevel;
			case GameMode.STAIRWAY:
				return stairwayLevelStructure.totalEasyLevel;
			case GameMode.DEGREE360:
				return degree360LevelStructure.totalEasyLevel;
			case GameMode.NAIL_IT:
				return nailitLevelStructure.totalEasyLevel;
			case GameMode.QUBELY:
				return qubelyLevelStructure.totalEasyLevel;
			case GameMode.DROPPLE:
				return droppleLevelStructure.totalEasyLevel;
			case GameMode.RINGLE:
				return ringleLevelStructure.totalEasyLevel;
			case GameMode.MAD_HEAD:
				return madheadLevelStructure.totalEasyLevel;
			case GameMode.TICKY_TAP:
				return tickytapLevelStructure.totalEasyLevel;
			case GameMode.SWING_DWING:
				return swingdwingLevelStructure.totalEasyLevel;
			case GameMode.BUMBLE_UP:
				return bumbleupLevelStructure.totalEasyLevel;
		}
		return -999;
	}

	/// <summary>
	/// Medium count of the given mode: 12 for each listed mode, -999 for any other.
	/// </summary>
	public static int GetTotalMediumLevelsOfMode(GameMode gameMode)
	{
		switch (gameMode)
		{
			case GameMode.DUCKLING:
				return ducklingLevelStructure.totalMediumLevel;
			case GameMode.DOTZY:
				return dotzyLevelStructure.totalMediumLevel;
			case GameMode.STAIRWAY:
				return stairwayLevelStructure.totalMediumLevel;
			case GameMode.DEGREE360:
				return degree360LevelStructure.totalMediumLevel;
			case GameMode.NAIL_IT:
				return nailitLevelStructure.totalMediumLevel;
			case GameMode.QUBELY:
				return qubelyLevelStructure.totalMediumLevel;
			case GameMode.DROPPLE:
				return droppleLevelStructure.totalMediumLevel;
			case GameMode.RINGLE:
				return ringleLevelStructure.totalMediumLevel;
			case GameMode.MAD_HEAD:
				return madheadLevelStructure.totalMediumLevel;
			case GameMode.TICKY_TAP:
				return tickytapLevelStructure.totalMediumLevel;
			case GameMode.SWING_DWING:
				return swingdwingLevelStructure.totalMediumLevel;
			case GameMode.BUMBLE_UP:
				return bumbleupLevelStructure.totalMediumLevel;
		}
		return -999;
	}
	/// <summary>
	/// Hard count of the given mode: DOTZY gives 16, and every other listed mode gives 12.
	/// </summary>
	public static int GetTotalHardLevelsOfMode(GameMode gameMode)
	{
		switch (gameMode)
		{
			case GameMode.DUCKLING:
				return ducklingLevelStructure.totalHardLevel;
			case GameMode.DOTZY:
				return dotzyLevelStructure.totalHardLevel;
			case GameMode.STAIRWAY:
				return stairwayLevelStructure.totalHardLevel;
			case GameMode.DEGREE360:
				return degree360LevelStructure.totalHardLevel;
			case GameMode.NAIL_IT:
				return nailitLevelStructure.totalHardLevel;
			case GameMode.QUBELY:
				return qubelyLevelStructure.totalHardLevel;
			case GameMode.DROPPLE:
				return droppleLevelStructure.totalHardLevel;
			case GameMode.RINGLE:
				return ringleLevelStructure.totalHardLevel;
			case GameMode.MAD_HEAD:
				return madheadLevelStructure.totalHardLevel;
			case GameMode.TICKY_TAP:
				return tickytapLevelStructure.totalHardLevel;
			case GameMode.SWING_DWING:
				return swingdwingLevelStructure.totalHardLevel;
			case GameMode.BUMBLE_UP:
				return bumbleupLevelStructure.totalHardLevel;
		}
		// Unlisted modes such as TUNNEL return -999 here too, so sums across difficulties must
		// skip them or the total goes negative: three sentinels add up to -2997.
		return -999;
	}
}
