using System.Collections.Generic;
using UnityEngine;

namespace Tunnel
{
    /// <summary>
    /// Lays pooled track segments end to end ahead of the camera and lets each active one retire
    /// itself once the camera has passed it.
    /// </summary>
    public class TunnelPlatformManager : MonoBehaviour
    {
        public static TunnelPlatformManager instance;

        public GameObject[] platformObstacleSetPrefabs;
        /// <summary>
        /// A segment is laid once its start is this close to the camera; it must stay under a
        /// segment's size plus 5, or the segment retires at once.
        /// </summary>
        public float spawnDistance = 20f;
        public List<TunnelPlatformObstacleSet> activePlatformObstacleSets = new List<TunnelPlatformObstacleSet>();

        private List<GameObject> platformObstacleSetPool = new List<GameObject>();
        private Vector3 nextPosition;

        void Awake()
        {
            instance = this;
            nextPosition = transform.position;
        }

        void Update()
        {
            // Backward, because a segment removes itself from the list when it retires.
            for (int i = activePlatformObstacleSets.Count - 1; i >= 0; i--)
            {
                activePlatformObstacleSets[i].UpdatePlatformObstacleSet();
            }
            while (Vector3.Distance(TunnelCameraService.Instance.camTransform.position, nextPosition) < spawnDistance)
            {
                SpawnPlatformObstacleSet();
            }
        }

        void SpawnPlatformObstacleSet()
        {
            GameObject prefab = platformObstacleSetPrefabs[Random.Range(0, platformObstacleSetPrefabs.Length)];
            GameObject platform = ObjectPool.GetObject(prefab, transform, platformObstacleSetPool);
            platform.transform.position = nextPosition;
            platform.SetActive(true);

            TunnelPlatformObstacleSet platformObstacleSet = platform.GetComponent<TunnelPlatformObstacleSet>();
            activePlatformObstacleSets.Add(platformObstacleSet);
            nextPosition += PV.FORWARD * platformObstacleSet.size;
        }
    }
}
