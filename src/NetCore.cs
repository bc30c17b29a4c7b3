using Sproto;
using System;
using System.Collections.Generic;
using System.Net.Sockets;

/// <summary>
/// The TCP connection to the game server. Each package on the wire is its size as a two-byte
/// big-endian number, then the sproto header (SprotoType.package), then the message body.
/// Handlers run on the thread that calls Dispatch.
/// </summary>
public class NetCore
{
    /// <summary>
    /// Bytes of the size in front of each package.
    /// </summary>
    private const int SIZE_BYTES = 2;

    private const int MAX_PACKAGE_SIZE = 0xffff;

    /// <summary>
    /// Set by NetworkManager; Dispatch reads nothing while it is false.
    /// </summary>
    public static bool enabled;

    private static readonly object _lock = new object();

    private static Socket _socket;

    /// <summary>
    /// Bytes read and not yet dispatched: the start of a package whose rest has not arrived.
    /// </summary>
    private static byte[] _recvBuffer = new byte[SIZE_BYTES + MAX_PACKAGE_SIZE];

    private static int _recvLength;

    public static void Init()
    {
        Disconnect();
        enabled = false;
    }

    /// <summary>
    /// Connects on the calling thread, which then gets the callback: false when the connect fails,
    /// never an exception. An open connection is closed first.
    /// </summary>
    public static void Connect(string host, int port, SocketConnected callback)
    {
        Disconnect();

        Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
        bool connected = false;
        try
        {
            socket.Connect(host, port);
            socket.NoDelay = true;
            connected = true;
        }
        catch (Exception)
        {
            socket.Close();
        }

        if (connected)
        {
            lock (_lock)
            {
                _socket = socket;
            }
        }

        if (callback != null)
        {
            callback(connected);
        }
    }

    public static void Disconnect()
    {
        lock (_lock)
        {
            if (_socket != null)
            {
                _socket.Close();
                _socket = null;
            }
            _recvLength = 0;
        }
    }

    /// <summary>
    /// Writes one package; body null sends the header alone. False when there is no connection or
    /// the write fails, which closes the connection.
    /// </summary>
    public static bool Send(SprotoType.package header, SprotoTypeBase body)
    {
        SprotoStream stream = new SprotoStream();
        stream.Seek(SIZE_BYTES);
        header.encode(stream);
        if (body != null)
        {
            body.encode(stream);
        }

        int size = stream.Position - SIZE_BYTES;
        if (size > MAX_PACKAGE_SIZE)
        {
            throw new ArgumentException("package too large: " + size + " bytes");
        }
        stream.Buffer[0] = (byte)(size >> 8);
        stream.Buffer[1] = (byte)size;

        lock (_lock)
        {
            if (_socket == null)
            {
                return false;
            }
            try
            {
                _socket.Send(stream.Buffer, 0, stream.Position, SocketFlags.None);
                return true;
            }
            catch (SocketException)
            {
                Disconnect();
                return false;
            }
        }
    }

    /// <summary>
    /// Reads what has arrived without blocking and dispatches every whole package: a reply to
    /// NetSender, a push to NetReceiver. A push that carries a session is answered with an empty
    /// response when its tag has a response type.
    /// </summary>
    public static void Dispatch()
    {
        if (!enabled)
            return;

        foreach (byte[] data in Receive())
        {
            SprotoType.package header = new SprotoType.package();
            int offset = header.init(data, 0, data.Length);

            if (header.HasType)
            {
                int tag = (int)header.type;
                NetReceiver.Dispatch(tag, data, offset);

                Type responseType = Protocol.Instance.Protocol.GetResponseType(tag);
                if (header.HasSession && responseType != null)
                {
                    SprotoType.package reply = new SprotoType.package();
                    reply.session = header.session;
                    Send(reply, (SprotoTypeBase)Activator.CreateInstance(responseType));
                }
            }
            else if (header.HasSession)
            {
                NetSender.Dispatch(header.session, data, offset);
            }
        }
    }

    /// <summary>
    /// The whole packages read so far, each without its size; a partial one stays buffered.
    /// </summary>
    private static List<byte[]> Receive()
    {
        List<byte[]> packages = new List<byte[]>();
        lock (_lock)
        {
            if (_socket == null)
                return packages;

            try
            {
                int available;
                while ((available = Math.Min(_socket.Available, _recvBuffer.Length - _recvLength)) > 0)
                {
                    _recvLength += _socket.Receive(_recvBuffer, _recvLength, available, SocketFlags.None);
                    int offset = 0;
                    while (_recvLength - offset >= SIZE_BYTES)
                    {
                        int size = (_recvBuffer[offset] << 8) | _recvBuffer[offset + 1];
                        if (_recvLength - offset - SIZE_BYTES < size)
                            break;

                        byte[] data = new byte[size];
                        Buffer.BlockCopy(_recvBuffer, offset + SIZE_BYTES, data, 0, size);
                        packages.Add(data);
                        offset += SIZE_BYTES + size;
                    }
                    Buffer.BlockCopy(_recvBuffer, offset, _recvBuffer, 0, _recvLength - offset);
                    _recvLength -= offset;
                }
            }
            catch (SocketException)
            {
                Disconnect();
            }
        }
        return packages;
    }
}
