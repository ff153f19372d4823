/*
 * Polls each frame and deactivates its GameObject once the attached ParticleSystem reports it has
 * stopped.
 */
using UnityEngine;

public class StopParticleEffect : MonoBehaviour
{
	private void Start()
	{
		this.particles = base.GetComponent<ParticleSystem>();
	}

	private void Update()
	{
		if (this.particles.isStopped)
		{
			base.gameObject.SetActive(false);
		}
	}

	private ParticleSystem particles;
}
