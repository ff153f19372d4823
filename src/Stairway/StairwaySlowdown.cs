using UnityEngine;

namespace Stairway
{
    /// <summary>
    /// Holds one slow-down item per column.
    /// </summary>
    public class StairwaySlowdown : MonoBehaviour
    {
        public GameObject[] slowdowns;

        /// <summary>
        /// Only hides the items; the holder itself stays active.
        /// </summary>
        void OnDisable()
        {
            for (int i = 0; i < slowdowns.Length; i++)
            {
                slowdowns[i].SetActive(false);
            }

        }

        /// <summary>
        /// None places nothing; other values index slowdowns with an offset of one.
        /// </summary>
        public void ActiveInLevelMode(SLOW_DOWN_PLACEMENT slow_down_placement)
        {
            if (slow_down_placement == SLOW_DOWN_PLACEMENT.None)
            {
                return;
            }
            slowdowns[(int)slow_down_placement - 1].SetActive(true);
        }
    }
}
