/*
 * A wheel segment that holds its prize type and amount. When chosen, it plays a stop sound and
 * flashes between the selected color and its own color three times. It then opens the result panel
 * with its prize.
 */
using UnityEngine;
using DG.Tweening;

public class WheelPart : MonoBehaviour
{
    public VirtualCurrencyType virtualCurrencyType;
    public int prizeAmount;
    public Color color;
    public SpriteRenderer sprite;

    public void ChangePartColor()
    {
        SoundManager.PlaySound(SoundManager.Instance.sound_spin_stop);

        DOTween.Sequence().Append(sprite.DOColor(FortuneWheel.Instance.selectedColor, 0.2f).SetEase(Ease.OutQuad))
            .Append(sprite.DOColor(color, 0.2f).SetEase(Ease.InQuad)).SetLoops(3)
            .OnComplete(() => FortuneWheelResult.Instance.OpenResultPanel(virtualCurrencyType, prizeAmount));
    }
}
