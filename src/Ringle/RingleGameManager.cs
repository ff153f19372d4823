/*
 * Keeps level-finish flags that other Ringle scripts read through the static Instance set in
 * Awake. Game over goes to the level system in level mode and otherwise to the general game over
 * for the Ringle scene. The camera is brought down when gameplay starts.
 */
using UnityEngine;

namespace Ringle
{
	public class RingleGameManager : MonoBehaviour
	{
		public static RingleGameManager Instance = null;
		public bool isLevelSuccessfullyFinish;
		public bool isLevelTargetFulfill;
		public bool isCheckedFinishLevel;

		void Awake ()
		{
			Instance = this;
		}

		void OnEnable ()
		{
			GameEvents.OnGamePlay += OnGamePlay;
		}

		void OnDisable ()
		{
			GameEvents.OnGamePlay -= OnGamePlay;
		}

		public void GameOver ()
		{
			if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL) {
				LevelManager.LevelOver (false);
			} else {
				GameManager.GameOver (Scenes.Ringle);
			}
		}

		void OnGamePlay ()
		{
			RingleCameraFollow.instance.BringCameraDown ();
		}
	}

	public class RingleGlobalData
	{
		public static bool RingleIsInGameplay = false;
	}
}
