// Stand-in for the Unity player loop: the API that the player and tests use to drive the stand-in engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static partial class StandInEngine
	{
		static string _streamingAssetsPath;
		static string _persistentDataPath;

		/// <summary>The StreamingAssets folder. Default: env GAME_STREAMING_ASSETS, else the first
		/// "StreamingAssets" folder found walking up from the current directory (then from the program's folder).</summary>
		public static string StreamingAssetsPath
		{
			get
			{
				if (_streamingAssetsPath == null) _streamingAssetsPath = FindStreamingAssets();
				return _streamingAssetsPath;
			}
			set { _streamingAssetsPath = value; AssetBundle.ForgetManifest(); }
		}

		/// <summary>Application.persistentDataPath. Default: env GAME_DATA_PATH, else a folder under the temp folder.</summary>
		public static string PersistentDataPath
		{
			get
			{
				if (_persistentDataPath == null)
				{
					string env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
					_persistentDataPath = !string.IsNullOrEmpty(env) ? env : Path.Combine(Path.GetTempPath(), "game-standin-data");
				}
				Directory.CreateDirectory(_persistentDataPath);
				return _persistentDataPath;
			}
			set { _persistentDataPath = value; PlayerPrefs.Forget(); }
		}

		/// <summary>Set when the game calls Application.Quit.</summary>
		public static bool QuitRequested { get; set; }

		/// <summary>Runs one frame: due scene loads, Start of new behaviours, the mouse's messages, FixedUpdate, Update,
		/// Invoke timers, coroutines, LateUpdate, end-of-frame coroutines, deferred Destroy. Time moves by deltaTime first.</summary>
		public static void RunFrame(float deltaTime = 1f / 30f) { Frame(deltaTime); }

		public static void RunFrames(int n, float deltaTime = 1f / 30f)
		{
			for (int i = 0; i < n; i++) Frame(deltaTime);
		}

		/// <summary>Runs frames of 1/30 s until the given game time has passed.</summary>
		public static void RunSeconds(float seconds, float deltaTime = 1f / 30f)
		{
			double end = unscaledTime + seconds - deltaTime * 0.001;
			while (unscaledTime < end) Frame(deltaTime);
		}

		/// <summary>Destroys every object and scene, drops coroutines, timers and loaded bundles, and resets Time
		/// (for tests). The start scene is loaded again, empty.</summary>
		public static void Reset() { ResetAll(); }

		/// <summary>The player's finger as Input's mouse: moves it to the screen position and holds or lifts it; a press or a
		/// lift shows in Input.GetMouseButtonDown/Up during the next frame that runs.</summary>
		public static void SetPointer(Vector2 position, bool held) { Input.SetPointer(position, held); }

		/// <summary>The root GameObjects of every loaded scene (DontDestroyOnLoad ones included).</summary>
		public static GameObject[] RootObjects()
		{
			List<GameObject> l = new List<GameObject>();
			foreach (SceneData s in scenes) foreach (GameObject g in s.roots) if (!g.destroyed) l.Add(g);
			return l.ToArray();
		}

		static string FindStreamingAssets()
		{
			string env = Environment.GetEnvironmentVariable("GAME_STREAMING_ASSETS");
			if (!string.IsNullOrEmpty(env)) return env;
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string p = Path.Combine(d.FullName, "StreamingAssets");
					if (Directory.Exists(p)) return p;
				}
			}
			return Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
		}
	}
}
