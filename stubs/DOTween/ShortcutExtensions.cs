// Stands in for DOTween's ShortcutExtensions (DG.Tweening): the DO... tweens of Transform and AudioSource, and DOKill/DOComplete/DOPause by target.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>Each shortcut tweens one property of its target, which becomes the tween's target.</summary>
	public static class ShortcutExtensions
	{
		static readonly System.Random random = new System.Random();

		// Component: control the tweens whose target is this component.

		public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }

		public static int DOComplete(this Component target, bool withCallbacks = false) { return DOTween.Complete(target, withCallbacks); }

		public static int DOPause(this Component target) { return DOTween.Pause(target); }

		// Transform

		public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return V3(target, () => target.position, x => target.position = x, endValue, duration, snapping);
		}

		/// <summary>Tweens only the local Y; X and Z stay as they are each frame.</summary>
		public static TweenerCore<float> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.Make(() => target.localPosition.y, y =>
			{
				Vector3 p = target.localPosition;
				p.y = snapping ? Mathf.Round(y) : y;
				target.localPosition = p;
			}, endValue, duration, Interp.LerpF, Interp.Add, target);
		}

		public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return V3(target, () => target.localScale, x => target.localScale = x, endValue, duration, false);
		}

		public static TweenerCore<Vector3> DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}

		/// <summary>Tweens the euler angles; RotateMode.Fast turns each axis the short way (at most 180 degrees),
		/// the Add modes take endValue as an offset.</summary>
		public static TweenerCore<Vector3> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.eulerAngles, x => target.eulerAngles = x, endValue, duration, mode);
		}

		public static TweenerCore<Vector3> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.localEulerAngles, x => target.localEulerAngles = x, endValue, duration, mode);
		}

		public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			return DOShakePosition(target, duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut);
		}

		/// <summary>
		/// Shakes the local position through vibrato-per-second random offsets (each axis up to its
		/// strength, shrinking to nothing by the end when fadeOut is set) and back to the start.
		/// randomness is not used: every offset points in a fresh random direction.
		/// </summary>
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			int steps = Math.Max(2, (int)(vibrato * duration));
			var offsets = new Vector3[steps + 1];
			for (int i = 1; i < steps; i++)
			{
				float scale = fadeOut ? 1f - i / (float)steps : 1f;
				offsets[i] = new Vector3(Rand() * strength.x, Rand() * strength.y, Rand() * strength.z) * scale;
			}
			var t = DOTween.Make(() => target.localPosition, x => target.localPosition = snapping ? Snap(x) : x, target.localPosition, duration,
				(start, end, f) =>
				{
					float at = Mathf.Clamp01(f) * steps;
					int i = Math.Min((int)at, steps - 1);
					return start + Vector3.Lerp(offsets[i], offsets[i + 1], at - i);
				}, null, target);
			t.easeType = Ease.Linear;
			return t;
		}

		/// <summary>
		/// Punches the local position as DOTween does: first to start + punch, then vibrato-per-second
		/// swings alternating back (scaled by elasticity, 0..1) and forth, each shorter by an even
		/// share of the punch's length, and finally back to the start. Later swings take longer
		/// (swing i lasts in proportion to i + 1).
		/// </summary>
		public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
		{
			float strength = punch.magnitude;
			int steps = Math.Max(2, (int)(vibrato * duration));
			float decay = strength / steps;
			elasticity = Mathf.Clamp01(elasticity);
			var offsets = new Vector3[steps + 1]; // offsets[0] is the start itself
			var ends = new float[steps + 1];      // ends[i]: fraction of the duration at which offsets[i] is reached
			float total = 0f;
			for (int i = 0; i < steps; i++)
			{
				if (i == steps - 1) offsets[i + 1] = Vector3.zero;
				else if (i == 0) offsets[i + 1] = punch;
				else if (i % 2 != 0) offsets[i + 1] = -ClampLength(punch, strength * elasticity);
				else offsets[i + 1] = ClampLength(punch, strength);
				if (i < steps - 1) strength -= decay;
				total += i + 1;
				ends[i + 1] = total;
			}
			for (int i = 1; i <= steps; i++) ends[i] /= total;
			var t = DOTween.Make(() => target.localPosition, x => target.localPosition = snapping ? Snap(x) : x, target.localPosition, duration,
				(start, end, f) =>
				{
					f = Mathf.Clamp01(f);
					int i = 1;
					while (i < steps && ends[i] < f) i++;
					float span = ends[i] - ends[i - 1];
					return start + Vector3.Lerp(offsets[i - 1], offsets[i], span > 0f ? (f - ends[i - 1]) / span : 1f);
				}, null, target);
			t.easeType = Ease.Linear;
			return t;
		}

		static Vector3 ClampLength(Vector3 v, float max)
		{
			float m = v.magnitude;
			return m > max && m > 0f ? v * (max / m) : v;
		}

		/// <summary>
		/// Moves the world position from where the target is at startup through the waypoints at even
		/// speed, sampling each curved segment resolution times. pathMode and gizmoColor only matter for
		/// orientation and the editor, so they are not used.
		/// </summary>
		public static TweenerCore<Vector3> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
			PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			var p = new Path(pathType, path, resolution);
			bool built = false;
			Vector3 builtFrom = Vector3.zero;
			Vector3 last = path != null && path.Length > 0 ? path[path.Length - 1] : target.position;
			return DOTween.Make(() => target.position, x => target.position = x, last, duration,
				(start, end, f) =>
				{
					if (!built || builtFrom != start) { p.Build(start); built = true; builtFrom = start; }
					return p.GetPoint(f);
				}, null, target);
		}

		// AudioSource

		/// <summary>Tweens the volume, kept within 0..1.</summary>
		public static TweenerCore<float> DOFade(this AudioSource target, float endValue, float duration)
		{
			return DOTween.Make(() => target.volume, x => target.volume = x, Mathf.Clamp01(endValue), duration, Interp.LerpF, Interp.Add, target);
		}

		// helpers

		static TweenerCore<Vector3> V3(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, bool snapping)
		{
			return DOTween.Make(getter, x => setter(snapping ? Snap(x) : x), endValue, duration, Interp.LerpV3, Interp.Add, target);
		}

		static TweenerCore<Vector3> Rotate(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, RotateMode mode)
		{
			var t = DOTween.Make(getter, setter, endValue, duration, Interp.LerpV3, Interp.Add, target);
			if (mode == RotateMode.Fast)
				t.adjustEnd = (s, e) => new Vector3(s.x + Shortest(s.x, e.x), s.y + Shortest(s.y, e.y), s.z + Shortest(s.z, e.z));
			else if (mode != RotateMode.FastBeyond360)
				t.isRelative = true;
			return t;
		}

		static float Shortest(float from, float to)
		{
			float d = (to - from) % 360f;
			if (d > 180f) d -= 360f;
			if (d < -180f) d += 360f;
			return d;
		}

		static Vector3 Snap(Vector3 v) { return new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)); }

		static float Rand() { lock (random) return (float)(random.NextDouble() * 2.0 - 1.0); }
	}
}
