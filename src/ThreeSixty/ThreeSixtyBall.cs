using UnityEngine;

namespace ThreeSixty
{
	/// <summary>
	/// The ball inside the circle: it waits still until play starts, then falls and bounces off the
	/// circle's wall. Every wall hit scores a point, lays out new spikes and may bring the ruby.
	/// </summary>
	public class ThreeSixtyBall : MonoBehaviour
	{
		public static ThreeSixtyBall instance;

		public bool isInShieldMode;
		/// <summary>
		/// A spike only uses up the shield once it is ready: it gets ready shieldDelay after the
		/// pickup, and the ball stays shielded shieldDelay after a hit, so spikes touched together
		/// with the shield or its hit do not count.
		/// </summary>
		public bool isShieldReady;
		public float shieldDelay = 0.5f;
		/// <summary>
		/// Shown on the ball while it is shielded.
		/// </summary>
		public GameObject shield;

		Rigidbody2D body;

		void Awake()
		{
			instance = this;
			body = GetComponent<Rigidbody2D>();
		}

		void OnEnable()
		{
			GameEvents.OnGamePlay += OnGamePlay;
		}

		void OnDisable()
		{
			GameEvents.OnGamePlay -= OnGamePlay;
		}

		void OnGamePlay()
		{
			body.isKinematic = false;
		}

		void OnCollisionEnter2D(Collision2D coll)
		{
			if (coll.gameObject.layer == ThreeSixtyLayers.BORDER && GlobalData.isInGamePlay)
			{
				ScoreManager.UpdateScore(1);
				ThreeSixtySpikeManager.Instance.HitWithWall();
				ThreeSixtyRubyManager.Instance.CheckToShowRuby();
			}
		}

		public void OnShieldMode()
		{
			isInShieldMode = true;
			shield.SetActive(true);
			Invoke("ShieldReady", shieldDelay);
		}

		public void OnDestroyShieldMode()
		{
			isShieldReady = false;
			shield.SetActive(false);
			Invoke("ShieldOff", shieldDelay);
		}

		void ShieldReady()
		{
			isShieldReady = true;
		}

		void ShieldOff()
		{
			isInShieldMode = false;
		}
	}
}
