// Stand-in for UnityEngine.Animation, AnimationState and AnimationClip: named clips (those it was saved with, and those
// added) that play for their length on game time
// (a clip here holds no curves, so it lasts a short fixed length unless one is set).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1,
	}

	public sealed class AnimationClip : Object
	{
		internal const float BlankLength = 0.25f;

		public AnimationClip() { }

		public float length { get; set; } = BlankLength;
		public WrapMode wrapMode { get; set; }
	}

	// A clip's state on one Animation: it plays from the moment Play starts it until its length has run on game
	// time (always through the frame it started in, as Unity samples animation after Update).
	[System.Serializable]
	public sealed class AnimationState
	{
		float m_StartTime;
		int m_StartFrame = -1;
		bool m_Playing;

		AnimationState() { }

		internal AnimationState(AnimationClip clip, string name)
		{
			this.clip = clip;
			this.name = name;
		}

		public AnimationClip clip { get; private set; }
		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
		public float length => clip != null ? clip.length : 0f;

		public bool enabled
		{
			get => IsPlaying;
			set { if (value) Start(); else m_Playing = false; }
		}

		public float time
		{
			get => m_Playing ? (Time.time - m_StartTime) * speed : 0f;
			set => m_StartTime = Time.time - (speed != 0f ? value / speed : 0f);
		}

		public float normalizedTime
		{
			get => length > 0f ? time / length : 1f;
			set => time = value * length;
		}

		internal void Start()
		{
			m_Playing = true;
			m_StartTime = Time.time;
			m_StartFrame = Time.frameCount;
		}

		internal void Stop() => m_Playing = false;

		internal bool IsPlaying
		{
			get
			{
				if (!m_Playing) return false;
				if (Time.frameCount == m_StartFrame) return true;
				WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : (clip != null ? clip.wrapMode : WrapMode.Default);
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) return true;
				if (speed == 0f) return true;
				if (time >= length) m_Playing = false;
				return m_Playing;
			}
		}
	}

	public sealed class Animation : Behaviour
	{
		List<AnimationState> m_States = new List<AnimationState>();
		// The clips the object was saved with (its Animations list), each a state of its clip's name.
		[SerializeField] AnimationClip[] m_Animations;
		bool m_SavedClipsAdded;

		List<AnimationState> States
		{
			get
			{
				if (!m_SavedClipsAdded && m_Animations != null)
					foreach (AnimationClip c in m_Animations)
						if (c != null && !m_States.Exists(x => x.name == c.name)) m_States.Add(new AnimationState(c, c.name));
				m_SavedClipsAdded = true;
				return m_States;
			}
		}

		public bool playAutomatically { get; set; } = true;

		public AnimationState this[string name] => Find(name);

		AnimationState Find(string name)
		{
			foreach (AnimationState s in States)
				if (s.name == name) return s;
			return null;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in States)
					if (s.IsPlaying) return true;
				return false;
			}
		}

		public AnimationClip GetClip(string name) => Find(name)?.clip;

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			States.RemoveAll(s => s.name == newName);
			m_States.Add(new AnimationState(clip, newName));
		}

		public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);

		// All clips sit on one layer here, so both modes stop the others.
		public bool Play(string animation, PlayMode mode)
		{
			if (!isActiveAndEnabled) return false;
			AnimationState target = Find(animation);
			if (target == null) return false;
			foreach (AnimationState s in States)
				if (s != target) s.Stop();
			target.Start();
			return true;
		}

		public void CrossFade(string animation, float fadeLength) => Play(animation);

		public void Stop()
		{
			foreach (AnimationState s in States) s.Stop();
		}
	}
}
