using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This class holds the code to draw line between double pendulum obstacle .
    /// </summary>
    public class BumbleUpDumbleLineDraw : MonoBehaviour
    {
        /// <summary>
        /// The line renderer
        /// </summary>
        public LineRenderer lineRenderer;

        /// <summary>
        /// The transform1
        /// </summary>
        public Transform transform1, transform2;

        /// <summary>
        /// This method is called to enable linerenderer
        /// </summary>
        public void Enable()
        {
            // The name matches the Enable/Disable messages the pool sends in dontDisable mode.
            lineRenderer.enabled = true;
        }


        /// <summary>
        /// This method is called to disable linerenderer
        /// </summary>
        public void Disable()
        {
            lineRenderer.enabled = false;
        }


        /// <summary>
        /// This method is called every frame .
        /// This method helps to draw line between double pendulum obstacles .
        /// </summary>

        void Update()
        {
            // Skipped while the object is parked by the obstacle pool or the renderer is off.
            // BumbleUpObstacleManager.Instance must exist.
            if (BumbleUpObstacleManager.Instance.pool.ActiveSelfInScope(gameObject) && lineRenderer.enabled)
            {
                // These are world positions, so the line follows both ends only if the
                // LineRenderer uses world space.
                lineRenderer.SetPosition(0, transform1.position);
                lineRenderer.SetPosition(1, transform2.position);
            }

        }
    }
}
