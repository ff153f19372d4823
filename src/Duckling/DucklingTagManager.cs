/*
 * Tags a collider with a Tags value that the player's trigger handlers switch on.
 */
using UnityEngine;

namespace Duckling
{
	public class DucklingTagManager : MonoBehaviour {
		public Tags tagType;
	}
}
