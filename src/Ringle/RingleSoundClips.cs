/*
 * Exposes the game's audio clips through a static instance.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleSoundClips : MonoBehaviour
    {
        public static RingleSoundClips instance;

        public AudioClip sound_GameOver;
        public AudioClip sound_jump;
        public AudioClip sound_clone;
        public AudioClip sound_power;

        private void Awake() 
        {
            // The first instance to wake keeps the slot, and later ones leave it unchanged.
            instance = instance == null ? this : instance;
        }
    }
}
