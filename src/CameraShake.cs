using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public Transform camTransform;

    [SerializeField]
    private float shakeAmount = 0.7f;

    [SerializeField]
    private float decreaseFactor = 1f;

    private float shakeDuration;

    private Vector3 originalPos;

    private bool canShake;

    private void Awake()
    {
        if (camTransform == null)
        {
            camTransform = (GetComponent(typeof(Transform)) as Transform);
        }
    }

    private void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    private void Update()
    {
        if (GlobalData.isInPause)
        {
            return;
        }

        if (shakeDuration > 0f)
        {
            // Offsets are taken from the position captured at the start, so jitter never
            // accumulates between frames.
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            shakeDuration -= Time.deltaTime;
            // Strength falls by a fixed step per frame, not per second, so the decay depends on
            // frame rate; it stops at zero.
            shakeAmount = Mathf.Max(0f, shakeAmount - decreaseFactor);
        }
        else if (canShake)
        {
            // Runs once after a shake ends, putting the camera back at its captured position.
            canShake = false;
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }

    public void ShakeCamera(float amount, float duration, float decay)
    {
        // The base position is captured only when no shake is running, so a shake started
        // during another one still ends at the rest position.
        if (!canShake)
        {
            originalPos = camTransform.localPosition;
        }
        canShake = true;
        shakeDuration = duration;
        shakeAmount = amount;
        decreaseFactor = decay;
    }
}
