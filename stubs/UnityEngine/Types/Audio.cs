// Stand-in for UnityEngine's audio (AudioClip, AudioSource, AudioListener, AudioSettings): silent; a source plays for its clip's length.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		AudioClip() { }

		public float length { get; set; }
	}

	public sealed class AudioSource : Behaviour
	{
		AudioClip m_Clip;
		float m_Volume = 1f;
		float m_Pitch = 1f;
		bool m_Playing;
		bool m_Paused;
		float m_Start;    // clock reading at which time 0 was
		float m_PausedAt;

		// Audio runs on the unscaled clock: pausing the game with timeScale doesn't stop it.
		static float Clock => Time.unscaledTime;

		public AudioClip clip { get => m_Clip; set => m_Clip = value; }
		public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
		public float pitch { get => m_Pitch; set => m_Pitch = value; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float spatialBlend { get; set; }

		public float time
		{
			get
			{
				if (!m_Playing) return 0f;
				float t = ((m_Paused ? m_PausedAt : Clock) - m_Start) * m_Pitch;
				float len = m_Clip != null ? m_Clip.length : 0f;
				if (loop && len > 0f) t %= len;
				return t;
			}
			set
			{
				float now = m_Paused ? m_PausedAt : Clock;
				m_Start = now - (m_Pitch != 0f ? value / m_Pitch : 0f);
			}
		}

		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused) return false;
				if (loop || m_Pitch == 0f) return true;
				float len = m_Clip != null ? m_Clip.length : 0f;
				if ((Clock - m_Start) * m_Pitch >= len) m_Playing = false;
				return m_Playing;
			}
		}

		public void Play()
		{
			if (m_Clip == null || !isActiveAndEnabled) return;
			m_Playing = true;
			m_Paused = false;
			m_Start = Clock;
		}

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
		}

		public void Pause()
		{
			if (!m_Playing || m_Paused) return;
			m_Paused = true;
			m_PausedAt = Clock;
		}

		public void UnPause()
		{
			if (!m_Paused) return;
			m_Start += Clock - m_PausedAt;
			m_Paused = false;
		}

		// A one-shot overlaps whatever the source plays and doesn't change its state.
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public sealed class AudioListener : Behaviour
	{
	}

	public struct AudioConfiguration
	{
		public int dspBufferSize;
		public int sampleRate;
	}

	public sealed class AudioSettings
	{
		static AudioConfiguration s_Config = new AudioConfiguration { dspBufferSize = 1024, sampleRate = 48000 };

		public static AudioConfiguration GetConfiguration() => s_Config;

		// Restarts the audio system with the new settings.
		public static bool Reset(AudioConfiguration config)
		{
			s_Config = config;
			return true;
		}
	}
}
