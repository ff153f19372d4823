using UnityEngine;

namespace Qubely
{
	/// <summary>
	/// Ends the run and hands it to the game flow for the tutorial, a level or the endless mode;
	/// the delay lets the fall or the blast show first.
	/// </summary>
	public class QubelyManage : MonoBehaviour
	{
		public static QubelyManage Instance;

		public float sceneLoadDelay = 1f;

		private void Awake()
		{
			Instance = this;
		}

		/// <summary>
		/// A spike or bomb can follow a fall; every ending clears isInGamePlay, so only the first
		/// call counts.
		/// </summary>
		public void DoGameOver()
		{
			if (!GlobalData.isInGamePlay)
			{
				return;
			}
			if (GlobalData.isInTutorial)
			{
				GameManager.TutorialEnd(Scenes.Qubely, sceneLoadDelay);
			}
			else if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
			{
				LevelManager.LevelOver(false, sceneLoadDelay);
			}
			else
			{
				GameManager.GameOver(Scenes.Qubely, sceneLoadDelay);
			}
		}
	}
}
