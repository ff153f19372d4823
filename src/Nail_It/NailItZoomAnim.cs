/*
 * Animates its object from Start in one of three ways: after 0.2 s a pulsing scale loop or a
 * swinging rotation loop, or else at once a single scale-up by ratio hundredths of a unit. Each
 * loop method reschedules itself with Invoke, counting steps down in animCount or rotateAnimCount
 * and resetting the count after a longer pause.
 */
using DG.Tweening;
using UnityEngine;

namespace Nail_It {
    public class NailItZoomAnim : MonoBehaviour {
        private Vector3 initScale;

        public bool playAnim;
        public bool rotateAnim;

        public float delay = 0.15f;

        private int animCount = 2;
        private int rotateAnimCount = 2;

        public int rotateDirection = 1;
        public int ratio = 10;
        public float incr = 1.0f;

        private void Start() {

            initScale = transform.localScale;

            if (playAnim)
                Invoke("PlayAnim", 0.2f);
            else if (rotateAnim)
                Invoke("RotateAnim", 0.2f);
            else
                transform.DOScale(new Vector3(initScale.x + ratio / 100.0f, initScale.y + ratio / 100.0f, initScale.z), delay).SetLoops(1);
        }

        /// <summary>
        /// Two 20-degree z turns delay*1.6 apart, then a delay*8 pause and the direction flips;
        /// with delay 0.15 that is a turn every 0.24 s and a 1.2 s pause.
        /// </summary>
        void RotateAnim() {

            if (rotateAnimCount > 0) {
                transform.DORotate(new Vector3(0.0f, 0.0f, -20 * rotateDirection), delay, RotateMode.LocalAxisAdd);

                rotateAnimCount--;

                Invoke("RotateAnim", delay * 1.6f);
            }
            else {

                rotateAnimCount = 2;
                rotateDirection *= -1;

                Invoke("RotateAnim", delay * 8);
            }
        }

        /// <summary>
        /// Each of two pulses grows to +0.16*incr and then settles to +0.08*incr; afterwards the
        /// scale eases back to initScale and the cycle restarts after delay*8.
        /// </summary>
        public void PlayAnim() {
            if (animCount > 0) {
                gameObject.transform.DOScale(new Vector3(initScale.x + 0.16f * incr, initScale.y + 0.16f * incr, initScale.z), delay);
                gameObject.transform.DOScale(new Vector3(initScale.x + 0.08f * incr, initScale.y + 0.08f * incr, initScale.z), delay).SetDelay(delay);

                animCount--;
                Invoke("PlayAnim", delay * 2f);
            }
            else {
                gameObject.transform.DOScale(new Vector3(initScale.x, initScale.y, initScale.z), delay * 0.5f);

                animCount = 2;
                Invoke("PlayAnim", delay * 8);
            }
        }
    }
}
