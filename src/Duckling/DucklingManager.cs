using UnityEngine;

namespace Duckling
{
	/// <summary>
	/// Starts a run from the game flow and hands its end back to it once a run.
	/// </summary>
	public class DucklingManager : MonoBehaviour {

		public static DucklingManager Instance;

		public bool hasStarted;
		bool isGameOver;

		void Awake()
		{
			Instance = this;
		}

		void OnEnable()
		{
			GameEvents.OnGamePlay += OnGamePlay;
		}

		void OnDisable()
		{
			GameEvents.OnGamePlay -= OnGamePlay;
		}

		void OnGamePlay()
		{
			isGameOver = false;
			hasStarted = true;
			// The player stays hidden after its Start until ReadyPlayer runs again.
			DucklingPlayerMovement.Instance.ReadyPlayer();
		}

		/// <summary>
		/// The tutorial ends without a game over; otherwise GameManager.GameOver runs once a run.
		/// </summary>
		public static void GameOverEvent()
		{
			if (GlobalData.isInTutorial)
			{
				GameManager.TutorialEnd(Scenes.Duckling, 0f);
				return;
			}
			if (Instance.isGameOver)
			{
				return;
			}
			Instance.isGameOver = true;
			GameManager.GameOver(Scenes.Duckling, 0f);
		}
	}
}
