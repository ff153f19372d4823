/*
 * Holds references from a collider to its stair box and stair.
 */
using UnityEngine;

namespace Dropple
{
    public class DroppleStairCollider : MonoBehaviour
    {
        public DroppleStairBox stairBox;
        public DroppleStair stair;
    }
}
