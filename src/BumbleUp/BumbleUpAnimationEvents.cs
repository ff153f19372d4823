using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This is the class for animation events
    /// </summary>
	public class BumbleUpAnimationEvents : MonoBehaviour
    {
        /// <summary>
        /// This the animation event when in tuotiral and chartacter comes , this method is called
        /// </summary>
		public void SwitchTutorial()
		{
			// After each call exactly one of the two hints is visible, whatever state they started
			// in.
			if (UIManager.Instance.tutorialLeft.activeSelf)
			{
				UIManager.Instance.tutorialLeft.SetActive(false);
				UIManager.Instance.tutorialRight.SetActive(true);
			}
			else
			{
				UIManager.Instance.tutorialLeft.SetActive(true);
				UIManager.Instance.tutorialRight.SetActive(false);

			}
		}

        /// <summary>
        /// This is the animation event for spike mesh , It is to play the sound 
        /// </summary>
		public void PlaySpikeSound()
		{
			// Expects to sit on a direct child of a pooled platform. Stays silent while that
			// platform is parked or the game is over.
			if (!GlobalData.isInGameOver && BumbleUpPlatformManager.Instance.platformPool.ActiveSelfInScope(transform.parent.gameObject))
			{
                SoundManager.Instance.PlaySound(BubmleUpSoundClips.Instance.spike);
			}
		}

	}
}
