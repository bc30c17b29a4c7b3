// Stand-in for UnityEngine.Shader: a named shader, and the table of shader property ids.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
		static readonly List<string> s_Names = new List<string>();
		static readonly object s_Lock = new object();

		Shader() { }

		public int maximumLOD { get; set; } = 600;

		// Every shader name is found: the project's shaders are not held here, so each name stands for itself.
		public static Shader Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			lock (s_Lock)
			{
				Shader s;
				if (!s_Shaders.TryGetValue(name, out s) || s == null)
				{
					s = new Shader { name = name };
					s_Shaders[name] = s;
				}
				return s;
			}
		}

		public static int PropertyToID(string name)
		{
			lock (s_Lock)
			{
				int id;
				if (!s_Ids.TryGetValue(name, out id))
				{
					id = s_Names.Count;
					s_Names.Add(name);
					s_Ids[name] = id;
				}
				return id;
			}
		}

		internal static string IDToProperty(int id)
		{
			lock (s_Lock) return id >= 0 && id < s_Names.Count ? s_Names[id] : "";
		}
	}
}
