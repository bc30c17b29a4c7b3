// Stands in for DOTween's Tweener (DG.Tweening) and TweenerCore (DG.Tweening.Core): a tween of one value from a getter to a setter.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
	/// <summary>A tween that drives one value.</summary>
	public abstract class Tweener : Tween
	{
		/// <summary>Turns the tween into a FROM tween: the target jumps to the end value now and tweens back to where it was.</summary>
		internal abstract void MakeFrom(bool relative);
	}
}

namespace DG.Tweening.Core
{
	/// <summary>
	/// Tweens a value of type T: at startup the getter gives the start value, then each frame the
	/// setter receives lerp(start, end, easedTime). Incremental loops lerp past 1 (start + change * n).
	/// </summary>
	public class TweenerCore<T> : Tweener
	{
		public T startValue;
		public T endValue;
		internal DOGetter<T> getter;
		internal DOSetter<T> setter;
		internal Func<T, T, float, T> lerp;
		internal Func<T, T, T> add;
		internal Func<T, T, T> adjustEnd;

		internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
			Func<T, T, float, T> lerp, Func<T, T, T> add)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration > 0f ? duration : 0f;
			this.lerp = lerp;
			this.add = add;
			easeType = DOTween.defaultEaseType;
		}

		internal override void Startup()
		{
			startupDone = true;
			startValue = getter();
			if (isRelative && add != null) endValue = add(startValue, endValue);
			if (adjustEnd != null) endValue = adjustEnd(startValue, endValue);
		}

		internal override void MakeFrom(bool relative)
		{
			T current = getter();
			T from = relative && add != null ? add(current, endValue) : endValue;
			startValue = from;
			endValue = current;
			if (adjustEnd != null) endValue = adjustEnd(startValue, endValue);
			startupDone = true;
			setter(startValue);
		}

		internal override void Apply(float fromPos, float toPos, int loopIndex, bool loopRestarted, bool innerCallbacks)
		{
			float p = toPos;
			if (loopType == LoopType.Yoyo && loopIndex % 2 == 1) p = duration - p;
			float t = Eased(p);
			if (loopType == LoopType.Incremental) t += loopIndex;
			setter(lerp(startValue, endValue, t));
		}
	}
}
