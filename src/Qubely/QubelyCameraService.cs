/*
 * Eases a camera rig toward a target platform each frame, and eases the child camera between a
 * gameplay framing and a menu framing depending on GlobalData.isInGamePlay. The target is assigned
 * from outside, for example by QubelyPlayer when it lands on a new platform. Without a target
 * nothing moves, zoom included. DoShake only fires an animator trigger, and the animator does the
 * shaking.
 */
using DG.Tweening;
using UnityEngine;

namespace Qubely
{
	public class QubelyCameraService : MonoBehaviour
	{
		/// <summary>
		/// Set by the first instance to wake; later instances leave it unchanged.
		/// </summary>
		public static QubelyCameraService Instance;

		public Camera mainCamera;

		public Animator shakeAnimator;

		public Transform _transform;

		public Transform cameraTransform;

		public Transform target;

		/// <summary>
		/// Replaced in Awake by the camera's scene rotation, which is the rotation the menu framing
		/// slerps back to.
		/// </summary>
		private Quaternion initialRotation = new Quaternion(16.0885f, 335.388f, 0f, 0f);

		private const float moveSpeed = 0.3f;

		private const string IS_TRIGGER = "isTrigger";

		/// <summary>
		/// Static and shared, refreshed at the start of every Update.
		/// </summary>
		private static float deltaTime;

		private void Awake()
		{
			if (Instance == null)
			{
				Instance = this;
			}
			initialRotation = cameraTransform.localRotation;
			deltaTime = 0f;
		}

		private void Update()
		{
			deltaTime = Time.deltaTime;
			if (target != null)
			{
				Vector3 position = target.position;
				// Zeroing x makes the rig follow only the target's height and depth.
				position.x = 0f;
				// Eases toward the target at a rate of deltaTime / moveSpeed (0.3); at 60 fps that closes
				// about 5.5% of the gap each frame.
				_transform.position = Vector3.Lerp(_transform.position, position, deltaTime / moveSpeed);
				if (GlobalData.isInGamePlay)
				{
					Vector3 localPosition = cameraTransform.localPosition;
					localPosition.y = 9.5f;
					// Gameplay framing is an orthographic size of 11 and a camera local y of 9.5,
					// with local x and z kept. Lerp clamps its factor, so a frame longer than 0.3
					// s snaps straight to these values.
					mainCamera.orthographicSize = Mathf.Lerp(mainCamera.orthographicSize, 11f, deltaTime / moveSpeed);
					cameraTransform.localPosition = Vector3.Lerp(cameraTransform.localPosition, localPosition, deltaTime / moveSpeed);
				}
				else
				{
					Vector3 menuPosition = cameraTransform.localPosition;
					menuPosition.x = 4.252517f;
					menuPosition.y = 3.69f;
					mainCamera.orthographicSize = Mathf.Lerp(mainCamera.orthographicSize, 8.5f, deltaTime / moveSpeed);
					cameraTransform.localPosition = Vector3.Lerp(cameraTransform.localPosition, menuPosition, deltaTime / moveSpeed);
					// Rotation uses 0.2 instead of moveSpeed, so it closes about 8.3% of the gap
					// per frame at 60 fps.
					cameraTransform.localRotation = Quaternion.Slerp(cameraTransform.localRotation, initialRotation, deltaTime / 0.2f);
				}
			}
		}

		public void FocusToPlayer()
		{
			Vector3 localPosition = cameraTransform.localPosition;
            localPosition.y=9.5f;
		}

		public void DoShake()
		{
			shakeAnimator.SetTrigger(IS_TRIGGER);
		}
	}
}
