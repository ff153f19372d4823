/*
 * Moves the player ball along a path of turning stairs. A tap points the ball along the direction
 * of the stair it last touched. FixedUpdate then pushes it that way with a steady downward pull.
 * Trigger and collision callbacks handle pickups, spikes, railings, jump pads, gaps, tutorial
 * stops and the level end. Stair contact sets currentDirectionIndex and entering a stair trigger
 * sets currentCenterTransform; the next tap copies both into the movement direction and the camera
 * target, scoring once per new stair. Other scripts reach the ball through the static Instance,
 * and StairwayDifficulty rewrites speed.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Stairway
{
    public class StairwayBall : MonoBehaviour
    {
        /// <summary>
        /// Filled in Awake only while empty, so if a second ball appears it keeps pointing at the
        /// first one.
        /// </summary>
        public static StairwayBall Instance;

        //Speed =>  ------------------------------

        public int speed = 120;
        
        //Gravity =>  ------------------------------

        public Vector3 gravityPower = new Vector3(0, -3f, 0);

        // reference transform =>  ------------------------------

        public Transform _transform;

        //Ball Visual => -----------------------------------------------------------------

        public Transform meshHolderTransform;
        public Rigidbody rb;
        public MeshRenderer meshRenderer;

        public MeshFilter meshFilter;
        public SphereCollider sphereCollider;

        /// <summary>
        /// Replaced on every spawn by StairwayGamePlay, which destroys the previous object first.
        /// </summary>
        public GameObject ballEffect;

        /// <summary>
        /// Hidden as soon as the shield breaks, even though isShieldActive clears a little later.
        /// </summary>
        public GameObject shieldObject;
        public float shieldTimer;
        
        //Movement Directions =>  ------------------------------
        private Vector3[] directions = new Vector3[4] {PV.LEFT, PV.BACK, PV.RIGHT, PV.FORWARD};
        
        //Indexes of Directions

        public Transform currentCenterTransform; //Bollto stair boxe center
        /// <summary>
        /// Its screen height is compared with the ball's in CheckBallFalling; when this point is
        /// drawn above the ball, the ball counts as fallen.
        /// </summary>
        public Transform checkFalling;

        /// <summary>
        /// Maps a stair's Y rotation, rounded to whole degrees, to an index into directions. A rotation
        /// not near 0, 90, 180 or 270 throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, int> forwardDirections = new Dictionary<int, int>()
        {
            {0, 0}, {270, 1}, {180, 2}, {90, 3}
        };

        /// <summary>
        /// Each table maps a stair rotation to an index into directions (order LEFT, BACK, RIGHT,
        /// FORWARD). leftDirections is forwardDirections plus one and rightDirections is
        /// forwardDirections minus one, wrapping at 4: at rotation 90, forward gives 3, left gives
        /// 0 and right gives 2.
        /// </summary>
        private Dictionary<int, int> leftDirections = new Dictionary<int, int>()
        {
            {0, 1}, {270, 2}, {180, 3}, {90, 0}
        };

        private Dictionary<int, int> rightDirections = new Dictionary<int, int>()
        {
            {0, 3}, {270, 0}, {180, 1}, {90, 2}
        };
        

        //Booleans=>  --------------------------------------

        public bool isAvailableToTap = false;
        /// <summary>
        /// Raised by ShieldActive and cleared at the end of _ShieldDeactive; while it is set,
        /// spikes break the shield instead of ending the run, and railing contact turns the ball.
        /// </summary>
        public bool isShieldActive = false;
        /// <summary>
        /// When set, touching a spike without a shield does not call DoGameOver.
        /// </summary>
        public bool isTestMode = false;
        /// <summary>
        /// Set by the ground raycast in FixedUpdate. Once set, taps outside the tutorial are
        /// ignored and stair contact ends the game; nothing in this class clears it after Awake.
        /// </summary>
        public bool isBallOutOfStair = false;
        
        /// <summary>
        /// Index into directions that Move reads; within this class it changes only when Switch
        /// copies currentDirectionIndex.
        /// </summary>
        private int userInputDirection;
        private int currentDirectionIndex;//bollto porer stair box er direction

        /// <summary>
        /// Recomputed every frame by CheckBallFalling. While true, taps are ignored, stair contact
        /// ends the game and stair triggers stop updating currentCenterTransform.
        /// </summary>
        private bool hasFallen = false; //bollto porer stair center er neeche office true 
        /// <summary>
        /// While true, FixedUpdate overwrites rb.velocity every step; jump pads, gaps, tutorial
        /// stops and the level end clear it.
        /// </summary>
        private bool isMoving = false; //bol move korche kina

        /// <summary>
        /// Set at level end so later taps in LEVEL mode return early.
        /// </summary>
        private bool isToStopInput = false;

        // Collision layers =>  ----------------------------
        private int collisionLayer = 0;
        private int triggerlayer = 0;
        

        // Ground Check Layer Mask ====================

        public LayerMask layerMask;
        
        //for Jumping =>  -----------------------------------
        
        private bool isJumping;
        /// <summary>
        /// Jump progress from 0 to 1, advanced by fixedDeltaTime / jumpDuration on each physics
        /// step.
        /// </summary>
        private float jumpTime;
        private Vector3 target;
        
        //Jump => ---------------------------------------------------------
        private float jumpDuration = 0.25f;
        /// <summary>
        /// Scales the sine arc, so the peak rise at mid-jump is 0.25 units.
        /// </summary>
        private float jumpHeight = 0.25f;

        private static TweenCallback ml;

        /// <summary>
        /// shieldObject must be assigned, because it is deactivated here.
        /// </summary>
        private void Awake()
        {
            if(Instance == null)
                Instance = this;

            isShieldActive = false;
            isBallOutOfStair = false;
            shieldObject.SetActive(false);
        }

        private void Start()
        {
            if (meshRenderer == null)
                meshRenderer = GetComponentInChildren<MeshRenderer>();

            // Sets the starting speed from the current mode and score before the first tap.
            StairwayDifficulty.GetDifficulty();
            
        }

        void Update()
        {
            if (GlobalData.isInPause)
                return;
            
            // A tap over a UI element returns here, which also skips the screen-bottom and fall
            // checks for that frame.
            if(EventSystem.current.IsPointerOverGameObject())
                return;
            
            if (Input.GetMouseButtonDown(0))
            {
                if (GlobalData.isInGamePlay)
                {
                    if (!hasFallen)
                    {
                        {
                            // Normal tap path: outside the tutorial, and only while the ground
                            // raycast still finds the stair.
                            if(GlobalData.isInTutorial == false && isBallOutOfStair == false)
                            {
                                if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)
                                {
                                    // After the level-complete trigger, this return also skips the
                                    // screen-bottom and fall checks below for that frame.
                                    if(isToStopInput)
                                        return;
                                }
                                
                                isMoving = true;
                                Switch();
                            }
                            
                            // Tutorial path: a tap is accepted only after a tutorial trigger has
                            // stopped the ball and shown the hand, and the tap is used up here.
                            if(GlobalData.isInTutorial && isAvailableToTap)
                            {
                                isAvailableToTap = false;
                                InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(false);
                                isMoving = true;
                                Switch();
                            }
                        }
                    }
                }
                
            }

            // Checked every frame, so DoGameOver is called on each frame the ball stays below the
            // screen bottom.
            if (IsOutOfScreen())
            {
                StairwayManage.Instance.DoGameOver();
            }
            
            CheckBallFalling();
            
        }

        private void FixedUpdate()
        {
            if(!GlobalData.isInGamePlay)
                return;
            
            if (isMoving)
            {
                Move();
            }

            if (isJumping == true)
            {
                // With a 0.02 fixed step, jumpTime grows by 0.08 per step and reaches 1 after
                // about 13 steps. Each step lerps from the current position toward target by
                // jumpTime and adds a sine lift that peaks at jumpTime 0.5.
                if (jumpTime < 1f)
                {
                    jumpTime += Time.fixedDeltaTime / jumpDuration;
                    Vector3 upwardOffset = PV.UP * (Mathf.Sin(jumpTime * Mathf.PI));
                    // The last step can push jumpTime past 1 (for example 1.04), where the sine
                    // turns negative; the clamp keeps the ball from dipping below the lerped path.
                    upwardOffset.y = upwardOffset.y < 0 ? 0 : upwardOffset.y;
                    rb.MovePosition(Vector3.Lerp(_transform.position, target, jumpTime) + upwardOffset * jumpHeight);
                }
                else
                {
                    // Landing hands control back to Move, in the direction the ball had before the
                    // jump.
                    isJumping = false;
                    isMoving = true;
                }

                // Skips the ground raycast while airborne, so the jumping ball is not marked as
                // off the stair.
                return;
            }
                
            RaycastHit hit;
            // If nothing in layerMask lies within 0.5 units below the ball's centre, the ball is
            // marked as off the stairs.
            if (!Physics.Raycast(_transform.position, PV.DOWN, out hit, 0.5f, layerMask))
            {
                isBallOutOfStair = true;
            }

        }

        void Move()
        {
            // Velocity is set each step, not added to, so gravityPower acts as a constant downward
            // velocity rather than an acceleration. With speed 120 and a 0.02 step, the ball moves
            // 2.4 units per second sideways plus 3 units per second down.
            rb.velocity = directions[userInputDirection] * Time.fixedDeltaTime * speed;
            rb.velocity = rb.velocity + gravityPower;
        }
        
        bool IsOutOfScreen()
        {
            // A screen-space y below 0 means the ball is under the bottom edge of the camera view.
            if (StairwayCameraFollow.Instance.mainCamera.WorldToScreenPoint(_transform.position).y < 0)
            {
                return true;
            }

            return false;
        }
        
        //Check ball if has fallen
        void CheckBallFalling()
        {
            var ballScreenPosition = StairwayCameraFollow.Instance.mainCamera.WorldToScreenPoint(_transform.position);

            if (StairwayCameraFollow.Instance.mainCamera.WorldToScreenPoint(checkFalling.position).y > ballScreenPosition.y)
            {
                hasFallen = true;
            }
            else
                hasFallen = false;
        }

        void SetDirectionStatus(Collision collisionInfo)
        {
            // Assumes the collided object carries StairwayStairCollider.
            var currentDirection =
                collisionInfo.gameObject.GetComponent<StairwayStairCollider>().CURRENT_DIRECTION;

            switch (currentDirection)
            {
                case StairwayStairCollider.DIRECTIONS.FORWARD:
                    
                    // Rounding and then % 360 folds angles such as 359.7 into 0. For a FORWARD
                    // stair at 269.8 the key is 270, which gives index 1 (BACK).
                    currentDirectionIndex = forwardDirections[
                        Mathf.RoundToInt(collisionInfo.gameObject.transform.rotation.eulerAngles.y) % 360
                    ];
                    break;

                case StairwayStairCollider.DIRECTIONS.LEFT:
                    currentDirectionIndex = leftDirections[
                        Mathf.RoundToInt(collisionInfo.gameObject.transform.rotation.eulerAngles.y) % 360
                    ];
                    break;

                case StairwayStairCollider.DIRECTIONS.RIGHT:
                    currentDirectionIndex = rightDirections[
                        Mathf.RoundToInt(collisionInfo.gameObject.transform.rotation.eulerAngles.y) % 360
                    ];
                    break;
            }
        }

        /// <summary>
        /// Applies the stair direction and camera target chosen by the latest contacts to the
        /// ball's motion.
        /// </summary>
        private void Switch() 
        {
            userInputDirection = currentDirectionIndex;

            // Scores only when the camera is not yet on this stair, so repeated taps on one stair
            // score once; the tutorial scores nothing. The speed is also recomputed for each
            // point.
            if (StairwayCameraFollow.Instance.target != currentCenterTransform && !GlobalData.isInTutorial)
            {
                ScoreManager.UpdateScore(1);
                StairwayDifficulty.GetDifficulty();
                SoundManager.PlaySound(StairwaySoundClips.Instance.score);
            }
            StairwayCameraFollow.Instance.target = currentCenterTransform;
        }

        void OnCollisionEnter(Collision collisionInfo)
        {
            collisionLayer = collisionInfo.gameObject.layer;
            // Stair contact after falling or leaving the stair ends the run; otherwise it only
            // refreshes currentDirectionIndex for the next tap.
            if (collisionLayer == StairwayLayers.STAIR_COLLIDER)
            {
                if (!hasFallen && !isBallOutOfStair)
                    SetDirectionStatus(collisionInfo);
                else
                    StairwayManage.Instance.DoGameOver();
            }

            if (collisionLayer == StairwayLayers.RAILING_COLLIDER)
            {
                StairwayRailingCollider railingInfo = collisionInfo.gameObject.GetComponent<StairwayRailingCollider>();
                // With a shield, a railing hit breaks the shield, clears the spike on the box's
                // third stair and turns the ball through Switch, as if the player had tapped.
                if (railingInfo != null && isShieldActive)
                {
                    StairwayShieldInfo.Instance.shieldDeactiveStairNumber = railingInfo.stairBox.stairBoxNumber;

                    // stairs[2] requires each stair box to hold at least three stairs.
                    StairwayObstacles obstacle = railingInfo.stairBox.stairs[2].obstacles;

                    if (obstacle != null)
                    {
                        obstacle.DeactiveSpikeAfterShieldBreakByRailing();
                    }
                    StairwayStairManager.OnShieldBreak();
                    Switch();
                    StartCoroutine(_ShieldDeactive());
                }
            }
        }
        
        void OnTriggerEnter(Collider triggerInfo)
        {
            
            triggerlayer = triggerInfo.gameObject.layer;

            if (triggerlayer == StairwayLayers.RUBY_COLLIDER)
            {
                StairwayRubyCollider rubyInfo = triggerInfo.gameObject.GetComponent<StairwayRubyCollider>();
                // isTaken stops a ruby from paying out twice if its trigger is entered again.
                if (rubyInfo != null && rubyInfo.isTaken == false)
                {
                    SoundManager.PlaySound(SoundManager.Instance.sound_CurrencyGet);
                    CurrencyManager.UpdateCurrency(1);
                    rubyInfo.isTaken = true;
                }
            }

            if (triggerlayer == StairwayLayers.SHIELD_COLLIDER)
            {
                StairwayShieldCollider shieldInfo = triggerInfo.gameObject.GetComponent<StairwayShieldCollider>();

                if (shieldInfo != null && shieldInfo.isTaken == false)
                {
                    SoundManager.PlaySound(StairwaySoundClips.Instance.shieldActive);
                    ShieldActive();
                    shieldInfo.isTaken = true;
                    StairwayStairManager.OnShieldCollect();
                }
            }

            if (triggerlayer == StairwayLayers.SPIKE_COLLIDER)
            {
                StairwaySpikeCollider spikeInfo = triggerInfo.gameObject.GetComponent<StairwaySpikeCollider>();

                if (spikeInfo != null)
                {
                    // With a shield, the spike breaks it and the run goes on; isShieldActive stays
                    // set until _ShieldDeactive finishes.
                    if (isShieldActive)
                    {
                        StartCoroutine(_ShieldDeactive());
                        StairwayShieldInfo.Instance.shieldDeactiveStairNumber = spikeInfo.stairbox.stairBoxNumber;
                        StairwayStairManager.OnShieldBreak();
                        
                    }
                    else
                    {
                        if(!isTestMode)
                            StairwayManage.Instance.DoGameOver();
                    }
                }
            }

            if (triggerlayer == StairwayLayers.STAIR_COLLIDER)
            {
                StairwayStairCollider stairInfo = triggerInfo.gameObject.GetComponent<StairwayStairCollider>();
                // The next tap points the camera at this centre; once the ball has fallen,
                // entering stairs no longer changes it.
                if (stairInfo != null && !hasFallen)
                {
                    currentCenterTransform = stairInfo.stairBox.center.transform;
                }
            }

            if (triggerlayer == StairwayLayers.JUMP_COLLIDER)
            {
                StairwayJumpCollider jumpInfo = triggerInfo.gameObject.GetComponent<StairwayJumpCollider>();
                // A trigger on the jump layer must carry StairwayJumpCollider.
                jumpInfo.SpringEffect();
                isMoving = false;
                rb.velocity = PV.V_0_0_0;
                Vector3 jumpPoint = jumpInfo.jumpPointTransform.position;
                // Snaps the ball to the pad's jump point so the jump starts there; FixedUpdate
                // then arcs the ball to the landing point.
                _transform.position = jumpPoint;
                jumpTime = 0f;
                target = jumpInfo.landPointTransform.position;
                isJumping = true;
                
            }

            // Gaps are ignored during a jump. Otherwise the ball stops, gravity takes over and its
            // collider is disabled, so it drops through the stairs.
            if (triggerlayer == StairwayLayers.GAP_COLLIDER && !isJumping)
            {
                isMoving = false;
                rb.velocity = PV.V_0_0_0;
                rb.useGravity = true;
                sphereCollider.enabled = false;
            }

            // Stops the ball and waits for the tutorial tap in Update.
            if (triggerlayer == StairwayLayers.TUTORIAL_COLLIDER && GlobalData.isInTutorial)
            {
                isMoving = false;
                rb.velocity = PV.V_0_0_0;
                isAvailableToTap = true;
                InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(true);
            }

            if (triggerlayer == StairwayLayers.SLOWDOWN_COLLIDER)
            {
                // Slowdown pickups reuse StairwayShieldCollider for its isTaken flag.
                StairwayShieldCollider slowdownItemInfo = triggerInfo.gameObject.GetComponent<StairwayShieldCollider>();
                if (slowdownItemInfo != null && slowdownItemInfo.isTaken == false)
                {
                    SoundManager.PlaySound(StairwaySoundClips.Instance.slowdownActive);
                    slowdownItemInfo.isTaken = true;

                    StairwaySlowdownInfo.Instance.TakeSlowDown();
                }
            }
            if (triggerlayer == StairwayLayers.LEVEL_COMPLETE_COLLIDER)
            {
                StairwayLevelCompleteCollider levelCompleteInfo =
                    triggerInfo.gameObject.GetComponent<StairwayLevelCompleteCollider>();
                
                // Blocks taps in LEVEL mode, and the kinematic body keeps physics from moving the
                // ball during the celebration.
                isToStopInput = true;

                isMoving = false;
                rb.velocity = PV.V_0_0_0;
                rb.isKinematic = true;
                
                levelCompleteInfo.PlayLevelCompleteParticle();
                ScoreManager.CustomUpdateScore(0);
                // Turns the ball to the camera's rotation over 0.2 s, then bounces the mesh holder
                // five times in place over 2.5 s before reporting the level as won.
                _transform.DORotate(StairwayCameraFollow.Instance._transform.eulerAngles, 0.2f)
                    .OnComplete(() =>
                    {
                        meshHolderTransform.DOLocalJump(PV.V_0_0_0, 0.25f, 5, 2.5f)
                            .OnComplete(()=>
                            {
                                LevelManager.LevelOver(true, 0.5f);
                                return;
                            });
                    });
                
            }
            
        }

        void ShieldActive()
        {
            // A second pickup while shielded changes nothing here; the caller still plays the
            // sound and marks the item taken.
            if (!isShieldActive && GlobalData.isInGamePlay)
            {
                isShieldActive = true;
                shieldObject.SetActive(true);
            }
        }

        /// <summary>
        /// Hides the shield and plays its break effect at once, but keeps isShieldActive true until
        /// after the next physics step and the end of that frame, so other contacts in the same
        /// step still find the ball shielded.
        /// </summary>
        IEnumerator _ShieldDeactive()
        {
            shieldObject.SetActive(false);
            StairwayEffectManager.Instance.Play(StairwayEffectManager.Instance.shieldDestroyEffect, this.transform.position);
            SoundManager.PlaySound(StairwaySoundClips.Instance.shieldDeactive);
            yield return new WaitForFixedUpdate();
            yield return new WaitForEndOfFrame();
            isShieldActive = false;
        }
    }
}
