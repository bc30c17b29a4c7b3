// Stand-in for UnityEngine.AssetBundle and friends: a bundle is a folder StreamingAssets/Standalone/<bundle name>/,
// an asset a file in it; what has no file comes back as a blank placeholder. The manifest is AssetBundleManifest.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
		public Object[] allAssets { get; internal set; }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle { get; internal set; }
	}

	public sealed class AssetBundleManifest : Object
	{
		readonly Dictionary<string, string[]> deps;

		internal AssetBundleManifest(Dictionary<string, string[]> deps) { this.deps = deps; name = "AssetBundleManifest"; }

		internal bool Has(string bundle) { return deps.ContainsKey(bundle); }
		public string[] GetAllAssetBundles() { return new List<string>(deps.Keys).ToArray(); }
		public string[] GetAllAssetBundlesWithVariant() { return new string[0]; }
		public string[] GetDirectDependencies(string assetBundleName)
		{
			string[] d;
			return deps.TryGetValue(assetBundleName, out d) ? (string[])d.Clone() : new string[0];
		}
		public string[] GetAllDependencies(string assetBundleName)
		{
			List<string> all = new List<string>();
			Stack<string> todo = new Stack<string>(GetDirectDependencies(assetBundleName));
			while (todo.Count > 0)
			{
				string b = todo.Pop();
				if (all.Contains(b) || b == assetBundleName) continue;
				all.Add(b);
				foreach (string x in GetDirectDependencies(b)) todo.Push(x);
			}
			return all.ToArray();
		}

		internal static AssetBundleManifest Read(string file)
		{
			Dictionary<string, string[]> d = new Dictionary<string, string[]>();
			if (file != null && File.Exists(file))
			{
				try
				{
					d = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)) ?? d;
				}
				catch (JsonException e)
				{
					Debug.LogError("AssetBundleManifest: unreadable " + file + ": " + e.Message);
				}
			}
			return new AssetBundleManifest(d);
		}
	}

	public sealed class AssetBundle : Object
	{
		internal const string ManifestFile = "AssetBundleManifest.json";
		static readonly List<AssetBundle> loaded = new List<AssetBundle>();
		static AssetBundleManifest shippedManifest;

		readonly string folder;   // may not exist: a bundle the manifest lists but the project doesn't hold
		readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		AssetBundle(string folder, string bundleName)
		{
			this.folder = folder;
			name = bundleName;
		}

		internal static void ForgetManifest() { shippedManifest = null; }

		static string PlatformFolder { get { return Path.Combine(StandInEngine.StreamingAssetsPath, "Standalone"); } }

		// The manifest shipped in StreamingAssets: tells which bundle names exist even without a folder.
		static AssetBundleManifest ShippedManifest
		{
			get
			{
				if (shippedManifest == null) shippedManifest = AssetBundleManifest.Read(Path.Combine(PlatformFolder, "Standalone", ManifestFile));
				return shippedManifest;
			}
		}

		internal static string LocalPath(string url)
		{
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) url = Uri.UnescapeDataString(url.Substring(7));
			return url;
		}

		internal static bool Exists(string path)
		{
			if (string.IsNullOrEmpty(path)) return false;
			path = LocalPath(path).Replace('\\', '/').TrimEnd('/');
			return Directory.Exists(path) || MatchManifest(Path.GetFullPath(path).Replace('\\', '/')) != null;
		}

		// The bundle at that folder path, or a bundle of placeholders if the path names a bundle the manifest lists.
		internal static AssetBundle Open(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			path = LocalPath(path).Replace('\\', '/').TrimEnd('/');
			string bundleName = null;
			string platform = PlatformFolder.Replace('\\', '/').TrimEnd('/') + "/";
			string full = Path.GetFullPath(path).Replace('\\', '/');
			if (full.StartsWith(Path.GetFullPath(platform).Replace('\\', '/'), StringComparison.Ordinal))
				bundleName = full.Substring(Path.GetFullPath(platform).Replace('\\', '/').Length);
			if (Directory.Exists(path))
			{
				if (bundleName == null) bundleName = MatchManifest(full) ?? Path.GetFileName(full);
			}
			else
			{
				string listed = MatchManifest(full);
				if (listed == null) return null;
				bundleName = listed;
			}
			// A new bundle is made even when one for the same path is already loaded. Unity
			// refuses a second load of the same bundle and returns null.
			AssetBundle b = new AssetBundle(path, bundleName);
			loaded.Add(b);
			return b;
		}

		static string MatchManifest(string fullPath)
		{
			string best = null;
			string lower = fullPath.ToLowerInvariant();
			foreach (string n in ShippedManifest.GetAllAssetBundles())
				if (lower.EndsWith("/" + n.ToLowerInvariant()) && (best == null || n.Length > best.Length)) best = n;
			return best;
		}

		public static AssetBundle LoadFromFile(string path) { return Open(path); }
		/// <summary>
		/// The crc and offset are ignored. Unity checks the CRC and starts reading at the offset.
		/// </summary>
		public static AssetBundle LoadFromFile(string path, uint crc) { return Open(path); }
		public static AssetBundle LoadFromFile(string path, uint crc, ulong offset) { return Open(path); }
		public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return Created(Open(path)); }
		public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) { return Created(Open(path)); }

		// Bundles here are folders, never bytes: bytes give an empty bundle whose assets are all placeholders.
		public static AssetBundle LoadFromMemory(byte[] binary) { return LoadFromMemory(binary, 0); }
		public static AssetBundle LoadFromMemory(byte[] binary, uint crc)
		{
			if (binary == null || binary.Length == 0) return null;
			AssetBundle b = new AssetBundle(Path.Combine(Path.GetTempPath(), "no-such-bundle-" + Guid.NewGuid().ToString("N")), "memory");
			loaded.Add(b);
			return b;
		}
		public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { return Created(LoadFromMemory(binary)); }

		/// <summary>
		/// The bundle is already opened, synchronously, before the request is made, whereas Unity's
		/// asynchronous loads finish over later frames.
		/// </summary>
		static AssetBundleCreateRequest Created(AssetBundle b)
		{
			AssetBundleCreateRequest r = new AssetBundleCreateRequest { assetBundle = b };
			r.Finish();
			return r;
		}

		public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles() { return loaded.ToArray(); }
		public static void UnloadAllAssetBundles(bool unloadAllObjects)
		{
			foreach (AssetBundle b in loaded.ToArray()) b.Unload(unloadAllObjects);
		}

		/// <summary>
		/// Scene bundles are not modelled: the flag is always false and no scene paths are listed,
		/// even for a bundle Unity would build from scenes.
		/// </summary>
		public bool isStreamedSceneAssetBundle { get { return false; } }
		public string[] GetAllScenePaths() { return new string[0]; }

		string[] Files()
		{
			if (!Directory.Exists(folder)) return new string[0];
			string[] f = Array.FindAll(Directory.GetFiles(folder), x => !Path.GetFileName(x).StartsWith("."));
			Array.Sort(f, StringComparer.Ordinal);
			return f;
		}

		string FindFile(string assetName)
		{
			string n = Path.GetFileName(assetName.Replace('\\', '/'));
			string byStem = null;
			foreach (string f in Files())
			{
				string fn = Path.GetFileName(f);
				if (string.Equals(fn, n, StringComparison.OrdinalIgnoreCase)) return f;
				if (byStem == null && string.Equals(Path.GetFileNameWithoutExtension(fn), n, StringComparison.OrdinalIgnoreCase)) byStem = f;
			}
			return byStem;
		}

		/// <summary>
		/// Gives bare lower-cased file names, where Unity lists each asset's full lower-cased
		/// project path.
		/// </summary>
		public string[] GetAllAssetNames()
		{
			return Array.ConvertAll(Files(), f => Path.GetFileName(f).ToLowerInvariant());
		}
		public bool Contains(string name) { return FindFile(name) != null; }

		static Type EngineType(string name) { return typeof(Object).Assembly.GetType("UnityEngine." + name); }

		// The type an untyped LoadAsset gives, from the extension of the asset's file or name (a prefab if none).
		static Type GuessType(string assetName)
		{
			switch (Path.GetExtension(assetName).ToLowerInvariant())
			{
				case ".png": case ".jpg": case ".jpeg": case ".tga": case ".psd": return EngineType("Sprite");
				case ".anim": return EngineType("AnimationClip");
				case ".mat": return EngineType("Material");
				case ".wav": case ".mp3": case ".ogg": return EngineType("AudioClip");
				case ".controller": return EngineType("RuntimeAnimatorController");
				case ".txt": case ".json": case ".bytes": case ".xml": case ".csv": return typeof(TextAsset);
				default: return typeof(GameObject);
			}
		}

		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
		public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
		public Object LoadAsset(string name, Type type)
		{
			if (destroyed) return null;
			if (string.IsNullOrEmpty(name)) throw new ArgumentException("The input asset name cannot be null or empty.");
			if (type == null) type = typeof(Object);
			string file = FindFile(name);
			if (type == typeof(AssetBundleManifest))
				return Cached(name, type, () => AssetBundleManifest.Read(file ?? Path.Combine(folder, ManifestFile)));
			// Untyped, a file is a text asset unless its extension names another kind (a clip, a sprite ...).
			Type guessed = GuessType(file ?? name) ?? typeof(GameObject);
			if (file != null && (type == typeof(TextAsset) || type == typeof(Object) && (guessed == typeof(TextAsset) || guessed == typeof(GameObject))))
				return Cached(name, typeof(TextAsset), () => new TextAsset(File.ReadAllBytes(file), Path.GetFileNameWithoutExtension(file)));
			Type t = type == typeof(Object) ? guessed : type;
			string stem = Path.GetFileNameWithoutExtension(name.Replace('\\', '/'));
			if (t == typeof(TextAsset)) return Cached(name, t, () => new TextAsset(new byte[0], stem));
			return Cached(name, t, () => StandInEngine.Placeholder(t, stem, this.name));
		}

		Object Cached(string name, Type t, Func<Object> make)
		{
			string key = Path.GetFileNameWithoutExtension(name).ToLowerInvariant() + "|" + t.FullName;
			Object o;
			if (cache.TryGetValue(key, out o) && o != null) return o;
			o = make();
			cache[key] = o;
			return o;
		}

		public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
		public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }
		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			Object a = LoadAsset(name, type);
			AssetBundleRequest r = new AssetBundleRequest { asset = a, allAssets = a == null ? new Object[0] : new[] { a } };
			r.Finish();
			return r;
		}

		public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
		public T[] LoadAllAssets<T>() where T : Object { return Array.ConvertAll(LoadAllAssets(typeof(T)), o => (T)o); }
		public Object[] LoadAllAssets(Type type)
		{
			List<Object> l = new List<Object>();
			foreach (string f in Files())
			{
				Object o = LoadAsset(Path.GetFileName(f), type);
				if (o != null && type.IsInstanceOfType(o)) l.Add(o);
			}
			return l.ToArray();
		}
		public AssetBundleRequest LoadAllAssetsAsync() { return LoadAllAssetsAsync(typeof(Object)); }
		public AssetBundleRequest LoadAllAssetsAsync(Type type)
		{
			Object[] all = LoadAllAssets(type);
			AssetBundleRequest r = new AssetBundleRequest { asset = all.Length > 0 ? all[0] : null, allAssets = all };
			r.Finish();
			return r;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			loaded.Remove(this);
			if (unloadAllLoadedObjects)
				foreach (Object o in cache.Values) if (!ReferenceEquals(o, null)) o.destroyed = true;
			cache.Clear();
			destroyed = true;
		}
	}
}
