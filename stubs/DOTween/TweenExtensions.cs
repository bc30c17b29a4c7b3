// Stands in for DOTween's TweenExtensions (DG.Tweening): controlling and querying a tween (Kill, Complete, Pause, IsActive ...).
namespace DG.Tweening
{
	/// <summary>Calls on a null, killed or nested (inside a sequence) tween do nothing, as in DOTween.</summary>
	public static class TweenExtensions
	{
		static bool Controllable(Tween t)
		{
			return t != null && t.active && t.sequenceParent == null;
		}

		/// <summary>Kills the tween; with complete set it is first sent to its end (OnComplete fires).</summary>
		public static void Kill(this Tween t, bool complete = false)
		{
			if (!Controllable(t)) return;
			if (complete) Complete(t);
			t.DoKill();
		}

		public static void Complete(this Tween t)
		{
			Complete(t, false);
		}

		/// <summary>Sends the tween to its end, firing its own OnUpdate/OnComplete; withCallbacks also fires a sequence's inner callbacks.
		/// An infinitely looping tween can't complete.</summary>
		public static void Complete(this Tween t, bool withCallbacks)
		{
			if (!Controllable(t) || t.loops < 0 || t.isComplete) return;
			t.elapsedDelay = t.delay;
			t.isBackwards = false;
			t.GotoPosition(t.FullDuration, true, withCallbacks);
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			if (Controllable(t)) t.isPlaying = false;
			return t;
		}

		public static bool IsActive(this Tween t) { return t != null && t.active; }

		public static bool IsPlaying(this Tween t) { return t != null && t.active && t.isPlaying; }

		public static bool IsComplete(this Tween t) { return t != null && t.active && t.isComplete; }
	}
}
