using System.Collections.Generic;
using UnityEngine;

namespace Qubely
{
	/// <summary>
	/// Shows a pooled gem burst where a ruby was taken; each burst turns itself off when it ends.
	/// </summary>
	public class QubelyRubyParticleManager : MonoBehaviour
	{
		public static QubelyRubyParticleManager Instance;

		public GameObject rubyParticlePrefab;

		private List<QubelyRubyParticle> rubyParticles = new List<QubelyRubyParticle>();

		private void Awake()
		{
			Instance = this;
		}

		public void ShowParticle(Vector3 position)
		{
			QubelyRubyParticle rubyParticle = ObjectPool.GetObject<QubelyRubyParticle>(rubyParticlePrefab, transform, rubyParticles);
			rubyParticle.transform.position = position;
			rubyParticle.gameObject.SetActive(value: true);
		}
	}
}
