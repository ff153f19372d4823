using UnityEngine;

namespace Dotzy
{
    /// <summary>
    /// Store colours for the moving spikes; spikeIndex picks the saw colour.
    /// </summary>
    public class StoreSprites : MonoBehaviour
    {
        public static StoreSprites Instance;
        public Color[] sawColor;
        public int spikeIndex;

        void Awake()
        {
            Instance = this;
        }
    }
}
