/*
 * Ends the run when an object on the ball layer enters this object's trigger.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayDestroyCollider : MonoBehaviour
    {
        private void OnTriggerEnter(Collider triggerInfo)
        {
            if (triggerInfo.gameObject.layer == StairwayLayers.BALL)
            {
                StairwayManage.Instance.DoGameOver();
            }
        }
    }
}
