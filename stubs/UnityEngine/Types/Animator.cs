// Stand-in for UnityEngine.Animator, its state types and StateMachineBehaviour: parameters kept as values, and the state it is
// told (Play, or the state a trigger leads to, named like it) played on game time for its clip's length, a short fixed length
// without one, after which it reports the state ended (normalizedTime 1 or more); before that, its controller's default state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		protected RuntimeAnimatorController() { }

		// The state the controller enters first (its layer's default state), as the asset holds it.
		[SerializeField] internal string m_DefaultState = "";

		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}

	public struct AnimatorStateInfo
	{
		internal int m_FullPath;
		internal int m_Name;
		internal float m_Length;
		internal float m_NormalizedTime;

		public int fullPathHash => m_FullPath;
		public int shortNameHash => m_Name;
		// The state's duration in seconds: its clip's length at the animator's speed.
		public float length => m_Length;
		// Play time in lengths of the state: 1 or more once it has ended.
		public float normalizedTime => m_NormalizedTime;

		public bool IsName(string name)
		{
			int hash = Animator.StringToHash(name);
			return hash != 0 && (hash == m_FullPath || hash == m_Name);
		}
	}

	public class Animator : Behaviour
	{
		[SerializeField] RuntimeAnimatorController m_Controller;
		Dictionary<int, float> m_Floats = new Dictionary<int, float>();
		Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
		HashSet<int> m_Triggers = new HashSet<int>();
		string m_State = "";
		float m_StateStart;
		float m_StartNormalized;

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get => m_Controller;
			set
			{
				m_Controller = value;
				Rebind();
			}
		}

		public float speed { get; set; } = 1f;

		public void SetFloat(string name, float value) => m_Floats[StringToHash(name)] = value;
		public void SetFloat(int id, float value) => m_Floats[id] = value;
		public float GetFloat(string name) => GetFloat(StringToHash(name));
		public float GetFloat(int id) => m_Floats.TryGetValue(id, out float v) ? v : 0f;

		public void SetBool(string name, bool value) => m_Bools[StringToHash(name)] = value;
		public void SetBool(int id, bool value) => m_Bools[id] = value;
		public bool GetBool(string name) => GetBool(StringToHash(name));
		public bool GetBool(int id) => m_Bools.TryGetValue(id, out bool v) && v;

		public void SetTrigger(string name)
		{
			m_Triggers.Add(StringToHash(name));
			Play(name);
		}
		public void SetTrigger(int id) => m_Triggers.Add(id);
		public void ResetTrigger(string name) => m_Triggers.Remove(StringToHash(name));
		public void ResetTrigger(int id) => m_Triggers.Remove(id);

		public void Play(string stateName) => Play(stateName, -1, 0f);
		public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
		public void Play(string stateName, int layer, float normalizedTime)
		{
			m_State = stateName ?? "";
			m_StateStart = Time.time;
			m_StartNormalized = normalizedTime;
		}

		static string ShortName(string state) => state.Substring(state.LastIndexOf('.') + 1);

		// Back to the controller's entry: every parameter cleared and no state played (so in its default state).
		public void Rebind()
		{
			m_Floats.Clear();
			m_Bools.Clear();
			m_Triggers.Clear();
			m_State = "";
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			// The state's name may carry its layer ("Base Layer.Idle"); IsName matches the full path or the short name.
			string state = m_State.Length == 0 && m_Controller != null ? m_Controller.m_DefaultState ?? "" : m_State;
			string shortName = ShortName(state);
			string fullPath = shortName != state ? state : "Base Layer." + state;
			float length = StateLength(shortName);
			return new AnimatorStateInfo
			{
				m_FullPath = state.Length == 0 ? 0 : StringToHash(fullPath),
				m_Name = state.Length == 0 ? 0 : StringToHash(shortName),
				m_Length = length,
				m_NormalizedTime = state.Length == 0 ? 0f : m_StartNormalized + (length > 0f ? (Time.time - m_StateStart) / length : 1f),
			};
		}

		// A state plays the controller's clip of its name, or for the short fixed length of a blank clip without one.
		float StateLength(string shortName)
		{
			if (shortName.Length == 0) return 0f;
			float clipLength = AnimationClip.BlankLength;
			if (m_Controller != null)
				foreach (AnimationClip clip in m_Controller.animationClips)
					if (clip != null && clip.name == shortName) clipLength = clip.length;
			return speed != 0f ? clipLength / Mathf.Abs(speed) : float.PositiveInfinity;
		}

		// Unity hashes names with CRC-32.
		public static int StringToHash(string name)
		{
			if (string.IsNullOrEmpty(name)) return 0;
			uint crc = 0xFFFFFFFF;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
			}
			return (int)~crc;
		}
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Experimental.Director.AnimatorControllerPlayable controller) { }
	}
}

namespace UnityEngine.Experimental.Director
{
	// Stand-in for the Unity 5 playable handed to the StateMachineBehaviour callbacks.
	public struct AnimatorControllerPlayable
	{
	}
}
