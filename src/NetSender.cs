using Sproto;
using System;
using System.Collections.Generic;

/// <summary>
/// Sends requests and hands each reply to the handler of the request with the same session.
/// </summary>
public class NetSender
{
    private static readonly object _lock = new object();

    /// <summary>
    /// Session to the request's tag and its handler, until the reply arrives.
    /// </summary>
    private static Dictionary<long, KeyValuePair<int, RpcRspHandler>> _handlers = new Dictionary<long, KeyValuePair<int, RpcRspHandler>>();

    private static long _session;

    public static void Init()
    {
        lock (_lock)
        {
            _handlers.Clear();
            _session = 0;
        }
    }

    public static void Send<T>(SprotoTypeBase rpcReq, RpcRspHandler rpcRspHandler)
    {
        Send(typeof(T), rpcReq, rpcRspHandler);
    }

    /// <summary>
    /// rpcReq null sends the tag with no body. A request that can't be written keeps no handler.
    /// </summary>
    public static void Send(Type t, SprotoTypeBase rpcReq, RpcRspHandler rpcRspHandler)
    {
        int tag = Protocol.Instance.Protocol[t];

        SprotoType.package header = new SprotoType.package();
        header.type = tag;
        lock (_lock)
        {
            header.session = ++_session;
            _handlers[header.session] = new KeyValuePair<int, RpcRspHandler>(tag, rpcRspHandler);
        }

        if (!NetCore.Send(header, rpcReq))
        {
            lock (_lock)
            {
                _handlers.Remove(header.session);
            }
        }
    }

    /// <summary>
    /// Decodes the reply into the response type of the request's tag (null when it has none, an
    /// empty response when the body is empty). A session with no request waiting is dropped.
    /// </summary>
    public static void Dispatch(long session, byte[] data, int offset)
    {
        KeyValuePair<int, RpcRspHandler> request;
        lock (_lock)
        {
            if (!_handlers.TryGetValue(session, out request))
                return;
            _handlers.Remove(session);
        }

        SprotoTypeBase rpcRsp = Protocol.Instance.Protocol.GenResponse(request.Key, offset < data.Length ? data : null, offset);
        if (request.Value != null)
        {
            request.Value(rpcRsp);
        }
    }
}
