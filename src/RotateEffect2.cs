/*
 * Rocks a RectTransform about local Z between its starting angle and amount degrees (30 by
 * default), duration seconds each way, looping forever.
 */
using DG.Tweening;
using UnityEngine;

public class RotateEffect2 : MonoBehaviour
{
	private void Reset()
	{
		this.rect = base.GetComponent<RectTransform>();
	}

	private void Start()
	{
		if (!this.isIndependentUpdate)
		{
			this.rect.DOLocalRotate(PV.FORWARD * this.amount, this.duration, RotateMode.Fast).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
		}
		else
		{
			// SetUpdate(true) lets the rocking continue while Time.timeScale is 0.
			this.rect.DOLocalRotate(PV.FORWARD * this.amount, this.duration, RotateMode.Fast).SetLoops(-1, LoopType.Yoyo).SetUpdate(true).SetEase(Ease.Linear);
		}
	}

	public bool isIndependentUpdate;

	public RectTransform rect;

	public float duration = 0.5f;

	public float amount = 30f;
}
