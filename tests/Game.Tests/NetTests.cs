/*
 * Tests the client networking layer against a loopback TcpListener that plays the server. Each
 * test connects, reads the client's frames from the accepted socket, and writes replies or pushes
 * back in the same framing: a 2-byte big-endian size, then the encoded package header, then the
 * body. Replies and pushes reach their callbacks only when NetCore.Dispatch runs, so the tests
 * poll it through DispatchUntil. The constructor initialises the net classes and starts the
 * listener, and Dispose disconnects and stops it.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Sproto;
using SprotoType;
using Xunit;

public class NetTests : IDisposable
{
	/// <summary>
	/// Port 0 lets the system pick a free port, which Port reads back.
	/// </summary>
	private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

	public NetTests()
	{
		FreshGame.NewNetwork(); // no game's dispatch loop reads what these tests dispatch themselves
		NetCore.Init();
		NetSender.Init();
		NetReceiver.Init();
		listener.Start();
	}

	public void Dispose()
	{
		NetCore.Disconnect();
		listener.Stop();
	}

	private int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	private Socket Connect()
	{
		bool? connected = null;
		NetCore.Connect("127.0.0.1", Port, ok => connected = ok);
		// The callback must have run before Connect returned and reported true, since a null value
		// fails too.
		Assert.True(connected);
		NetCore.enabled = true;
		Socket peer = listener.AcceptSocket();
		// A missing frame makes Receive throw after 5 s instead of hanging the test.
		peer.ReceiveTimeout = 5000;
		return peer;
	}

	private static package Read(Socket peer, out byte[] data, out int offset)
	{
		byte[] size = ReadExactly(peer, 2);
		// The size is big-endian, so the bytes 0x01 0x02 give 258.
		data = ReadExactly(peer, size[0] << 8 | size[1]);
		var header = new package();
		// The offset is where the body starts, just past the header.
		offset = header.init(data, 0, data.Length);
		return header;
	}

	private static byte[] ReadExactly(Socket peer, int n)
	{
		byte[] b = new byte[n];
		for (int got = 0; got < n; )
		{
			int r = peer.Receive(b, got, n - got, SocketFlags.None);
			// Receive returns 0 once the other side has closed.
			Assert.True(r > 0, "peer closed");
			got += r;
		}
		return b;
	}

	private static byte[] Frame(package header, SprotoTypeBase body)
	{
		byte[] h = header.encode(), b = body.encode();
		int n = h.Length + b.Length;
		byte[] f = new byte[2 + n];
		// For n = 300, the size bytes are 1 and 44.
		f[0] = (byte)(n >> 8);
		f[1] = (byte)n;
		h.CopyTo(f, 2);
		b.CopyTo(f, 2 + h.Length);
		return f;
	}

	private static void DispatchUntil(Func<bool> done)
	{
		var clock = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(clock.ElapsedMilliseconds < 5000, "timed out");
			NetCore.Dispatch();
			// The sleep gives the bytes time to arrive between dispatches.
			Thread.Sleep(1);
		}
	}

	[Fact]
	public void RequestsReachThePeerAndEachReplyReachesItsSender()
	{
		using (Socket peer = Connect())
		{
			SprotoTypeBase syncRsp = null, strengthRsp = null;
			var req = new c2s.sync_time.request();
			req.local_time = 1234;
			NetSender.Send<Protocol.c2s.sync_time>(req, rsp => syncRsp = rsp);
			NetSender.Send(typeof(Protocol.c2s.adventure_buy_strength), null, rsp => strengthRsp = rsp);

			byte[] data;
			int offset;
			package sync = Read(peer, out data, out offset);
			Assert.Equal(1, sync.type);
			Assert.Equal(1234, ((c2s.sync_time.request)Protocol.Instance.Protocol.GenRequest(1, data, offset)).local_time);
			package strength = Read(peer, out data, out offset);
			Assert.Equal(407, strength.type);
			// The header fills all of data, so the request sent with a null body carries no body
			// bytes.
			Assert.Equal(data.Length, offset);
			Assert.True(sync.HasSession && strength.HasSession);
			// Distinct sessions are what let each reply find its sender.
			Assert.NotEqual(sync.session, strength.session);

			// Answered in the other order: each reply goes by its session.
			var strengthReply = new c2s.adventure_buy_strength.response();
			strengthReply.result = true;
			var syncReply = new c2s.sync_time.response();
			syncReply.logic_time = 777;
			// A reply header carries only the session and no type.
			var h1 = new package();
			h1.session = strength.session;
			var h2 = new package();
			h2.session = sync.session;
			peer.Send(Frame(h1, strengthReply));
			peer.Send(Frame(h2, syncReply));

			DispatchUntil(() => syncRsp != null && strengthRsp != null);
			Assert.Equal(777, ((c2s.sync_time.response)syncRsp).logic_time);
			Assert.True(((c2s.adventure_buy_strength.response)strengthRsp).result);
		}
	}

	[Fact]
	public void PushReachesItsHandlerAndAPartialPackageWaitsForItsRest()
	{
		using (Socket peer = Connect())
		{
			var pushes = new System.Collections.Generic.List<s2c.gameplay_log_delay.request>();
			NetReceiver.AddHandler<Protocol.s2c.gameplay_log_delay>(req => pushes.Add((s2c.gameplay_log_delay.request)req));
			var header = new package();
			header.type = 1231;
			var first = new s2c.gameplay_log_delay.request();
			first.target_id = 5;
			var second = new s2c.gameplay_log_delay.request();
			second.target_id = 6;
			byte[] a = Frame(header, first), b = Frame(header, second);

			// The chunk is all of a plus b's two size bytes and its first header byte, so the
			// receiver must hand on the first push and keep the 3 bytes until the rest comes.
			byte[] chunk = new byte[a.Length + 3];
			a.CopyTo(chunk, 0);
			Array.Copy(b, 0, chunk, a.Length, 3);
			peer.Send(chunk);
			DispatchUntil(() => pushes.Count == 1);
			peer.Send(b, 3, b.Length - 3, SocketFlags.None);
			DispatchUntil(() => pushes.Count == 2);

			Assert.Equal(5, pushes[0].target_id);
			Assert.Equal(6, pushes[1].target_id);
		}
	}

	[Fact]
	public void FailedConnectReportsFalse()
	{
		int port = Port;
		// With the listener stopped, nothing accepts on the port, so the connect fails.
		listener.Stop();
		bool? connected = null;

		NetCore.Connect("127.0.0.1", port, ok => connected = ok);

		Assert.False(connected);
	}
}
