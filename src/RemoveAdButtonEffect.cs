/*
 * Pulses the text's alpha in an endless yoyo while the component is enabled, and stops it and
 * restores full alpha while pressed or disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;


public class RemoveAdButtonEffect : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

	public Text text;
	Tween fadeTween1;
	Tween fadeTween2;

	public float duration = 1f;
	[Range(0f, 1f)]
	public float fadeAmount = 0.2f;
	public Ease ease = Ease.OutQuad;

	void Reset()
	{
		// Runs when the component is reset in the editor, and needs at least two child objects.
		text = transform.GetChild(1).GetComponent<Text>();
	}

	void OnEnable()
	{
		DoFade(); 
	}

	void OnDisable()
	{
		KillTween();
	}

	void DoFade()
	{
		// With fadeAmount 0.2 and duration 1, alpha falls to 0.2 in one second and rises back over
		// the next.
		fadeTween2 = text.DOFade(fadeAmount, duration).SetEase(ease).SetLoops(-1, LoopType.Yoyo);

	}

	void KillTween()
	{
		fadeTween1.Kill();
		fadeTween2.Kill();
		text.DOFade(1f, 0f);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		KillTween();
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		DoFade();
	}
}
