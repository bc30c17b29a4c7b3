// The game server's stand-in: the tester's script (replies and pushes by message name) and the player file.
//
// Script, a JSON object:
//   "replies": { "<c2s name>": { <fields of its response> }, ... }
//   "pushes":  [ { "name": "<s2c name>", "fields": { <fields of its request> },
//                  "after": "<c2s name>" (default "system_login"), "delay": <seconds, default 0> }, ... ]
// A reply replaces the stand-in's own answer to that request; a push is sent after the answer to each
// request named in "after" (for "system_login", only after a successful login).
// Player file: the fields of the s2c.system_notify_player_base_info request, sent after each login.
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
			public JsonElement Fields;
		}

		public readonly Dictionary<int, JsonElement> Replies = new Dictionary<int, JsonElement>();
		public readonly List<Push> Pushes = new List<Push>();

		/// <summary>Reads and checks a script: every name must be a message of the protocol and every field one
		/// of its type (each message is built once here, so a mistake stops the start).</summary>
		public static Script Load(string path)
		{
			Script script = new Script();
			if (path == null) return script;
			JsonElement root = ReadJson(path);
			JsonElement replies, pushes;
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
