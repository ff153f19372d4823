using UnityEngine;

namespace Dropple
{
    /// <summary>
    /// Camera rig that eases after the stair the ball last reached, keeping its starting offset.
    /// </summary>
    public class DroppleCameraFollow : MonoBehaviour
    {
        public static DroppleCameraFollow Instance;

        public Camera mainCam;
        public Transform target;
        public float followSpeed = 3f;

        [HideInInspector] public Transform _transform;

        Vector3 offset;

        void Awake()
        {
            Instance = this;
            _transform = transform;
        }

        void Start()
        {
            offset = _transform.position - target.position;
        }

        void LateUpdate()
        {
            // The camera stays put after game over, so the falling balls leave the screen.
            if (!GlobalData.isInGamePlay || GlobalData.isInGameOver)
            {
                return;
            }
            _transform.position = Vector3.Lerp(_transform.position, target.position + offset, followSpeed * Time.deltaTime);
        }
    }
}
