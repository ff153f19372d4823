/*
 * Boost cell component: Boost sets isBoosting, which OnEnable clears again, and starts a coroutine
 * that tweens the object's local y to 0.5 over 0.1 s while keeping x and z.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

namespace Qubely {

    public class QubelyBoostPlayer : MonoBehaviour {
        public QubelyPlatform platform;
        public Transform nextPlatform;


        public int totalPlatformToJump = 2;
        public int moveSide = 1;
        public bool isBoosting;

        void OnEnable() {
            isBoosting = false;
        }

        public void Boost() {
            isBoosting = true;

            StartCoroutine(Boosting());
        }

        IEnumerator Boosting() {
            Vector3 position = gameObject.transform.localPosition;
            position.y = 0.5f;

            yield return transform.DOLocalMove(position, 0.1f);
        }
    }

}
