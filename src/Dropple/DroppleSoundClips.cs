/*
 * Scene-held audio clips, reached through a static Instance set in Awake; DroppleStairManager
 * plays freezeSound from it when it freezes a stair outside SLASH mode.
 */
using UnityEngine;

namespace Dropple
{
    public class DroppleSoundClips : MonoBehaviour
    {
        public static DroppleSoundClips Instance;

        public AudioClip jumpSound;
        public AudioClip fallSound;
        public AudioClip freezeSound;
        public AudioClip prefect01Sound;
        public AudioClip prefect02Sound;
        public AudioClip prefect03Sound;
        public AudioClip bonusSound;
        public AudioClip spikeSound;

        void Awake()
        {
            // Until this Awake runs, Instance is still null.
            Instance = this;
        }
    }
}
