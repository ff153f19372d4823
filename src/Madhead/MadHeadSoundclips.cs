/*
 * Holds the game's sound effect clips, assigned in the Inspector, behind a static Instance that
 * Awake sets.
 */
using UnityEngine;

namespace Madhead
{
    public class MadHeadSoundclips : MonoBehaviour
    {

        public static MadHeadSoundclips Instance;

        public AudioClip scoreCollect;
        public AudioClip giveStar;
        public AudioClip explodeSound;
        public AudioClip smash;
        public AudioClip bonusPoint;
        public AudioClip keyCollect;

        public AudioClip charFail;

        public AudioClip blast;

        // Use this for initialization
        void Awake()
        {
            Instance = this;
        }
    }
}
