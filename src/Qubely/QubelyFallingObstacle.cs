/*
 * An obstacle that waits above its spot, drops onto it, then tumbles down in hops. Each enable
 * parks it at y 25 above initialPosition and resets its mesh rotation; once firstPlatform is
 * stepped on and spawnedPlatform is shown, Update tweens it down to initialPosition and then runs
 * Jump every frame, arcing it 1.5 lower in y and z per hop while turning the mesh toward
 * targetRotation. When the player is more than 1 unit ahead in z and 3 above in y, it stops
 * hopping, clears firstPlatform.isStep and sinks at 15 units per second.
 */
using UnityEngine;
using DG.Tweening;

namespace Qubely {
    public class QubelyFallingObstacle : MonoBehaviour {
        public QubelyPlatform firstPlatform;
        public QubelyPlatform spawnedPlatform;

        public Rigidbody rb;

        public GameObject mesh;

        public float jumpDuration = 1.0f;
        public float jumpHeight = 1.0f;
        /// <summary>
        /// Progress of the current hop, from 0 to 1.
        /// </summary>
        private float jumpTime = 0.0f;
        private bool isJumped;
        private bool isToSet;

        public Vector3 initialPosition;
        private Vector3 startPosition;
        private Vector3 targetPosition;

        private Vector3 raisedPosition;

        private Quaternion targetRotation;

        void OnEnable() {

            raisedPosition.x = initialPosition.x;
            raisedPosition.y = 25.0f;
            raisedPosition.z = initialPosition.z;
            gameObject.transform.localPosition = raisedPosition;

            mesh.transform.localRotation = Quaternion.Euler(PV.V_0_0_0);

            isToSet = false;
        }

        void Update() {

            // isToSet lets the drop tween start only once per enable.
            if (firstPlatform.isStep && spawnedPlatform.isShown && !isToSet) {
                isToSet = true;
                // The first hop is set up only after the drop ends, from the landed position and
                // rotation.
                transform.DOLocalMove(initialPosition, 0.5f).OnComplete(() => {

                    targetRotation = mesh.transform.rotation;

                    startPosition = transform.position;

                    targetPosition = transform.position;
                    targetPosition.x = transform.position.x;
                    targetPosition.y -= 1.5f;
                    targetPosition.z -= 1.5f;

                    targetRotation = Quaternion.AngleAxis(90.0f, PV.RIGHT) * targetRotation;

                    isJumped = true;
                });




            }
            if (isJumped) {
                Jump();
            }

            // Same passed-by-player test as QubelyPlatform.UpdatePlatform: player z minus 1 above
            // the obstacle's z and player y minus 3 above its y.
            if (QubelyPlayer.Instance.playerTransform.position.z - 1
                > gameObject.transform.position.z) {
                if (QubelyPlayer.Instance.playerTransform.position.y - 3
                  > gameObject.transform.position.y) {

                    firstPlatform.isStep = false;

                    isJumped = false;

                    transform.Translate(PV.DOWN * 15.0f * Time.deltaTime, Space.World);
                }
            }
        }

        public void Jump() {
            if (jumpTime < 1.0f) {
                // With jumpDuration 1 and a fixed step of 0.02, a hop takes about 50 calls, and
                // the sine arc peaks at jumpHeight when jumpTime is 0.5.
                jumpTime += Time.fixedDeltaTime / jumpDuration;

                Vector3 yAxisAdd = PV.UP * Mathf.Sin(Mathf.PI * jumpTime);
                // The last step can push jumpTime past 1, where the sine turns negative; clamping
                // keeps the arc from dipping below the straight line.
                yAxisAdd.y = yAxisAdd.y < 0.0f ? 0.0f : yAxisAdd.y;

                gameObject.transform.position = Vector3.Lerp(startPosition, targetPosition, jumpTime) + yAxisAdd * jumpHeight;
                // Slerps from the current rotation by a growing fraction, so the mesh closes on
                // targetRotation faster as the hop proceeds.
                mesh.transform.rotation = Quaternion.Slerp(mesh.transform.rotation, targetRotation, jumpTime);
            }
            else {
                // Chains the next hop: progress restarts from the current position and the target
                // moves another 1.5 down in y and z.
                isJumped = true;
                jumpTime = 0.0f;

                targetRotation = Quaternion.AngleAxis(90.0f, PV.LEFT) * targetRotation;

                startPosition = gameObject.transform.position;
                targetPosition.x = transform.position.x;
                targetPosition.y -= 1.5f;
                targetPosition.z -= 1.5f;
            }
        }
    }
}
