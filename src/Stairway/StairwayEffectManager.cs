using UnityEngine;

namespace Stairway
{
    /// <summary>
    /// Holds the ball's destroy effect (replaced with the selected skin's) and the shield break
    /// effect, and replays an effect at a point.
    /// </summary>
    public class StairwayEffectManager : MonoBehaviour
    {
        public static StairwayEffectManager Instance;

        public ParticleSystem destroyEffect;
        public ParticleSystem shieldDestroyEffect;

        void Awake()
        {
            Instance = this;
        }

        public void Play(ParticleSystem effect, Vector3 position)
        {
            effect.transform.position = position;
            effect.Stop();
            effect.Play();
        }
    }
}
