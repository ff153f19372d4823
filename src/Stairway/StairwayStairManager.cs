using System;
using System.Collections.Generic;
using UnityEngine;

namespace Stairway
{
    /// <summary>
    /// Lays the endless chain of stair boxes from pooled prefabs, numbers and decorates each new
    /// box, and returns the oldest box to the pool once all its stairs have faded behind the ball.
    /// </summary>
    public class StairwayStairManager : MonoBehaviour
    {
        public static StairwayStairManager Instance;

        /// <summary>
        /// Raised by the ball; plain delegates so they can be invoked from outside this class.
        /// </summary>
        public static Action OnShieldCollect = delegate { };
        public static Action OnShieldBreak = delegate { };

        /// <summary>
        /// Ordered as the indices StairwayDifficulty.GetStairBoxIndex returns, 0 to 4.
        /// </summary>
        public GameObject[] stairBoxPrefabs;
        public int noOfPreloadStairs = 2;
        public int noOfActiveStairs = 6;

        /// <summary>
        /// Run and drop of one stair along a box's heading, its local -x.
        /// </summary>
        public float stairLength = 3f;
        public float stairHeight = 0.5f;

        [HideInInspector]
        public List<GameObject> preloadStairs = new List<GameObject>();
        [HideInInspector]
        public List<GameObject> activeStairs = new List<GameObject>();
        [HideInInspector]
        public StairwayStairBox lastSpawnedStairBox;

        private int stairBoxNumber;

        void Awake()
        {
            Instance = this;
        }

        void OnEnable()
        {
            GameEvents.OnGamePlay += DecorateStairBoxes;
        }

        void OnDisable()
        {
            GameEvents.OnGamePlay -= DecorateStairBoxes;
        }

        void Start()
        {
            for (int i = 0; i < stairBoxPrefabs.Length; i++)
            {
                ObjectPool.PreloadObjects(noOfPreloadStairs, stairBoxPrefabs[i], transform, preloadStairs);
            }

            for (int i = 0; i < noOfActiveStairs; i++)
            {
                SpawnStairBox();
            }
        }

        void Update()
        {
            if (!GlobalData.isInGamePlay || GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
                return;

            StairwayStairBox oldestStairBox = activeStairs[0].GetComponent<StairwayStairBox>();

            for (int i = 0; i < oldestStairBox.stairs.Length; i++)
            {
                if (oldestStairBox.stairs[i].gameObject.activeSelf)
                    return;
            }

            activeStairs[0].SetActive(false);
            activeStairs.RemoveAt(0);
            SpawnStairBox();
        }

        /// <summary>
        /// The boxes laid before play are decorated again once it starts, as the boxes laid in play
        /// are; the ball runs down its first box in the middle lane, so that box gets side spikes only.
        /// </summary>
        void DecorateStairBoxes()
        {
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
                return;

            foreach (StairwayStair stair in activeStairs[0].GetComponent<StairwayStairBox>().stairs)
            {
                if (stair.obstacles != null)
                    stair.obstacles.Active(false, 0);
            }

            for (int i = 1; i < activeStairs.Count; i++)
            {
                activeStairs[i].GetComponent<StairwayStairBox>().SetDiamondStatus();
                activeStairs[i].GetComponent<StairwayStairBox>().SetShieldStatus();
            }
        }

        void SpawnStairBox()
        {
            GameObject prefab = stairBoxPrefabs[StairwayDifficulty.GetStairBoxIndex(stairBoxPrefabs.Length)];
            GameObject stairBoxGO = ObjectPool.GetObject(prefab, transform, preloadStairs);
            StairwayStairBox stairBox = stairBoxGO.GetComponent<StairwayStairBox>();

            // The first box keeps the prefab's own place, where the ball starts.
            if (lastSpawnedStairBox != null)
            {
                stairBoxGO.transform.SetPositionAndRotation(SetPosition(), SetRotation());
                // The last box's railing stands at this box's corner stair: it guards this box.
                lastSpawnedStairBox.railing.stairBox = stairBox;
            }

            stairBoxNumber++;
            stairBox.stairBoxNumber = stairBoxNumber;
            stairBoxGO.SetActive(true);
            stairBox.SetDiamondStatus();
            stairBox.SetShieldStatus();

            activeStairs.Add(stairBoxGO);
            lastSpawnedStairBox = stairBox;
        }

        /// <summary>
        /// The next box starts one stair past the last stair of lastSpawnedStairBox.
        /// </summary>
        public Vector3 SetPosition()
        {
            Transform lastTransform = lastSpawnedStairBox.transform;
            int stairCount = lastSpawnedStairBox.stairs.Length;

            return lastTransform.position + lastTransform.rotation * new Vector3(-stairLength * stairCount, -stairHeight * stairCount, 0);
        }

        /// <summary>
        /// The boxes zigzag: each one turns a quarter from the last, between headings 0 and 90.
        /// </summary>
        public Quaternion SetRotation()
        {
            return Quaternion.Euler(0, lastSpawnedStairBox.transform.forward.z > 0.5f ? 90f : 0f, 0);
        }
    }
}
