/*
 * Keeps a box of stair objects in step with a shared show-all flag. Array lengths are cached once
 * on Awake, so the enable loop uses them. Each enable reactivates every stair and hides its body,
 * unless the flag is set. On disable, the last stair's next-node link is cleared.
 */
using UnityEngine;

namespace Dropple
{
    [ExecuteInEditMode]
    public class DroppleStairBox : MonoBehaviour
    {
        [HideInInspector]
        public int stairsLength;
        public int MAX_FREQUENCY_TO_SHOW_DIAMOND = 4;
        /// <summary>
        /// Static, so one value is shared by every box.
        /// </summary>
        public static bool isToShowAllStairs;
        public GameObject stairParent;
        public GameObject[] stairs;
        public DroppleStair[] stairInfos;
        public GameObject nextStairBoxNode;
        public int stairBoxNumber;
        public int DIAMOND_COLUMN_INDEX;
        public bool isToShowDiamond;

        int stairInfosLength;
        /// <summary>
        /// Unity runs Awake before OnEnable, so stairInfosLength is set before the loop reads it.
        /// </summary>
        private void Awake()
        {
            stairsLength = stairs.Length;
            stairInfosLength = stairInfos.Length;
        }
        private void OnEnable()
        {
            for (int i = 0; i < stairInfosLength; i++)
            {
                stairInfos[i].gameObject.SetActive(true);
                stairInfos[i].Body.SetActive(false);

                if (isToShowAllStairs)
                {
                    stairInfos[i].Body.SetActive(true);
                }
            }
        }

        private void Start()
        {
            if (isToShowAllStairs)
            {
                for (int i = 0; i < stairInfosLength; i++)
                {
                    stairInfos[i].gameObject.SetActive(true);
                    stairInfos[i].Body.SetActive(true);
                }
            }
        }
        private void OnDisable()
        {
            // Needs at least one stair in stairInfos, or the index becomes -1.
            stairInfos[stairInfosLength - 1].node.nextNode = null;
        }
    }
}
