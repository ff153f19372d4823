/*
 * Pulses a RectTransform's uniform scale to amount and back forever, each half taking duration
 * seconds; defaults give 1.1 over 0.6 seconds with OutQuad.
 */
using DG.Tweening;
using UnityEngine;

public class ScaleEffect : MonoBehaviour
{
	private void Reset()
	{
		this.rect = base.GetComponent<RectTransform>();
	}

	private void Start()
	{
		if (!this.isIndependentUpdate)
		{
			this.rect.DOScale(this.amount, this.duration).SetEase(this.ease).SetLoops(-1, LoopType.Yoyo);
		}
		else
		{
			// SetUpdate(true) keeps the pulse running at timeScale 0.
			this.rect.DOScale(this.amount, this.duration).SetEase(this.ease).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
		}
	}

	public bool isIndependentUpdate;

	public RectTransform rect;

	public float amount = 1.1f;

	public float duration = 0.6f;

	public Ease ease = Ease.OutQuad;
}
