/// <summary>
/// Called once a connect attempt ends: true when the socket connected, false when it failed.
/// </summary>
public delegate void SocketConnected(bool connected);
