/*
 * Keeps the game's sound clips behind a static Instance that Awake assigns.
 */
using UnityEngine;

namespace Duckling
{
	public class DucklingSoundClips : MonoBehaviour {
		
		public static DucklingSoundClips Instance;
		public AudioClip giveStar, explodeSound, ammoCollect, bullet, shield, shieldBreak;
		void Awake()
		{
			Instance = this;
		}

	}
}
