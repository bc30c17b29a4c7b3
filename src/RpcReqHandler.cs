using Sproto;

/// <summary>
/// Handles a server push, decoded into the request type registered for its tag (null when the tag
/// has none).
/// </summary>
public delegate void RpcReqHandler(SprotoTypeBase rpcReq);
