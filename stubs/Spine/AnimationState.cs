// Stands in for the Spine runtime's AnimationState and TrackEntry (namespace Spine): animations on tracks whose events fire as their time runs.
using System.Collections.Generic;

namespace Spine
{
	/// <summary>
	/// Tracks of playing animations, advanced by Update(delta) (the skeleton component calls it each
	/// frame). The stand-in has no skeleton data, so every animation lasts DefaultAnimationDuration
	/// seconds. As in Spine: Start fires when an entry is set, Complete each time its animation
	/// reaches its end (every loop when looping), Interrupt and End when the entry is replaced or
	/// cleared. Events fire on the entry and then on the state.
	/// </summary>
	public class AnimationState
	{
		public delegate void TrackEntryDelegate(TrackEntry trackEntry);

		/// <summary>The length given to every animation, since the stand-in has no skeleton data.</summary>
		public const float DefaultAnimationDuration = 1f;

		public event TrackEntryDelegate Start, Interrupt, End, Complete;

		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			var entry = new TrackEntry(animationName, loop, DefaultAnimationDuration);
			while (tracks.Count <= trackIndex) tracks.Add(null);
			TrackEntry old = tracks[trackIndex];
			tracks[trackIndex] = entry;
			if (old != null)
			{
				Fire(old, old.OnInterrupt, Interrupt);
				Fire(old, old.OnEnd, End);
			}
			Fire(entry, entry.OnStart, Start);
			return entry;
		}

		public void ClearTracks()
		{
			for (int i = 0; i < tracks.Count; i++) ClearTrack(i);
		}

		void ClearTrack(int trackIndex)
		{
			if (trackIndex >= tracks.Count) return;
			TrackEntry old = tracks[trackIndex];
			if (old == null) return;
			tracks[trackIndex] = null;
			Fire(old, old.OnEnd, End);
		}

		/// <summary>Moves every track's time by delta seconds, firing Complete at each animation end passed.</summary>
		public void Update(float delta)
		{
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null) continue;
				float before = entry.TrackTime;
				entry.TrackTime += delta;
				float end = entry.AnimationEnd;
				int completes;
				if (end <= 0f) completes = before == 0f ? 1 : 0;
				else if (entry.Loop) completes = (int)(entry.TrackTime / end) - (int)(before / end);
				else completes = before < end && entry.TrackTime >= end ? 1 : 0;
				for (int c = 0; c < completes && tracks[i] == entry; c++)
					Fire(entry, entry.OnComplete, Complete);
			}
		}

		void Fire(TrackEntry entry, TrackEntryDelegate own, TrackEntryDelegate state)
		{
			if (own != null) own(entry);
			if (state != null) state(entry);
		}
	}

	/// <summary>One animation set on a track.</summary>
	public class TrackEntry
	{
		public event AnimationState.TrackEntryDelegate Start, Interrupt, End, Complete;

		internal readonly string AnimationName;
		internal readonly bool Loop;
		internal readonly float AnimationEnd;
		internal float TrackTime;

		internal TrackEntry(string animationName, bool loop, float animationEnd)
		{
			AnimationName = animationName;
			Loop = loop;
			AnimationEnd = animationEnd;
		}

		internal AnimationState.TrackEntryDelegate OnStart { get { return Start; } }
		internal AnimationState.TrackEntryDelegate OnInterrupt { get { return Interrupt; } }
		internal AnimationState.TrackEntryDelegate OnEnd { get { return End; } }
		internal AnimationState.TrackEntryDelegate OnComplete { get { return Complete; } }

		public override string ToString()
		{
			return AnimationName ?? "<none>";
		}
	}
}
