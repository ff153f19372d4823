/*
 * Holds a clock hand's index, its slice line and its circle collider.
 */
using UnityEngine;
using DG.Tweening;

namespace TickyTap
{
    public class TickyTapClockhand : MonoBehaviour
    {
        public int index;
        public TickyTapThreeSlice sliceLine;
        public CircleCollider2D circleCollider2d;
    }
}
