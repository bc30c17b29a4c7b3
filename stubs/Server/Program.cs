// The game server's stand-in: one console program on 127.0.0.1 that answers what the game client asks of its
// servers (HttpFront: start-up's HTTP; GameServer: the TCP sproto game server).
//   dotnet run --project stubs/Server -- [--http PORT] [--tcp PORT] [--script FILE.json]
//       [--player FILE.json] [--assets STREAMING_ASSETS_DIR] [--heartbeat SECONDS]
// Defaults: the ports of Standalone/gameconfig/gameconfig.json in the StreamingAssets folder it serves (TCP from
// kServerPort, HTTP from kHavenServerUrl), player.json beside the program, the StreamingAssets folder the stand-in
// engine finds (env GAME_STREAMING_ASSETS or walking up), heartbeat 5 s. After each login it sends the player and
// the pushes of payments.json and season.json beside the program (see Script.cs).
using System;
using System.IO;
using System.Net;
using System.Text.Json;
using System.Threading;

namespace StandInServer
{
	static class Program
	{
		const string Host = "127.0.0.1";

		static int Main(string[] args)
		{
			int httpPort = 0, tcpPort = 0;
			double heartbeat = 5;
			string scriptPath = null;
			string playerPath = Path.Combine(AppContext.BaseDirectory, "player.json");
			string assets = null;
			try
			{
				for (int i = 0; i < args.Length; i++)
				{
					string value = i + 1 < args.Length ? args[i + 1] : null;
					switch (args[i])
					{
						case "--http": httpPort = int.Parse(value); i++; break;
						case "--tcp": tcpPort = int.Parse(value); i++; break;
						case "--script": scriptPath = value; i++; break;
						case "--player": playerPath = value; i++; break;
						case "--assets": assets = value; i++; break;
						case "--heartbeat": heartbeat = double.Parse(value, System.Globalization.CultureInfo.InvariantCulture); i++; break;
						default: throw new ArgumentException("unknown option " + args[i]);
					}
				}
				if (assets == null) assets = UnityEngine.StandInEngine.StreamingAssetsPath;
				if (httpPort == 0 || tcpPort == 0)
				{
					JsonElement config = Script.ReadJson(Path.Combine(assets, "Standalone", "gameconfig", "gameconfig.json"));
					if (tcpPort == 0) tcpPort = config.GetProperty("kServerPort").GetInt32();
					if (httpPort == 0) httpPort = new Uri(config.GetProperty("kHavenServerUrl").GetString()).Port;
				}

				Script script = Script.Load(scriptPath, new string[,] {
					{ "system_notify_player_base_info", playerPath },
					{ "system_notify_player_avilable_payment", Path.Combine(AppContext.BaseDirectory, "payments.json") },
					{ "adventure_update_season_info", Path.Combine(AppContext.BaseDirectory, "season.json") } });
				new GameServer(IPAddress.Parse(Host), tcpPort, script, heartbeat).Start();
				new HttpFront(Host, httpPort, tcpPort, assets, script).Start();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("server stand-in: " + e.Message);
				return 1;
			}
			Log("listening on http://" + Host + ":" + httpPort + "/ and tcp " + Host + ":" + tcpPort + ", StreamingAssets " + assets
				+ (scriptPath != null ? ", script " + scriptPath : ""));

			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
			stop.WaitOne();
			return 0;
		}

		static readonly object logLock = new object();

		/// <summary>One line on the console; very long lines (a player's whole base info) are cut.</summary>
		public static void Log(string line)
		{
			if (line.Length > 800) line = line.Substring(0, 800) + " ...";
			lock (logLock) Console.WriteLine("[server " + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + line);
		}
	}
}
