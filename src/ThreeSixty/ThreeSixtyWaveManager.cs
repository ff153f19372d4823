/*
 * Holds the wave prefab, a private list of ThreeSixtyWave objects and a static Instance slot.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ThreeSixty
{
    public class ThreeSixtyWaveManager : MonoBehaviour
    {
        public static ThreeSixtyWaveManager Instance;
        public GameObject wavePrefab;
        private List<ThreeSixtyWave> waveList;
    }
}
