using UnityEngine;

/// <summary>
/// Vibrates the device for haptic feedback while vibration is on; the setting is kept in
/// PlayerPrefs and each change is announced through GameEvents.OnVibrationToggled.
/// </summary>
public class VibrationManager : MonoBehaviour
{
    public static VibrationManager Instance;

    public static bool isVibrationOn = true;

    private const string KEY_VIBRATION_ON = "key_vibration_on";

    [Header("Toggle Look")]
    public Sprite vibrationOnSprite;
    public Sprite vibrationOffSprite;
    public Color vibrationActiveColor;
    public Color vibrationDeactiveColor;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;

            // A missing key means the setting was never changed, so vibration starts on.
            isVibrationOn = !PlayerPrefs.HasKey(KEY_VIBRATION_ON) || PlayerPrefs.GetInt(KEY_VIBRATION_ON) == 1;
        }
    }

    /// <summary>
    /// The device has one vibration, so every haptic type gives the same feedback.
    /// </summary>
    public static void TriggerVibration(HapticTypes hapticType)
    {
        if (isVibrationOn)
        {
            Handheld.Vibrate();
        }
    }

    public static void ToggleVibration()
    {
        isVibrationOn = !isVibrationOn;
        PlayerPrefs.SetInt(KEY_VIBRATION_ON, isVibrationOn ? 1 : 0);

        GameEvents.OnVibrationToggled();
    }
}
