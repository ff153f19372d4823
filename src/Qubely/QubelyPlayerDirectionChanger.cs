/*
 * Marks a direction-changer cell as used, so QubelyPlayer.CheckGround applies it only once.
 * Enabling the object clears the mark, so a reused platform can fire it again.
 */
using UnityEngine;

namespace Qubely
{
	public class QubelyPlayerDirectionChanger : MonoBehaviour
	{
		public QubelyPlatform platform;

		public bool isDirectionChange;

		private void OnEnable()
		{
			isDirectionChange = false;
		}

		public void ChangeDirection()
		{
			isDirectionChange = true;
		}
	}
}
