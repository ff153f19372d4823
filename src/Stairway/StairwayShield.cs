/*
 * Decides whether a stair's row gets a shield or a slowdown, and spaces these pickups by stair
 * number through the shared StairwayShieldInfo singleton. ShowShield first hides every shield,
 * then applies one of two gates. On success it records the stair and schedules the next eligible
 * one, and ActivateShieldOrSlowdown then picks between the shield and the slowdown in the same
 * column.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayShield : MonoBehaviour
    {
        public GameObject[] shields;
        public StairwaySlowdown slowDown;

        public void ShowShield(int index, int stairNumber)
        {
            for (int i = 0; i < shields.Length; i++)
            {
                shields[i].SetActive(false);
            }
            // The first pickup only needs the play-state checks and a score above 5; later ones
            // also need the spacing checks.
            if (!StairwayShieldInfo.Instance.isFirstShieldActive)
            {
                if (GlobalData.isInGamePlay && !GlobalData.isInTutorial
                && !StairwayBall.Instance.isShieldActive && ScoreManager.Score > 5)
                {
                    StairwayShieldInfo.Instance.isFirstShieldActive = true;
                    StairwayShieldInfo.Instance.previousStairNumber = stairNumber;
                    StairwayShieldInfo.Instance.nextStairToShowShield = StairwayShieldInfo.Instance.previousStairNumber + StairwayShieldInfo.Instance.shieldFrequency;
                    ActivateShieldOrSlowdown(shields[index], slowDown.slowdowns[index]);
                }
            }
            else
            {
                // Both thresholds must pass. With shieldFrequency 10, a pickup at stair 7 sets the
                // next one at 17, but a shield deactivated at stair 12 pushes the earliest stair
                // to 22.
                if (stairNumber >= StairwayShieldInfo.Instance.nextStairToShowShield && stairNumber >= StairwayShieldInfo.Instance.shieldDeactiveStairNumber + StairwayShieldInfo.Instance.shieldFrequency && GlobalData.isInGamePlay && !GlobalData.isInTutorial
                && !StairwayBall.Instance.isShieldActive && ScoreManager.Score > 5)
                {
                    StairwayShieldInfo.Instance.previousStairNumber = stairNumber;
                    StairwayShieldInfo.Instance.nextStairToShowShield = StairwayShieldInfo.Instance.previousStairNumber + StairwayShieldInfo.Instance.shieldFrequency;
                    ActivateShieldOrSlowdown(shields[index], slowDown.slowdowns[index]);
                }
            }
        }

        private void ActivateShieldOrSlowdown(GameObject shield, GameObject slowdown)
        {
            // The upper bound is exclusive, so this is 0 or 1, an even split.
            int shieldOrSlowdown = Random.Range(0, 2);
            if (shieldOrSlowdown == 0)
            {
                shield.SetActive(true);
            }
            else
            {
                slowdown.SetActive(true);
            }
        }

        void OnDisable()
        {
            for (int i = 0; i < shields.Length; i++)
            {
                shields[i].SetActive(false);
            }
            // Leaving itself inactive means re-enabling a parent does not show this row again
            // until something activates it directly.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// None places nothing; other values index shields with an offset of one.
        /// </summary>
        public void ActiveInLevelMode(SHIELD_PLACEMENT shield_placement)
        {
            if (shield_placement == SHIELD_PLACEMENT.None)
            {
                return;
            }
            shields[(int)shield_placement - 1].SetActive(true);
        }
    }
}
