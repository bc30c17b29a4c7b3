// Stands in for DOTween's EaseManager (DG.Tweening.Core.Easing): the easing equations.
using System;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>Robert Penner's easing equations; the Flash eases are linear here.</summary>
	internal static class EaseManager
	{
		const float PiOver2 = (float)(Math.PI / 2);
		const float TwoPi = (float)(Math.PI * 2);
		const float Overshoot = 1.70158f;

		/// <summary>
		/// This stub takes no overshoot or period: the Back eases use a fixed 1.70158 and the
		/// elastic eases use fixed periods. DOTween's EaseManager.Evaluate takes
		/// overshootOrAmplitude and period arguments.
		/// </summary>
		internal static float Evaluate(Ease ease, AnimationCurve curve, float time, float duration)
		{
			float t = duration > 0f ? time / duration : 1f;
			if (curve != null) return curve.Evaluate(t);
			return Evaluate(ease, t);
		}

		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.InSine: return 1f - (float)Math.Cos(t * PiOver2);
				case Ease.OutSine: return (float)Math.Sin(t * PiOver2);
				case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
				case Ease.InQuad: return t * t;
				case Ease.OutQuad: return -t * (t - 2f);
				case Ease.InOutQuad: t *= 2f; if (t < 1f) return 0.5f * t * t; t -= 1f; return -0.5f * (t * (t - 2f) - 1f);
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: t -= 1f; return t * t * t + 1f;
				case Ease.InOutCubic: t *= 2f; if (t < 1f) return 0.5f * t * t * t; t -= 2f; return 0.5f * (t * t * t + 2f);
				case Ease.InQuart: return t * t * t * t;
				case Ease.OutQuart: t -= 1f; return -(t * t * t * t - 1f);
				case Ease.InOutQuart: t *= 2f; if (t < 1f) return 0.5f * t * t * t * t; t -= 2f; return -0.5f * (t * t * t * t - 2f);
				case Ease.InQuint: return t * t * t * t * t;
				case Ease.OutQuint: t -= 1f; return t * t * t * t * t + 1f;
				case Ease.InOutQuint: t *= 2f; if (t < 1f) return 0.5f * t * t * t * t * t; t -= 2f; return 0.5f * (t * t * t * t * t + 2f);
				case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1f));
				case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
				case Ease.InOutExpo:
					if (t <= 0f) return 0f;
					if (t >= 1f) return 1f;
					t *= 2f;
					if (t < 1f) return 0.5f * (float)Math.Pow(2, 10 * (t - 1f));
					return 0.5f * (2f - (float)Math.Pow(2, -10 * (t - 1f)));
				case Ease.InCirc: return -((float)Math.Sqrt(1f - t * t) - 1f);
				case Ease.OutCirc: t -= 1f; return (float)Math.Sqrt(1f - t * t);
				case Ease.InOutCirc: t *= 2f; if (t < 1f) return -0.5f * ((float)Math.Sqrt(1f - t * t) - 1f); t -= 2f; return 0.5f * ((float)Math.Sqrt(1f - t * t) + 1f);
				case Ease.InElastic: return InElastic(t, 0.3f);
				case Ease.OutElastic: return OutElastic(t, 0.3f);
				case Ease.InOutElastic: return t < 0.5f ? 0.5f * InElastic(t * 2f, 0.45f) : 0.5f + 0.5f * OutElastic(t * 2f - 1f, 0.45f);
				case Ease.InBack: return t * t * ((Overshoot + 1f) * t - Overshoot);
				case Ease.OutBack: t -= 1f; return t * t * ((Overshoot + 1f) * t + Overshoot) + 1f;
				case Ease.InOutBack:
				{
					float s = Overshoot * 1.525f;
					t *= 2f;
					if (t < 1f) return 0.5f * (t * t * ((s + 1f) * t - s));
					t -= 2f;
					return 0.5f * (t * t * ((s + 1f) * t + s) + 2f);
				}
				case Ease.InBounce: return 1f - OutBounce(1f - t);
				case Ease.OutBounce: return OutBounce(t);
				case Ease.InOutBounce: return t < 0.5f ? 0.5f * (1f - OutBounce(1f - t * 2f)) : 0.5f * OutBounce(t * 2f - 1f) + 0.5f;
				case Ease.INTERNAL_Zero: return 1f;
				default: return t; // Linear, Unset, the Flash eases, INTERNAL_Custom without a curve
			}
		}

		static float InElastic(float t, float period)
		{
			if (t <= 0f) return 0f;
			if (t >= 1f) return 1f;
			float s = period / 4f;
			t -= 1f;
			return -((float)Math.Pow(2, 10 * t) * (float)Math.Sin((t - s) * TwoPi / period));
		}

		static float OutElastic(float t, float period)
		{
			if (t <= 0f) return 0f;
			if (t >= 1f) return 1f;
			float s = period / 4f;
			return (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t - s) * TwoPi / period) + 1f;
		}

		static float OutBounce(float t)
		{
			if (t < 1f / 2.75f) return 7.5625f * t * t;
			if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
			if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}
}
