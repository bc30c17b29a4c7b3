// Stand-in for UnityEngine.Screen, SystemInfo and SleepTimeout: a fixed landscape screen and this machine's facts.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		/// <summary>
		/// This is fixed at 96, where Unity reports the display's real DPI.
		/// </summary>
		public static float dpi { get { return 96f; } }
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		static string deviceId;

		// A random id made once and kept in persistentDataPath, like a device's own id.
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (deviceId != null) return deviceId;
				string file = Path.Combine(StandInEngine.PersistentDataPath, "device_id");
				try
				{
					if (File.Exists(file)) deviceId = File.ReadAllText(file).Trim();
					if (string.IsNullOrEmpty(deviceId))
					{
						deviceId = Guid.NewGuid().ToString("N");
						File.WriteAllText(file, deviceId);
					}
				}
				catch (IOException)
				{
					deviceId = Guid.NewGuid().ToString("N");
				}
				return deviceId;
			}
		}
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.VersionString; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		/// <summary>
		/// The name and the memory size are fixed here, where Unity reports the machine's graphics
		/// device.
		/// </summary>
		public static string graphicsDeviceName { get { return "None"; } }
		public static int graphicsMemorySize { get { return 0; } }
	}
}
