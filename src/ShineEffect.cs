/*
 * Sweeps a RectTransform from a fixed start to a fixed end in 0.3 seconds, snaps it back, and
 * repeats after a random 3–6 second wait.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class ShineEffect : MonoBehaviour
{
	private void Start()
	{
		this.rect = base.GetComponent<RectTransform>();
		this.rect.anchoredPosition = this.startPos;
		base.Invoke("PlayTween", UnityEngine.Random.Range(3f, 6f));
	}

	private void PlayTween()
	{
		this.rect.DOAnchorPos(this.endPos, 0.3f, false).OnComplete(delegate()
		{
			this.rect.anchoredPosition = this.startPos;
		});
		// The next run is scheduled as soon as this tween starts, so the random gap counts from
		// the start of the sweep, not its end.
		base.Invoke("PlayTween", UnityEngine.Random.Range(3f, 6f));
	}

	private RectTransform rect;

	private Vector3 startPos = new Vector3(17f, -110f, 0f);

	private Vector3 endPos = new Vector3(75f, -47f, 0f);
}
