/*
 * Trigger that, during play and before game over, makes any slice collider entering it rotate and
 * fall at once.
 */
using UnityEngine;
namespace Ringle
{
	public class RingleFaller : MonoBehaviour
	{
		void OnTriggerEnter (Collider coll)
		{
			if (!GlobalData.isInGamePlay || GlobalData.isInGameOver)
				return;
			
			if (coll.gameObject.layer == RingleLayers.SLICE) {
				coll.GetComponent<RingleSliceCollider> ().slice.isToRotateAndFall = false;
				coll.GetComponent<RingleSliceCollider> ().slice.RotateAndFall ();
			}
		}
	}
}
