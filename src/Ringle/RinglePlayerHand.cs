using UnityEngine;

namespace Ringle
{
	/// <summary>
	/// One hand: swings up to raisedAngle at the top of a jump and back down as the ball lands;
	/// points straight up during a boost. The two hands use opposite angles.
	/// </summary>
	public class RinglePlayerHand : MonoBehaviour
	{
		public float raisedAngle = 60f;

		public void BallJumped (float percentage)
		{
			transform.localRotation = Quaternion.Euler (0f, 0f, raisedAngle * Mathf.Sin (3.1416f * percentage));
		}

		public void BoostStart ()
		{
			transform.localRotation = Quaternion.Euler (0f, 0f, 180f);
		}
	}
}
