using UnityEngine;

namespace Tunnel
{
    /// <summary>
    /// The colours TunnelColorChanger fades through, in order; must not be empty.
    /// </summary>
    public class TunnelColorBank : MonoBehaviour
    {
        public static TunnelColorBank Instance;

        public Color[] colors;

        void Awake()
        {
            Instance = this;
        }
    }
}
