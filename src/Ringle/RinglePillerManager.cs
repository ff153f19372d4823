/*
 * Exposes the left, middle and right pillars through a static Instance assigned in Awake.
 */
using UnityEngine;

namespace Ringle
{
	public class RinglePillerManager : MonoBehaviour
	{
		public static RinglePillerManager Instance = null;
		public RinglePiller leftPiller;
		public RinglePiller midPiller;
		public RinglePiller rightPiller;

		void Awake ()
		{
			Instance = this;
		}
	}
}
