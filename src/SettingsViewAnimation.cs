using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings panel effects: the button icons spin one after another, and the button backgrounds
/// fade in one after another.
/// </summary>
public class SettingsViewAnimation : MonoBehaviour
{
    public RectTransform[] buttonIcons;
    public Image[] buttonBackgrounds;

    /// <summary>
    /// Time between the starts of two neighbouring buttons' effects.
    /// </summary>
    public float delayBetweenButtons = 0.1f;
    public float effectTime = 0.3f;

    public void ShowButtonIconRotateEffect()
    {
        for (int i = 0; i < buttonIcons.Length; i++)
        {
            buttonIcons[i].DOLocalRotate(PV.V_0_0_360, effectTime, RotateMode.LocalAxisAdd).SetDelay(i * delayBetweenButtons);
        }
    }

    /// <summary>
    /// Each background starts transparent and fades to the given alpha.
    /// </summary>
    public void ShowButtonBackgroundFadeEffect(float alpha)
    {
        for (int i = 0; i < buttonBackgrounds.Length; i++)
        {
            Color color = buttonBackgrounds[i].color;
            buttonBackgrounds[i].color = new Color(color.r, color.g, color.b, 0f);
            buttonBackgrounds[i].DOFade(alpha, effectTime).SetDelay(i * delayBetweenButtons);
        }
    }
}
