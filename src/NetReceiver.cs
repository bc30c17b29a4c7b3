using Sproto;
using System;
using System.Collections.Generic;

/// <summary>
/// One handler a tag for server pushes.
/// </summary>
public class NetReceiver
{
    private static readonly object _lock = new object();

    private static Dictionary<int, RpcReqHandler> _handlers = new Dictionary<int, RpcReqHandler>();

    public static void Init()
    {
        lock (_lock)
        {
            _handlers.Clear();
        }
    }

    public static int AddHandler<T>(RpcReqHandler handler)
    {
        return AddHandler(typeof(T), handler);
    }

    /// <summary>
    /// Replaces any handler the tag had; returns the tag.
    /// </summary>
    public static int AddHandler(Type t, RpcReqHandler handler)
    {
        int tag = Protocol.Instance.Protocol[t];
        lock (_lock)
        {
            _handlers[tag] = handler;
        }
        return tag;
    }

    public static void RemoveHandler<T>()
    {
        int tag = Protocol.Instance.Protocol[typeof(T)];
        lock (_lock)
        {
            _handlers.Remove(tag);
        }
    }

    /// <summary>
    /// Null when the tag has no handler.
    /// </summary>
    public static RpcReqHandler GetHandler(int tag)
    {
        RpcReqHandler handler;
        lock (_lock)
        {
            _handlers.TryGetValue(tag, out handler);
        }
        return handler;
    }

    /// <summary>
    /// Decodes the push into the request type of its tag (null when it has none, an empty request
    /// when the body is empty) for the tag's handler; a push with no handler is dropped.
    /// </summary>
    public static void Dispatch(int tag, byte[] data, int offset)
    {
        RpcReqHandler handler = GetHandler(tag);
        if (handler != null)
        {
            handler(Protocol.Instance.Protocol.GenRequest(tag, offset < data.Length ? data : null, offset));
        }
    }
}
