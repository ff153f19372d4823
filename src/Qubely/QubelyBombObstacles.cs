/*
 * Tracks a bomb obstacle's blast state: isBlast is cleared whenever the object is enabled and set
 * by BoomBlast.
 */
using UnityEngine;

namespace Qubely {
    public class QubelyBombObstacles : MonoBehaviour {

        public QubelyPlatform platform;

        public bool isBlast;

        void OnEnable() {

            isBlast = false;
        }

        public void BoomBlast() {

            isBlast = true;
        }
    }

}
