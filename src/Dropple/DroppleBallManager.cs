/*
 * Drives the jump of all balls toward the next stair node. DoJump records the target and each
 * ball's start position; FixedUpdate then calls Jump on every physics step until the normalized
 * time reaches 1, after which DroppleGamePlay.CheckFalling runs. Jump duration is chosen per game
 * mode from DroppleDifficulty's static values, with a fixed short duration for fast falls. Awake
 * decides which balls take part.
 */
using DG.Tweening;
using UnityEngine;

namespace Dropple
{
    // Controller of character
    public class DroppleBallManager : MonoBehaviour
    {
        #region Static Variable
    
        public static DroppleBallManager Instance;
        /// <summary>
        /// Static and shared by every ball; each DroppleBall.Awake resets it to false.
        /// </summary>
        public static bool isFastFallBall = false;
    
        #endregion Static Variable
    
        #region Variables
    
        public DroppleBall[] balls;
        [HideInInspector] public bool isJumped;
        [HideInInspector] public bool isLevelCompleted;
    
        private DroppleNode nextNode;
        private float jumpHeight = 1.2f;
        private float jumpDuration = 1f;
        private float jumpTime;
        private Vector3[] startPositions;
        
        #endregion Variables

        /// <summary>
        /// The inspector array must hold at least three balls. After they are activated by mode,
        /// the array is rebuilt with FindObjectsOfType, which skips inactive objects, so outside
        /// MULTIPLE mode the two hidden balls drop out. Activation must come before the search.
        /// </summary>
        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }

            if (DroppleGameModeManager.GetGameMode() == DroppleGameMode.MULTIPLE)
            {
                balls[0].gameObject.SetActive(true);
                balls[1].gameObject.SetActive(true);
                balls[2].gameObject.SetActive(true);
            }
            else
            {
                balls[0].gameObject.SetActive(true);
                balls[1].gameObject.SetActive(false);
                balls[2].gameObject.SetActive(false);
            }

            balls = FindObjectsOfType<DroppleBall>();
            // Sized from the rebuilt array so DoJump stores one start position per active ball.
            startPositions = new Vector3[balls.Length];
        }

        #region Events
    
        private void FixedUpdate()
        {
            if (isJumped)
            {
                Jump();
            }
        }
    
        public void DoJump(DroppleNode node)
        {
            nextNode = node;
            isJumped = true;
    
            for (int i = 0; i < balls.Length; i++)
            {
                startPositions[i] = balls[i].gameObject.transform.position;
            }
        }
    
        /// <summary>
        /// jumpDuration is chosen anew on every step, so a difficulty change during a jump alters
        /// the remaining speed.
        /// </summary>
        public void Jump()
        {
            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.ONE_CHANCE)
            {
                for (int i = 0; i < balls.Length; i++)
                {
                    if (balls[i].isOnFloor)
                    {
                        // In ONE_CHANCE a grounded ball farther than 2.35 from the last fixed
                        // stair jumps 0.25 s quicker; the last grounded ball in the array decides.
                        float dist = Vector3.Distance(DroppleStairManager.Instance.lastFixedStair.Body.transform.position,
                            balls[i].ballTransform.position);

                        if (!isFastFallBall)
                        {
                            if (dist > 2.35f)
                            {
                                jumpDuration = DroppleDifficulty.ONE_CHANCE_BALL_JUMP_DURATION - 0.25f;
                            }
                            else
                            {
                                jumpDuration = DroppleDifficulty.ONE_CHANCE_BALL_JUMP_DURATION;
                            }
                        }
                    }
                }
            }
            else if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.FLIP ||
                DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIKE ||
                     DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIN)
            {
                if (!isFastFallBall)
                {
                    jumpDuration = DroppleDifficulty.CONSTANT_BALL_JUMP_DURATION;
                }
            }
            else
            {
                // Other modes take BALL_JUMP_DURATION with no fast-fall check here; only the modes
                // listed next get the 0.3 s override.
                jumpDuration = DroppleDifficulty.BALL_JUMP_DURATION;
            }

            if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SLASH ||
                DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.ONE_CHANCE ||
                DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.FLIP ||
                DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.WAVE ||
                DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIN ||
                DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.COLOR)
            {
                if (isFastFallBall)
                {
                    jumpDuration = 0.3f;
                }
            }

            DroppleGamePlay.Instance.currentNode = nextNode;
    
            // Progress advances by fixedDeltaTime / duration per step: with 0.02 s steps and a 1 s
            // jump, that is 50 steps. The arc sin(pi * t) times jumpHeight 1.2 peaks at 1.2 when t
            // = 0.5; a step that overshoots past 1 would make the sine negative, so it is clamped
            // to 0.
            if (jumpTime < 1f)
            {
                jumpTime += Time.fixedDeltaTime / jumpDuration;
                Vector3 jumpVertical = PV.UP * Mathf.Sin(Mathf.PI * jumpTime);
                jumpVertical.y = (jumpVertical.y < 0f) ? 0f : jumpVertical.y;
    
                for (int i = 0; i < balls.Length; i++)
                {
                    if (!balls[i].isFallen)
                    {
                        if (nextNode != null)
                        {
                            Vector3 ballTargetPosition = nextNode.transform.position + balls[i].offSetZ;
                            // Vector3.Lerp clamps t to 1, so an overshooting last step lands
                            // exactly on the node position plus offSetZ.
                            balls[i].rb.MovePosition(Vector3.Lerp(startPositions[i], ballTargetPosition, jumpTime) + jumpVertical * jumpHeight);
                        }
                    }
                }
            }
            else
            {
                // Landing resets the timer before CheckFalling, so the next DoJump starts from
                // zero.
                isJumped = false;
                jumpTime = 0f;
                DroppleGamePlay.Instance.CheckFalling();
            }
        }
    
        public void Squeze()
        {
            for (int i = 0; i < balls.Length; i++)
            {
                balls[i].Squeze();
            }
        }
    
        #endregion Events
    }
}
