/*
 * Uses DOTween to fade the image to fully transparent and back, endlessly, with the set duration
 * and easing applied in each direction.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FadeEffect : MonoBehaviour
{
    public Image image;
    public float duration = 1;
    public Ease ease = Ease.OutQuad;

    void Reset()
    {
        image = GetComponent<Image>();
    }

    void Start()
    {
        image.DOFade(0,duration).SetEase(ease).SetLoops(-1, LoopType.Yoyo);
    }


}
