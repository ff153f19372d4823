/*
 * Maps each game mode to a display color and holds fixed colors for level buttons. Each color is
 * built from 0–255 channel values divided by 255, because Unity's Color takes components from 0 to
 * 1. GetCurrentGameModeColor looks up the mode saved by GameModeManager, and GetGameModeColor
 * takes the mode as an argument. Both return the same static field for a given mode, so changing a
 * field at runtime changes what later calls return. A mode value with no case falls back to white.
 */
using UnityEngine;

public static class ColorManager
{
	[Header("Game Mode Colors")]
	public static Color dotzyColor = new Color(242f/255f, 86f/255f, 24f/255f);
	public static Color droppleColor = new Color(255f/255f, 255f/255f, 255f/255f);
	public static Color degree360Color = new Color(81f/255f, 188f/255f, 0f);
	public static Color nailItColor = new Color(242f/255f, 31f/255f, 34f/255f);
	public static Color stairwayColor = new Color(242f/255f, 24f/255f, 118f/255f);
	public static Color qubelyColor = new Color(24f/255f, 213f/255f, 242f/255f);
	public static Color ringleColor = new Color(255f/255f, 255f/255f, 255f/255f);
	public static Color madheadColor = new Color(255f/255f, 255f/255f, 255f/255f);
	public static Color tunnelColor = new Color(255f/255f, 255f/255f, 255f/255f);
	public static Color ducklingColor = new Color(147f/255f, 24f/255f, 242f/255f);
	public static Color bumbleUpColor = new Color(255f/255f, 255f/255f, 255f/255f);
	public static Color tickyTapColor = new Color(255f/255f, 255f/255f, 255f/255f);
	public static Color swingDwingColor = new Color(255f/255f, 255f/255f, 255f/255f);

	[Header("Level Button Colors")]
	public static Color levelActiveColor = new Color(29f/255f, 155f/255f, 1f);
	public static Color levelSelectColor = new Color(1f, 146f/255f, 15f/255f);
	public static Color levelDeactiveColor = new Color(70f/255f, 68f/255f, 69f/255f);
	public static Color levelLockSelectColor = new Color(1f, 1f, 1f);
	public static Color levelLockActiveColor = new Color(163f/255f, 161f/255f, 162f/255f);

	public static Color GetCurrentGameModeColor()
	{
		// The mode is read through GameModeManager, which reads PlayerPrefs on every call and
		// gives DUCKLING when nothing has been saved.
		switch (GameModeManager.CURRENT_GAME_MODE)
		{
			case GameMode.DOTZY:
				return dotzyColor;
			case GameMode.DROPPLE:
				return droppleColor;
			case GameMode.DEGREE360:
				return degree360Color;
			case GameMode.NAIL_IT:
				return nailItColor;
			case GameMode.STAIRWAY:
				return stairwayColor;
			case GameMode.QUBELY:
				return qubelyColor;
			case GameMode.RINGLE:
				return ringleColor;
			case GameMode.MAD_HEAD:
				return madheadColor;
			case GameMode.TUNNEL:
				return tunnelColor;
			case GameMode.DUCKLING:
				return ducklingColor;
			case GameMode.BUMBLE_UP:
				return bumbleUpColor;
			case GameMode.TICKY_TAP:
				return tickyTapColor;
			case GameMode.SWING_DWING:
				return swingDwingColor;
		}
		// Reached only for an enum value with no case above, such as a stored int that matches no
		// GameMode member.
		return Color.white;
	}

	public static Color GetGameModeColor(GameMode gameMode)
	{
		// Same mapping as GetCurrentGameModeColor, so a new mode needs a case in both switches to
		// get its own color.
		switch (gameMode)
		{
			case GameMode.DOTZY:
				return dotzyColor;
			case GameMode.DROPPLE:
				return droppleColor;
			case GameMode.DEGREE360:
				return degree360Color;
			case GameMode.NAIL_IT:
				return nailItColor;
			case GameMode.STAIRWAY:
				return stairwayColor;
			case GameMode.QUBELY:
				return qubelyColor;
			case GameMode.RINGLE:
				return ringleColor;
			case GameMode.MAD_HEAD:
				return madheadColor;
			case GameMode.TUNNEL:
				return tunnelColor;
			case GameMode.DUCKLING:
				return ducklingColor;
			case GameMode.BUMBLE_UP:
				return bumbleUpColor;
			case GameMode.TICKY_TAP:
				return tickyTapColor;
			case GameMode.SWING_DWING:
				return swingDwingColor;
		}
		return Color.white;
	}
}
