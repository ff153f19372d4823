using UnityEngine;

namespace TickyTap
{
    /// <summary>
    /// The slice line a clock hand points along.
    /// </summary>
    public class TickyTapThreeSlice : MonoBehaviour
    {
    }
}
