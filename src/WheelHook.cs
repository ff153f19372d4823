/*
 * Makes the hook tick as wheel segments pass it, and picks the winning segment once the wheel has
 * slowed. The first trigger stay after FortuneWheel sets isToCheckWheel clears both flags and
 * tells the touched WheelPart to highlight.
 */
using DG.Tweening;
using UnityEngine;

public class WheelHook : MonoBehaviour
{
    private void OnTriggerStay2D(Collider2D colliderInfo)
    {
        if (FortuneWheel.Instance.isToCheckWheel)
        {
            FortuneWheel.Instance.isStartedRotating = false;
            FortuneWheel.Instance.isToCheckWheel = false;

            WheelPart part = colliderInfo.gameObject.GetComponent<WheelPart>();
            if (part != null)
                part.ChangePartColor();
        }
    }

    private void OnTriggerEnter2D(Collider2D colliderInfo)
    {
        if (colliderInfo.gameObject.layer == FortuneWheelScene.WHEEL)
        {
            // Comparing with lastCollidedPart keeps a segment that is entered again from ticking
            // twice in a row.
            if (FortuneWheel.Instance.isStartedRotating && FortuneWheel.Instance.lastCollidedPart != colliderInfo.gameObject)
            {
                FortuneWheel.Instance.lastCollidedPart = colliderInfo.gameObject;
                FortuneWheel.Instance.hook.transform.DORotate(PV.V_0_0_10, 0.1f, RotateMode.Fast);
                SoundManager.PlaySound(SoundManager.Instance.sound_spin_tick);
            }
        } 
    }
}
