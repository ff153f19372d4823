using UnityEngine;

namespace Duckling {
	/// <summary>
	/// Difficulty mode.
	/// </summary>
	public enum DifficultyMode {
		
		/// <summary>
		/// DEFAULT is zero, so an unassigned field of this type holds DEFAULT; BULLET is 2.
		/// </summary>
		DEFAULT,
		HORIZONTAL,
		BULLET
	}

	/// <summary>
	/// Game play mode.
	/// </summary>
	public enum GamePlayMode {
		
		FORWARD,
		REVERSE,
	}

	/// <summary>
	/// Obstacle rotation types.
	/// </summary>
	public enum OBS_ROT {
		
		CW,	//clockwise
		ACW,	//anti-clockwise
		REVERSE_CW,	//reverse clockwise
		REVERSE_ACW	//reverse anti-clockwise
	}
}
