using System.Collections.Generic;
using UnityEngine;

namespace Qubely
{
	/// <summary>
	/// Lays pooled platform sets one after another up the staircase, refilling as sets sink behind
	/// the player; a level lays its own sets instead, ending with the level-complete platform.
	/// </summary>
	public class QubelyPlatformManager : MonoBehaviour
	{
		public static QubelyPlatformManager Instance;

		/// <summary>
		/// The platform the player stands on before the first jump; landing on it never scores.
		/// </summary>
		public GameObject initialPlatform;

		public Material defaultMaterial;

		[HideInInspector]
		public Material touchedMaterial;

		/// <summary>
		/// Endless sets, picked by QubelyDifficulty.GetRandomPlatform, so at least nine.
		/// </summary>
		public GameObject[] platformSetPrefabs;

		public int maxNoOfPlatformSets = 3;

		/// <summary>
		/// One entry per level of each type: the sets that level lays, in order.
		/// </summary>
		public LevelPrefabs[] easyLevels;
		public LevelPrefabs[] mediumLevels;
		public LevelPrefabs[] hardLevels;

		/// <summary>
		/// A set named LEVEL_COMPLETE_PLATFORM (pooled copies keep the name) holding the platform
		/// named LevelComplete.
		/// </summary>
		public GameObject levelCompletePlatformSet;

		/// <summary>
		/// One row: the player's jump, 1.5 up and 1.5 forward.
		/// </summary>
		public Vector3 rowOffset = new Vector3(0f, 1.5f, 1.5f);

		[HideInInspector]
		public int currentNoOfPlatformSets;

		[HideInInspector]
		public int totalLayerInLevel;

		private List<GameObject> platformSets = new List<GameObject>();

		private Vector3 nextPosition;

		private void Awake()
		{
			Instance = this;
		}

		private void OnEnable()
		{
			GameEvents.OnLevelStart += LevelStart;
		}

		private void OnDisable()
		{
			GameEvents.OnLevelStart -= LevelStart;
		}

		private void Start()
		{
			nextPosition = initialPlatform.transform.position + rowOffset;
			FillPlatformSets();
		}

		private void Update()
		{
			if (!LevelManager.IsInLevel)
			{
				FillPlatformSets();
			}
		}

		private void FillPlatformSets()
		{
			while (currentNoOfPlatformSets < maxNoOfPlatformSets)
			{
				SpawnPlatformSet(platformSetPrefabs[QubelyDifficulty.GetRandomPlatform(platformSetPrefabs.Length)]);
			}
		}

		/// <summary>
		/// Each set starts where the last one ended: its offset on from its position.
		/// </summary>
		private QubelyPlatformSet SpawnPlatformSet(GameObject prefab)
		{
			GameObject platformSetObject = ObjectPool.GetObject(prefab, transform, platformSets);
			platformSetObject.transform.position = nextPosition;
			platformSetObject.SetActive(true);
			currentNoOfPlatformSets++;
			QubelyPlatformSet platformSet = platformSetObject.GetComponent<QubelyPlatformSet>();
			nextPosition += platformSet.offset;
			return platformSet;
		}

		public void DeactivatePlatform(QubelyPlatformSet platformSet, GameObject platform)
		{
			platform.SetActive(false);
			platformSet.CheckToDeactiveSet();
		}

		/// <summary>
		/// The endless sets give way to the level's, laid from the initial platform; the HUD then
		/// counts the rows left, the level-complete row included.
		/// </summary>
		private void LevelStart(LevelInfo levelInfo)
		{
			LevelPrefabs[] levels = easyLevels;
			if (levelInfo.levelType == LevelType.Medium)
			{
				levels = mediumLevels;
			}
			else if (levelInfo.levelType == LevelType.Hard)
			{
				levels = hardLevels;
			}

			for (int i = 0; i < platformSets.Count; i++)
			{
				platformSets[i].SetActive(false);
			}
			currentNoOfPlatformSets = 0;
			nextPosition = initialPlatform.transform.position + rowOffset;
			totalLayerInLevel = 1;

			GameObject[] prefabs = levels[levelInfo.levelNumber - 1].prefabs;
			for (int i = 0; i < prefabs.Length; i++)
			{
				totalLayerInLevel += SpawnPlatformSet(prefabs[i]).platformLenght;
			}
			SpawnPlatformSet(levelCompletePlatformSet);

			GameScoreInfo gameScoreInfo = InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<GameScoreInfo>();
			gameScoreInfo.isToDisableScoreAutoUpdate = true;
			gameScoreInfo.score.text = totalLayerInLevel.ToString();
		}
	}
}
