/*
 * Holds the shield and burst sounds through instance, which the latest Awake overwrites.
 */
using UnityEngine;

namespace ThreeSixty
{
	public class ThreeSixtyClips : MonoBehaviour
	{
		public static ThreeSixtyClips instance;

		public AudioClip shield;
		public AudioClip shieldHit;
		public AudioClip ballBurst;

		void Awake()
		{
			instance = this;
		}
	}
}
