// Stands in for DOTween's TweenSettingsExtensions (DG.Tweening): the chained Set.../On.../From settings of a tween.
using UnityEngine;

namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
		{
			if (t != null) t.autoKill = autoKillOnCompletion;
			return t;
		}

		public static T SetId<T>(this T t, object id) where T : Tween
		{
			if (t != null) t.id = id;
			return t;
		}

		public static T SetTarget<T>(this T t, object target) where T : Tween
		{
			if (t != null) t.target = target;
			return t;
		}

		/// <summary>loops -1 loops forever (a nested tween then counts one loop); 0 counts as 1.</summary>
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			if (t == null || t.startupDone) return t;
			if (loops == 0 || (loops < 0 && t.duration <= 0f)) loops = 1;
			t.loops = loops < 0 ? -1 : loops;
			t.loopType = loopType;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			if (t == null) return t;
			t.easeType = ease == Ease.Unset ? DOTween.defaultEaseType : ease;
			t.easeCurve = null;
			return t;
		}

		/// <summary>Eases by an AnimationCurve evaluated over 0..1.</summary>
		public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
		{
			if (t == null) return t;
			t.easeType = Ease.INTERNAL_Custom;
			t.easeCurve = animCurve;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			if (t != null && !t.startupDone) t.delay = delay > 0f ? delay : 0f;
			return t;
		}

		/// <summary>The end value is taken as an offset from the start value.</summary>
		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
		{
			if (t != null && !t.startupDone) t.isRelative = isRelative;
			return t;
		}

		/// <summary>The target jumps to the end value at once and tweens back to its current value.</summary>
		public static T From<T>(this T t) where T : Tweener
		{
			return From(t, false);
		}

		public static T From<T>(this T t, bool isRelative) where T : Tweener
		{
			if (t != null && t.active && !t.startupDone) t.MakeFrom(isRelative);
			return t;
		}

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onStart = action;
			return t;
		}

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onUpdate = action;
			return t;
		}

		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onStepComplete = action;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onComplete = action;
			return t;
		}

		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onKill = action;
			return t;
		}
	}
}
