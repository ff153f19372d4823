// Replacement for the DOTween library (DG.Tweening): tweens and sequences played by the engine stand-in's frame loop.
using System;
using System.Collections.Generic;
using DG.Tweening.Core.Easing;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	public enum Ease
	{
		Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
		InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
		InBounce, OutBounce, InOutBounce
	}

	public enum LoopType { Restart, Yoyo, Incremental }

	public enum RotateMode { Fast, WorldAxisAdd, LocalAxisAdd }

	/// A tween or sequence. Top-level ones are played by the manager each frame; nested ones by their sequence.
	public abstract class Tween
	{
		internal object target;
		internal float delay, delayElapsed, duration, position;
		internal int loops = 1, completedLoops;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal bool unscaled, relative, started, active = true, playing = true;
		internal Sequence parent;
		internal TweenCallback onStart, onUpdate, onStepComplete, onComplete, onKill;

		/// Length of all loops, delay excluded.
		internal float Full => loops < 0 ? (duration > 0 ? float.PositiveInfinity : 0f) : duration * loops;

		internal Tween Root => parent == null ? this : parent.Root;

		/// Captures the start values (when the tween first plays, after its delay).
		internal abstract void Startup();

		/// Shows the eased progress of the given loop; false when the tween got killed.
		internal abstract bool Apply(float eased, int loop);

		/// Position inside the current loop as 0..1, backwards on the return legs of a yoyo.
		internal float Local(float at, out int loop)
		{
			loop = 0;
			if (duration <= 0)
			{
				return 1f;
			}
			float local = 1f;
			if (at >= Full)
			{
				loop = loops - 1;
			}
			else
			{
				loop = (int)(at / duration);
				local = at / duration - loop;
				if (loop > 0 && local <= 0f)
				{
					loop--;
					local = 1f;
				}
			}
			return loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - local : local;
		}

		/// Moves to a position on the timeline (delay excluded), firing the callbacks passed on the way forward.
		internal bool Goto(float to)
		{
			if (target is UnityEngine.Object o && o == null)
			{
				Root.KillNow();
				return false;
			}
			if (Full - to < 0.0001f)
			{
				to = Full;
			}
			if (!started)
			{
				started = true;
				Startup();
				onStart?.Invoke();
				if (!active)
				{
					return false;
				}
			}
			position = to;
			float local = Local(to, out int loop);
			if (!Apply(EaseManager.Evaluate(ease, local), loop))
			{
				return false;
			}
			onUpdate?.Invoke();
			int before = completedLoops, done = to >= Full ? Math.Max(loops, 1) : (int)(to / duration);
			completedLoops = done;
			for (int i = before; i < done && active; i++)
			{
				onStepComplete?.Invoke();
			}
			if (to >= Full && before < done && active)
			{
				onComplete?.Invoke();
			}
			return active;
		}

		internal virtual void KillNow()
		{
			if (!active)
			{
				return;
			}
			active = false;
			TweenManager.tweens.Remove(this);
			onKill?.Invoke();
		}
	}

	/// A tween of one value: its setup captures the start value and returns what shows an eased progress.
	public class Tweener : Tween
	{
		readonly Func<bool, Action<float>> setup;
		Action<float> apply;

		internal Tweener(object target, float duration, Func<bool, Action<float>> setup)
		{
			this.target = target;
			this.duration = duration;
			this.setup = setup;
			TweenManager.tweens.Add(this);
		}

		internal override void Startup() => apply = setup(relative);

		/// An incremental loop goes on from where the last one ended.
		internal override bool Apply(float eased, int loop)
		{
			apply(loopType == LoopType.Incremental ? loop + eased : eased);
			return true;
		}
	}

	/// Tweens placed on one timeline; the tweens put in it are played by it only.
	public sealed class Sequence : Tween
	{
		readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
		float lastStart, lastLocal = -1f;
		int lastLoop;

		internal Sequence()
		{
			ease = Ease.Linear;
			TweenManager.tweens.Add(this);
		}

		public Sequence Append(Tween t) => Insert(duration, t);

		public Sequence Join(Tween t) => Insert(lastStart, t);

		/// A nested tween's delay becomes time before it on the timeline.
		public Sequence Insert(float atPosition, Tween t)
		{
			TweenManager.tweens.Remove(t);
			t.parent = this;
			lastStart = atPosition;
			items.Add((atPosition + t.delay, t));
			duration = Math.Max(duration, atPosition + t.delay + t.Full);
			t.delay = 0f;
			return this;
		}

		internal override void Startup()
		{
		}

		internal override bool Apply(float eased, int loop)
		{
			if (loop > lastLoop)
			{
				// ends the loop left, and a restarting loop rewinds every nested tween
				if (!Play(loopType == LoopType.Restart || lastLoop % 2 == 0 ? duration : 0f))
				{
					return false;
				}
				if (loopType == LoopType.Restart)
				{
					for (int i = items.Count - 1; i >= 0; i--)
					{
						if (items[i].tween.started && !items[i].tween.Goto(0f))
						{
							return false;
						}
					}
					lastLocal = -1f;
				}
			}
			lastLoop = loop;
			return Play(eased * duration);
		}

		/// Moves the timeline to local; forwards runs the items in order.
		bool Play(float local)
		{
			bool forward = local >= lastLocal;
			for (int n = 0; n < items.Count; n++)
			{
				var (at, tween) = items[forward ? n : items.Count - 1 - n];
				if (tween.started || local >= at)
				{
					float p = Math.Clamp(local - at, 0f, tween.Full);
					if ((p != tween.position || !tween.started) && !tween.Goto(p))
					{
						return false;
					}
				}
				if (!active)
				{
					return false;
				}
			}
			lastLocal = !forward && local <= 0f ? -1f : local;
			return true;
		}

		internal override void KillNow()
		{
			base.KillNow();
			foreach (var item in items)
			{
				item.tween.KillNow();
			}
		}
	}

	/// Plays the top-level tweens once per frame in creation order; a reset kills them all.
	internal static class TweenManager
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		static TweenManager()
		{
			Engine.TweenStep += Update;
			Engine.Resetting += () =>
			{
				foreach (Tween t in tweens)
				{
					t.active = false;
				}
				tweens.Clear();
			};
		}

		static void Update(float scaledDt, float unscaledDt)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.active || !t.playing || t.parent != null)
				{
					continue;
				}
				float dt = t.unscaled ? unscaledDt : scaledDt;
				if (t.delayElapsed < t.delay)
				{
					t.delayElapsed += dt;
					if (t.delay - t.delayElapsed > 0.0001f)
					{
						continue;
					}
					dt = Math.Max(0f, t.delayElapsed - t.delay);
					t.delayElapsed = t.delay;
				}
				if (t.Goto(t.position + dt) && t.position >= t.Full)
				{
					t.KillNow();
				}
			}
		}

		/// Runs action on each top-level tween with that target (every one when all), returning how many.
		internal static int Each(object target, bool all, Action<Tween> action)
		{
			int count = 0;
			foreach (Tween t in tweens.ToArray())
			{
				if (t.active && t.parent == null && (all || ReferenceEquals(t.target, target)))
				{
					action(t);
					count++;
				}
			}
			return count;
		}
	}

	public static class DOTween
	{
		public static Sequence Sequence() => new Sequence();

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
			=> new Tweener(null, duration, relative =>
			{
				float start = getter(), end = relative ? start + endValue : endValue;
				return f => setter(start + (end - start) * f);
			});

		/// A tween of a value that only the setter sees.
		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
			=> new Tweener(null, duration, relative => f => setter(startValue + (endValue - startValue) * f));

		/// Targets match by reference, as the tween's target was given.
		public static int Kill(object targetOrId, bool complete = false) => TweenManager.Each(targetOrId, false, t => t.Kill(complete));

		public static int Pause(object targetOrId) => TweenManager.Each(targetOrId, false, t => t.Pause());

		public static int Restart(object targetOrId, bool includeDelay = true) => TweenManager.Each(targetOrId, false, t => t.Restart(includeDelay));
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		/// -1 loops forever.
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops < 0 ? -1 : Math.Max(loops, 1);
			t.loopType = loopType;
			return t;
		}

		/// true: plays on unscaled time, so it runs while Time.timeScale is 0.
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
		{
			t.unscaled = isIndependentUpdate;
			return t;
		}

		/// The end value is taken as an offset from the start value.
		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
		{
			t.relative = isRelative;
			return t;
		}

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onStart = action;
			return t;
		}

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onUpdate = action;
			return t;
		}

		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onStepComplete = action;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onKill = action;
			return t;
		}
	}

	/// Controls; safe on a null or killed tween. A nested tween is controlled by its sequence only.
	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || !t.active || t.parent != null)
			{
				return;
			}
			if (complete)
			{
				t.Complete();
			}
			t.KillNow();
		}

		/// Goes to the end (callbacks fire) and kills the tween; no effect with infinite loops.
		public static void Complete(this Tween t)
		{
			if (t == null || !t.active || t.parent != null || t.Full == float.PositiveInfinity)
			{
				return;
			}
			t.delayElapsed = t.delay;
			if (t.Goto(t.Full))
			{
				t.KillNow();
			}
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			if (t != null)
			{
				t.playing = false;
			}
			return t;
		}

		public static T Play<T>(this T t) where T : Tween
		{
			if (t != null)
			{
				t.playing = true;
			}
			return t;
		}

		/// Back to the start values, then plays again (with its delay when includeDelay).
		public static void Restart(this Tween t, bool includeDelay = true)
		{
			if (t == null || !t.active || t.parent != null || (t.started && !t.Goto(0f)))
			{
				return;
			}
			t.delayElapsed = includeDelay ? 0f : t.delay;
			t.playing = true;
		}

		public static bool IsActive(this Tween t) => t != null && t.active;

		/// 0..1 through the current loop (1..0 on a yoyo's way back); 0 when null or killed.
		public static float ElapsedDirectionalPercentage(this Tween t) => t.IsActive() ? t.Local(t.position, out _) : 0f;
	}
}
