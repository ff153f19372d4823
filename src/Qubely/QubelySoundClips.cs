/*
 * Holds the Qubely mode's audio clips, assigned in the Inspector, and exposes the last awakened
 * instance through the static Instance field.
 */
using UnityEngine;

namespace Qubely
{
	public class QubelySoundClips : MonoBehaviour
	{
		public static QubelySoundClips Instance;

		public AudioClip jumpSound;
		public AudioClip boostJumpSound;
		public AudioClip changeMovement;
		public AudioClip fallGameOverSound;
		public AudioClip rubyCollectSound;
		public AudioClip blast;
		public AudioClip hitGameOverSound;

		private void Awake()
		{
			Instance = this;
		}
	}
}
