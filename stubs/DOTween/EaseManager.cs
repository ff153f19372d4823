// Replacement for the DOTween library's ease curves (DG.Tweening.Core.Easing).
using System;

namespace DG.Tweening.Core.Easing
{
	public static class EaseManager
	{
		/// Eased progress for t in 0..1. Each family has In; Out and InOut are made from it.
		public static float Evaluate(Ease ease, float t)
		{
			if (ease == Ease.Linear)
			{
				return t;
			}
			int family = ((int)ease - 1) / 3;
			switch (((int)ease - 1) % 3)
			{
				case 0: return In(family, t);
				case 1: return 1f - In(family, 1f - t);
				default: return t < 0.5f ? In(family, 2f * t) / 2f : 1f - In(family, 2f - 2f * t) / 2f;
			}
		}

		/// Families in Ease order: Sine, Quad, Cubic, Quart, Quint, Expo, Circ, Elastic, Back, Bounce.
		static float In(int family, float t)
		{
			switch (family)
			{
				case 0: return 1f - MathF.Cos(t * MathF.PI / 2f);
				case 1: case 2: case 3: case 4: return MathF.Pow(t, family + 1);
				case 5: return t <= 0f ? 0f : MathF.Pow(2f, 10f * t - 10f);
				case 6: return 1f - MathF.Sqrt(1f - t * t);
				case 7: return t <= 0f || t >= 1f ? t : -MathF.Pow(2f, 10f * t - 10f) * MathF.Sin((10f * t - 10.75f) * 2f * MathF.PI / 3f);
				case 8: return 2.70158f * t * t * t - 1.70158f * t * t;
				default: return 1f - OutBounce(1f - t);
			}
		}

		static float OutBounce(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1f / d)
			{
				return n * t * t;
			}
			if (t < 2f / d)
			{
				return n * (t -= 1.5f / d) * t + 0.75f;
			}
			if (t < 2.5f / d)
			{
				return n * (t -= 2.25f / d) * t + 0.9375f;
			}
			return n * (t -= 2.625f / d) * t + 0.984375f;
		}
	}
}
