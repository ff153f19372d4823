using DG.Tweening;
using UnityEngine;

/// <summary>
/// Adds 180 degrees around local Z every duration seconds, restarting for a continuous spin.
/// </summary>
public class RotateEffect : MonoBehaviour
{
	private void Reset()
	{
		this.rect = base.GetComponent<RectTransform>();
	}

	private void Start()
	{
		// LocalAxisAdd rotates relative to the current angle, so 180 per loop adds up without
		// snapping back.
		this.rect.DOLocalRotate(new Vector3(0f, 0f, 180f), this.duration, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
	}

	public RectTransform rect;

	public float duration = 1f;
}
