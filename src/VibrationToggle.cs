/*
 * Keeps an image's sprite and color in step with VibrationManager's on/off state, refreshing once
 * in Start and again each time GameEvents.OnVibrationToggled fires while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class VibrationToggle : MonoBehaviour
{
    public Image vibrationImage;

    private void OnEnable()
    {
        GameEvents.OnVibrationToggled += OnVibrationToggle;
    }

    private void OnDisable()
    {
        GameEvents.OnVibrationToggled -= OnVibrationToggle;
    }

    private void Start()
    {
        OnVibrationToggle();
    }

    private void OnVibrationToggle()
    {
        // With no image assigned, the handler returns without reading VibrationManager.
        if (vibrationImage == null)
        {
            return;
        }

        if (VibrationManager.isVibrationOn)
        {
            vibrationImage.sprite = VibrationManager.Instance.vibrationOnSprite;
            vibrationImage.color = VibrationManager.Instance.vibrationActiveColor;
        }

        else
        {
            vibrationImage.sprite = VibrationManager.Instance.vibrationOffSprite;
            vibrationImage.color = VibrationManager.Instance.vibrationDeactiveColor;
        }
    }
}
