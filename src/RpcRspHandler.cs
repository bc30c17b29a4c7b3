using Sproto;

/// <summary>
/// Handles the reply to a request, decoded into the response type registered for the request's tag
/// (null when the tag has none).
/// </summary>
public delegate void RpcRspHandler(SprotoTypeBase rpcRsp);
