namespace Dropple
{
    using DG.Tweening;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.EventSystems;

    /// <summary>
    /// Drives one round: per-frame ball rotation by mode, tap handling, the tutorial gate, landing
    /// checks and game over. Other classes reach it through the static Instance.
    /// </summary>
    public class DroppleGamePlay : MonoBehaviour
    {
        /// <summary>
        /// Only the first instance to wake is kept; a second copy leaves Instance pointing at the
        /// first.
        /// </summary>
        public static DroppleGamePlay Instance;

        /// <summary>
        /// Copied from Time.deltaTime once per frame in Update, so it holds the previous frame's
        /// value for anything that reads it earlier in the same frame.
        /// </summary>
        public static float deltaTime;                                                                                        // using for getting frame-time in different class

        public GameObject rubyEffectsParent, rubyEffectParticle;

        [HideInInspector]
        public List<GameObject> rubyParticleList = new List<GameObject>();                                            // for pooling ruby effects

        public DroppleNode currentNode, tutorialNode;                                                                         // For Level and tutorial

        [HideInInspector]
        public DroppleStairCollider lastStairCollider;                                                                        // holds collider may be the next stair. we will spawn stairs many time we will get the collider so we check the collider by last detected collider we will not spawn stair until it is the next stair

        [HideInInspector]
        public bool isPlayed, isAvailableToTap = true;                                                                        // For check if the level has been played. Store highscore set coin etc
                                                                                                                              //-------------------------------------------//
        [HideInInspector]
        public int combo, stairCount = 1;                                                                                     // For Multiple numbers of character Mode. store how many ruby a player gets on perfect jump for background lava color



        [HideInInspector]
        public bool stairOutOfBound, isStarted;                                                                               //More Condition Checkers. isStarted = if player play for right time. stair out of bond for lost

        [HideInInspector]
        private bool isStairFallen, isTaped;                                                                                  // isTaped = For tutorial mode.



        /// <summary>
        /// Balls still standing; a ball decrements it when it falls, and reaching zero or below
        /// ends the round.
        /// </summary>
        private int totalBall;                                                                                               // count of ball 

        public bool GOD_MOD_ACTIVE = false;                                                                                             // to know or to decide player is moves on platform or falling. For god mode

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }

            deltaTime = 0.0f;
        }


        // Use this for initialization
        void Start()
        {
            isPlayed = false;
            // Taken once at start, so the ball array must already be filled before this Start
            // runs.
            totalBall = DroppleBallManager.Instance.balls.Length;

            ObjectPool.PreloadObjects(3, rubyEffectParticle.gameObject, rubyEffectsParent.transform, rubyParticleList);        // preloading 3 ruby particle  //-- > instanciate at first , SetActive (False)
            
        }


        private void Update()
        {
            // Refreshed before the pause check so the value stays current while paused.
            deltaTime = Time.deltaTime;

            if (!GlobalData.isInGamePlay || GlobalData.isInPause)                 // To prevent other things // to handle things
            {
                return;
            }
            // to truying making camera not rotate after game a over
            if (!GlobalData.isInGameOver)
            {

                // Every ball copies the camera rotation, so with several balls they all face the
                // same way.
                int ballCount = DroppleBallManager.Instance.balls.Length;

                for (int i = 0; i < ballCount; i++)
                {
                    Transform meshTransform = DroppleBallManager.Instance.balls[i].ballMesh.transform;
                    Transform cameraTransform = DroppleCameraFollow.Instance._transform;

                    switch (DroppleGameModeManager.DROPPLE_GAME_MODE)
                    {
                        case DroppleGameMode.CLASSIC:
                        case DroppleGameMode.ONE_CHANCE:
                        case DroppleGameMode.VANISH:
                        case DroppleGameMode.SLASH:
                        case DroppleGameMode.FLIP:
                        case DroppleGameMode.SPIKE:
                        case DroppleGameMode.MULTIPLE:
                        case DroppleGameMode.WAVE:
                        case DroppleGameMode.SPIN:
                        case DroppleGameMode.COLOR:
                        case DroppleGameMode.RANDOM:
                            meshTransform.localRotation = cameraTransform.rotation;
                            break;
                        case DroppleGameMode.REVERSE:
                            // In REVERSE the ball turns to face away from the camera, and only
                            // while a jump is in progress; otherwise it keeps its last rotation.
                            if (DroppleBallManager.Instance.isJumped)
                                meshTransform.localRotation = Quaternion.Slerp(meshTransform.localRotation, cameraTransform.rotation * Quaternion.Euler(PV.V_0_180_0), deltaTime * 10.0f);
                            break;
                        case DroppleGameMode.FLAT:
                            // In FLAT the facing alternates by stair box: even numbers face the
                            // camera, odd numbers are turned 90 degrees, and without a box it
                            // snaps straight to the camera.
                            if (currentNode.stair.stairBox != null)
                            {
                                if (currentNode.stair.stairBox.stairBoxNumber % 2 == 0)
                                {
                                    meshTransform.localRotation = Quaternion.Slerp(meshTransform.localRotation, cameraTransform.rotation, deltaTime * 10.0f);
                                }
                                else
                                {
                                    meshTransform.localRotation = Quaternion.Slerp(meshTransform.localRotation, cameraTransform.rotation * Quaternion.Euler(PV.V_0_M90_0),
                                    deltaTime * 10.0f);
                                }
                            }
                            else
                            {
                                meshTransform.localRotation = cameraTransform.rotation;
                            }
                            break;

                    }


                }
            }


            // Taps on UI are dropped here, before they can freeze stairs, end the round or count
            // as the tutorial tap.
            if (EventSystem.current.IsPointerOverGameObject()) // When it points on a UI element
            {
                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                // Outside the tutorial the first tap starts the round; until then CheckFalling
                // only makes balls hop in place on currentNode.
                if (!isStarted && !GlobalData.isInTutorial)                                                                   // to not start tutorial before tap
                {
                    isStarted = true;
                }

                if (!GlobalData.isInGameOver && isAvailableToTap == true)                          // To Slow down stair with each tap
                {
                    DroppleStairManager.Instance.FreezeStairBody();
                    DroppleStair.CheckQuickSpawn();
                }
            }

            // Checked every frame after input, so the round can end even in a frame with no
            // landing.
            if (IsOutOfScreen())                                                                                              // for Lost Player if all balls out of screen
            {
                DroppleManage.Instance.DoGameOver();
            }


            // all about tutorial program start from here
            if (!GlobalData.isInTutorial)                                                                                     // to prevent next process
            {
                return;
            }
            // While the tutorial runs, taps are accepted only in the window where the stair is
            // about to freeze; the stair slows down and the hand hint shows during that window.
            if (DroppleStairManager.Instance.IsToFreezeStairBody())                                                           // To tackle the stair movement about to freeze in tutorial
            {
                isAvailableToTap = true;
                DroppleStairManager.Instance.SlowDownStairBodyMovement();
                InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(true);
            }
            else
            {
                DroppleStairManager.Instance.NormalStairBodyMovement();
                isAvailableToTap = false;
                InternalViewManager.Instance.tutorialView.tutorialHandRect.gameObject.SetActive(false);
            }

            // The tutorial takes a single tap per stair; isTaped stays set until MoveCamera sees
            // the next stair and resets it.
            if ((isAvailableToTap == true) && (Input.GetMouseButtonDown(0)) && isTaped == false)               // Gating input from Player when it is tutorial
            {
                isAvailableToTap = false;
                isTaped = true;                                                                                               // Has been Clicked
                // The tutorial jump target is fixed when the tap lands, not when the jump is made.
                tutorialNode = currentNode.nextNode;
            }
        }


        /// <summary>
        /// The result reflects only the last ball in the array, because each pass overwrites the
        /// flag. It can be true only once totalBall has dropped to zero or below and that ball is
        /// under the bottom edge of the screen.
        /// </summary>
        private bool IsOutOfScreen()
        {
            bool _isOutOfScreen = false;

            int ballCount = DroppleBallManager.Instance.balls.Length;

            for (int i = 0; i < ballCount; i++)
            {
                Transform ballTransform = DroppleBallManager.Instance.balls[i].ballTransform;

                if (DroppleCameraFollow.Instance.mainCam.WorldToScreenPoint(ballTransform.position).y < 0 && totalBall <= 0)
                {
                    _isOutOfScreen = true;
                }
                else
                {
                    _isOutOfScreen = false;
                }
            }

            return _isOutOfScreen;
        }

        /// <summary>
        /// Called on a raycast hit under a ball. A hit on a new stair collider moves the camera
        /// target to that stair; the mode rules then decide whether the stair falls.
        /// </summary>
        public void MoveCamera(RaycastHit hit, bool isSet = true)                              // Move Camera with Next Stair and Controls all of the relevant things
        {
            int layer = hit.collider.gameObject.layer;

            if (layer == DroppleLayers.STAIR_COLLIDER)
            {
                DroppleStairCollider stairCollider = hit.collider.gameObject.GetComponent<DroppleStairCollider>();

                // The same collider gets hit over many frames while the ball sits on it, so work
                // runs only when a different stair is hit.
                if (hit.collider != null && (stairCollider != lastStairCollider))                                              // if(stairColider = lastColider) Do not Update till the ball is not on the next stair
                {
                    if (isSet && totalBall >= 0)
                    {
                        lastStairCollider = stairCollider;                                                                     // Each time ball hit in the stair it checks and compares the last detected stair collider with current stair collider

                        // The new stair's body is turned on before the camera starts following it.
                        stairCollider.stair.Body.SetActive(true);

                        DroppleCameraFollow.Instance.target = stairCollider.stair._transform;                                  // where the camera is gtetting the target

                        if (GlobalData.isInTutorial == true && isTaped == true)                                                 // To tackle tutorial mode for first time at tutorial mode.
                        {
                            isAvailableToTap = false;
                            isTaped = false;
                            DroppleStairManager.Instance.ActiveStairsBody();
                        }

                    }
                }
                // Once every ball is gone, no stair falling is set off.
                if (totalBall <= 0)                                                                                            // To tackle player falling when there is no command to reset
                {
                    return;
                }

                switch (DroppleGameModeManager.DROPPLE_GAME_MODE)
                {
                    // These modes drop a stair only when it does not match and is not the root;
                    // see StairFall.
                    case DroppleGameMode.FLIP:                                                                                 // Cond -> For Flip , Wave , Spin , Color -modes falling when reched on the Collider
                    case DroppleGameMode.WAVE:
                    case DroppleGameMode.SPIN:
                    case DroppleGameMode.COLOR:
                        StairFall(stairCollider);
                        break;
                }

                // A stair that does not move ends the handling here, so CheckStairFalling runs
                // only for moving stairs.
                if (lastStairCollider != null && lastStairCollider.stair.isToMove == false)                                   // Cond -> For fixing issua in unchanging stair in Flip and other Modes
                {
                    return;
                }

                // Drops every stair body and ruby, once per round because of isStairFallen.
                CheckStairFalling(stairCollider);
            }
        }

        /// <summary>
        /// Landing handler: before the start and during the tutorial it only hops in place;
        /// otherwise it marks missed balls as fallen, then either jumps to the next node or ends
        /// the round.
        /// </summary>
        public void CheckFalling()                                                                                      // For Platformer game  CallBack is from jumble jump menu | Act as a jumb spot generator for other modes
        {

            if (!isStarted && !GlobalData.isInTutorial)                                                                    // for non level. if the player is not started 
            {
                DroppleBallManager.Instance.Squeze();
                DroppleBallManager.Instance.DoJump(currentNode);
                SoundManager.PlaySound(DroppleSoundClips.Instance.jumpSound);
                return;
            }

            if (GlobalData.isInTutorial)                                                                                   // for level --> Tutorial tackle
            {
                DroppleBallManager.Instance.Squeze();
                DroppleBallManager.Instance.DoJump(tutorialNode);
                SoundManager.PlaySound(DroppleSoundClips.Instance.jumpSound);
                return;                                                                                                    // for level tutorial with character manage 
            }

            int ballCount = DroppleBallManager.Instance.balls.Length;

            for (int i = 0; i < ballCount; i++)
            {
                DroppleBall ball = DroppleBallManager.Instance.balls[i];

                // A ball that is neither on the floor nor already fallen has missed; the isFallen
                // check keeps one ball from counting twice against totalBall.
                if (!GOD_MOD_ACTIVE && !ball.isOnFloor && !ball.isFallen)                                                    //To case missing jump to falldown,  when ball squeazed between two stair body parts            
                {

                    ball.isFallen = true;
                    ball.rb.useGravity = true;
                    totalBall--;
                    // The fall spin lasts 3 seconds; tweens are not stopped here.
                    DroppleBallManager.Instance.balls[i].ballMesh.transform.DORotate(PV.FORWARD * 180, 3);

                    SoundManager.PlaySound(DroppleSoundClips.Instance.fallSound);
                }
            }

            if (totalBall <= 0)
            {
                GameOver();                                                                                                   // If all balls out of platform Game will over
            }
            else if (!isStairFallen)                                                                                          // to stabilize the ball is in good condition
            {
                if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL)                                    
                {
                    // In level mode there is no jump past the last node. Returning here also skips
                    // game over for that call.
                    if (currentNode.nextNode == null)                                                                         // When using level mode to prevent jump while it has no next stair  // actually this is very important in using ASSET Version in level Mode (ASSETS always try to make jump if the recent stair is not have next stair)
                        return;
                }



                // spike mode collider rectification
                if (DroppleGameModeManager.DROPPLE_GAME_MODE == DroppleGameMode.SPIKE)
                {
                    // Squeze, DoJump and the score run once per ball that a spike has not killed,
                    // so two live balls score 2 on the same jump.
                    for (int i = 0; i < DroppleBallManager.Instance.balls.Length; i++)
                    {
                        if (!DroppleBallManager.Instance.balls[i].deadBySpike)
                        {
                            DroppleBallManager.Instance.Squeze();
                            DroppleBallManager.Instance.DoJump(currentNode.nextNode);
                            ScoreManager.UpdateScore(1);

                            SoundManager.PlaySound(DroppleSoundClips.Instance.jumpSound);
                        }

                    }
                }
                else
                {
                    DroppleBallManager.Instance.Squeze();
                    DroppleBallManager.Instance.DoJump(currentNode.nextNode);
                    ScoreManager.UpdateScore(1);

                    SoundManager.PlaySound(DroppleSoundClips.Instance.jumpSound);
                }

            }
            else
            {
                // Once a stair has fallen, every ball still up drops and the round ends, even if
                // some balls had landed.
                for (int i = 0; i < ballCount; i++)
                {
                    DroppleBall ball = DroppleBallManager.Instance.balls[i];

                    if (!GOD_MOD_ACTIVE && !ball.isFallen)
                    {
                        ball.isFallen = true;
                        ball.rb.useGravity = true;

                        DroppleBallManager.Instance.balls[i].ballMesh.transform.DORotate(PV.BACK * 180, 3);

                        SoundManager.PlaySound(DroppleSoundClips.Instance.fallSound);
                    }
                }

                // Forced to zero so IsOutOfScreen can report game over once the balls leave the
                // screen.
                totalBall = 0;
                GameOver();
            }
        }

        void GameOver()
        {
            // Coroutines are stopped and isJumped is cleared before game over is handed on, so no
            // jump logic running on this component goes past the end of the round.
            StopAllCoroutines();
            DroppleBallManager.Instance.isJumped = false;
            DroppleManage.Instance.DoGameOver();
        }

        void CheckStairFalling(DroppleStairCollider stairCollider)
        {
            if (stairCollider != null && !isStairFallen)
            {
                isStairFallen = true;
                DroppleStairManager.Instance.FallStairBody(null);
                DroppleStairManager.Instance.FallRuby(null);
            }
        }

        /// <summary>
        /// Drops only the given stair and its ruby; matching or root stairs never fall. Shares the
        /// once-per-round isStairFallen flag with CheckStairFalling.
        /// </summary>
        public void StairFall(DroppleStairCollider stairCollider)
        {
            if (stairCollider.stair.match == false && stairCollider.stair.isRoot == false && !isStairFallen)
            {
                isStairFallen = true;
                DroppleStairManager.Instance.FallStairBody(stairCollider.stair);
                DroppleStairManager.Instance.FallRuby(stairCollider.stair);

            }
        }
    }
}
