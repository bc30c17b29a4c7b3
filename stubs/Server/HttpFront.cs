// The game server's stand-in: the HTTP side that start-up fetches (UpdateManager, ServerSltHelper, Kernel). Without
// a script ("http" in Script.cs) it offers no update and points the login at itself:
//   /resinfo/<channel>/<platform>/kernel_info   {"version","url","length","hash"}: the game's own version, no new kernel
//   /resinfo/<channel>/<platform>/version       the version of the served resource index, as text
//   /resinfo/<channel>/<platform>/information   the served resource index itself (the shipped one: nothing to download)
//   /res/<channel>/<platform>/<version>/<path>  a file of StreamingAssets/<Platform>/ (from a byte offset on Range)
//   /kernel/<file name>                         the script's new program file (from a byte offset on Range)
//   /fetch_server_list?...                      one road, pointing at this HTTP side
//   /fetch_server_address?...                   this stand-in's TCP host:port
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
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
		readonly JsonElement script;

		public HttpFront(string host, int port, int tcpPort, string streamingAssets, Script script)
		{
			this.host = host;
			this.port = port;
			this.tcpPort = tcpPort;
			this.streamingAssets = streamingAssets;
			this.script = script.Http;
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
			JsonElement given;
			if (first == "fetch_server_list" && parts.Length == 1)
			{
				if (script.TryGetProperty("server_list", out given))
				{
					if (given.ValueKind != JsonValueKind.Object) return Given(given, ref status);
					JsonObject list = JsonNode.Parse(given.GetRawText()).AsObject();
					foreach (JsonNode road in list["roads"].AsArray())
					{
						if (road["address"] == null) road["address"] = "http://" + host + ":" + port;
					}
					return Encoding.UTF8.GetBytes(list.ToJsonString());
				}
				return Json(new
				{
					err = 0,
					review_status = false,
					roads = new[] { new { address = "http://" + host + ":" + port, road_label = "Stand-in", road_tag = 1, status = 0 } },
				});
			}
			if (first == "fetch_server_address" && parts.Length == 1)
			{
				if (script.TryGetProperty("server_address", out given)) return Given(given, ref status);
				return Encoding.UTF8.GetBytes("{\"default\":\"" + host + ":" + tcpPort + "\"}");
			}
			if (first == "kernel" && parts.Length == 2 && script.TryGetProperty("kernel_info", out given))
			{
				string file = given.GetProperty("file").GetString();
				return Path.GetFileName(file) == Uri.UnescapeDataString(parts[1]) ? Ranged(request, File.ReadAllBytes(file), ref status) : null;
			}
			if (first == "resinfo" && parts.Length == 4)
			{
				string folder = PlatformFolder(parts[2]);
				if (folder == null) return null;
				switch (parts[3])
				{
					case "kernel_info":
						if (script.TryGetProperty("kernel_info", out given)) return KernelInfo(given);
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
				return Ranged(request, File.ReadAllBytes(file), ref status);
			}
			return null;
		}

		/// <summary>The bytes from the offset of a "Range: bytes=N-" header on (status 206), else all.</summary>
		static byte[] Ranged(HttpListenerRequest request, byte[] bytes, ref int status)
		{
			string range = request.Headers["Range"];
			if (range != null && range.StartsWith("bytes=") && range.EndsWith("-"))
			{
				int from = Math.Min(int.Parse(range.Substring(6, range.Length - 7)), bytes.Length);
				status = 206;
				bytes = bytes.AsSpan(from).ToArray();
			}
			return bytes;
		}

		/// <summary>The script's answer: a number is an HTTP status with an empty body, a string its text, else JSON.</summary>
		static byte[] Given(JsonElement given, ref int status)
		{
			if (given.ValueKind == JsonValueKind.Number)
			{
				status = given.GetInt32();
				return new byte[0];
			}
			return Encoding.UTF8.GetBytes(given.ValueKind == JsonValueKind.String ? given.GetString() : given.GetRawText());
		}

		/// <summary>The script's new program: its version, and the URL, length and MD5 of its file unless given.</summary>
		byte[] KernelInfo(JsonElement given)
		{
			string file = given.GetProperty("file").GetString();
			byte[] bytes = File.ReadAllBytes(file);
			JsonObject info = new JsonObject
			{
				["version"] = given.GetProperty("version").GetString(),
				["url"] = "http://" + host + ":" + port + "/kernel/" + Uri.EscapeDataString(Path.GetFileName(file)),
				["length"] = bytes.Length,
				["hash"] = Convert.ToHexString(MD5.HashData(bytes)).ToLowerInvariant(),
			};
			foreach (JsonProperty field in given.EnumerateObject())
			{
				if (field.Name != "file") info[field.Name] = JsonNode.Parse(field.Value.GetRawText());
			}
			return Encoding.UTF8.GetBytes(info.ToJsonString());
		}

		/// <summary>&lt;Platform&gt; of the served StreamingAssets (the script's "resources" when given), the URL's
		/// platform matched ignoring case; null when absent.</summary>
		string PlatformFolder(string platform)
		{
			JsonElement resources;
			string root = script.TryGetProperty("resources", out resources) ? resources.GetString() : streamingAssets;
			if (!Directory.Exists(root)) return null;
			foreach (string dir in Directory.GetDirectories(root))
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
