/*
 * Runs the tap tutorial for the first player ball. When that ball reaches the tutorial trigger, or
 * reports a jump past 75 percent, the ball is frozen, a hand hint appears next to it and taps are
 * read. A tap must ray-hit a lit slice in the ball's pillar and below the ball. RingleSliceManager
 * then slides that slice, the hand hides and the ball is released.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleTutorial : MonoBehaviour
    {
        public static RingleTutorial instance;
        public LayerMask layer;
        RaycastHit hit;

        public Camera cam;
        public GameObject tutorialCollider;
        public GameObject hand;
        public Transform handTransform;
        bool isToTakeInput = false;

        RinglePlayer ball;
        Transform ballTransform;
        RingleSliceCollider sliceCollider;

        public bool isFirstFall;

        void Awake()
        {
            instance = instance == null ? this : instance;
        }

        void Start()
        {
            // The tutorial follows only the first entry of playerScripts.
            ball = RinglePlayerManager.instance.playerScripts[0];
            ballTransform = ball.gameObject.transform;
        }

        void Update()
        {
            if (!GlobalData.isInGamePlay || GlobalData.isInGameOver || !GlobalData.isInTutorial)
                return;

            if (isToTakeInput)
                TakeInput();
        }

        void OnTriggerEnter(Collider coll)
        {
            if (!GlobalData.isInTutorial)
                return;

            if (coll.gameObject.layer == RingleLayers.PLAYER_COLLIDER)
            {
                RinglePlayer ringlePlayer = coll.GetComponent<RinglePlayerCollider>().player;
                ringlePlayer.HighLight(GlobalData.isInTutorial);

                ball.FreezeBall();
                Showhand();
                isToTakeInput = true;
                // The trigger turns itself off, so it does not fire again until reactivated.
                tutorialCollider.SetActive(false);
            }
        }

        public static bool isShowingHand = false;
        public void BallJumped(float percentage)
        {
            // At or below 0.75, input is switched off, so a tap in mid-jump does nothing.
            if (percentage > 0.75f)
            {
                ball.FreezeBall();
                Showhand();
                isToTakeInput = true;
            }
            else
            {
                isToTakeInput = false;
            }
        }

        void TakeInput()
        {
            if (Input.GetMouseButtonDown(0))
            {
                touchPos = cam.ScreenToWorldPoint(Input.mousePosition);

                // Casts from the tap's world point along the camera's forward, up to 12 units on
                // the given layers; on a miss, hit comes back with no collider.
                Physics.Raycast(touchPos, cam.transform.forward, out hit, 12, layer);
                Debug.DrawRay(touchPos, cam.transform.forward, Color.cyan, 5);

                if (hit.collider == null)
                    return;
                // Assumes every collider on those layers carries a RingleSliceCollider.
                sliceCollider = hit.collider.gameObject.GetComponent<RingleSliceCollider>();

                if (!IsBallAndSliceInSamePiller(ball.ballPosition, sliceCollider.slice.slicePosition))
                    return;

                if (IsSliceAboveBall(sliceCollider.gameObject.transform.position.y, ballTransform.position.y))
                    return;

                if (sliceCollider.slice.isHighlighted)
                {
                    RingleSliceManager.instance.Slide(sliceCollider.slice);
                    HideHand();
                }
            }
        }

        bool IsBallAndSliceInSamePiller(BallPosition ballPosition, SlicePosition slicePosition)
        {
            if (ballPosition == BallPosition.Left && SlicePosition.Left == slicePosition)
                return true;
            if (ballPosition == BallPosition.Right && slicePosition == SlicePosition.Right)
                return true;
            // Both middle ball positions map to the single middle pillar.
            if ((ballPosition == BallPosition.Middle_Left || ballPosition == BallPosition.Middle_Right) && slicePosition == SlicePosition.Middle)
                return true;

            return false;
        }

        bool IsSliceAboveBall(float sliceY, float ballY)
        {
            // The 0.15 margin counts a slice slightly below the ball as above it. With the ball at
            // 5.0, a slice at 4.9 gives 5.05 and is rejected, while one at 4.8 gives 4.95 and is
            // taken.
            if ((sliceY + 0.15f) >= (ballY))
                return true;
            return false;
        }

        Vector3 touchPos;
        Vector3 handShowPos;
        void Showhand()
        {
            isShowingHand = true;
            // Hand x follows the ball's lane: -1 for left, 2.5 for right and 0.8 for either middle
            // position.
            if (ball.ballPosition == BallPosition.Left)
                handShowPos.x = -1f;
            else if (ball.ballPosition == BallPosition.Right)
                handShowPos.x = 2.5f;
            else
                handShowPos.x = 0.8f;

            handShowPos.y = (ballTransform.position.y - 0.75f);
            handShowPos.z = -3.5f;
            handTransform.position = handShowPos;
            hand.SetActive(true);
        }

        void HideHand()
        {
            isShowingHand = false;
            hand.SetActive(false);
            // Releases the frozen ball and stops reading taps until the next freeze.
            ball.isBallFrozen = false;
            isToTakeInput = false;
        }
    }

}
