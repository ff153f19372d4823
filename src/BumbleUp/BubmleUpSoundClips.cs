using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This class holds the hazards' own sound sources : one each, shared by every spike, blade and
    /// laser.
    /// </summary>
    public class BubmleUpSoundClips : MonoBehaviour
    {
        public static BubmleUpSoundClips Instance;

        public AudioSource spike;
        public AudioSource blade;
        public AudioSource laser;

        void Awake()
        {
            Instance = this;
        }
    }
}
