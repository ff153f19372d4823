/*
 * Holds the Stairway mode's audio clips, assigned in the Inspector, and exposes the last awakened
 * instance through the static Instance field.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwaySoundClips : MonoBehaviour
    {
        public static StairwaySoundClips Instance;

        public AudioClip score;
        public AudioClip shieldActive;
        public AudioClip shieldDeactive;
        public AudioClip slowdownActive;
        public AudioClip spike;

        void Awake()
        {
            Instance = this;
        }
    }
}
