using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This class holds the code to rotate the gameObject along Y-Axis.
    /// </summary>
    public class BumbleUpRotationY : MonoBehaviour
    {
        /// <summary>
        /// The transform
        /// </summary>
        public Transform _transform;

        /// <summary>
        /// The rotation speed
        /// </summary>
        float rotationSpeed = 100;

        /// <summary>
        /// This method is called in every frame it helps to rotate the attached gameObject
        /// </summary>

        void Update()
        {
            // Scaling by Time.deltaTime keeps the turn rate independent of frame rate. At 100 and
            // a 0.02 s frame that is 2 per frame.
            _transform.Rotate(PV.UP * rotationSpeed * Time.deltaTime);
        }
    }
}
