using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This class moves the camera up and back with the climbing player, keeping its starting
    /// offset; obstacles left below its view are recycled.
    /// </summary>
    public class BumbleUpCamera : MonoBehaviour
    {
        public static BumbleUpCamera Instance;

        public Camera mainCamera;

        /// <summary>
        /// The player to follow
        /// </summary>
        public Transform target;

        Vector3 offset;

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            offset = transform.position - target.position;
        }

        void LateUpdate()
        {
            Vector3 position = target.position + offset;
            position.x = transform.position.x;
            transform.position = position;
        }
    }
}
