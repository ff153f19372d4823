/*
 * Hides the third child of scoreParent while a level is being played, checking once in Start and
 * again every frame.
 */
using UnityEngine;

namespace Qubely
{
	public class QubelyScoreDisable : MonoBehaviour
	{
		public Transform scoreParent;
		private GameObject score;

		private void Start()
		{
			score = scoreParent.GetChild(2).gameObject;
			if (LevelManager.IsInLevel)
				score.SetActive(false);
		}

		private void Update()
		{
			if (LevelManager.IsInLevel && score.activeSelf)
				score.SetActive(false);
		}
	}
}
