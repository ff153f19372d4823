/*
 * A spike that sits at local y -0.5 after each enable and, the first time its platform's isStep is
 * true after that, tweens up to y 0.2 over 0.25 s.
 */
using UnityEngine;
using DG.Tweening;

namespace Qubely {

    public class QubelySpikeObstacle : MonoBehaviour {
        public QubelyPlatform platform;

        private bool isShown = false;

        private Vector3 initPosition = new Vector3(0.0f, -0.5f, 0.0f);
        private Vector3 shownPosition = new Vector3(0.0f, 0.2f, 0.0f);

        void OnEnable() {
            isShown = false;
            gameObject.transform.localPosition = initPosition;
        }

        void Update() {
            if (platform.isStep && !isShown) {
                isShown = true;
                transform.DOLocalMove(shownPosition,0.25f);
            }
        }
    }
}
