using UnityEngine;

namespace Stairway
{
    /// <summary>
    /// Eases the camera rig toward the center of the stair box the ball last turned onto.
    /// </summary>
    public class StairwayCameraFollow : MonoBehaviour
    {
        public static StairwayCameraFollow Instance;

        public Camera mainCamera;
        /// <summary>
        /// Set by the ball on each turn; while null the rig keeps its scene position.
        /// </summary>
        public Transform target;
        public float followSpeed = 2f;

        [HideInInspector]
        public Transform _transform;

        void Awake()
        {
            Instance = this;
            _transform = transform;
        }

        void LateUpdate()
        {
            if (target == null)
                return;

            _transform.position = Vector3.Lerp(_transform.position, target.position, Time.deltaTime * followSpeed);
        }
    }
}
