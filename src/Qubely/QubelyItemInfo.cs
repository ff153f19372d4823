/*
 * Per-item data read by QubelyPlayer.Spawn, which takes the mesh holder and trail and then
 * destroys the item object.
 */
using UnityEngine;

namespace Qubely
{
	public class QubelyItemInfo : MonoBehaviour
	{
		public bool isCharacter;

		public Color destroyColor;

		public GameObject itemMeshHolder;

		public TrailRenderer trailRenderer;
	}
}
