// Stand-in for UnityEngine.ScriptableObject and TextAsset: data assets.
using System;
using System.Text;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.name = "";
			StandInEngine.Call(so, StandInEngine.FindMessage(type, "Awake"));
			StandInEngine.Call(so, StandInEngine.FindMessage(type, "OnEnable"));
			return so;
		}
		public static ScriptableObject CreateInstance(string className)
		{
			Type t = StandInEngine.FindType(className, typeof(ScriptableObject));
			if (t == null)
			{
				Debug.LogError("Instance of " + className + " couldn't be created because there is no script with that name.");
				return null;
			}
			return CreateInstance(t);
		}
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	public class TextAsset : Object
	{
		byte[] _bytes;

		public TextAsset() : this("") { }
		public TextAsset(string text) { _bytes = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes, string name) { _bytes = bytes ?? new byte[0]; this.name = name; }

		public byte[] bytes { get { return _bytes; } }
		public string text
		{
			get
			{
				string s = Encoding.UTF8.GetString(_bytes);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}
		public long dataSize { get { return _bytes.Length; } }
		public override string ToString() { return text; }
	}
}
