using UnityEngine;

namespace Ringle
{
	/// <summary>
	/// The character's body: squashed at take-off and eased back to size over the first fifth of
	/// the jump, spun once through a jump when asked, stretched and spun while boosting.
	/// </summary>
	public class RinglePlayerBody : MonoBehaviour
	{
		public Vector3 squashScale = new Vector3 (1.2f, 0.8f, 1.2f);
		public Vector3 stretchScale = new Vector3 (0.8f, 1.2f, 0.8f);

		public void JumpStart ()
		{
			transform.localScale = squashScale;
		}

		public void Jumped (float percentage, bool isToDoRotateAnim)
		{
			transform.localScale = Vector3.Lerp (squashScale, PV.V_1_1_1, percentage * 5f);
			if (isToDoRotateAnim && percentage < 1f) {
				transform.localRotation = Quaternion.Euler (0f, 0f, 360f * percentage);
			} else {
				transform.localRotation = Quaternion.identity;
			}
		}

		public void BoostStart ()
		{
			transform.localScale = stretchScale;
		}

		/// <summary>
		/// Two turns about y over the whole boost (percentage 0 to 1).
		/// </summary>
		public void Boosting (float percentage)
		{
			transform.localRotation = Quaternion.Euler (0f, 720f * percentage, 0f);
		}

		public void BoostEnd ()
		{
			transform.localScale = PV.V_1_1_1;
			transform.localRotation = Quaternion.identity;
		}
	}
}
