/*
 * Lets a raycast or trigger hit on this collider lead back to its RingleSlice.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleSliceCollider : MonoBehaviour
    {
        public RingleSlice slice;
    }
}
