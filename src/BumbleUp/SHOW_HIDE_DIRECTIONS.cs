using UnityEngine;

namespace BumbleUp
{
	/// <summary>
	/// Show hide directions.
	/// </summary>
	public enum SHOW_HIDE_DIRECTIONS
	{
		//Which direction you want your object to go on show
		TOP,
		/// <summary>
		/// BOTTOM is 1 after TOP; LEFT is 2 and RIGHT 3.
		/// </summary>
		BOTTOM,
		LEFT,
		RIGHT,
	}
}
