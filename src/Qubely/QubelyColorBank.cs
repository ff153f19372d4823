/*
 * On Start, picks one Combination at random and gives its touched material to the platform
 * manager.
 */
using System;
using UnityEngine;

namespace Qubely
{
	public class QubelyColorBank : MonoBehaviour
	{
		public Combination[] combinations;

		private void Start()
		{
			// The int overload of Random.Range excludes its maximum, so the index stays inside the
			// array. An empty array makes the index access throw.
			int combinationIndex = UnityEngine.Random.Range(0, this.combinations.Length);
			QubelyPlatformManager.Instance.touchedMaterial = this.combinations[combinationIndex].touchedMaterial;
		}
	}
	[Serializable]
	public class Combination
	{
		public Material touchedMaterial;

		public Color bestScoreBgColor;
	}
}
