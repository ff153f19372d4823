using UnityEngine;

namespace SwingDwing
{
    /// <summary>
    /// Spins the saw at rotationSpeed degrees per second while enabled.
    /// </summary>
    public class SwingDwingSimpleRotation : MonoBehaviour {
        public float rotationSpeed = 360;

        void Update()
        {
            transform.Rotate(PV.BACK * rotationSpeed * Time.deltaTime);
        }
    }
}
