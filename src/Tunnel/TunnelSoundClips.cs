/*
 * Holds the pillar obstacle sound for the tunnel game, reached through the static Instance.
 */
using UnityEngine;

namespace Tunnel
{
    public class TunnelSoundClips : MonoBehaviour
    {
        public static TunnelSoundClips Instance;

        public AudioClip pillerObstacle;

        void Awake()
        {
            Instance = this;
        }
    }
}
