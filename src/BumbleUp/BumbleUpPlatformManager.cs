using System.Collections.Generic;
using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This class builds the climb from pooled platforms : a row of them one step apart, and for each
    /// platform the player climbs, the lowest is parked and one more is added on top.
    /// </summary>
    public class BumbleUpPlatformManager : MonoBehaviour
    {
        public static BumbleUpPlatformManager Instance;

        public BumbleUpObjectPool platformPool;

        /// <summary>
        /// From one platform to the next : up and back
        /// </summary>
        public Vector3 step = new Vector3(0, 1, 1);

        /// <summary>
        /// Platforms in the climb at once
        /// </summary>
        public int platformCount = 10;

        /// <summary>
        /// The climb from the lowest platform up
        /// </summary>
        List<GameObject> platforms = new List<GameObject>();

        Vector3 nextPosition;

        /// <summary>
        /// The position of the highest platform
        /// </summary>
        public Vector3 TopPosition { get { return nextPosition - step; } }

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            for (int i = 0; i < platformCount; i++)
            {
                AddPlatform();
            }
        }

        /// <summary>
        /// The player climbed one platform
        /// </summary>
        public void NextPlatform()
        {
            platformPool.SetActiveInScope(platforms[0], false);
            platforms.RemoveAt(0);
            AddPlatform();
        }

        void AddPlatform()
        {
            // Placed before it is enabled, since a parked platform reads as free to the pool.
            GameObject platform = platformPool.Pool(platformPool.FirstPrefab);
            platform.transform.position = nextPosition;
            platformPool.SetActiveInScope(platform, true);
            platforms.Add(platform);
            nextPosition += step;
        }
    }
}
