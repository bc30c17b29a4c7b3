// Stands in for DOTween's Tween (DG.Tweening): the base of tweeners and sequences, moved by the frame loop.
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// A tween's time runs from 0 to duration * loops (its "full position"); a delay is spent before
	/// that. The manager's driver advances playing tweens by Time.deltaTime each frame; a tween nested
	/// in a sequence is moved by its sequence instead.
	/// </summary>
	public abstract class Tween
	{
		public object id;
		public object target;
		public float timeScale = 1f;
		public bool isBackwards;
		public TweenCallback onUpdate;
		public TweenCallback onStepComplete;
		public TweenCallback onComplete;
		public TweenCallback onKill;
		internal TweenCallback onStart;

		internal float delay;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal bool autoKill = DOTween.defaultAutoKill;
		internal Ease easeType = Ease.Linear;
		internal AnimationCurve easeCurve;
		internal bool isRelative;
		internal Sequence sequenceParent;

		internal bool active = true;
		internal bool isPlaying;
		internal bool isComplete;
		internal bool startupDone;
		internal bool startFired;
		internal float elapsedDelay;
		internal float position;

		internal float FullDuration
		{
			get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
		}

		/// <summary>Takes start values the first time the tween is moved.</summary>
		internal abstract void Startup();

		/// <summary>Shows the tween at toPos inside loop loopIndex, coming from fromPos.
		/// loopRestarted is set when this loop was just entered from the neighbouring one.</summary>
		internal abstract void Apply(float fromPos, float toPos, int loopIndex, bool loopRestarted, bool innerCallbacks);

		internal float Eased(float pos)
		{
			return duration > 0f ? EaseManager.Evaluate(easeType, easeCurve, pos, duration) : 1f;
		}

		int LoopOf(float fullPos)
		{
			if (duration <= 0f) return 0;
			if (loops > 0 && fullPos >= FullDuration) return loops - 1;
			return (int)(fullPos / duration);
		}

		float PosIn(float fullPos, int loop)
		{
			return Mathf.Clamp(fullPos - loop * duration, 0f, duration);
		}

		/// <summary>Advances by dt seconds (spending the delay first); called by the driver for playing tweens.</summary>
		internal void Advance(float dt)
		{
			if (!isBackwards && elapsedDelay < delay)
			{
				elapsedDelay += dt;
				if (elapsedDelay < delay) return;
				dt = elapsedDelay - delay;
				elapsedDelay = delay;
			}
			GotoPosition(position + (isBackwards ? -dt : dt), true, true);
			if (active && isBackwards && position <= 0f) isPlaying = false;
		}

		/// <summary>
		/// Moves to a full position, passing through every loop boundary between, firing OnStart (first
		/// move), OnStepComplete (each loop end), OnUpdate and OnComplete when callbacks is set;
		/// innerCallbacks lets a sequence fire its nested tweens' and inserted callbacks.
		/// </summary>
		internal void GotoPosition(float to, bool callbacks, bool innerCallbacks)
		{
			if (!active) return;
			if (!startupDone) Startup();
			if (callbacks && !startFired)
			{
				startFired = true;
				if (onStart != null) onStart();
				if (!active) return;
			}
			float full = FullDuration;
			if (to < 0f) to = 0f;
			if (to > full) to = full;
			float from = position;
			int fromLoop = LoopOf(from), toLoop = LoopOf(to);
			position = to;
			if (toLoop == fromLoop)
			{
				Apply(PosIn(from, fromLoop), PosIn(to, toLoop), toLoop, false, innerCallbacks);
			}
			else if (toLoop > fromLoop)
			{
				Apply(PosIn(from, fromLoop), duration, fromLoop, false, innerCallbacks);
				for (int l = fromLoop + 1; l <= toLoop && active; l++)
				{
					if (callbacks && onStepComplete != null) onStepComplete();
					if (!active) return;
					Apply(0f, l == toLoop ? PosIn(to, l) : duration, l, true, innerCallbacks);
				}
			}
			else
			{
				Apply(PosIn(from, fromLoop), 0f, fromLoop, false, innerCallbacks);
				for (int l = fromLoop - 1; l >= toLoop && active; l--)
					Apply(duration, l == toLoop ? PosIn(to, l) : 0f, l, true, innerCallbacks);
			}
			if (!active) return;
			if (callbacks && onUpdate != null) onUpdate();
			if (!active) return;
			if (to >= full && !isBackwards)
			{
				if (isComplete) return;
				isComplete = true;
				if (sequenceParent == null) isPlaying = false;
				if (callbacks)
				{
					if (onStepComplete != null) onStepComplete();
					if (active && onComplete != null) onComplete();
				}
				if (active && autoKill && sequenceParent == null) DoKill();
			}
			else
			{
				isComplete = false;
			}
		}

		/// <summary>Stops the tween for good: off the manager's list, OnKill called.</summary>
		internal virtual void DoKill()
		{
			if (!active) return;
			active = false;
			isPlaying = false;
			TweenManager.Remove(this);
			if (onKill != null) onKill();
		}
	}
}
