using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This calss holds the code to controll Obstacles like Spiral
    /// </summary>
    public class BumbleUpObstacle : MonoBehaviour
    {
        /// <summary>
        /// The type
        /// </summary>
        public ObstacleType type;

        /// <summary>
        /// Unused
        /// </summary>
        public Color destroyParticleColor;

        /// <summary>
        /// Obstacle mesh
        /// </summary>
        public Transform mesh;

        /// <summary>
        /// ob1 : Ends of zig-zag obstacle 
        /// ob2 : Ends of zig-zag obstacle  
        /// </summary>
        public Transform ob1, ob2;

        /// <summary>
        /// ob1 initial position :  zig-zag animation
        /// </summary>
        public Vector3 initObPos1;

        /// <summary>
        /// ob2 initial position :  zig-zag animation
        /// </summary>
        public Vector3 initObPos2;

        /// <summary>
        /// The jump duration
        /// </summary>
        public float jumpDuration = 1;

        /// <summary>
        /// The jump height
        /// </summary>
        public float jumpHeight = 1; // Extra height when is jumping

        /// <summary>
        /// The step : Spiral Obstacle
        /// </summary>
        public int step;

        /// <summary>
        /// The jump time : inner lerp
        /// </summary>
        float jumpTime;

        /// <summary>
        /// The target positon: Which position to move to
        /// </summary>
        Vector3 targetPositon;

        /// <summary>
        /// The start position : Initial position
        /// </summary>
        Vector3 startPosition;

        /// <summary>
        /// The dir
        /// </summary>
        Vector3 dir;

        /// <summary>
        /// The current rotation
        /// </summary>
        Quaternion currentRotation;

        /// <summary>
        /// The target rotation
        /// </summary>
        Quaternion targetRotation;


        /// <summary>
        /// This method is called at the first frame
        /// </summary>
        void Start()
        {
            // dir is read once from step, so changing step after Start has no effect. With step 1,
            // each hop moves down 1 and back 1.
            dir = new Vector3(0, -step, -step);
        }


        /// <summary>
        /// This method is called to enable the current instance
        /// </summary>
        public void Enable()
        {

            startPosition = BumbleUpObstacleManager.Instance.GetSpawnPosition(type != ObstacleType.ZIG_ZAG);
            // Start and target are the same, so a fresh hop only rises and lands in place. Later
            // hops advance by dir.
            targetPositon = startPosition;

            // Only zig-zag is positioned here. Spiral and random-rotation obstacles get their
            // position from Jump.
            if (type == ObstacleType.ZIG_ZAG)
            {
                transform.position = startPosition;
                ob1.localPosition = initObPos1;
                ob2.localPosition = initObPos2;
                // Runs until StopAllCoroutines in Disable.
                StartCoroutine(MoveZigZag());
            }

        }

        /// <summary>
        /// This method is called to Disable the current instance
        /// </summary>
        public void Disable()
        {
            // When no manager instance exists, nothing is unregistered and coroutines are not
            // stopped.
            if(BumbleUpObstacleManager.Instance!=null){
                BumbleUpObstacleManager.Instance.obstacleList.Remove(this);
            BumbleUpObstacleManager.Instance.UpdateObstacleCount();
            // Disable can arrive for an instance that was never counted, because the pool sends
            // one when it creates an instance in dontDisable mode. The clamp keeps the counter
            // from going negative.
            if (BumbleUpObstacleManager.Instance.currentActiveObstacles > 0)
            {
                BumbleUpObstacleManager.Instance.currentActiveObstacles--;
            }
            StopAllCoroutines();
            }
           
        }
        /// <summary>
        /// This method is called in every frame
        /// It rotates and moves movement of spiral type obstacle
        /// </summary>
        public void UpdateFrame()
        {

            // Does nothing while parked at the pool's hide position.
            if (BumbleUpObstacleManager.Instance.pool.ActiveSelfInScope(gameObject))
            {

                if (type == ObstacleType.SPIRAL || type == ObstacleType.RANDOM_ROTATION)
                {
                    Jump();
                }


                // Parking the object makes the pool send Disable when it runs in dontDisable mode.
                if (IsOutOfScreen())
                {
                    BumbleUpObstacleManager.Instance.pool.SetActiveInScope(gameObject, false);
                }
            }
        }

        /// <summary>
        /// This method helps to find if obstacle is out of screen , so recyle
        /// </summary>
        /// <returns></returns>
        bool IsOutOfScreen()
        {
            // Only falling below the bottom edge (screen y < 0) recycles an obstacle. Above or
            // beside the screen it is kept.
            Vector3 screenPosition = BumbleUpCamera.Instance.mainCamera.WorldToScreenPoint(mesh.position);
            if (screenPosition.y < 0)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// This method is called to move and rotate spiral type obstacle
        /// </summary>
        public void Jump()
        {

            // jumpTime goes from 0 to 1 over jumpDuration seconds, e.g. about 60 frames for a
            // duration of 1 at 60 fps.
            if (jumpTime < 1)
            {

                jumpTime += Time.deltaTime / jumpDuration;

                // sin(pi * t) peaks at 1 when t is 0.5, so a jumpHeight of 1 lifts the obstacle 1
                // unit at mid-hop.
                Vector3 jumpHeightOffset = PV.UP * Mathf.Sin(Mathf.PI * jumpTime);

                // jumpTime can pass 1 on the last step, which makes the sine negative. The clamp
                // stops the obstacle dipping below its path.
                jumpHeightOffset.y = jumpHeightOffset.y < 0 ? 0 : jumpHeightOffset.y;

                transform.position = Vector3.Lerp(startPosition, targetPositon, jumpTime) + (jumpHeightOffset * jumpHeight);

                mesh.localRotation = Quaternion.Slerp(currentRotation, targetRotation, jumpTime);


            }
            else
            {

                // Reset jump
                jumpTime = 0;

                startPosition = transform.position;
                // The next target is built from the previous target, not from the actual position,
                // so frame timing errors never build up along the path.
                targetPositon = targetPositon + dir;

                currentRotation = mesh.localRotation;

                // New rotation
                if (type == ObstacleType.SPIRAL)
                {

                    // Spiral obstacles flip 180 degrees about x on every hop.
                    targetRotation = mesh.localRotation * Quaternion.Euler(new Vector3(180, 0f, 0));
                }
                else
                {
                    // The float overload picks any x from -2 to 2. The integer Euler ranges give
                    // -180 to 119 on each axis.
                    targetPositon.x = Random.Range(-2f, 2f);
                    targetRotation = mesh.localRotation * Quaternion.Euler(new Vector3(Random.Range(-180, 120), Random.Range(-180, 120), Random.Range(-180, 120)));

                }


            }
        }


        /// <summary>
        /// This cooroutine  method is called to move zigzag to obstacle
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator MoveZigZag()
        {

            // Only StopAllCoroutines ends this loop.
            while (true)
            {
                if (BumbleUpObstacleManager.Instance.pool.ActiveSelfInScope(gameObject))
                {

                    // The two ends leapfrog: each keeps its own x and lands at the other end's y
                    // and z, shifted by dir.
                    Vector3 originalPos1 = ob1.localPosition;
                    Vector3 targetPos1 = ob2.localPosition;
                    targetPos1.x = originalPos1.x;
                    targetPos1 += dir;

                    yield return StartCoroutine(BumbleUpJump.JumpTo(ob1, originalPos1, targetPos1, jumpDuration, jumpHeight));

                    Vector3 originalPos2 = ob2.localPosition;
                    Vector3 targetPos2 = ob1.localPosition;
                    targetPos2.x = originalPos2.x;
                    targetPos2 += dir;
                    yield return StartCoroutine(BumbleUpJump.JumpTo(ob2, originalPos2, targetPos2, jumpDuration, jumpHeight));

                }
                // While parked, this waits a frame per pass instead of spinning within one frame.
                yield return null;
            }

        }


    }
}
