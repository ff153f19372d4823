/*
 * Holds the Dotzy sound clips in one shared place; Awake sets Instance, so the last object to wake
 * wins.
 */
using UnityEngine;

namespace Dotzy
{
    public class DotzySoundClips : MonoBehaviour
    {
        public static DotzySoundClips Instance;
        public AudioClip clockTick, bellSound, targetCollect, stepSound, shieldCollect, timeCollect, wallHit, shieldBroken, spikeHit;

        void Awake()
        {
            Instance = this;
        }
    }
}
