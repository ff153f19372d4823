/*
 * Stops and then plays both level-complete particle systems, in that order, to replay the effect.
 */
using UnityEngine;

namespace Qubely {
    public class QubelyLevelCompleteSprite : MonoBehaviour {
        public ParticleSystem levelCompleteParticle01;
        public ParticleSystem levelCompleteParticle02;

        public void PlayLevelCompleteParticle() {

            levelCompleteParticle01.Stop();
            levelCompleteParticle02.Stop();

            levelCompleteParticle01.Play();
            levelCompleteParticle02.Play();
        }
    }

}
