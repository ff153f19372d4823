/*
 * Groups platforms that are shown and hidden together. On Start and on every enable it hides the
 * first platformLenght platform objects and rerolls their rubies. Each frame, unless the game is
 * over, it updates those platforms. CheckToDeactiveSet, called from outside, turns the whole set
 * off once all its platform objects are inactive, and lowers the manager's count of active sets.
 */
using UnityEngine;

namespace Qubely
{
	public class QubelyPlatformSet : MonoBehaviour
	{
		public Vector3 offset;
		public Vector3 lastPosition;
		public GameObject[] platformObjects;
		public QubelyPlatform[] platforms;
		/// <summary>
		/// The number of entries used from both platformObjects and platforms; it must not exceed
		/// either array's length.
		/// </summary>
		public int platformLenght;
		public bool isToDeactivatePlatforms = true;

		private void Start()
		{
			DeactiveAllPlatform();
		}

		private void OnEnable()
		{
			DeactiveAllPlatform();
		}

		private void DeactiveAllPlatform()
		{
			if (isToDeactivatePlatforms)
			{
				for (int i = 0; i < platformLenght; i++)
				{
					platformObjects[i].SetActive(false);
					CheckToActiveRubies(i);
				}
			}
		}

		private void CheckToActiveRubies(int index)
		{
			GameObject[] rubies = platforms[index].rubies;
			int i = 0;
			for (int count = rubies.Length; i < count; i++)
			{
                rubies[i].SetActive(false);
				// Each ruby is hidden first and then, outside the tutorial, shown again with an
				// independent 1-in-50 chance.
				if (IsToActiveRubies())
				{
					rubies[i].SetActive(true);
				}
			}
		}

		private bool IsToActiveRubies()
		{
			return !GlobalData.isInTutorial && Random.Range(0, 50) == 0;
		}

		private void Update()
		{
			if (GlobalData.isInGameOver)
			{
				return;
			}
			for (int i = 0; i < platformLenght; i++)
			{
				platforms[i].UpdatePlatform();
			}
		}

		public void CheckToDeactiveSet()
		{
			bool allInactive = true;
			for (int i = 0; i < platformLenght; i++)
			{
				if (platformObjects[i].activeSelf)
				{
					allInactive = false;
				}
			}
			// The count drops only on the call that finds every platform inactive.
			if (allInactive)
			{
				Deactive();
			}
		}

		private void Deactive()
		{
			QubelyPlatformManager.Instance.currentNoOfPlatformSets--;
			gameObject.SetActive(false);
		}
	}
}
