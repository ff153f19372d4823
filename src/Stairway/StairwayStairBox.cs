/*
 * Groups a box of stairs and decides, per box, whether its stairs carry a ruby or a shield and in
 * which of three columns. The diamond and shield rolls each succeed with a chance of one in their
 * MAX_FREQUENCY value, and the chosen column goes to every stair's ruby, obstacles or shield
 * component. The box also shows a railing while the ball holds a shield, following the manager's
 * static collect and break events.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayStairBox : MonoBehaviour
    {
        public StairwayStair[] stairs;
        public int stairCount;
        public GameObject center;
        public StairwayRailingCollider railing;

        private StairwayStair[] stairInfos;

        public int DIAMOND_COLUMN_INDEX;
        public int SHIELD_COLUMN_INDEX;
        public bool isToShowDiamond, isToShowShield;
        public int stairBoxNumber;

        public int MAX_FREQUENCY_TO_SHOW_DIAMOND = 4;

        public int MAX_FREQUENCY_TO_SHOW_SHIELD = 4;

        #region Unity Callback Methods

        void Awake()
        {
            // stairInfos is built from this count, so stairs must be filled before Awake runs.
            stairCount = stairs.Length;

            GetStairInfos();
            DisableRailing();
        }

        void OnEnable()
        {
            // These subscriptions are paired with removals in OnDisable, so a disabled box does
            // not react to shield events.
            StairwayStairManager.OnShieldCollect += EnableRailing;
            StairwayStairManager.OnShieldBreak += DisableRailing;

            for (int i = 0; i < stairInfos.Length; i++)
            {
                // Stairs deactivate themselves after fading, so re-enabling the box brings them
                // all back.
                stairInfos[i].gameObject.SetActive(true);
            }

            // Syncs the railing with the ball's current shield state after 0.2 s. The method is
            // called by name, so renaming it breaks this call without a compile error.
            Invoke("UpdateRailingOnShieldStaus", 0.2f);
        }

        void OnDisable()
        {
            StairwayStairManager.OnShieldCollect -= EnableRailing;
            StairwayStairManager.OnShieldBreak -= DisableRailing;
        }

        #endregion

        #region Private Methods

        private void GetStairInfos()
        {
            stairInfos = new StairwayStair[stairCount];
            for (int i = 0; i < stairCount; i++)
            {
                stairInfos[i] = stairs[i];
            }
        }

        private void UpdateRailingOnShieldStaus()
        {
            if (!StairwayBall.Instance.isShieldActive)
            {
                DisableRailing();
            }
            else
            {
                EnableRailing();
            }
        }

        private void EnableRailing()
        {
            railing.gameObject.SetActive(true);
        }
        private void DisableRailing()
        {
            railing.gameObject.SetActive(false);
        }
        #endregion
        #region Public Methods
        public void SetDiamondStatus()
        {
            // The upper bound is exclusive, so with the default of 4 the roll is 0 to 3 and a
            // diamond appears one time in four.
            int diamondRoll = Random.Range(0, MAX_FREQUENCY_TO_SHOW_DIAMOND);
            if (diamondRoll == 0)
            {
                isToShowDiamond = true;
                ShowRuby();
                // Runs after ShowRuby so the obstacles get the newly chosen column; without a
                // diamond they get the previous index along with false.
                SetObstacleStatus();
            }
            else
            {
                isToShowDiamond = false;
                SetObstacleStatus();
            }
        }

        public void SetShieldStatus()
        {
            int shieldRoll = Random.Range(0, MAX_FREQUENCY_TO_SHOW_SHIELD);
            // While the ball has a shield, isToShowShield keeps its old value and no shield is
            // placed.
            if (!StairwayBall.Instance.isShieldActive)
            {
                if (shieldRoll == 0)
                {
                    isToShowShield = true;
                    ShowShield();
                }
                else
                {
                    isToShowShield = false;
                }
            }
        }

        private void SetObstacleStatus()
        {
            for (int k = 0; k < stairInfos.Length; k++)
            {
                StairwayObstacles obstacles = stairInfos[k].obstacles;
                if (obstacles != null)
                {
                    obstacles.Active(isToShowDiamond, DIAMOND_COLUMN_INDEX);
                }
            }
        }

        private void ShowRuby()
        {
            DIAMOND_COLUMN_INDEX = Random.Range(0, 3);
            for (int k = 0; k < stairInfos.Length; k++)
            {
                if (stairInfos[k].ruby != null)
                {
                    stairInfos[k].ruby.gameObject.SetActive(true);
                    stairInfos[k].ruby.ShowRuby(DIAMOND_COLUMN_INDEX);
                }
            }
        }

        /// <summary>
        /// Has to send which column(index) has to show shield
        /// </summary>

        private void ShowShield()
        {
            SHIELD_COLUMN_INDEX = Random.Range(0, 3);
            for (int k = 0; k < stairInfos.Length; k++)
            {
                if (stairInfos[k].shield != null)
                {
                    stairInfos[k].shield.gameObject.SetActive(true);
                    stairInfos[k].shield.ShowShield(SHIELD_COLUMN_INDEX, stairBoxNumber);
                }
            }
        }

        #endregion
    }
}
