using UnityEngine;

namespace Dropple
{
    /// <summary>
    /// Holds the ball's destroy effect (swapped by the selected skin) and plays effects in place.
    /// </summary>
    public class DroppleEffectManager : MonoBehaviour
    {
        public static DroppleEffectManager Instance;

        public ParticleSystem destroyEffect;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// A skin without an effect leaves destroyEffect destroyed, so nothing plays then.
        /// </summary>
        public void Play(ParticleSystem effect, Vector3 position)
        {
            if (effect == null)
            {
                return;
            }
            effect.transform.position = position;
            effect.Play();
        }
    }
}
