using DG.Tweening;
using UnityEngine;

/// <summary>
/// Adds 180 degrees around local Z every duration seconds, each loop going on from the last for a
/// continuous spin.
/// </summary>
public class RotateEffect : MonoBehaviour
{
	private void Reset()
	{
		this.rect = base.GetComponent<RectTransform>();
	}

	private void Start()
	{
		// Incremental loops add 180 per loop on top of the last one instead of snapping back.
		this.rect.DOLocalRotate(new Vector3(0f, 0f, 180f), this.duration, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
	}

	public RectTransform rect;

	public float duration = 1f;
}
