/*
 * Plays its particle system each time the object is enabled and turns the object off once the
 * system has stopped, so it can be enabled again for another burst.
 */
using UnityEngine;

namespace Qubely
{
	public class QubelyRubyParticle : MonoBehaviour
	{
		public ParticleSystem particle;

		private bool isPlaying;

		private void OnEnable()
		{
			isPlaying = true;
			particle.Stop();
			particle.Play();
		}

		private void Update()
		{
			// isPlaying keeps the deactivation to once per enable.
			if (particle.isStopped && isPlaying)
			{
				isPlaying = false;
				gameObject.SetActive(value: false);
			}
		}
	}
}
