using UnityEngine;

namespace BumbleUp
{
	/// <summary>
	/// Show obstacle types.
	/// </summary>
	public enum ObstacleType
	{
		/// <summary>
		/// NORMAL is zero, ZIG_ZAG 1 and RANDOM_ROTATION 2.
		/// </summary>
		NORMAL,
		ZIG_ZAG,
		RANDOM_ROTATION,
		/// <summary>
		/// The spiral is the plain obstacle that flips as it hops.
		/// </summary>
		SPIRAL = NORMAL
	}
}
