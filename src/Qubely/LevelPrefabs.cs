/*
 * Serializable wrapper for one array of prefabs, so it can be listed and edited in the inspector.
 */
using DG.Tweening;
using Nail_It;
using UnityEngine;
namespace Qubely
{
    [System.Serializable]
    public class LevelPrefabs
    {
        public GameObject[] prefabs;
    }
}
