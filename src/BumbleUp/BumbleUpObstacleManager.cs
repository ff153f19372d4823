using System.Collections.Generic;
using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This class sends moving obstacles down the climb : while a run plays (not the tutorial) and
    /// fewer than maxActiveObstacles move, one more starts from the top platform every spawnDelay
    /// seconds; each listed obstacle is moved once a frame.
    /// </summary>
    public class BumbleUpObstacleManager : MonoBehaviour
    {
        public static BumbleUpObstacleManager Instance;

        public BumbleUpObjectPool pool;

        public List<BumbleUpObstacle> obstacleList = new List<BumbleUpObstacle>();

        public int currentActiveObstacles;

        public int maxActiveObstacles = 2;

        public float spawnDelay = 3;

        /// <summary>
        /// Obstacles start on a platform at an x from -maxX to maxX
        /// </summary>
        public int maxX = 2;

        /// <summary>
        /// The loop runs to obstacleCount, refreshed after every list change
        /// </summary>
        int obstacleCount;

        float spawnTime;

        void Awake()
        {
            Instance = this;
        }

        void Update()
        {
            if (BumbleUpGamePlay.isGameStarted && !GlobalData.isInTutorial && currentActiveObstacles < maxActiveObstacles)
            {
                spawnTime += Time.deltaTime;
                if (spawnTime >= spawnDelay)
                {
                    spawnTime = 0;
                    Spawn();
                }
            }

            // Backwards, as an obstacle leaving the screen removes itself from the list.
            for (int i = obstacleCount - 1; i >= 0; i--)
            {
                obstacleList[i].UpdateFrame();
            }
        }

        void Spawn()
        {
            GameObject obstacle = pool.Pool(pool.prefabs[Random.Range(0, pool.prefabs.Length)]);
            obstacleList.Add(obstacle.GetComponent<BumbleUpObstacle>());
            UpdateObstacleCount();
            currentActiveObstacles++;
            // Moved off the hide position first, so the pool and the obstacle read it as in scope.
            obstacle.transform.position = BumbleUpPlatformManager.Instance.TopPosition;
            pool.SetActiveInScope(obstacle, true);
        }

        /// <summary>
        /// The top platform, at a random whole x when asked
        /// </summary>
        public Vector3 GetSpawnPosition(bool isRandomX)
        {
            Vector3 position = BumbleUpPlatformManager.Instance.TopPosition;
            if (isRandomX)
            {
                position.x = Random.Range(-maxX, maxX + 1);
            }
            return position;
        }

        public void UpdateObstacleCount()
        {
            obstacleCount = obstacleList.Count;
        }
    }
}
