using UnityEngine;
using UnityEngine.EventSystems;

namespace Tunnel
{
    /// <summary>
    /// Runs down the tunnel at forwardSpeed and rolls around its axis at inverseRotationSpeed
    /// (radians per second); a tap inverts the roll. A coin pays a ruby, any other hazard layer
    /// ends the run.
    /// </summary>
    public class TunnelPlayer : MonoBehaviour
    {
        public static TunnelPlayer Instance;

        public float forwardSpeed = 25f;
        public float inverseRotationSpeed = 3.5f;
        /// <summary>
        /// Obstacles closer than this start their animation.
        /// </summary>
        public float nearDistance = 15f;
        public MeshRenderer meshRenderer;
        public ParticleSystem destroyParticleSystem;
        public bool isDestroyed;

        private Transform _transform;
        private int rotationDirection = 1;

        void Awake()
        {
            Instance = this;
            _transform = transform;
        }

        void Update()
        {
            if (!GlobalData.isInGamePlay || isDestroyed)
            {
                return;
            }

            if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject())
            {
                rotationDirection = -rotationDirection;
                TunnelCameraService.Instance.MoveDown();
            }
            TunnelCameraService.Instance.ResetPosition();

            _transform.position += PV.FORWARD * forwardSpeed * Time.deltaTime;
            _transform.Rotate(0f, 0f, rotationDirection * inverseRotationSpeed * Mathf.Rad2Deg * Time.deltaTime);
        }

        public bool IsPlayerNear(Vector3 pos)
        {
            return Vector3.Distance(_transform.position, pos) < nearDistance;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (!GlobalData.isInGamePlay || isDestroyed)
            {
                return;
            }

            int layer = other.gameObject.layer;
            if (layer == TunnelLayers.RUBY)
            {
                other.gameObject.SetActive(false);
                CurrencyManager.UpdateCurrency(1);
            }
            else if (layer == TunnelLayers.OBSTACLE || layer == TunnelLayers.CIRCLE_OBSTACLE || layer == TunnelLayers.CIRCLE_OBSTACLE_BODY)
            {
                Crash();
            }
        }

        /// <summary>
        /// The body bursts into debris, the camera shakes and flashes, and the round ends.
        /// </summary>
        void Crash()
        {
            isDestroyed = true;
            destroyParticleSystem.transform.position = meshRenderer.transform.position;
            meshRenderer.gameObject.SetActive(false);
            destroyParticleSystem.Play();

            TunnelCameraService.Instance.Shake();
            TunnelCameraService.Instance.ShowShakeEffect();
            TunnelGamePlay.Instance.DoGameOver();
        }
    }
}
