using UnityEngine;

namespace ThreeSixty
{
	/// <summary>
	/// On a Degree360 shop item: the theme indices that item's ball must never be played on.
	/// </summary>
	public class ItemInfoDegree360 : MonoBehaviour
	{
		public int[] ignoreThemes;
	}
}
