// The game server's stand-in: the TCP game server. Same framing as the client's NetCore: each package is its
// size (2 bytes, big-endian), the sproto header SprotoType.package {type, session}, then the body. Requests are
// decoded with the game's own Protocol table and answered with their registered response type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Sproto;

namespace StandInServer
{
	class GameServer
	{
		readonly TcpListener listener;
		readonly Script script;
		readonly double heartbeatSeconds;

		public GameServer(IPAddress host, int port, Script script, double heartbeatSeconds)
		{
			listener = new TcpListener(host, port);
			this.script = script;
			this.heartbeatSeconds = heartbeatSeconds;
		}

		public void Start()
		{
			listener.Start();
			new Thread(Accept) { IsBackground = true, Name = "accept" }.Start();
		}

		void Accept()
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				client.NoDelay = true;
				Connection connection = new Connection(this, client);
				new Thread(connection.Run) { IsBackground = true, Name = "client" }.Start();
			}
		}

		class Connection
		{
			readonly GameServer server;
			readonly TcpClient client;
			readonly Stream stream;
			readonly string peer;
			System.Threading.Timer heartbeat;

			public Connection(GameServer server, TcpClient client)
			{
				this.server = server;
				this.client = client;
				stream = client.GetStream();
				peer = client.Client.RemoteEndPoint.ToString();
			}

			public void Run()
			{
				Program.Log("tcp " + peer + " connected");
				try
				{
					byte[] size = new byte[2];
					while (ReadAll(size))
					{
						byte[] data = new byte[(size[0] << 8) | size[1]];
						if (!ReadAll(data)) break;
						Handle(data);
					}
				}
				catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
				{
				}
				Close();
				Program.Log("tcp " + peer + " closed");
			}

			bool ReadAll(byte[] buffer)
			{
				int read = 0;
				while (read < buffer.Length)
				{
					int n = stream.Read(buffer, read, buffer.Length - read);
					if (n <= 0) return false;
					read += n;
				}
				return true;
			}

			void Handle(byte[] data)
			{
				SprotoType.package header = new SprotoType.package();
				int offset = header.init(data, 0, data.Length);
				if (!header.HasType)
				{
					Program.Log("<- reply to session " + header.session + " (the stand-in asks nothing)");
					return;
				}
				int tag = (int)header.type;
				string name = Messages.Name(tag);
				SprotoTypeBase request = Protocol.Instance.Protocol.GenRequest(tag, offset < data.Length ? data : null, offset);
				Program.Log("<- " + name + " " + Messages.ToJson(request));

				SprotoTypeBase response = Answer(tag, name, request);
				// The reply and the pushes that follow it at once are made first and written together, so the game
				// reads them as one (the player pushed at login comes with the login's reply, as from a real server).
				List<Packet> now = new List<Packet>();
				if (header.HasSession && Protocol.Instance.Protocol.GetResponseType(tag) != null)
				{
					SprotoType.package reply = new SprotoType.package();
					reply.session = header.session;
					now.Add(new Packet(reply, response, name + " reply"));
				}

				bool loggedIn = name == "system_login" && ((SprotoType.c2s.system_login.response)response).result == 100;
				foreach (Script.Push push in server.script.Pushes)
				{
					if (push.After != name || (name == "system_login" && !loggedIn) || push.Times == 0) continue;
					if (push.Skip > 0) { push.Skip--; continue; }
					if (push.Times > 0) push.Times--;
					if (push.Delay <= 0) now.Add(PushPacket(push.Tag, push.Fields));
					else
					{
						Script.Push later = push;
						Task.Delay(TimeSpan.FromSeconds(push.Delay)).ContinueWith(_ => Write(PushPacket(later.Tag, later.Fields)));
					}
				}
				Write(now.ToArray());
				if (loggedIn) StartHeartbeat();
			}

			/// <summary>The script's reply when it names the message; else login accepted, the clock for
			/// sync_time, and an empty response for the rest.</summary>
			SprotoTypeBase Answer(int tag, string name, SprotoTypeBase request)
			{
				JsonElement fields;
				if (server.script.Replies.TryGetValue(tag, out fields)) return Messages.Response(tag, fields);
				SprotoTypeBase response = Messages.Response(tag, null);
				if (name == "system_login")
				{
					SprotoType.c2s.system_login.response login = (SprotoType.c2s.system_login.response)response;
					login.result = 100;
					login.in_battle = false;
				}
				else if (name == "sync_time")
				{
					SprotoType.c2s.sync_time.response time = (SprotoType.c2s.sync_time.response)response;
					time.local_time = ((SprotoType.c2s.sync_time.request)request).local_time;
					time.logic_time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 10;
				}
				return response;
			}

			void StartHeartbeat()
			{
				if (heartbeat != null) return;
				TimeSpan every = TimeSpan.FromSeconds(server.heartbeatSeconds);
				heartbeat = new System.Threading.Timer(_ =>
				{
					SprotoType.package header = new SprotoType.package();
					header.type = Messages.S2CTag("heartbeat");
					Write(new Packet(header, null, null));
				}, null, TimeSpan.Zero, every);
			}

			Packet PushPacket(int tag, JsonElement fields)
			{
				SprotoType.package header = new SprotoType.package();
				header.type = tag;
				SprotoTypeBase body = Messages.Request(tag, fields);
				SprotoType.s2c.adventure_update_season_info.request season = body as SprotoType.s2c.adventure_update_season_info.request;
				if (season != null && season.HasSeason_info && !season.season_info.HasFinish_time)
				{
					// A season without its times is the current one: this month (UTC).
					DateTime now = DateTime.UtcNow;
					DateTimeOffset start = new DateTimeOffset(now.Year, now.Month, 1, 0, 0, 0, TimeSpan.Zero);
					season.season_info.start_time = start.ToUnixTimeSeconds();
					season.season_info.finish_time = start.AddMonths(1).ToUnixTimeSeconds();
				}
				return new Packet(header, body, Messages.Name(tag) + " push");
			}

			/// <summary>A message as sent: its header and body encoded with their length in front.</summary>
			class Packet
			{
				public readonly byte[] Bytes;
				public readonly SprotoTypeBase Body;
				public readonly string What;

				public Packet(SprotoType.package header, SprotoTypeBase body, string what)
				{
					Body = body;
					What = what;
					byte[] head = header.encode();
					byte[] rest = body != null ? body.encode() : new byte[0];
					int size = head.Length + rest.Length;
					if (size > 0xffff)
					{
						Program.Log("!! " + what + " too large (" + size + " bytes), not sent");
						return;
					}
					Bytes = new byte[2 + size];
					Bytes[0] = (byte)(size >> 8);
					Bytes[1] = (byte)size;
					Buffer.BlockCopy(head, 0, Bytes, 2, head.Length);
					Buffer.BlockCopy(rest, 0, Bytes, 2 + head.Length, rest.Length);
				}
			}

			void Write(params Packet[] packets)
			{
				List<byte> all = new List<byte>();
				foreach (Packet packet in packets)
					if (packet.Bytes != null) all.AddRange(packet.Bytes);
				try
				{
					lock (stream) stream.Write(all.ToArray(), 0, all.Count);
					foreach (Packet packet in packets)
						if (packet.Bytes != null && packet.What != null) Program.Log("-> " + packet.What + " " + Messages.ToJson(packet.Body));
				}
				catch (Exception e) when (e is IOException || e is ObjectDisposedException)
				{
					Close();
				}
			}

			void Close()
			{
				if (heartbeat != null) heartbeat.Dispose();
				client.Close();
			}
		}
	}
}
