// Stand-in for UnityEngine.SceneManagement: scenes loaded by name as blank scenes holding, from the table below, the game's
// behaviours and named objects that the code reaches in them, with the values of the scene's values file.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public enum UnloadSceneOptions { None = 0, UnloadAllEmbeddedSceneObjects = 1 }

	public struct Scene : IEquatable<Scene>
	{
		readonly int _handle;
		internal Scene(int handle) { _handle = handle; }
		StandInEngine.SceneData Data { get { return _handle == 0 ? null : StandInEngine.SceneByHandle(_handle); } }

		public int handle { get { return _handle; } }
		public string name { get { StandInEngine.SceneData d = Data; return d == null ? null : d.name; } }
		public string path { get { StandInEngine.SceneData d = Data; return d == null ? null : "Assets/Scenes/" + d.name + ".unity"; } }
		public bool isLoaded { get { StandInEngine.SceneData d = Data; return d != null && d.isLoaded; } }
		public int buildIndex { get { return -1; } }
		public int rootCount { get { StandInEngine.SceneData d = Data; return d == null ? 0 : d.roots.Count; } }
		public bool IsValid() { return Data != null; }
		public GameObject[] GetRootGameObjects()
		{
			StandInEngine.SceneData d = Data;
			return d == null ? new GameObject[0] : d.roots.FindAll(g => !g.destroyed).ToArray();
		}
		public void GetRootGameObjects(List<GameObject> rootGameObjects)
		{
			rootGameObjects.Clear();
			rootGameObjects.AddRange(GetRootGameObjects());
		}

		public bool Equals(Scene other) { return _handle == other._handle; }
		public override bool Equals(object obj) { return obj is Scene s && s._handle == _handle; }
		public override int GetHashCode() { return _handle; }
		public static bool operator ==(Scene a, Scene b) { return a._handle == b._handle; }
		public static bool operator !=(Scene a, Scene b) { return a._handle != b._handle; }
	}

	public static class SceneManager
	{
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static event UnityAction<Scene> sceneUnloaded;
		public static event UnityAction<Scene, Scene> activeSceneChanged;

		public static int sceneCount { get { return StandInEngine.LoadedScenes().Count; } }
		public static Scene GetSceneAt(int index) { return new Scene(StandInEngine.LoadedScenes()[index].handle); }
		public static Scene GetActiveScene() { return new Scene(StandInEngine.activeScene.handle); }
		public static Scene GetSceneByName(string name)
		{
			foreach (StandInEngine.SceneData s in StandInEngine.LoadedScenes()) if (s.name == name) return new Scene(s.handle);
			return new Scene(0);
		}
		public static bool SetActiveScene(Scene scene)
		{
			if (!scene.isLoaded) return false;
			Scene old = GetActiveScene();
			StandInEngine.activeScene = StandInEngine.SceneByHandle(scene.handle);
			if (old != scene && activeSceneChanged != null) activeSceneChanged(old, scene);
			return true;
		}

		// Like Unity, a scene load is carried out on the next frame.
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { StandInEngine.QueueSceneLoad(sceneName, mode); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return StandInEngine.QueueSceneLoad(sceneName, mode); }

		public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }
		public static AsyncOperation UnloadSceneAsync(Scene scene)
		{
			if (!scene.isLoaded || StandInEngine.LoadedScenes().Count <= 1)
			{
				Debug.LogError("Scene to unload is invalid");
				return null;
			}
			StandInEngine.UnloadScene(StandInEngine.SceneByHandle(scene.handle));
			AsyncOperation op = new AsyncOperation();
			op.Finish();
			return op;
		}

		internal static void RaiseLoaded(Scene s, LoadSceneMode mode)
		{
			if (sceneLoaded != null) sceneLoaded(s, mode);
		}
		internal static void RaiseUnloaded(Scene s)
		{
			if (sceneUnloaded != null) sceneUnloaded(s);
		}
		internal static void RaiseActiveChanged(Scene a, Scene b)
		{
			if (activeSceneChanged != null) activeSceneChanged(a, b);
		}
	}
}

namespace UnityEngine
{
	using UnityEngine.SceneManagement;

	public static partial class StandInEngine
	{
		sealed class PendingLoad
		{
			public string name;
			public LoadSceneMode mode;
			public AsyncOperation op;
		}

		static readonly List<PendingLoad> pendingLoads = new List<PendingLoad>();

		// What a scene holds that the game's code reaches and nothing in the code creates: the behaviours that only their
		// own Awake makes reachable (USingleton), the scene controller (and the components it asks its own object for),
		// the objects that GameObject.Find names, each on a root object of its own as the scene has it. An entry is
		// "<path>:<Class>,<Class>" (a path "<root>/<child>" puts the object under another; no classes: a plain named
		// object), or a bare class name: an object of that name carrying it. Roots awake in this order. A scene not listed
		// holds a root of its name carrying "<Scene>Controller" if the game has one. Their values (arrays, numbers,
		// references between them) come from the scene's values file (StandInEngine.Values.cs).
		static readonly string[] battleScene = { "BattleScene3D:BattleSceneController,Animator", "BattleArea:BattleArea3D", "CameraDftPos" };
		static readonly Dictionary<string, string[]> sceneContents = new Dictionary<string, string[]>
		{
			{ "MainScene", new[] { "MainSceneModelController", "RedPointController", "MainScene:MainSceneController", "MainScTimeChestPanel",
				"MainScTimeChestPanel/TimeChestItem1:TimeChestItem", "MainScTimeChestPanel/TimeChestItem2:TimeChestItem",
				"MainScTimeChestPanel/TimeChestItem3:TimeChestItem", "MainScTimeChestPanel/TimeChestItem4:TimeChestItem",
				"AutoChestCV", "ScoreChestCV", "StarChestCV", "MainScObjChecker" } },
			{ "BattleScene3D", battleScene },
			{ "BattleScene3DBeach", battleScene },
			{ "BattleScene3DCave", battleScene },
			{ "ExploreScene_1", new[] { "MainSceneModelController", "ExploreEffectController", "ExploreAnimatorController", "AStarManager", "ExploreMapController" } },
			{ "ShellScene", new[] { "ShellScene:Sh_ShellScCtr" } },
			{ "ShellBattleScene", new[] { "ShellBattleScene:Sh_BattleCtr" } },
			{ "StartScene", new[] { "Main" } },
		};

		internal static List<SceneData> LoadedScenes()
		{
			return scenes.FindAll(s => s.isLoaded && s != dontDestroyScene);
		}

		internal static AsyncOperation QueueSceneLoad(string name, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			op.progress = 0f;
			pendingLoads.Add(new PendingLoad { name = name, mode = mode, op = op });
			return op;
		}

		// Loads queued scenes at the start of a frame; one held by allowSceneActivation = false waits at progress 0.9.
		static void RunSceneLoads()
		{
			while (pendingLoads.Count > 0)
			{
				PendingLoad p = pendingLoads[0];
				if (!p.op.allowSceneActivation)
				{
					p.op.progress = 0.9f;
					return;
				}
				pendingLoads.RemoveAt(0);
				LoadSceneNow(p.name, p.mode);
				p.op.Finish();
			}
		}

		static void LoadSceneNow(string name, LoadSceneMode mode)
		{
			Scene old = new Scene(activeScene.handle);
			SceneData data = NewScene(name);
			if (mode == LoadSceneMode.Single)
			{
				activeScene = data;
				foreach (SceneData s in LoadedScenes()) if (s != data) UnloadScene(s);
				levelLoadTime = time;
			}
			string[] entries;
			if (!sceneContents.TryGetValue(name, out entries)) entries = new[] { name + ":" + FindBehaviourType(name + "Controller")?.Name };
			ValueScope scope = new ValueScope { scene = data, source = "scene " + name };
			List<Component> made = new List<Component>();
			batchDepth++;
			try
			{
				foreach (string entry in entries)
				{
					int colon = entry.IndexOf(':');
					string path = colon < 0 ? entry : entry.Substring(0, colon);
					GameObject go = PathObject(scope, path);
					foreach (string c in (colon < 0 ? path.Substring(path.LastIndexOf('/') + 1) : entry.Substring(colon + 1)).Split(','))
					{
						Type t = ComponentType(c);
						if (t != null && go.FindComponent(t) == null) made.Add(AddComponent(go, t, -1));
					}
				}
				JsonElement? values = SceneValues(name);
				if (values != null && values.Value.ValueKind == JsonValueKind.Object)
					foreach (JsonProperty p in values.Value.EnumerateObject()) ApplyObject(PathObject(scope, p.Name), p.Value, scope);
				foreach (Component c in made) foreach (Component x in c.gameObject.components.ToArray()) if (!(x is Transform)) Fill(x, 0);
			}
			finally
			{
				batchDepth--;
			}
			foreach (GameObject root in data.roots.ToArray()) Activate(root);
			Scene loaded = new Scene(data.handle);
			SceneManager.RaiseLoaded(loaded, mode);
			if (mode == LoadSceneMode.Single) SceneManager.RaiseActiveChanged(old, loaded);
		}

		internal static void UnloadScene(SceneData s)
		{
			foreach (GameObject g in s.roots.ToArray()) DestroyNow(g);
			SceneManager.RaiseUnloaded(new Scene(s.handle));
			s.isLoaded = false;
			scenes.Remove(s);
			if (activeScene == s)
			{
				List<SceneData> rest = LoadedScenes();
				activeScene = rest.Count > 0 ? rest[0] : NewScene("Untitled");
			}
		}
	}
}
