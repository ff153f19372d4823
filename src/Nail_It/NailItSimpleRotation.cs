/*
 * Spins the object every frame about PV.DOWN at 140 degrees per second, scaled by frame time.
 */
using UnityEngine;

namespace Nail_It {
    public class NailItSimpleRotation : MonoBehaviour {
        private float rotationSpeed = 140;

        private void Update() {

            gameObject.transform.Rotate(PV.DOWN * rotationSpeed * Time.deltaTime);
        }
    }
}
