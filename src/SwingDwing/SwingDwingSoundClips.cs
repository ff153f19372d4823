/*
 * Holds this game's audio clips for other scripts through the static Instance, which the object
 * that wakes last overwrites.
 */
using UnityEngine;

namespace SwingDwing
{
    public class SwingDwingSoundClips : MonoBehaviour {
        public static SwingDwingSoundClips Instance;

        public AudioClip scoreCollect;
        public AudioClip whoosh;
        public AudioClip playButtonSound;
        public AudioClip hammerStart;
        public AudioClip charFail;

        void Awake()
        {
            Instance = this;
        }
    }
}
