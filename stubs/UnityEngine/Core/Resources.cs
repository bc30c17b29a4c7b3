// Stand-in for UnityEngine.Resources: files under <dataPath>/Resources if the project has them, else blank placeholders.
using System;
using System.IO;

namespace UnityEngine
{
	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string name = Path.GetFileName(path);
			string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
			if (Directory.Exists(dir))
			{
				foreach (string f in Directory.GetFiles(dir))
				{
					if (!string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) continue;
					if (systemTypeInstance == typeof(TextAsset) || systemTypeInstance == typeof(Object))
						return new TextAsset(File.ReadAllBytes(f), name);
				}
			}
			// Where Unity returns null for a missing path, this returns a blank placeholder. A
			// file that is found is only read as a TextAsset or Object.
			return StandInEngine.Placeholder(systemTypeInstance, name);
		}
		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
		public static ResourceRequest LoadAsync(string path, Type type)
		{
			ResourceRequest r = new ResourceRequest { asset = Load(path, type) };
			r.Finish();
			return r;
		}
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets()
		{
			GC.Collect();
			AsyncOperation op = new AsyncOperation();
			op.Finish();
			return op;
		}
	}
}
