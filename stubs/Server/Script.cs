// The game server's stand-in: the tester's script (replies and pushes by message name, the HTTP answers) and the
// files of the pushes sent at login.
//
// Script, a JSON object (every part optional):
//   "replies": { "<c2s name>": { <fields of its response> }, ... }
//   "pushes":  [ { "name": "<s2c name>", "fields": { <fields of its request> },
//                  "after": "<c2s name>" (default "system_login"), "delay": <seconds, default 0>,
//                  "times": <after only the first N of those requests, default all>,
//                  "skip": <not after the first N of those requests, default 0> }, ... ]
//   "login":   { "<s2c name>": { <fields of its request> }, ... }
//   "http":    { "kernel_info": { "version": "1.0.1", "file": "<path>" },
//                "resources": "<a StreamingAssets folder>",
//                "server_list": <answer>, "server_address": <answer> }
// A reply replaces the stand-in's own answer to that request; a push is sent after the answer to each
// request named in "after" (for "system_login", only after a successful login).
// After a successful login, before the script's pushes, the stand-in sends its login pushes: the player
// (s2c.system_notify_player_base_info, the --player file, player.json beside the program), the available
// payments (system_notify_player_avilable_payment, payments.json) and the season (adventure_update_season_info,
// season.json; a season_info without finish_time is the current month's). "login" replaces a login push's fields.
// "http" replaces the start-up's HTTP answers (HttpFront.cs):
//   kernel_info     a new program: the version, and the file served for download at /kernel/<file name>; the url,
//                   length and MD5 "hash" are those of the file unless given too (a wrong "hash" fails the check).
//   resources       the resource version, index ("information") and files come from this folder's platform folder
//                   (a changed copy of StreamingAssets with its index rewritten by tools/make_information.py).
//   server_list     the server list (fields err, review_status, roads [{address, road_label, road_tag, status}]);
//                   a road without "address" gets this HTTP side's.
//   server_address  the address look-up: {"default": "host:port"}, or {"err": -2} (crowded), {"err": -1,
//                   "client_upgrade_url": {"<platform>": "<url>"}}.
//   For server_list and server_address, an object is answered as JSON, a string as that text ("" is empty), a
//   number as that HTTP status with an empty body (500: a failed look-up).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace StandInServer
{
	class Script
	{
		public class Push
		{
			public string Name;
			public int Tag;
			public string After;
			public double Delay;
			public int Times = -1; // how many more of its requests it follows; -1: every one
			public int Skip; // how many more of its requests it lets pass first
			public JsonElement Fields;
		}

		public readonly Dictionary<int, JsonElement> Replies = new Dictionary<int, JsonElement>();
		public readonly List<Push> Pushes = new List<Push>();
		/// <summary>The script's "http" object (none: an empty one).</summary>
		public JsonElement Http = JsonDocument.Parse("{}").RootElement;

		/// <summary>Reads and checks a script: every name must be a message of the protocol and every field one
		/// of its type (each message is built once here, so a mistake stops the start). The login pushes, pairs
		/// of an s2c name and the file of its fields, come first among the pushes.</summary>
		public static Script Load(string path, string[,] loginPushes)
		{
			Script script = new Script();
			JsonElement root = path != null ? ReadJson(path) : JsonDocument.Parse("{}").RootElement;
			JsonElement replies, pushes, login, http;
			root.TryGetProperty("login", out login);
			for (int i = 0; i < loginPushes.GetLength(0); i++)
			{
				Push push = new Push();
				push.Name = loginPushes[i, 0];
				push.Tag = Messages.S2CTag(push.Name);
				push.After = "system_login";
				if (login.ValueKind != JsonValueKind.Object || !login.TryGetProperty(push.Name, out push.Fields)) push.Fields = ReadJson(loginPushes[i, 1]);
				Messages.Request(push.Tag, push.Fields);
				script.Pushes.Add(push);
			}
			if (login.ValueKind == JsonValueKind.Object)
			{
				foreach (JsonProperty item in login.EnumerateObject())
				{
					if (!script.Pushes.Exists(p => p.Name == item.Name)) throw new ArgumentException(item.Name + " is not a login push");
				}
			}
			if (root.TryGetProperty("http", out http)) script.Http = http;
			if (root.TryGetProperty("replies", out replies))
			{
				foreach (JsonProperty reply in replies.EnumerateObject())
				{
					int tag = Messages.C2STag(reply.Name);
					Messages.Response(tag, reply.Value);
					script.Replies[tag] = reply.Value;
				}
			}
			if (root.TryGetProperty("pushes", out pushes))
			{
				foreach (JsonElement item in pushes.EnumerateArray())
				{
					Push push = new Push();
					push.Name = item.GetProperty("name").GetString();
					push.Tag = Messages.S2CTag(push.Name);
					JsonElement value;
					push.After = item.TryGetProperty("after", out value) ? value.GetString() : "system_login";
					Messages.C2STag(push.After);
					push.Delay = item.TryGetProperty("delay", out value) ? value.GetDouble() : 0;
					if (item.TryGetProperty("times", out value)) push.Times = value.GetInt32();
					if (item.TryGetProperty("skip", out value)) push.Skip = value.GetInt32();
					push.Fields = item.TryGetProperty("fields", out value) ? value : JsonDocument.Parse("{}").RootElement;
					Messages.Request(push.Tag, push.Fields);
					script.Pushes.Add(push);
				}
			}
			return script;
		}

		public static JsonElement ReadJson(string path)
		{
			JsonDocumentOptions options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
			return JsonDocument.Parse(File.ReadAllText(path), options).RootElement;
		}
	}
}
