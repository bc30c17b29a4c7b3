// Stands in for DOTween's Sequence (DG.Tweening): tweens, intervals and callbacks laid on one timeline.
using System.Collections.Generic;

namespace DG.Tweening
{
	/// <summary>
	/// Nested tweens are placed at a start time (their own delay added to it) and are moved by the
	/// sequence: a nested tween takes its start values when the sequence first reaches it, so tweens
	/// appended one after another on the same target chain in order. Infinite loops of nested tweens
	/// count as one loop, as in DOTween.
	/// </summary>
	public sealed class Sequence : Tween
	{
		sealed class Item
		{
			public float start;
			public Tween tween;
			public TweenCallback callback;
		}

		readonly List<Item> items = new List<Item>();
		float lastInsertTime;
		// Where the nested items were last moved to; -1 before the first move, so callbacks at 0 fire.
		float seqPos = -1f;

		internal Sequence()
		{
			easeType = Ease.Linear;
		}

		public Sequence Append(Tween t) { return Insert(duration, t); }

		public Sequence Join(Tween t) { return Insert(lastInsertTime, t); }

		public Sequence Prepend(Tween t)
		{
			if (!CanAdd(t)) return this;
			Shift(t.delay + t.duration * (t.loops < 0 ? 1 : t.loops));
			return Insert(0f, t);
		}

		public Sequence Insert(float atPosition, Tween t)
		{
			if (!CanAdd(t)) return this;
			TweenManager.Remove(t);
			t.sequenceParent = this;
			t.isPlaying = false;
			if (t.loops < 0) t.loops = 1;
			lastInsertTime = atPosition;
			float start = atPosition + t.delay;
			t.delay = 0f;
			t.elapsedDelay = 0f;
			items.Add(new Item { start = start, tween = t });
			Grow(start + t.FullDuration);
			return this;
		}

		public Sequence AppendInterval(float interval)
		{
			Grow(duration + interval);
			return this;
		}

		public Sequence PrependInterval(float interval)
		{
			Shift(interval);
			return this;
		}

		public Sequence AppendCallback(TweenCallback callback) { return InsertCallback(duration, callback); }

		public Sequence PrependCallback(TweenCallback callback)
		{
			if (callback != null) items.Insert(0, new Item { start = 0f, callback = callback });
			return this;
		}

		public Sequence InsertCallback(float atPosition, TweenCallback callback)
		{
			if (callback == null) return this;
			items.Add(new Item { start = atPosition, callback = callback });
			Grow(atPosition);
			return this;
		}

		bool CanAdd(Tween t)
		{
			if (t == null || !t.active || t.sequenceParent != null || t == this) return false;
			if (startupDone) { UnityEngine.Debug.LogWarning("DOTween: a sequence can't be changed once it has started"); return false; }
			return true;
		}

		void Grow(float end)
		{
			if (end > duration) duration = end;
		}

		void Shift(float by)
		{
			foreach (Item it in items) it.start += by;
			duration += by;
		}

		internal override void Startup()
		{
			startupDone = true;
		}

		float Mapped(float p)
		{
			if (p < 0f || duration <= 0f) return p;
			return duration * Eased(p);
		}

		internal override void Apply(float fromPos, float toPos, int loopIndex, bool loopRestarted, bool innerCallbacks)
		{
			float b = toPos;
			float a = fromPos;
			if (loopType == LoopType.Yoyo && loopIndex % 2 == 1) { a = duration - a; b = duration - b; }
			if (loopRestarted && loopType != LoopType.Yoyo)
			{
				// Restart/Incremental: jump to the loop's first (or, going back, last) moment silently.
				MoveItems(Mapped(a), false);
				if (a <= 0f) seqPos = -1f;
			}
			MoveItems(Mapped(b), innerCallbacks);
		}

		void MoveItems(float to, bool callbacks)
		{
			float from = seqPos;
			bool forward = to >= from;
			int n = items.Count;
			for (int k = 0; k < n && active; k++)
			{
				Item it = items[forward ? k : n - 1 - k];
				if (it.callback != null)
				{
					bool crossed = forward ? (from < it.start && it.start <= to) : (to < it.start && it.start <= from);
					if (callbacks && crossed) it.callback();
					continue;
				}
				Tween t = it.tween;
				float end = it.start + t.FullDuration;
				if (forward)
				{
					if (to < it.start) continue;
					if (from >= end && t.isComplete) continue;
				}
				else
				{
					if (from < it.start || !t.startupDone) continue;
					if (to > end) continue;
				}
				t.GotoPosition(to - it.start, callbacks, callbacks);
			}
			seqPos = (to <= 0f && to < from) ? -1f : to;
		}

		internal override void DoKill()
		{
			if (!active) return;
			Deactivate();
			base.DoKill();
		}

		void Deactivate()
		{
			foreach (Item it in items)
			{
				if (it.tween == null) continue;
				it.tween.active = false;
				it.tween.isPlaying = false;
				Sequence nested = it.tween as Sequence;
				if (nested != null) nested.Deactivate();
			}
		}
	}
}
