/*
 * Tags a stair collider with its box, stair and direction, and on wake stops objects on the
 * stair-collider layer from colliding with each other.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayStairCollider : MonoBehaviour
    {
        public enum DIRECTIONS { LEFT, FORWARD, RIGHT };
        public StairwayStairBox stairBox;
        public StairwayStair stair;
        public DIRECTIONS CURRENT_DIRECTION;

        #region Unity Callback Methods

        void Awake()
        {
            Physics.IgnoreLayerCollision(StairwayLayers.STAIR_COLLIDER, StairwayLayers.STAIR_COLLIDER);
        }

        #endregion
    }
}
