// Stands in for DOTween's static DOTween class (DG.Tweening): defaults, DOTween.To, DOTween.Sequence and the Kill/Complete/Pause by target or id calls.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		public static float timeScale = 1f;
		public static Ease defaultEaseType = Ease.OutQuad;
		public static bool defaultAutoKill = true;
		/// <summary>
		/// A bool in this stub, whereas DOTween types defaultAutoPlay as its AutoPlay enum, which
		/// defaults to AutoPlay.All.
		/// </summary>
		public static bool defaultAutoPlay = true;

		public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Make(getter, setter, endValue, duration, Interp.LerpF, Interp.Add, null);
		}

		public static TweenerCore<Vector3> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Make(getter, setter, endValue, duration, Interp.LerpV3, Interp.Add, null);
		}

		public static Sequence Sequence()
		{
			var s = new Sequence();
			TweenManager.Add(s);
			return s;
		}

		/// <summary>Kills the tweens whose target or id is targetOrId; returns how many.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			return ForEach(targetOrId, t => t.Kill(complete));
		}

		public static int KillAll(bool complete = false)
		{
			return ForEach(null, t => t.Kill(complete));
		}

		public static int Complete(object targetOrId, bool withCallbacks = false)
		{
			return ForEach(targetOrId, t => t.Complete(withCallbacks));
		}

		public static int Pause(object targetOrId)
		{
			return ForEach(targetOrId, t => t.Pause());
		}

		static bool Matches(Tween t, object targetOrId)
		{
			// A null targetOrId matches every active tween here, so Kill, Complete and Pause with
			// null act on all tweens, whereas DOTween returns 0 for a null targetOrId.
			if (targetOrId == null) return true;
			return ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId);
		}

		static int ForEach(object targetOrId, Action<Tween> action)
		{
			int n = 0;
			foreach (Tween t in TweenManager.tweens.ToArray())
			{
				if (!t.active || !Matches(t, targetOrId)) continue;
				action(t);
				n++;
			}
			return n;
		}

		internal static TweenerCore<T> Make<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
			Func<T, T, float, T> lerp, Func<T, T, T> add, object target)
		{
			var t = new TweenerCore<T>(getter, setter, endValue, duration, lerp, add);
			t.target = target;
			TweenManager.Add(t);
			return t;
		}
	}

	/// <summary>Unclamped interpolation (t past 1 carries on, for incremental loops) and addition of tweened values.</summary>
	internal static class Interp
	{
		internal static float LerpF(float a, float b, float t) { return a + (b - a) * t; }
		internal static Vector2 LerpV2(Vector2 a, Vector2 b, float t) { return new Vector2(LerpF(a.x, b.x, t), LerpF(a.y, b.y, t)); }
		internal static Vector3 LerpV3(Vector3 a, Vector3 b, float t) { return new Vector3(LerpF(a.x, b.x, t), LerpF(a.y, b.y, t), LerpF(a.z, b.z, t)); }
		internal static float Add(float a, float b) { return a + b; }
		internal static Vector2 Add(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		internal static Vector3 Add(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}
}
