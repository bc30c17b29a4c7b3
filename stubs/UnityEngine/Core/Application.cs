// Stand-in for UnityEngine.Application: paths, platform (LinuxPlayer), Quit, frame rate and the log event.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
	}

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;
		public static event LogCallback logMessageReceivedThreaded;
		public static event Action quitting;

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback a = logMessageReceived, b = logMessageReceivedThreaded;
			if (a != null) a(condition, stackTrace, type);
			if (b != null) b(condition, stackTrace, type);
		}

		public static string persistentDataPath { get { return StandInEngine.PersistentDataPath; } }
		public static string streamingAssetsPath { get { return StandInEngine.StreamingAssetsPath; } }
		// As in a Unity player, StreamingAssets sits inside the data folder.
		public static string dataPath { get { return Path.GetDirectoryName(Path.GetFullPath(StandInEngine.StreamingAssetsPath).TrimEnd('/', '\\')); } }
		public static string temporaryCachePath
		{
			get
			{
				string p = Path.Combine(StandInEngine.PersistentDataPath, "Cache");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return false; } }
		/// <summary>
		/// Fixed at true. Unity reports false while the player window lacks focus.
		/// </summary>
		public static bool isFocused { get { return true; } }
		public static bool runInBackground { get; set; } = true;
		public static int targetFrameRate { get; set; } = -1;
		public static string version { get; set; } = "1.0.0";
		public static string identifier { get; set; } = "com.game.client";
		public static string productName { get; set; } = "Game";
		public static string companyName { get; set; } = "Game";
		public static string unityVersion { get { return "2018.4.0f1"; } }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void Quit()
		{
			StandInEngine.QuitRequested = true;
			if (quitting != null) quitting();
		}
		/// <summary>
		/// The exit code is ignored. Unity's player passes it to the system when it terminates.
		/// </summary>
		public static void Quit(int exitCode) { Quit(); }

		/// <summary>
		/// Only logs the URL, where Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
	}
}
