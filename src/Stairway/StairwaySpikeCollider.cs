/*
 * Holds a spike's renderer and the stair box that owns it.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwaySpikeCollider : MonoBehaviour
    {
        public MeshRenderer meshRenderer;
        public StairwayStairBox stairbox;
    }
}
