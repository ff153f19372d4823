/*
 * Only stores a reference to a RinglePlayer for other components to reach.
 */
using UnityEngine;

namespace Ringle
{
	public class RinglePlayerCollider : MonoBehaviour
	{
		public RinglePlayer player;
	}
}
