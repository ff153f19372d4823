/*
 * Static values shared game-wide: high score, game-over and started flags, a passed-games count, a
 * camera collider tag and the level name.
 */
using UnityEngine;

namespace SwingDwing{
public class SwingDwingGlobalData : MonoBehaviour {

	public static int highScore = 0;
	public static bool isGameOver = false;
	public static int GamePassed = 0;

	
	public static string Out_Camera_Collider_Tag = "Main Camera";
	
	public static bool hasGameStarted = true;
	public static string LVL_GAME = "SwingDwing"; 

}
}
