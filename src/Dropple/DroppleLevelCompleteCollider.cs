/*
 * Replays two level-complete particle systems together on request.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


namespace Dropple
{
    public class DroppleLevelCompleteCollider : MonoBehaviour
    {

        [SerializeField] public ParticleSystem levelCompleteParticle01;
        [SerializeField] public ParticleSystem levelCompleteParticle02;

        public void PlayLevelCompleteParticle()
        {
            // Stopping both first makes each call restart the effects from the beginning, even if
            // they are still playing.
            levelCompleteParticle01.Stop();
            levelCompleteParticle02.Stop();
            levelCompleteParticle01.Play();
            levelCompleteParticle02.Play();
        }
    }
}
