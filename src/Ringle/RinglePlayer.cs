/*
 * Drives one ball bouncing down the Ringle pillars. Each gameplay frame, Update advances a
 * sine-arc jump or free-falls at a state-dependent speed, then casts down: a slice hit bounces the
 * slice and starts a new jump, and landing on the finish platform marks the level won. DoJump may
 * move the ball to another lane using difficulty settings. StartBoost hands movement to a
 * coroutine until BoostEnd resumes a slower fall. The current lane decides which pillar's slices
 * are highlighted.
 */
using UnityEngine;
using System.Collections;

namespace Ringle
{
	public class RinglePlayer : MonoBehaviour
	{
		[Header ("Jump Properties")]
		public float jumpHeight = 5;
		public float jumpDuration = 1.5f;
		public LayerMask sliceLayerMask;
		public LayerMask finshLevelPlatformLayerMask;
		public BallPosition ballPosition;
		public BallNumber ballNumber;
		[Header ("Jump Target")]
		Vector3 leftTargetPos = new Vector3 (-2, 0, -2);
		Vector3 middleTargetPos_Left = new Vector3 (0, 0, -2);
		Vector3 middleTargetPos_Right = new Vector3 (0.8f, 0, -2);
		Vector3 rightTargetPos = new Vector3 (2.5f, 0, -2);
		public Transform _transform;
		RaycastHit hit;

		[Header ("Lane Properties")]
		public bool isToChangeLane;
		public bool isToJumpDoubleLane;

		float jumpTime;
		float jumpDeltaX;
		float jumpDeltaY;
		float jumpDeltaZ;
		Vector3 jumpStartPos;
		Vector3 jumpTargetPos;

		[Header ("Jump Flags")]
		public bool isToJump;
		public bool isJumpingUp;
		public bool isJumpingDown;
		public bool isLevelFinished;
		public bool fooo;

		[Header ("FreeFall")]
		public bool isBallJumped;
		/// <summary>
		/// Fall speeds in units per second. FreeFall checks them in order: tutorial, after boost,
		/// before the first jump, then the normal speed.
		/// </summary>
		float initFreeFallVelocityY = 4.5f;
		float freeFallVelocityY = 8.5f;
		float afterBoostFreeFallVelocityY = 2.8f;
		float tutorialFreeFallVelocityY = 4f;

		[Header ("Tutorial")]
		public bool isBallFrozen;

		[Header ("Travel")]
		public int distanceTravelled;
		public int spwanedAtDistance = 0;

		[Header ("Character")]
		public RinglePlayerParts character;
		/// <summary>
		/// Percent chance, out of 0 to 99, that a lane-changing jump plays the rotate animation.
		/// </summary>
		float rotateAnimProbability = 20;

		[Header ("Boost")]
		public bool isToBoost;
		Vector3 boostStartPos;
		Vector3 boostTargetPos;
		public bool isToFreeFallAfterBoost;

		[Header ("Rotate Animation")]
		public bool isToDoRotateAnim;
		bool isFirstTimeJumped;

		Vector3 target = new Vector3 ();
		Vector3 freeFallTarget = new Vector3 ();

		public void FreezeBall ()
		{
			// Ending the jump leaves isToJump false, so once unfrozen the ball resumes with a free
			// fall, not mid-arc.
			if (isBallJumped) {
				StopJump ();
			}
			isBallFrozen = true;
		}

		void OnEnable ()
		{
			// Records the score at spawn so distanceTravelled counts only score gained since then.
			spwanedAtDistance = ScoreManager.Score;
			GameEvents.OnGamePlay += OnGamePlay;
		}

		void OnDisable ()
		{
			GameEvents.OnGamePlay -= OnGamePlay;
		}

		void OnGamePlay ()
		{
			spwanedAtDistance = ScoreManager.Score;
			UpdatePlayerParts ();
			if (!GlobalData.isInTutorial)
				HighLight (false);
		}

		void Start ()
		{
			jumpTime = 0;
			jumpDeltaX = 0;
			jumpDeltaY = 0;
			UpdatePlayerParts ();
		}

		public void UpdatePlayerParts ()
		{
			// Swaps the current character for the selected item's model for this ball's number;
			// nothing happens if no character exists. The old one is destroyed immediately so that
			// Find("Character") returns the new instance, not the old one.
			if (character != null) {
				DestroyImmediate (character.gameObject);
				GameObject newCharacter = null;
				RingleItemInfo itemInfo = PurchaseManager.GetSelectedItem ().GetComponent<RingleItemInfo> ();
				switch (ballNumber) {
				case BallNumber.FirstBall:
					newCharacter = Instantiate (itemInfo.firstCharacter, _transform);
					break;
				case BallNumber.SecondBall:
					newCharacter = Instantiate (itemInfo.secondCharacter, _transform);
					break;
				case BallNumber.ThirdBall:
					newCharacter = Instantiate (itemInfo.thirdCharacter, _transform);
					break;
				}
				newCharacter.name = "Character";
				newCharacter.transform.localPosition = Vectors.v3_zero;
				newCharacter.transform.localRotation = Quaternion.identity;
				character = _transform.Find ("Character").GetComponent<RinglePlayerParts> ();
			}
		}

		void Update ()
		{
			if (!GlobalData.isInGamePlay || GlobalData.isInGameOver)
				return;

			if (GlobalData.isInTutorial && isBallFrozen)
				return;

			// distanceTravelled feeds the lane-change difficulty in DoJump and is updated even
			// while boosting.
			distanceTravelled = ScoreManager.Score - spwanedAtDistance;

			// During a boost the DoingBoost coroutine owns the position, so jumping, falling and
			// landing checks are all skipped.
			if (isToBoost) {
				return;
			}
			
			if (isToJump) {
				Jump ();
			} else {
				FreeFall ();
			}
			
			CheckForFalling ();
		}

		public void DoJump ()
		{
			// Ignored during the rising half of a jump, so a slice touched on the way up cannot
			// restart the arc.
			if (isJumpingUp)
				return;

			character.JumpStart ();
			isToJump = true;
			isJumpingUp = true;
			isJumpingDown = false;
			isBallJumped = true;
			isToFreeFallAfterBoost = false;
			isToDoRotateAnim = false;
			jumpTime = 0;
			jumpDeltaX = 0;
			jumpDeltaY = 0;
			// The first jump keeps the inspector's duration and height; every later jump takes
			// them from RingleDifficulty.
			if (!isFirstTimeJumped) {
				isFirstTimeJumped = true;
			} else {
				jumpDuration = RingleDifficulty.GetJumpDuration ();
				jumpHeight = RingleDifficulty.GetJumpHeight ();
			}
			jumpStartPos = _transform.localPosition;
			jumpTargetPos = jumpStartPos;

			// RingleDifficulty sets, by ref, whether this jump changes lane and whether it may
			// cross two lanes.
			RingleDifficulty.SetLaneJumpProperties (ref isToChangeLane, ref isToJumpDoubleLane, distanceTravelled);

			if (isToChangeLane && !RingleGameManager.Instance.isLevelSuccessfullyFinish) {
				int rand = Random.Range (0, 2);
				CheckToShowCharacterRoateAnim ();
				// From an outer lane the ball goes to the nearer middle position, or, with a
				// double-lane jump, half the time to the far side. From either middle position it
				// goes left or right with equal odds. For example, from Left with double-lane on
				// and rand 1, the target becomes Right at x 2.5.
				switch (ballPosition) {
				case BallPosition.Left:
					if (isToJumpDoubleLane) {
						ballPosition = rand == 0 ? BallPosition.Middle_Right : BallPosition.Right;
					} else {
						ballPosition = BallPosition.Middle_Right;
					}
					break;
				case BallPosition.Right:
					if (isToJumpDoubleLane) {
						ballPosition = rand == 0 ? BallPosition.Middle_Left : BallPosition.Left;
					} else {
						ballPosition = BallPosition.Middle_Left;
					}
					break;
				case BallPosition.Middle_Left:
					ballPosition = rand == 0 ? BallPosition.Left : BallPosition.Right;
					break;
				case BallPosition.Middle_Right:
					ballPosition = rand == 0 ? BallPosition.Left : BallPosition.Right;
					break;
				}

				switch (ballPosition) {
				case BallPosition.Left:
					jumpTargetPos = leftTargetPos;
					break;
				case BallPosition.Right:
					jumpTargetPos = rightTargetPos;
					break;
				case BallPosition.Middle_Left:
					jumpTargetPos = middleTargetPos_Left;
					break;
				case BallPosition.Middle_Right:
					jumpTargetPos = middleTargetPos_Right;
					break;
				}
			}
			// The jump lands at its start height. With the finish platform on, z aims at -0.5,
			// though Jump applies z only once the running level's target score is reached.
			jumpTargetPos.y = jumpStartPos.y;
			if (RingleLevelManger.instance.isLevelFinishLevelPlatformEnable) {
				jumpTargetPos.z = -0.5f;
			}
			SoundManager.PlaySound (RingleSoundClips.instance.sound_jump);
		}

		void CheckToShowCharacterRoateAnim ()
		{
			// Values 0 to 99 below 20 give a 20 percent chance.
			int rand = Random.Range (0, 100);
			if (rand < rotateAnimProbability) {
				isToDoRotateAnim = true;
			}
		}

		public void HighLight (bool isInTutorial)
		{
			// Both middle positions map to the middle pillar, and the slice search uses the ball's
			// world height.
			if (ballPosition == BallPosition.Left) {
				RinglePillerManager.Instance.leftPiller.FindTheSliceToHighLight (_transform.position.y, isToFreeFallAfterBoost, isInTutorial);
			} else if (ballPosition == BallPosition.Middle_Left || ballPosition == BallPosition.Middle_Right) {
				RinglePillerManager.Instance.midPiller.FindTheSliceToHighLight (_transform.position.y, isToFreeFallAfterBoost, isInTutorial);
			} else {
				RinglePillerManager.Instance.rightPiller.FindTheSliceToHighLight (_transform.position.y, isToFreeFallAfterBoost, isInTutorial);
			}
		}

		void Jump ()
		{
			// jumpTime runs from 0 to 1 over jumpDuration seconds. The first half is the rise, and
			// the switch to falling at 0.5 triggers one highlight.
			if (jumpTime < 1) {
				if (jumpTime < 0.5f) {
					isJumpingUp = true;
					isJumpingDown = false;
				} else {
					if (isJumpingUp)
						HighLight (false);
					isJumpingUp = false;
					isJumpingDown = true;
				}
				
				// Once the level is won and this ball has reached the finish, the jump is
				// shortened to 0.5 s and 1.5 units high, and the final spin coroutine is started.
				if (RingleGameManager.Instance.isLevelSuccessfullyFinish && isLevelFinished) {
					jumpDuration = .5f;
					jumpHeight = 1.5f;
					StartCoroutine (DoingLastRorate ());
				}
				
				jumpDeltaX = Mathf.Lerp (jumpStartPos.x, jumpTargetPos.x, jumpTime);
				// Height follows a sine arch: with jumpHeight 5, the ball is 5 above the start at
				// jumpTime 0.5 and back at the start at 1.
				jumpDeltaY = Mathf.Sin (3.1416f * jumpTime) * jumpHeight;
				jumpDeltaZ = Mathf.Lerp (jumpStartPos.z, jumpTargetPos.z, jumpTime);
				int currentRunningLevel = RingleLevelManger.instance.CalculateRunningLevel ();
				// z moves toward the target only when the finish platform is on and the score has
				// reached the running level's target; otherwise the ball keeps its start z.
				if (RingleLevelManger.instance.isLevelFinishLevelPlatformEnable && ScoreManager.Score >= RingleLevel.targetScore [currentRunningLevel]) {
					target.x = jumpDeltaX;
					target.y = jumpStartPos.y + jumpDeltaY;
					target.z = jumpDeltaZ;
				} else {
					target.x = jumpDeltaX;
					target.y = jumpStartPos.y + jumpDeltaY;
					target.z = jumpStartPos.z;
				}

				_transform.localPosition = target;
				// With a 1.5 s duration at 60 frames per second, jumpTime grows by about 0.011 per
				// frame.
				jumpTime += Time.deltaTime / jumpDuration;
				if (GlobalData.isInTutorial)
					RingleTutorial.instance.BallJumped (jumpTime);
				if (character) {
					character.Jumped (jumpTime, isToDoRotateAnim);
				}
			} else {
				StopJump ();
			}
		}

		void StopJump ()
		{
			// Resets jump progress and flags but leaves isBallJumped set, so later free falls use
			// the faster post-jump speed.
			jumpTime = 0;
			jumpDeltaX = 0;
			jumpDeltaY = 0;
			isToJump = false;
			isJumpingUp = false;
			isJumpingDown = false;
		}

		void AutoPlay ()
		{
			StopJump ();
			DoJump ();
		}

		void FreeFall ()
		{
			// Moves straight down by speed times deltaTime: at 8.5 units/s and 0.02 s, the ball
			// drops 0.17.
			freeFallTarget.x = _transform.localPosition.x;
			if (GlobalData.isInTutorial) {
				freeFallTarget.y = _transform.localPosition.y - tutorialFreeFallVelocityY * Time.deltaTime;
			} else if (isToFreeFallAfterBoost) {
				freeFallTarget.y = _transform.localPosition.y - afterBoostFreeFallVelocityY * Time.deltaTime;
			} else if (!isBallJumped) {
				freeFallTarget.y = _transform.localPosition.y - initFreeFallVelocityY * Time.deltaTime;
			} else {
				freeFallTarget.y = _transform.localPosition.y - freeFallVelocityY * Time.deltaTime;
			}
			freeFallTarget.z = _transform.localPosition.z;
			_transform.localPosition = freeFallTarget;
		}

		void CheckForFalling ()
		{
			// Looks 0.5 units down for a slice. A slice already marked to rotate and fall is not
			// bounced on.
			Physics.Raycast (_transform.position, PV.DOWN, out hit, 0.5f, sliceLayerMask);
			if (hit.collider != null) {
				if (hit.collider.gameObject.layer == RingleLayers.SLICE) {
					RingleSliceCollider sliceCollider = hit.collider.gameObject.GetComponent<RingleSliceCollider> ();
					if (!sliceCollider.slice.isToRotateAndFall) {
						sliceCollider.slice.Bounce ();
						DoJump ();
					}
				}
			}

			// Landing on the finish platform (not rising through it) marks the level won and starts
			// one last jump.
			Physics.Raycast (_transform.position, PV.DOWN, out hit, 0.5f, finshLevelPlatformLayerMask);
			if (hit.collider != null && !isJumpingUp) {
				if (hit.collider.gameObject.layer == RingleLayers.FINISH_LEVEL_PlATFORM) {
					isLevelFinished = true;
					RingleGameManager.Instance.isLevelSuccessfullyFinish = true;
					DoJump ();
				}
			}
		}

		/// <summary>
		/// Cuts any jump short and flies the ball to height in the given lane, which also becomes the
		/// current lane.
		/// </summary>
		public void StartBoost (float height, BallPosition lane)
		{
			// The target keeps the current z and uses height as local y.
			StopJump ();
			boostStartPos = _transform.localPosition;

			if (lane == BallPosition.Left) {
				ballPosition = BallPosition.Left;
				boostTargetPos.x = leftTargetPos.x;
			} else if (lane == BallPosition.Middle_Left) {
				ballPosition = BallPosition.Middle_Left;
				boostTargetPos.x = middleTargetPos_Left.x;
			} else if (lane == BallPosition.Middle_Right) {
				ballPosition = BallPosition.Middle_Right;
				boostTargetPos.x = middleTargetPos_Right.x;
			} else if (lane == BallPosition.Right) {
				ballPosition = BallPosition.Right;
				boostTargetPos.x = rightTargetPos.x;
			}

			boostTargetPos.y = height;
			boostTargetPos.z = _transform.localPosition.z;
			isToBoost = true;
			StartCoroutine (DoingBoost ());
			character.BoostStart ();
		}

		IEnumerator DoingBoost ()
		{
			// Lerps over RingleBoostManager.boostTime seconds. It then snaps to the exact target,
			// because the loop ends on a t at or past 1 without applying it. Control then passes
			// to the player manager's BoostStop.
			for (float t = 0f; t < 1f; t += Time.deltaTime / RingleBoostManager.boostTime) {
				_transform.localPosition = Vector3.Lerp (boostStartPos, boostTargetPos, t);
				character.Boosting (t);
				yield return null;
			}
			_transform.localPosition = boostTargetPos;
			RinglePlayerManager.instance.BoostStop ();
		}

		public void BoostEnd ()
		{
			// Moving the spawn reference by boostAmount removes that amount from distanceTravelled
			// now and in later frames. isToFreeFallAfterBoost slows the fall and makes HighLight
			// choose the nearer slices until the next jump clears it.
			isToBoost = false;
			isToFreeFallAfterBoost = true;
			HighLight (false);
			distanceTravelled -= RingleBoostManager.boostAmount;
			spwanedAtDistance += RingleBoostManager.boostAmount;
			character.BoostEnd ();
		}

		IEnumerator DoingLastRorate ()
		{
			// Drives the character's boost animation over 0.75 s as a final spin, without moving
			// the ball.
			for (float t = 0f; t < 1f; t += Time.deltaTime / .75f) {
				character.Boosting (t);
				yield return null;
			}
		}
	}
}
