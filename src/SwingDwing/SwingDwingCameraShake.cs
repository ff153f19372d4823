/*
 * Jitters the local position around a stored rest point each frame until the shake's time runs
 * out, then restores that point once; ShakeCamera arms the shake and Update plays it out.
 */
using UnityEngine;

namespace SwingDwing
{
    /// <summary>
    /// Shakes the camera it sits on around its position at the call, then puts it back.
    /// </summary>
    public class SwingDwingCameraShake : MonoBehaviour {
        private float shakeAmount;
        private float decreaseFactor;
        private float shakeDuration;
        private Vector3 originalPos;
        private bool canShake;

        void Update()
        {
            if (shakeDuration > 0f)
            {
                transform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
                shakeDuration -= Time.deltaTime;
                // The decay is taken off once per frame, not per second: amount 0.5 with decay 0.1
                // stops moving after five frames, even with time left.
                shakeAmount = Mathf.Max(0f, shakeAmount - decreaseFactor);
            }
            else if (canShake)
            {
                canShake = false;
                transform.localPosition = originalPos;
            }
        }

        public void ShakeCamera(float amount, float duration, float decay)
        {
            if (!canShake)
            {
                // Later calls made during a shake keep this rest point, not a jittered position.
                originalPos = transform.localPosition;
            }
            canShake = true;
            shakeDuration = duration;
            shakeAmount = amount;
            decreaseFactor = decay;
        }
    }
}
