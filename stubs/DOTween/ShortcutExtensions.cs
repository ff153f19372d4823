// Replacement for the DOTween library's shortcut extensions (DG.Tweening): DO* tweens on engine components.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		/// A Vector3 tween; axis 0/1/2 sets only that component, leaving the others as they are each frame.
		static Tweener Vector(object target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration, int axis = -1, bool snapping = false)
			=> new Tweener(target, duration, relative =>
			{
				Vector3 start = get(), end = relative ? start + endValue : endValue;
				return f =>
				{
					Vector3 v = start + (end - start) * f, now = get();
					if (snapping)
					{
						v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
					}
					set(axis < 0 ? v : new Vector3(axis == 0 ? v.x : now.x, axis == 1 ? v.y : now.y, axis == 2 ? v.z : now.z));
				};
			});

		/// A Color tween; alphaOnly keeps the current r, g, b.
		static Tweener Colour(object target, Func<Color> get, Action<Color> set, Color endValue, float duration, bool alphaOnly)
			=> new Tweener(target, duration, relative =>
			{
				Color start = get();
				return f =>
				{
					Color c = alphaOnly ? get() : new Color(start.r + (endValue.r - start.r) * f, start.g + (endValue.g - start.g) * f, start.b + (endValue.b - start.b) * f);
					c.a = start.a + (endValue.a - start.a) * f;
					set(c);
				};
			});

		/// Fast turns each Euler angle the short way; the AxisAdd modes add endValue about local or world axes.
		static Tweener Rotation(Transform target, bool local, Vector3 endValue, float duration, RotateMode mode)
			=> new Tweener(target, duration, relative =>
			{
				Quaternion start = local ? target.localRotation : target.rotation;
				Vector3 from = local ? target.localEulerAngles : target.eulerAngles;
				Vector3 change = relative ? endValue : new Vector3(Shortest(endValue.x - from.x), Shortest(endValue.y - from.y), Shortest(endValue.z - from.z));
				return f =>
				{
					Quaternion q = mode == RotateMode.LocalAxisAdd ? start * Quaternion.Euler(endValue * f)
						: mode == RotateMode.WorldAxisAdd ? Quaternion.Euler(endValue * f) * start
						: Quaternion.Euler(from + change * f);
					if (local)
					{
						target.localRotation = q;
					}
					else
					{
						target.rotation = q;
					}
				};
			});

		static float Shortest(float angle)
		{
			angle %= 360f;
			return angle > 180f ? angle - 360f : angle < -180f ? angle + 360f : angle;
		}

		static Tweener LocalPosition(Transform t, Vector3 endValue, float duration, int axis, bool snapping)
			=> Vector(t, () => t.localPosition, v => t.localPosition = v, endValue, duration, axis, snapping);

		static Tweener Scale(Transform t, Vector3 endValue, float duration, int axis)
			=> Vector(t, () => t.localScale, v => t.localScale = v, endValue, duration, axis);

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
			=> Vector(target, () => target.position, v => target.position = v, new Vector3(endValue, endValue, endValue), duration, 0, snapping);

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
			=> Vector(target, () => target.position, v => target.position = v, new Vector3(endValue, endValue, endValue), duration, 1, snapping);

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
			=> LocalPosition(target, endValue, duration, -1, snapping);

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
			=> LocalPosition(target, new Vector3(endValue, endValue, endValue), duration, 0, snapping);

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
			=> LocalPosition(target, new Vector3(endValue, endValue, endValue), duration, 1, snapping);

		public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
			=> LocalPosition(target, new Vector3(endValue, endValue, endValue), duration, 2, snapping);

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) => Scale(target, endValue, duration, -1);

		public static Tweener DOScale(this Transform target, float endValue, float duration) => Scale(target, new Vector3(endValue, endValue, endValue), duration, -1);

		public static Tweener DOScaleX(this Transform target, float endValue, float duration) => Scale(target, new Vector3(endValue, endValue, endValue), duration, 0);

		public static Tweener DOScaleY(this Transform target, float endValue, float duration) => Scale(target, new Vector3(endValue, endValue, endValue), duration, 1);

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
			=> Rotation(target, false, endValue, duration, mode);

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
			=> Rotation(target, true, endValue, duration, mode);

		/// Shakes localPosition in the XY plane through vibrato * duration random points (each turned about
		/// 180 degrees +- randomness from the last, weaker over time when fadeOut), back to the start at the end.
		public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
			=> new Tweener(target, duration, relative =>
			{
				Vector3 start = target.localPosition;
				int count = Math.Max(2, (int)(vibrato * duration));
				Vector3[] points = new Vector3[count + 1];
				float angle = UnityEngine.Random.Range(0f, 360f);
				for (int i = 1; i < count; i++)
				{
					float power = fadeOut ? strength * (count - i) / count : strength;
					// This stub shakes only in X and Y and leaves z at its start value, while
					// DOTween's DOShakePosition on a Transform also shakes along z.
					points[i] = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0f) * power;
					angle += 180f + UnityEngine.Random.Range(-randomness, randomness);
				}
				return f =>
				{
					float at = Mathf.Clamp01(f) * count;
					int i = Math.Min((int)at, count - 1);
					Vector3 v = start + points[i] + (points[i + 1] - points[i]) * (at - i);
					target.localPosition = snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
				};
			}).SetEase(Ease.Linear);

		/// Moves localPosition to endValue in a straight line while hopping numJumps times jumpPower high.
		public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Tweener jump = new Tweener(target, duration, relative =>
			{
				Vector3 start = target.localPosition, end = relative ? start + endValue : endValue;
				return f =>
				{
					float hop = f * Math.Max(numJumps, 1) % 1f;
					Vector3 v = start + (end - start) * f + new Vector3(0f, jumpPower * 4f * hop * (1f - hop), 0f);
					target.localPosition = snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
				};
			}).SetEase(Ease.Linear);
			Sequence sequence = DOTween.Sequence().Append(jump);
			sequence.target = target;
			return sequence;
		}

		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
			=> Vector(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, -1, snapping);

		public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
			=> Vector(target, () => target.anchoredPosition, v => target.anchoredPosition = v, new Vector3(endValue, endValue, 0f), duration, 0, snapping);

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
			=> Colour(target, () => target.color, c => target.color = c, new Color(0f, 0f, 0f, endValue), duration, true);

		public static Tweener DOColor(this Graphic target, Color endValue, float duration)
			=> Colour(target, () => target.color, c => target.color = c, endValue, duration, false);

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
			=> Colour(target, () => target.color, c => target.color = c, new Color(0f, 0f, 0f, endValue), duration, true);

		public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
			=> Colour(target, () => target.color, c => target.color = c, endValue, duration, false);

		public static Tweener DOFade(this Material target, float endValue, float duration)
			=> Colour(target, () => target.color, c => target.color = c, new Color(0f, 0f, 0f, endValue), duration, true);

		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

		public static int DOPause(this Component target) => DOTween.Pause(target);

		public static int DORestart(this Component target, bool includeDelay = true) => DOTween.Restart(target, includeDelay);
	}
}
