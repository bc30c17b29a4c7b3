// Stand-in for UnityEngine.ParticleSystem: its main settings and whether it plays; no particles are made.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		float m_Duration = 5f;
		bool m_Loop = true;
		ParticleSystemScalingMode m_ScalingMode = ParticleSystemScalingMode.Local;
		bool m_Playing;
		float m_StartTime;

		// As in Unity, the module is a handle: setting a value on a copy sets it on the system.
		public struct MainModule
		{
			readonly ParticleSystem m_System;

			internal MainModule(ParticleSystem system) { m_System = system; }

			public float duration { get => m_System.m_Duration; set => m_System.m_Duration = value; }
			public bool loop { get => m_System.m_Loop; set => m_System.m_Loop = value; }
			public ParticleSystemScalingMode scalingMode { get => m_System.m_ScalingMode; set => m_System.m_ScalingMode = value; }
		}

		public MainModule main => new MainModule(this);

		public bool isPlaying
		{
			get
			{
				if (m_Playing && !m_Loop && Time.time - m_StartTime >= m_Duration) m_Playing = false;
				return m_Playing;
			}
		}

		public void Play() => Play(true);
		public void Play(bool withChildren)
		{
			m_Playing = true;
			m_StartTime = Time.time;
			if (withChildren)
				foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
					if (child != this) child.Play(false);
		}

		public void Stop() => Stop(true);
		public void Stop(bool withChildren)
		{
			m_Playing = false;
			if (withChildren)
				foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
					if (child != this) child.Stop(false);
		}
	}
}
