/*
 * Inspector-set references: a character object, a destroy effect, and jump and game-over sounds.
 */
namespace Dropple
{
    using UnityEngine;

    public class DroppleItemInfo : MonoBehaviour
    {
        public GameObject character, destroyEffect;
        public AudioClip jumpSound, gameOverSound;
    }
}
