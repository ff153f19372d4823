/*
 * Shows jump pads on a stair's three columns, indexed 0 to 2 as in the LEFT, MIDDLE and RIGHT
 * sets. Active picks a random set in infinite mode and ActiveInLevelMode applies a fixed placement
 * in level mode, and either one records its set in JUMP_SET. The shield events from
 * StairwayStairManager switch between showing all three pads every frame and restoring the
 * recorded set.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayJump : MonoBehaviour
    {
        public GameObject[] jumps;

        int NO_OF_JUMP_SET_TO_SHOW = 0;

        /// <summary>
        /// Together these two sets cover all three columns, which Update uses to show every pad
        /// while a shield is held.
        /// </summary>
        static readonly int[] JUMP_SET_1 = { 1 };
        static readonly int[] JUMP_SET_2 = { 0, 2 };

        static readonly int[] LEFT = { 0 };
        static readonly int[] LEFT_MIDDLE = { 0, 1 };
        static readonly int[] MIDDLE = { 1 };
        static readonly int[] MIDDLE_RIGHT = { 1, 2 };
        static readonly int[] RIGHT = { 2 };
        static readonly int[] LEFT_RIGHT = { 0, 2 };

        /// <summary>
        /// The set last chosen by Active or ActiveInLevelMode, which OnShieldBreak reshows.
        /// </summary>
        int[] JUMP_SET = { };

        bool activeAllJump = false;

        private void OnEnable()
        {
            StairwayStairManager.OnShieldCollect += ActiveAllJumpAfterShieldTaken;
            StairwayStairManager.OnShieldBreak += OnShieldBreak;

            // Infinite mode picks its pads as soon as the object is enabled, while level mode
            // waits for ActiveInLevelMode.
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
            {
                Active();
            }
        }

        private void OnDisable()
        {
            StairwayStairManager.OnShieldCollect -= ActiveAllJumpAfterShieldTaken;
            StairwayStairManager.OnShieldBreak -= OnShieldBreak;

            activeAllJump = false;

            DeactiveAll();
            // This is cleared on disable, so a shield break before the next Active or
            // ActiveInLevelMode restores no pads.
            JUMP_SET = new int[] { };
        }

        private void Update()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInTutorial)
            {
                return;
            }

            // Reapplied every frame while the shield is held, so all three pads stay active.
            if (activeAllJump == true)
            {
                ShowJumpSet(JUMP_SET_1);
                ShowJumpSet(JUMP_SET_2);
            }
        }

        public void ActiveInLevelMode(JUMP_PLACEMENT jump_placement)
        {
            // Only acts in level mode, and unlike Active it does not call DeactiveAll first, so it
            // only turns pads on.
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
            {
                // The placement's integer value picks the case: 1 to 6 give left, left-middle,
                // middle, middle-right, right and left-right, while 0 shows nothing and leaves
                // JUMP_SET as it was.
                NO_OF_JUMP_SET_TO_SHOW = (int)jump_placement;

                switch (NO_OF_JUMP_SET_TO_SHOW)
                {
                    case 0:
                        Debug.LogError("Jump is set to None! Are you missing your brain?");
                        break;
                    case 1:
                        ShowJumpSet(LEFT);
                        JUMP_SET = LEFT;
                        break;
                    case 2:
                        ShowJumpSet(LEFT_MIDDLE);
                        JUMP_SET = LEFT_MIDDLE;
                        break;
                    case 3:
                        ShowJumpSet(MIDDLE);
                        JUMP_SET = MIDDLE;
                        break;
                    case 4:
                        ShowJumpSet(MIDDLE_RIGHT);
                        JUMP_SET = MIDDLE_RIGHT;
                        break;
                    case 5:
                        ShowJumpSet(RIGHT);
                        JUMP_SET = RIGHT;
                        break;
                    case 6:
                        ShowJumpSet(LEFT_RIGHT);
                        JUMP_SET = LEFT_RIGHT;
                        break;
                }
            }
        }

        public void Active()
        {
            // Hides all pads first so the new choice replaces the previous one rather than adding
            // to it.
            DeactiveAll();

            if (GlobalData.isInTutorial)
            {
                // The tutorial shows only the middle pad and returns without recording it in
                // JUMP_SET.
                ShowJumpSet(JUMP_SET_1);
                return;
            }

            if (GameManager.GamePlayType == GAMEPLAY_TYPE.INFINITE)
            {
                // Integer Random.Range excludes the upper bound and gives 0, 1 or 2. Cases 0 and 2
                // both pick the middle pad, so it appears two times in three and the outer pair
                // one time in three.
                NO_OF_JUMP_SET_TO_SHOW = Random.Range(0, 3);

                switch (NO_OF_JUMP_SET_TO_SHOW)
                {
                    case 0:
                        ShowJumpSet(JUMP_SET_1);
                        JUMP_SET = JUMP_SET_1;
                        break;
                    case 1:
                        ShowJumpSet(JUMP_SET_2);
                        JUMP_SET = JUMP_SET_2;
                        break;
                    case 2:
                        ShowJumpSet(JUMP_SET_1);
                        JUMP_SET = JUMP_SET_1;
                        break;
                }
            }
        }

        void ShowJumpSet(int[] jumpSet)
        {
            // Indexes jumps by each entry, so jumps must hold at least three pads.
            for (int i = 0; i < jumpSet.Length; i++)
            {
                jumps[jumpSet[i]].SetActive(true);
            }
        }

        void DeactiveAll()
        {
            for (int i = 0; i < jumps.Length; i++)
            {
                jumps[i].SetActive(false);
            }
        }

        void ActiveAllJumpAfterShieldTaken()
        {
            activeAllJump = true;
        }

        void OnShieldBreak()
        {
            // Drops the all-pads mode, hides everything, then reshows only the recorded set.
            activeAllJump = false;
            DeactiveAll();
            ShowJumpSet(JUMP_SET);
        }
    }
}
