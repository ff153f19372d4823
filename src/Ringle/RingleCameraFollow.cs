/*
 * Moves the camera rig upward to track the highest ball that has jumped, and switches to a faster
 * boost follow while a boost is active. Update picks the target height and LateUpdate applies it,
 * so the move happens after the balls have moved this frame. While following, the rig is held
 * still when the target falls below the height it had on the previous Update. RinglePlayerManager
 * turns boost mode on and off through StartBoostFollow and EndBoostFollow, and BringCameraDown
 * tweens the inner holder on its own.
 */
using DG.Tweening;
using UnityEngine;

namespace Ringle
{
    public class RingleCameraFollow : MonoBehaviour
    {
        public static RingleCameraFollow instance;

        public Transform camComponents;
        public Camera cam;
        public Transform cameraDown;
        public Transform camHolder;

        private float maxHeightInActiveBalls;
        private float camBallDistance;
        private Vector3 targetPos;
        private bool isToFollowBall;
        private float lastCameraHeight;

        [Range(-2f, 2f)]
        public float offset;

        // Boost
        private bool isToBoostFollow;
        private Vector3 boostTargetPos;
        private float boostYPos;
        private float smoothingFactor = 0.2f;
        private float boostFollowOffset = 5.5f;

        private void Awake()
        {
            instance = (instance == null) ? this : instance;

            targetPos = camComponents.position;
            lastCameraHeight = camComponents.position.y;
            boostTargetPos = PV.V_0_0_0;
        }

        private void Update()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInGameOver) { return; }
            if (!RinglePlayerManager.instance.isAnyPlayerJumped) { return; }
            if (GlobalData.isInTutorial && RingleTutorial.isShowingHand) { return; }
            if (GameManager.GamePlayType == GAMEPLAY_TYPE.LEVEL && RingleGameManager.Instance.isLevelSuccessfullyFinish) { return; } 

            maxHeightInActiveBalls = RinglePlayerManager.instance.MaxHeightInActiveBalls() + offset;
            // The gap between the target and cameraDown scales the lerp speed in LateUpdate. With
            // a gap of 10, factor 0.2 and a 0.016 s frame, the rig covers 3.2% of the remaining
            // distance, so it catches up faster the further the ball has climbed.
            camBallDistance = maxHeightInActiveBalls - cameraDown.position.y;

            isToFollowBall = true;
            targetPos.y = maxHeightInActiveBalls;

            // At this point lastCameraHeight still holds the camera height recorded in the
            // previous Update; it is refreshed only after this comparison.
            if (lastCameraHeight > targetPos.y)
            {
                isToFollowBall = false;
            }
            lastCameraHeight = camComponents.position.y;

            if (isToBoostFollow)
            {
                // Only y is set here, so x and z keep the value given in Awake. The boost target
                // trails the first player by boostFollowOffset.
                boostTargetPos.y = RinglePlayerManager.instance.playerTransforms[0].position.y - boostFollowOffset;
            }
        }

        private void LateUpdate()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInGameOver) { return; }
            if (!RinglePlayerManager.instance.isAnyPlayerJumped) { return; }
            if (GlobalData.isInTutorial && RingleTutorial.isShowingHand) { return; }

            if (isToBoostFollow)
            {
                if (boostTargetPos.y > lastCameraHeight)
                {
                    camComponents.position = Vector3.Lerp(camComponents.position, boostTargetPos, 5 * Time.deltaTime);
                }
                return;
            }

            if (isToFollowBall)
            {
                camComponents.position = Vector3.Lerp(camComponents.position, targetPos, smoothingFactor * camBallDistance * Time.deltaTime);
            }
        }

        public void StartBoostFollow(float targetY)
        {
            boostYPos = targetY - boostFollowOffset;
            isToBoostFollow = true;
        }

        public void EndBoostFollow()
        {
            isToBoostFollow = false;
        }

        public void BringCameraDown()
        {
            camHolder.DOLocalMove(new Vector3(0, 4, 0), 1.5f);
        }
    }
}
