/*
 * Holds audio clips assigned in the inspector and publishes the component through a static
 * Instance set in Awake; the score handler, for example, plays giveStar through it.
 */
using UnityEngine;

namespace Nail_It {
    public class NailItSoundClips : MonoBehaviour {
        public static NailItSoundClips Instance;

        public AudioClip charFail;
        public AudioClip glassBreak;
        public AudioClip scoreCollect;
        public AudioClip lifeCollect;
        public AudioClip blast;
        public AudioClip slowdown;
        public AudioClip giveStar;
        public AudioClip heartbeat;
        public AudioClip notEnoughCurrency;
        public AudioClip bonusPoint;
        public AudioClip timeOver;
        public AudioClip duckDieSound;

        void Awake() {
            Instance = this;
        }
    }
}
