/*
 * Drives the player piece. Spawn, run on OnGamePlay, installs the selected item's mesh and trail.
 * Each tap starts a JumpTo coroutine one row ahead, and between jumps Update slides the player
 * sideways. Every frame CheckCollision casts a ray downward: a new platform gives score, a new
 * speed and a new camera target; an empty gap or leaving the x bounds ends the game. CheckGround
 * applies boost and direction-changer cells on the current platform. Triggers handle rubies,
 * spikes, bombs and the tutorial freeze, and moveSide flips after each jump.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Qubely
{
	public class QubelyPlayer : MonoBehaviour
	{
		public static QubelyPlayer Instance;

		[Header("Player")]
		public Transform playerTransform;

		public Rigidbody playerRigidbody;

		[Header("Holder")]
		public Transform meshHolderTransform;

		public GameObject meshObject;

		public TrailRenderer trailRenderer;

		public ParticleSystem destroyEffect;
		public GameObject bombExplode;
        public ParticleSystem BoombBlastEffect;
		public Animator holderAnimator;

		[Header("Layer Masks")]
		public LayerMask platformCollisionLayerMask;

		public LayerMask emptyLayerMask;

		private float currentJumpHeight;

		private float currentJumpDuration;

		/// <summary>
		/// Replaced by QubelyDifficulty each time a new scoring platform is reached.
		/// </summary>
		private float moveSpeed = 7f;

		private float jumpDuration = 0.3f;

		private float boostJumpDuration = 0.4f;

        private float jumpHeight = 1f;

		private float boostJumpHeight = 2f;

		private float fallSpeed = 25f;

		private bool isFallen;

		private bool isToMove;

		private bool isCharacter;

		private bool isPlayerSet;

		private bool isFallenSoundPlayed;

		private bool isToStart;

		private bool isToFreezeInTutorial;

		private Vector3 targetPosition;

		private Quaternion charactertargetRotation;

		private Quaternion nonCharactertargetRotation;

		private GameObject lastPlatform;

		private QubelyPlatform lastPlatformInstance;

		/// <summary>
		/// Static and reset in Awake. The first tap in a scene sets it, which enables the trail and
		/// stops the holder's idle animation once.
		/// </summary>
		private static bool isPlayed;

		private static float deltaTime;

		private RaycastHit hit;

		private Vector3 origin;

		private Vector3 dir;

		private float distance;

		/// <summary>
		/// 1 or -1, the sign of the sideways slide along the local right axis, chosen at random in
		/// Awake.
		/// </summary>
		public int moveSide = 1;

		private void Awake()
		{
			if (Instance == null)
			{
				Instance = this;
			}
			moveSide = ((Random.Range(0, 2) == 0) ? 1 : (-1));
			isPlayed = false;
		}

		private void OnEnable()
		{
			GameEvents.OnGamePlay += Spawn;
		}

		private void OnDisable()
		{
			GameEvents.OnGamePlay -= Spawn;
		}

		/// <summary>
		/// Taps over UI elements are ignored, so pressing a button doesn't also jump.
		/// </summary>
		private bool HasInvalidTouch()
		{
			if (EventSystem.current.IsPointerOverGameObject())
			{
				return true;
			}
			return false;
		}

		private void Update()
		{
			deltaTime = Time.deltaTime;
			// While the game is over or paused there are no collision checks, input or sliding,
			// but a fall already under way continues below.
			if (!GlobalData.isInGameOver && !GlobalData.isInPause)
			{
				CheckCollision();
				if (lastPlatform != null && GlobalData.isInGamePlay)
				{
					CheckGround();
				}
				if (Input.GetMouseButtonDown(0) && isPlayerSet && !isFallen && !HasInvalidTouch())
				{
					if (!isPlayed)
					{
						isPlayed = true;
						trailRenderer.enabled = true;
						holderAnimator.enabled = false;
						meshHolderTransform.localPosition = PV.V_0_0_0;
					}
					isToStart = true;
					isToMove = false;
					// x is the current position, so the jump goes straight ahead. y and z add to
					// the previous target rather than to the current position, so each tap aims
					// exactly one row (1.5 up, 1.5 forward) past the last one.
					targetPosition.x = playerTransform.position.x;
					targetPosition.y += 1.5f;
					targetPosition.z += 1.5f;
					// Cancels any jump in flight; the new jump starts from wherever the player is
					// now.
					StopAllCoroutines();
					// A tap is a normal jump, also when it cuts a boost short.
					currentJumpHeight = jumpHeight;
					currentJumpDuration = jumpDuration;
					if (isCharacter)
					{
						// A character snaps to a 180° world yaw while in the air; the end of
						// JumpTo sets its stored rotation again.
						meshHolderTransform.rotation = Quaternion.AngleAxis(180f, PV.UP);
					}
					StartCoroutine(JumpTo(targetPosition));
				}
				// Sliding needs the first tap (isToStart) and a finished jump (isToMove). A
				// tutorial trigger pauses it until the next jump lands.
				if (isToMove && isToStart && !isToFreezeInTutorial)
				{
					Move();
				}
			}
			if (isFallen)
			{
				FallPlayer();
			}
		}

		private void Move()
		{
			playerTransform.Translate(moveSide * PV.RIGHT * moveSpeed * deltaTime, Space.Self);
		}

		private bool isFirstTurnDone;

		private bool die_b;

		/// <summary>
		/// Moves the player from its current position to targetPosition over currentJumpDuration
		/// seconds along a sine arc, then re-enables sliding and flips moveSide.
		/// </summary>
		private IEnumerator JumpTo(Vector3 targetPosition)
		{
			float t = 0f;
			Vector3 currentPosition = playerTransform.position;
			// Each jump adds a quarter turn about x to the non-character rotation, so the cube
			// tumbles 90° per row.
			nonCharactertargetRotation = Quaternion.AngleAxis(90f, PV.RIGHT) * nonCharactertargetRotation;
			if (isCharacter && !isFirstTurnDone)
			{
				isFirstTurnDone = true;
				// Only a character's first jump turns it to face its slide direction, -90° times
				// moveSide about y.
				charactertargetRotation = Quaternion.AngleAxis(-90 * moveSide, PV.UP) * charactertargetRotation;
			}
			while (t < 1f)
			{
				// With a 0.3 s duration at 60 fps, t rises by about 0.056 a frame, so a jump takes
				// about 18 frames. The last step can push t past 1.
				t += deltaTime / currentJumpDuration;
				Vector3 height = PV.UP * Mathf.Sin(Mathf.PI * t);
				// A t past 1 gives a negative sine, which is clamped to 0. Lerp also clamps t, so
				// the jump ends exactly on the target.
				height.y = ((height.y < 0f) ? 0f : height.y);
				playerTransform.position = Vector3.Lerp(currentPosition, targetPosition, t) + height * currentJumpHeight;
				if (!isCharacter)
				{
					// Slerping from the current rotation by a growing t adds an ease-in, and the
					// rotation reaches its target by t = 1.
					meshHolderTransform.rotation = Quaternion.Slerp(meshHolderTransform.rotation, nonCharactertargetRotation, t);
				}
				yield return null;
			}
			isToFreezeInTutorial = false;
			isToMove = true;
			// After a landing the slide reverses, for example from 1 to -1.
			ToggleSide();
			if (isCharacter)
			{
				charactertargetRotation = Quaternion.AngleAxis(180 * moveSide, PV.UP) * charactertargetRotation;
				meshHolderTransform.rotation = charactertargetRotation;
			}
		}

		private void CheckCollision()
		{
			// Casts 10 units downward. The platform mask is tested first, so a platform beneath
			// always wins over an empty-layer collider.
			origin = playerTransform.position;
			dir = PV.DOWN;
			distance = 10f;
			if (Physics.Raycast(origin, dir, out hit, distance, platformCollisionLayerMask.value))
			{
                if (hit.collider != null)
                {
                    GameObject hitObject = hit.collider.gameObject;
                    // Reacts only when the hit object changes, so a platform counts once however
                    // long the player stays on it.
                    if (lastPlatform != hitObject)
                    {
                        lastPlatform = hitObject;
                        if (lastPlatform != null)
                        {
                            // The initial platform gives no score but still becomes the camera
                            // target.
                            if (lastPlatform != QubelyPlatformManager.Instance.initialPlatform)
                            {
                                // Matched by object name. The player hops three times over 3 s
                                // onto the position of the platform's child at index 1, and the
                                // level ends after 5 s. The early return leaves the camera target
                                // unchanged.
                                if (lastPlatform.name == "LevelComplete")
                                {
                                    UpdateQubelyLevelScore();

                                    Vector3 complPos = lastPlatform.transform.GetChild(1).position;
                                    lastPlatform.GetComponent<QubelyLevelCompleteSprite>().PlayLevelCompleteParticle();
                                    playerTransform.DOLocalJump(complPos, 4f, 3, 3f, false);
                                    meshHolderTransform.DOLocalRotate(PV.V_0_180_0, 3, RotateMode.Fast);

                                    LevelManager.LevelOver(true, 5f);
                                    return;
                                }

                                else if (lastPlatform != null)
                                {
                                    UpdateQubelyLevelScore();
                                    // Speed is re-rolled from the score on each new platform.
                                    moveSpeed = QubelyDifficulty.SetMoveSpeedDifficulty();
                                    SoundManager.PlaySound(QubelySoundClips.Instance.jumpSound);
                                }
                            }
                            QubelyCameraService.Instance.target = lastPlatform.transform;
                        }
                    }
                }
            }

			else if (Physics.Raycast(origin, dir, out hit, distance, emptyLayerMask.value))
			{
				// Over an empty-layer collider, the jump is stopped and isFallen makes Update call
				// FallPlayer every frame.
				if (hit.collider != null && !isFallen)
				{
					StopAllCoroutines();
					isFallen = true;
					GameOver();
				}
			}
            else if (playerTransform.position.x > 5.8f || playerTransform.position.x < -5.8f)
            {
                // Beyond ±5.8 in x, with neither mask below, the player falls the same way.
                if (!isFallen)
                {
                    isFallen = true;
                    StopAllCoroutines();
                    GameOver();
                }
            }
        }

		private void UpdateQubelyLevelScore()
		{
			ScoreManager.UpdateScore();
			if (LevelManager.IsInLevel)
			{
				// Rows left is the level's layer total minus the score, for example 50 − 12 = 38.
				int rowsLeft = QubelyPlatformManager.Instance.totalLayerInLevel - ScoreManager.Score;
				InternalViewManager.Instance.gameView.gameScoreInfoRect.GetComponent<Transform>().GetChild(0).GetComponent<Text>().text = rowsLeft.ToString();
			}
		}

	   

		/// <summary>
		/// Runs every frame while there is a last platform during gameplay. A boost cell takes
		/// precedence over a direction changer, and each is skipped once its flag is set.
		/// </summary>
		private void CheckGround()
		{
			QubelyPlatform platform = lastPlatform.GetComponent<QubelyPlatform>();
			QubelyBoostPlayer qubelyBoostPlayer = platform.CheckPlayerDrop();
			QubelyPlayerDirectionChanger qubelyPlayerDirectionChanger = platform.CheckPlayerDirection();
			platform.isStep = true;
			if (qubelyBoostPlayer != null && !qubelyBoostPlayer.isBoosting)
			{
				qubelyBoostPlayer.Boost();
				SoundManager.PlaySound(QubelySoundClips.Instance.boostJumpSound);
				currentJumpHeight = boostJumpHeight;
				currentJumpDuration = boostJumpDuration;
				targetPosition.x = qubelyBoostPlayer.nextPlatform.position.x;
				// A boost advances y and z by 1.5 per platform jumped, for example +4.5 each for 3
				// platforms. x goes to the next platform's x, and the jump is higher and longer.
				targetPosition.y += 1.5f * qubelyBoostPlayer.totalPlatformToJump;
				targetPosition.z += 1.5f * qubelyBoostPlayer.totalPlatformToJump;
				StopAllCoroutines();
				StartCoroutine(JumpTo(targetPosition));
			}
			else if (qubelyPlayerDirectionChanger != null && !qubelyPlayerDirectionChanger.isDirectionChange)
			{
				qubelyPlayerDirectionChanger.ChangeDirection();
				// Reverses the slide immediately, without a jump.
				ToggleSide();
				SoundManager.PlaySound(QubelySoundClips.Instance.changeMovement);
			}
		}

		private void ToggleSide(QubelyBoostPlayer boostCell = null)
		{
			// With no cell the side flips; with a cell it takes the cell's moveSide. Callers here
			// pass no cell.
			moveSide = ((null == boostCell) ? ((moveSide == 1) ? (-1) : 1) : boostCell.moveSide);
		}

		private void FallPlayer()
		{
			if (!isFallenSoundPlayed)
			{
				isFallenSoundPlayed = true;
				SoundManager.PlaySound(QubelySoundClips.Instance.fallGameOverSound);
			}
			playerTransform.Translate(PV.DOWN * fallSpeed * deltaTime, Space.Self);
		}

		private void OnTriggerEnter(Collider info)
		{
			if (GlobalData.isInTutorial && info.gameObject.layer == QubelyLayers.TUTORIAL_COLLIDER)
			{
				isToFreezeInTutorial = true;
			}
			if (info.gameObject.layer == QubelyLayers.RUBY)
			{
				// Collecting a ruby hides it. Its position is still read for the particle burst
				// afterward.
				info.gameObject.SetActive(value: false);
				CurrencyManager.UpdateCurrency();
                QubelyRubyParticleManager.Instance.ShowParticle(info.gameObject.transform.position);
				SoundManager.PlaySound(QubelySoundClips.Instance.rubyCollectSound);
			}
			if (info.gameObject.layer == QubelyLayers.MOVING_SPIKE && !GlobalData.isInGameOver)
			{
				GameOver(isToDestroyPlayer: true);
			}

            if (info.gameObject.layer == QubelyLayers.BOOMB && !GlobalData.isInGameOver)
            {
                GameOverByBoomb(info.gameObject);
            }
        }
        /// <summary>
        /// Hides the player mesh and the bomb, moves the blast effect to the bomb and restarts it,
        /// then shakes the camera and ends the game.
        /// </summary>
        void GameOverByBoomb(GameObject boomb)
        {
              meshObject.SetActive(false);
            boomb.SetActive(false);
            BoombBlastEffect.gameObject.transform.position = boomb.gameObject.transform.position;
            BoombBlastEffect.Stop();
            bombExplode.SetActive(true);
            BoombBlastEffect.Play();
            SoundManager.PlaySound(QubelySoundClips.Instance.blast);
            QubelyCameraService.Instance.DoShake();
            QubelyManage.Instance.DoGameOver();
        }

        /// <summary>
        /// Only the destroy path hides the mesh and plays the effect, sound and shake; a fall ends
        /// the game without them.
        /// </summary>
        private void GameOver(bool isToDestroyPlayer = false)
		{
			if (isToDestroyPlayer)
			{
				meshObject.SetActive(false);
				destroyEffect.Stop();
				destroyEffect.Play();
				SoundManager.PlaySound(QubelySoundClips.Instance.hitGameOverSound);
				QubelyCameraService.Instance.DoShake();
			}
			QubelyManage.Instance.DoGameOver();
		}

		/// <summary>
		/// Replaces any previous mesh and trail with those of the selected item. The mesh is
		/// re-parented under the holder with an identity local transform before the item object is
		/// destroyed.
		/// </summary>
		private void Spawn()
		{
			QubelyItemInfo itemInfo = PurchaseManager.GetSelectedItem().GetComponent<QubelyItemInfo>();
			isCharacter = itemInfo.isCharacter;
			ParticleSystem.MainModule main = destroyEffect.main;
			main.startColor = itemInfo.destroyColor;
			if (meshObject != null)
			{
				Destroy(meshObject);
			}
			meshObject = itemInfo.itemMeshHolder;
			meshObject.transform.SetParent(meshHolderTransform);
			meshObject.transform.localRotation = PV.QUATERNION_IDENTITY;
			meshObject.transform.localPosition = PV.V_0_0_0;
			meshObject.transform.localScale = PV.V_1_1_1;
			// Both stored rotations start from the new mesh's world rotation, and JumpTo builds on
			// them.
			charactertargetRotation = (nonCharactertargetRotation = meshObject.transform.rotation);
			if (trailRenderer != null)
			{
				Destroy(trailRenderer);
			}
			trailRenderer = itemInfo.trailRenderer;
			isPlayerSet = true;
			isToMove = true;
			currentJumpHeight = jumpHeight;
			currentJumpDuration = jumpDuration;
			// Resetting y and z to the current position makes the first tap aim one row above the
			// spawn.
			targetPosition.y = playerTransform.position.y;
			targetPosition.z = playerTransform.position.z;
			Destroy(itemInfo.gameObject);
		}
	}
}
