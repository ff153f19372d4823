/*
 * Keeps the shield body at one fixed world rotation every frame. When the ball enters, it switches
 * the ball into shield mode, plays a sound and has the spike manager remove its current shield.
 */
using UnityEngine;

namespace ThreeSixty {
	public class ThreeSixtyShield : MonoBehaviour {

		public Transform bodyTransform;
		private Quaternion Q_FORWARD;

		void Awake()
		{
			Q_FORWARD = Quaternion.Euler (PV.FORWARD);
		}
		void Update() {
			bodyTransform.rotation = Q_FORWARD;
		}
		void OnTriggerEnter2D(Collider2D coll) {
			if(coll.gameObject.layer == ThreeSixtyLayers.BALL) {
				ThreeSixtyBall.instance.OnShieldMode ();
				SoundManager.PlaySound (ThreeSixtyClips.instance.shield);

				ThreeSixtySpikeManager.Instance.OnDestroyShield ();
			}
		}
	}
}
