/*
 * Serializable pair of minimum and maximum spawn positions.
 */
namespace Dropple
{
    using UnityEngine;

    [System.Serializable]
    public class OneChanceSpawnPosition
    {
        public float spawnMinPos;
        public float spawnMaxPos;
    }
}
