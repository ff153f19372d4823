/*
 * Maps the current score to a player slide speed and to a range of platform prefab indices, so
 * both get harder as the score rises.
 */
using UnityEngine;

namespace Qubely
{
	public class QubelyDifficulty : MonoBehaviour
	{
		public static int SetMoveSpeedDifficulty()
		{
			if (ScoreManager.Score <= 10)
			{
				return 7;
			}
			if (ScoreManager.Score <= 25)
			{
				// Scores 11 to 25 give a speed of 6 to 9, because the maximum is exclusive.
				return Random.Range(6, 10);
			}
			// Scores above 25 give 7 to 10.
			return Random.Range(7, 11);
		}

		public static int GetRandomPlatform(int prefabsLength)
		{
			if (!GlobalData.isInGamePlay)
			{
				// Outside gameplay, only indices 0 to 4 are used.
				return Random.Range(0, 5);
			}
			if (ScoreManager.Score <= 10)
			{
				return Random.Range(0, 5);
			}
			if (ScoreManager.Score <= 20)
			{
				// Scores 11 to 20 use indices 4 to 8.
				return Random.Range(4, 9);
			}
			return Random.Range(0, prefabsLength);
		}
	}
}
