using System;
using System.Net;
using System.Net.Sockets;
using Sproto;
using SprotoType;
using Xunit;

// The game server's end of the game's connection, for tests: it listens on 127.0.0.1, takes the
// connection, reads the game's requests and answers them, and pushes messages, all in the game's
// framing (2-byte big-endian size, the header SprotoType.package, then the body).
public sealed class TestPeer : IDisposable
{
	private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	private Socket socket;

	public TestPeer()
	{
		listener.Start();
	}

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	// Takes the connection the game has opened to Port.
	public void Accept()
	{
		socket = listener.AcceptSocket();
		socket.ReceiveTimeout = 5000;
	}

	// Whether a request of the game's waits to be read.
	public bool HasRequest { get { return socket.Available > 0; } }

	// The game's next request, its body decoded as the game's Protocol gives its tag.
	public (int tag, long session, SprotoTypeBase request) Read()
	{
		byte[] size = ReadExactly(2);
		byte[] data = ReadExactly(size[0] << 8 | size[1]);
		var header = new package();
		int offset = header.init(data, 0, data.Length);
		int tag = (int)header.type;
		return (tag, header.session, Protocol.Instance.Protocol.GenRequest(tag, offset < data.Length ? data : null, offset));
	}

	public void Reply(long session, SprotoTypeBase response)
	{
		var header = new package();
		header.session = session;
		Send(header, response);
	}

	// A server message of protocol T, expecting no answer.
	public void Push<T>(SprotoTypeBase request)
	{
		var header = new package();
		header.type = Protocol.Instance.Protocol[typeof(T)];
		Send(header, request);
	}

	public void Dispose()
	{
		if (socket != null)
			socket.Close();
		listener.Stop();
	}

	private void Send(package header, SprotoTypeBase body)
	{
		byte[] h = header.encode(), b = body.encode();
		int n = h.Length + b.Length;
		byte[] frame = new byte[2 + n];
		frame[0] = (byte)(n >> 8);
		frame[1] = (byte)n;
		h.CopyTo(frame, 2);
		b.CopyTo(frame, 2 + h.Length);
		socket.Send(frame);
	}

	private byte[] ReadExactly(int n)
	{
		byte[] buffer = new byte[n];
		for (int got = 0; got < n; )
		{
			int r = socket.Receive(buffer, got, n - got, SocketFlags.None);
			Assert.True(r > 0, "the game closed the connection");
			got += r;
		}
		return buffer;
	}
}
