/*
 * Places the level's finish platform once all three slice recyclers have used up their budgets.
 * SetLastPlatform also requires the platform to be inactive, so only the first call after the
 * budgets run out moves and shows it.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleSliceRecyclerManager : MonoBehaviour
    {
        public static RingleSliceRecyclerManager instance;

        public RingleSliceRecycler[] ringleSliceRecycler;

        public GameObject FinishLevelPlatform;

        void Awake()
        {
            instance = instance == null ? this : instance;
        }

        public void SetLastPlatform(GameObject slice)
        {
            if (ringleSliceRecycler[0].numberOfSliceAppear <= 0 &&
                ringleSliceRecycler[1].numberOfSliceAppear <= 0 &&
                ringleSliceRecycler[2].numberOfSliceAppear <= 0 && FinishLevelPlatform.activeInHierarchy == false)
            {
                int runningLevel = RingleLevelManger.instance.CalculateRunningLevel();
                // Index 0 gives y 38.75, and index 35 gives 958.75.
                float yPositionOfLastPlatform = RingleLevel.yPositionofLastPlatform[runningLevel];

                RingleLevelManger.instance.isLevelFinishLevelPlatformEnable = true;
                // The platform's position comes from the level table, not from the slice
                // argument.
                FinishLevelPlatform.transform.position = new Vector3(0, yPositionOfLastPlatform, 0);

                FinishLevelPlatform.gameObject.SetActive(true);
            }
        }
    }
}
