/*
 * Plays the two level-end particle systems; stopping each one first makes a replay start from the
 * beginning when it is already playing.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayLevelCompleteCollider : MonoBehaviour
    {
        public ParticleSystem levelCompleteParticle01;
        public ParticleSystem levelCompleteParticle02;

        public void PlayLevelCompleteParticle()
        {
            levelCompleteParticle01.Stop();
            levelCompleteParticle02.Stop();
            
            levelCompleteParticle01.Play();
            levelCompleteParticle02.Play();
        }
    }
}
