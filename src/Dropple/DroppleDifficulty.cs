/*
 * Holds difficulty values in static fields that other classes read directly, and raises them as
 * the score grows. Awake sets the score-0 tier. Update checks every frame whether the current
 * score is exactly a tier key and, if so, copies that tier's values. Between keys the last tier
 * stays in effect; for example, score 15 keeps the values set at 10.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dropple
{
    #region Object Script

    public class DroppleDifficulty : MonoBehaviour
    {
        #region Static Variables

        public static DroppleDifficulty Instance;

        public static float MIN_STAIR_MOVE_DURATION;
        public static float MAX_STAIR_MOVE_DURATION;


        public static float BALL_JUMP_DURATION;
        /// <summary>
        /// Fixed duration used by FLIP, SPIKE and SPIN jumps; Update never changes it.
        /// </summary>
        public static float CONSTANT_BALL_JUMP_DURATION = 1f;

        public static float LAST_BALL_JUMP_DURATION;

        //For One Chance
        public static float LAST_MIN_STAIR_MOVE_DURATION;
        public static float LAST_MAX_STAIR_MOVE_DURATION;

        //One chance refactore
        public static float ONE_CHANCE_BALL_JUMP_DURATION;
        public static float ONE_CHANCE_STAIR_RANDOM_SPEED;
        public static List<float>  oneChanceFixedStairSpeed = new List<float>{1f,1.5f,1.75f,2f,2.5f,5f,6f};


    #endregion Static Variables

    #region Dictionaries

    /// <summary>
    /// Update indexes this list under a ContainsKey check on stairMoveMaxDurationList, so both need
    /// the same keys or the lookup throws.
    /// </summary>
    public Dictionary<int, float> stairMoveMinDurationList = new Dictionary<int, float>
        {
            { 0, 0.4f },
            { 10, 0.4f },
            { 20, 0.4f },
        };

        public Dictionary<int, float> stairMoveMaxDurationList = new Dictionary<int, float>
        {
            { 0, 0.6f },
            { 10, 0.6f },
            { 20, 0.5f },
        };

        public Dictionary<int, float> ballJumptDuration = new Dictionary<int, float>
        {
            { 0, 1.0f },
            { 1, 1.0f },
            { 10, 0.8f },
            { 20, 0.7f },
            { 30, 0.6f },
            { 100, 0.55f },
        };

        /// <summary>
        /// Indexed under the key check of ballJumptDuration, so this list and
        /// oneChanceStairRandomSpeed must carry the same keys.
        /// </summary>
        public Dictionary<int, float> oneChanceBallJumptDuration = new Dictionary<int, float>
        {
            { 0, 0.7f },
            { 1, 0.6f },
            { 10, 0.55f },
            { 20, 0.5f },
            { 30, 0.4f },
            { 100, 0.3f },
        };

        public Dictionary<int, float> oneChanceStairRandomSpeed = new Dictionary<int, float>
        {
            { 0, 0.3f },
            { 1, 0.35f },
            { 10, 0.4f },
            { 20, 0.45f},
            { 30, 0.5f},
            { 100, 0.55f},
        };

        #endregion Dictionaries

        private void Awake()
        {
            // Takes the slot when it is empty; if an instance is already set, Instance becomes
            // null.
            Instance = (Instance != null) ? null : this;

            MIN_STAIR_MOVE_DURATION = stairMoveMinDurationList[0];
            MAX_STAIR_MOVE_DURATION = stairMoveMaxDurationList[0];

            BALL_JUMP_DURATION = ballJumptDuration[0];
            ONE_CHANCE_BALL_JUMP_DURATION = oneChanceBallJumptDuration[0];
            ONE_CHANCE_STAIR_RANDOM_SPEED = oneChanceStairRandomSpeed[0];
        }

        private void Update()
        {
            if (stairMoveMaxDurationList.ContainsKey(ScoreManager.Score))
            {
                MIN_STAIR_MOVE_DURATION = stairMoveMinDurationList[ScoreManager.Score];
                MAX_STAIR_MOVE_DURATION = stairMoveMaxDurationList[ScoreManager.Score];
            }

            // ONE_CHANCE updates only its own two values and leaves BALL_JUMP_DURATION at its last
            // tier.
            if (ballJumptDuration.ContainsKey(ScoreManager.Score))
            {
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.ONE_CHANCE)
                {
                    ONE_CHANCE_BALL_JUMP_DURATION = oneChanceBallJumptDuration[ScoreManager.Score];
                    ONE_CHANCE_STAIR_RANDOM_SPEED = oneChanceStairRandomSpeed[ScoreManager.Score];
                }
                else
                {
                    BALL_JUMP_DURATION = ballJumptDuration[ScoreManager.Score];
                }
            }
        }

        /// <summary>
        /// Restores stair durations and the normal jump duration from the LAST_* fields; ONE_CHANCE
        /// instead returns to 0.3 and 0.7, the same as its score-0 tier.
        /// </summary>
        public static void GetLastDifficulty()
        {
            MIN_STAIR_MOVE_DURATION = LAST_MIN_STAIR_MOVE_DURATION;
            MAX_STAIR_MOVE_DURATION = LAST_MAX_STAIR_MOVE_DURATION;

            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.ONE_CHANCE)
            {
                ONE_CHANCE_STAIR_RANDOM_SPEED = 0.3f;
                ONE_CHANCE_BALL_JUMP_DURATION = 0.7f;
            }
            else
            {
                BALL_JUMP_DURATION = LAST_BALL_JUMP_DURATION;
            }
        }
    }

    #endregion Object Script
}
