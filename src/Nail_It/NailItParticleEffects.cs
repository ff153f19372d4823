using UnityEngine;

namespace Nail_It
{
    /// <summary>
    /// The broken-hammer burst: plays every particle system under this object.
    /// </summary>
    public class NailItParticleEffects : MonoBehaviour
    {
        public void PlayEffect()
        {
            foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>())
            {
                particle.Play();
            }
        }
    }
}
