// The game server's stand-in: the HTTP side that start-up fetches (UpdateManager, ServerSltHelper, Kernel):
//   /resinfo/<channel>/<platform>/kernel_info   {"version","url","length","hash"}: the game's own version, no new kernel
//   /resinfo/<channel>/<platform>/version       the version of the shipped resource index, as text
//   /resinfo/<channel>/<platform>/information   the shipped resource index itself (so nothing is to download)
//   /res/<channel>/<platform>/<version>/<path>  a file of StreamingAssets/<Platform>/ (from a byte offset on Range)
//   /fetch_server_list?...                      one road, pointing at this HTTP side
//   /fetch_server_address?...                   this stand-in's TCP host:port
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace StandInServer
{
	class HttpFront
	{
		/// <summary>The game's own version (Util.kAppVersion); a kernel of this version is no update.</summary>
		const string KernelVersion = "1.0.0";

		readonly HttpListener listener = new HttpListener();
		readonly string host;
		readonly int port;
		readonly int tcpPort;
		readonly string streamingAssets;

		public HttpFront(string host, int port, int tcpPort, string streamingAssets)
		{
			this.host = host;
			this.port = port;
			this.tcpPort = tcpPort;
			this.streamingAssets = streamingAssets;
			listener.Prefixes.Add("http://" + host + ":" + port + "/");
		}

		public void Start()
		{
			listener.Start();
			new Thread(Serve) { IsBackground = true, Name = "http" }.Start();
		}

		void Serve()
		{
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(_ => Handle(context));
			}
		}

		void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			HttpListenerResponse response = context.Response;
			int status = 200;
			byte[] body;
			try
			{
				body = Answer(request, ref status);
			}
			catch (Exception e)
			{
				status = 500;
				body = Encoding.UTF8.GetBytes(e.Message);
			}
			if (body == null)
			{
				status = 404;
				body = Encoding.UTF8.GetBytes("not found");
			}
			Program.Log("http " + request.HttpMethod + " " + request.Url.PathAndQuery + " -> " + status + " (" + body.Length + " bytes)");
			try
			{
				response.StatusCode = status;
				response.ContentLength64 = body.Length;
				response.OutputStream.Write(body, 0, body.Length);
				response.Close();
			}
			catch (Exception e) when (e is HttpListenerException || e is IOException)
			{
			}
		}

		byte[] Answer(HttpListenerRequest request, ref int status)
		{
			string[] parts = request.Url.AbsolutePath.Trim('/').Split('/');
			string first = parts[0];
			if (first == "fetch_server_list" && parts.Length == 1)
			{
				return Json(new
				{
					err = 0,
					review_status = false,
					roads = new[] { new { address = "http://" + host + ":" + port, road_label = "Stand-in", road_tag = 1, status = 0 } },
				});
			}
			if (first == "fetch_server_address" && parts.Length == 1)
			{
				return Encoding.UTF8.GetBytes("{\"default\":\"" + host + ":" + tcpPort + "\"}");
			}
			if (first == "resinfo" && parts.Length == 4)
			{
				string folder = PlatformFolder(parts[2]);
				if (folder == null) return null;
				switch (parts[3])
				{
					case "kernel_info":
						return Json(new { version = KernelVersion, url = "", length = 0, hash = "" });
					case "version":
						return Encoding.UTF8.GetBytes(IndexVersion(folder));
					case "information":
						return File.ReadAllBytes(Path.Combine(folder, "information"));
				}
				return null;
			}
			if (first == "res" && parts.Length > 4)
			{
				string folder = PlatformFolder(parts[2]);
				if (folder == null) return null;
				string relative = string.Join("/", parts, 4, parts.Length - 4);
				string file = Path.GetFullPath(Path.Combine(folder, relative));
				if (!file.StartsWith(Path.GetFullPath(folder) + Path.DirectorySeparatorChar) || !File.Exists(file)) return null;
				byte[] bytes = File.ReadAllBytes(file);
				string range = request.Headers["Range"];
				if (range != null && range.StartsWith("bytes=") && range.EndsWith("-"))
				{
					int from = Math.Min(int.Parse(range.Substring(6, range.Length - 7)), bytes.Length);
					status = 206;
					bytes = bytes.AsSpan(from).ToArray();
				}
				return bytes;
			}
			return null;
		}

		/// <summary>StreamingAssets/&lt;Platform&gt;, the URL's platform matched ignoring case; null when absent.</summary>
		string PlatformFolder(string platform)
		{
			if (!Directory.Exists(streamingAssets)) return null;
			foreach (string dir in Directory.GetDirectories(streamingAssets))
			{
				if (string.Equals(Path.GetFileName(dir), platform, StringComparison.OrdinalIgnoreCase)) return dir;
			}
			return null;
		}

		/// <summary>The "version" of the zlib-compressed JSON index in the platform folder.</summary>
		static string IndexVersion(string folder)
		{
			using (FileStream file = File.OpenRead(Path.Combine(folder, "information")))
			using (ZLibStream zlib = new ZLibStream(file, CompressionMode.Decompress))
			using (JsonDocument index = JsonDocument.Parse(zlib))
			{
				return index.RootElement.GetProperty("version").GetString();
			}
		}

		static byte[] Json(object value)
		{
			return JsonSerializer.SerializeToUtf8Bytes(value);
		}
	}
}
