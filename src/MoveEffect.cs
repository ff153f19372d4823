/*
 * Slides a RectTransform along local X to endValue and back forever, linearly, 0.3 seconds each
 * way, starting in Start.
 */
using DG.Tweening;
using UnityEngine;

public class MoveEffect : MonoBehaviour
{
	private void Reset()
	{
		this.rect = base.GetComponent<RectTransform>();
	}

	private void Start()
	{
		if (!this.isIndependentUpdate)
		{
			this.rect.DOLocalMoveX(this.endValue, this.duration, false).SetEase(this.ease).SetLoops(-1, LoopType.Yoyo);
		}
		else
		{
			// SetUpdate(true) makes the tween ignore Time.timeScale, so it keeps moving while
			// timeScale is 0.
			this.rect.DOLocalMoveX(this.endValue, this.duration, false).SetEase(this.ease).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
		}
	}

	public RectTransform rect;

	public float endValue;

	public bool isIndependentUpdate;

	private float duration = 0.3f;

	private Ease ease = Ease.Linear;
}
