/*
 * Connects the NetCore, NetSender and NetReceiver parts into a singleton that sends RPCs and
 * receives server-pushed messages. It moves callbacks onto the main thread through Loom. Init must
 * run first: it initialises the three parts, starts a background loop that pumps NetCore, and
 * registers event 10001 to stop that loop. Init also adds a heartbeat handler and a per-frame
 * Update. While the player is logged in, Update reconnects when heartbeats stop and periodically
 * sends sync_time. OnSyncTime keeps the lowest-delay sample, from which LogicTime derives server
 * time.
 */
using Sproto;
using System;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// 通讯管理器
/// </summary>
public class NetworkManager : Manager
{
    /// <summary>
    /// Milliseconds the background loop sleeps between NetCore.Dispatch calls.
    /// </summary>
    public const int DISPATCH_SLEEP_STEP = 10;

    /// <summary>
    /// Seconds without a heartbeat before Update forces a reconnect.
    /// </summary>
    public const int RESET_CLIENT_TIMEOUT = 30;

    /// <summary>
    /// Seconds between clock-sync requests.
    /// </summary>
    public const int SYNC_TIME_STEP = 120;

    public int LogicTime
    {
        get
        {
            // All clocks here are in hundredths of a second. For example, with server time 500000
            // synced at local 1000, at 15.00 s: (1500 - 1000 + 500000) / 100 = 5005 seconds.
            return (int)((((long)(Time.realtimeSinceStartup * 100)) - _lastSyncLocalTime + _lastSyncTime) / 100);
        }
    }

    public long LogicTimeHightPes
    {
        get
        {
            return (((long)(Time.realtimeSinceStartup * 100)) - _lastSyncLocalTime + _lastSyncTime);
        }
    }

    /// <summary>
    /// Starts at 0, so ResetHeartBeat must run at login or the 30 s check fires on the first
    /// logged-in frame once the app has run that long.
    /// </summary>
    private float _lastHeartBeatTime;

    /// <summary>
    /// Server logic time of the accepted sample; a value below 1 means no sample yet, so the next
    /// response is accepted whatever its delay.
    /// </summary>
    private long _lastSyncTime;

    private long _lastSyncLocalTime;

    /// <summary>
    /// Seconds of realtime; zero or less forces a sync on the next eligible Update.
    /// </summary>
    private float _syncTimeStamp;

    private static NetworkManager _instance;

    /// <summary>
    /// Read by the background loop and cleared by the quit handler; the loop exits on its next
    /// check.
    /// </summary>
    private bool _enableNetDispatch = true;

    private NetworkManager()
    {

    }

    public static NetworkManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NetworkManager();
            }
            return _instance;
        }
    }

    #region Init

    public override IManager Init()
    {
        NetCore.Init();
        NetSender.Init();
        NetReceiver.Init();

        RegisterNetMsgLooper();

        EventDispatcher.Instance.RegistEvent(10001, OnApplicationQuit);
        AddRpcHandler<Protocol.s2c.heartbeat>(OnHeartBeat);

        Loom.Instance.RegisterUpdate(Update);

        return base.Init();
    }

    /// <summary>
    /// Clears the sync state so the next sync_time response is accepted unconditionally.
    /// </summary>
    public override void Reset()
    {
        Disconnect();

        _lastSyncTime = 0;
        _lastSyncLocalTime = 0;
        _syncTimeStamp = SYNC_TIME_STEP;

        _lastSyncDely = int.MaxValue;

        base.Reset();
    }

    #endregion

    #region ServerCallback

    public void ConnectServer(string host, int port, SocketConnected handler)
    {
        NetCore.Connect(host, port, delegate (bool connected)
        {
            // Enabled in the callback even when connected is false.
            NetCore.enabled = true;
            if (handler != null)
            {
                handler(connected);
            }
        });
    }

    public void Disconnect()
    {
        NetCore.Disconnect();
        NetCore.enabled = false;
    }

    #endregion

    #region Funcs

    public void SendRpcMsg<T>(SprotoTypeBase rpcReq, RpcRspHandler rpcRspHandler)
    {
        SendRpcMsg<T>(rpcReq, rpcRspHandler, true);
    }

    /// <summary>
    /// In main-thread mode, a linking tip keyed by the command name is shown before sending and
    /// hidden on the main thread after the handler runs. Otherwise the handler goes to NetSender
    /// unchanged, with no tip and no marshalling.
    /// </summary>
    public void SendRpcMsg<T>(SprotoTypeBase rpcReq, RpcRspHandler rpcRspHandler, bool responseInMainThread)
    {
        DYLogger.LogFormat("[SendRpcMsg] cmd={0}, arg={1}", typeof(T).Name, rpcReq != null ? rpcReq.ToString() : string.Empty);
        if (responseInMainThread)
        {
            UIManager.Instance.ShowNetwordLinkingTip(typeof(T).Name);
            NetSender.Send<T>(rpcReq, delegate (SprotoTypeBase rpcRsp)
            {
                Loom.QueueOnMainThread(() =>
                {
                    DYLogger.LogFormat("[SendRpcMsg Response] cmd={0}, arg={1}", typeof(T).Name, rpcRsp != null ? rpcRsp.ToString() : string.Empty);
                    if (rpcRspHandler != null)
                    {
                        rpcRspHandler(rpcRsp);
                    }
                    UIManager.Instance.HideNetwordLinkingTip(typeof(T).Name);
                });
            });
        }
        else
        {
            NetSender.Send<T>(rpcReq, rpcRspHandler);
        }
    }

    public void SendRpcMsg(Type t, SprotoTypeBase rpcReq, RpcRspHandler rpcRspHandler)
    {
        SendRpcMsg(t, rpcReq, rpcRspHandler, true);
    }

    public void SendRpcMsg(Type t, SprotoTypeBase rpcReq, RpcRspHandler rpcRspHandler, bool responseInMainThread)
    {
        DYLogger.LogFormat("[SendRpcMsg] cmd={0}, arg={1}", t.Name, rpcReq != null ? rpcReq.ToString() : string.Empty);
        if (responseInMainThread)
        {
            UIManager.Instance.ShowNetwordLinkingTip(t.Name);
            NetSender.Send(t, rpcReq, delegate (SprotoTypeBase rpcRsp)
            {
                Loom.QueueOnMainThread(() =>
                {
                    DYLogger.LogFormat("[SendRpcMsg Response] cmd={0}, arg={1}", t.Name, rpcRsp != null ? rpcRsp.ToString() : string.Empty);
                    if (rpcRspHandler != null)
                    {
                        rpcRspHandler(rpcRsp);
                    }
                    UIManager.Instance.HideNetwordLinkingTip(t.Name);
                });
            });
        }
        else
        {
            NetSender.Send(t, rpcReq, rpcRspHandler);
        }
    }

    /// <summary>
    /// The handler runs on the main thread; when dispatch is true, an EventDispatcher event keyed
    /// by T is raised after it with the same request.
    /// </summary>
    public int AddRpcHandler<T>(RpcReqHandler handler, bool dispatch)
    {
        return NetReceiver.AddHandler<T>(delegate (SprotoTypeBase rpcReq)
        {
            Loom.QueueOnMainThread(() =>
            {
                DYLogger.LogFormat("[RecvRpcMsg] cmd={0}, length={1}, arg={2}", typeof(T).Name, rpcReq != null ? rpcReq.GetSize() : 0, rpcReq != null ? rpcReq.ToString() : string.Empty);
                if (handler != null)
                {
                    handler(rpcReq);
                }
                if (dispatch)
                {
                    EventDispatcher.Instance.DispatchEvent<T>(null, rpcReq);
                }
            });
        });
    }

    public int AddRpcHandler(Type t, RpcReqHandler handler, bool dispatch)
    {
        return NetReceiver.AddHandler(t, delegate (SprotoTypeBase rpcReq)
        {
            Loom.QueueOnMainThread(() =>
            {
                DYLogger.LogFormat("[RecvRpcMsg] cmd={0}, length={1}, arg={2}", t.Name, rpcReq != null ? rpcReq.GetSize() : 0, rpcReq != null ? rpcReq.ToString() : string.Empty);
                if (handler != null)
                {
                    handler(rpcReq);
                }
            });
        });
    }

    /// <summary>
    /// 根据泛型获取对应处理回调监听，默认派发主城事件
    /// </summary>
    public int AddRpcHandler<T>(RpcReqHandler handler)
    {
        return AddRpcHandler<T>(handler, true);
    }

    public int AddRpcHandler(Type t, RpcReqHandler handler)
    {
        return AddRpcHandler(t, handler, true);
    }

    public void RemoveRpcHandler<T>()
    {
        NetReceiver.RemoveHandler<T>();
    }

    public bool DispatchS2CRpcEvent(int protocolTag, SprotoTypeBase protocolData)
    {
        // Calls whatever NetReceiver holds for the tag, synchronously on the calling thread; false
        // means no handler is registered.
        RpcReqHandler handler = NetReceiver.GetHandler(protocolTag);
        if (handler != null)
        {
            handler(protocolData);
            return true;
        }
        return false;
    }

    #endregion

    #region Net Msg Looper

    private void RegisterNetMsgLooper()
    {
        Loom.RunAsync(NetMsgLooper);
    }

    /// <summary>
    /// Runs on the thread started by Loom.RunAsync and pumps NetCore every 10 ms until the quit
    /// event clears the flag.
    /// </summary>
    private void NetMsgLooper()
    {
        while (_enableNetDispatch)
        {
            NetCore.Dispatch();
            Thread.Sleep(DISPATCH_SLEEP_STEP);
        }
    }

    private void SyncTime()
    {
        SprotoType.c2s.sync_time.request rpcReq = new SprotoType.c2s.sync_time.request();
        // The server echoes this stamp back, letting OnSyncTime measure the round trip.
        rpcReq.local_time = (long)(Time.realtimeSinceStartup * 100);
        SendRpcMsg<Protocol.c2s.sync_time>(rpcReq, OnSyncTime);
    }

    /// <summary>
    /// Smallest one-way delay seen so far; it starts at int.MaxValue so the first sample always
    /// wins.
    /// </summary>
    private long _lastSyncDely = int.MaxValue;

    private void OnSyncTime(SprotoTypeBase rpcReq)
    {
        SprotoType.c2s.sync_time.response rsp = rpcReq as SprotoType.c2s.sync_time.response;

        long logicTime = (long)rsp.logic_time;

        long localTime = (long)rsp.local_time;

        long newLocalTime = (long)(Time.realtimeSinceStartup * 100);

        // Half the round trip is taken as the one-way delay. For example, sent at 1000 and
        // answered at 1040 gives 20, so server time 500000 becomes 500020.
        long currentDely = (newLocalTime - localTime) / 2;

        long currentLogicTime = logicTime + currentDely;

        // A sample with a larger delay than the best so far is ignored, so the clock rests on the
        // tightest measurement.
        if (_lastSyncTime < 1 || currentDely <= _lastSyncDely)
        {
            _lastSyncDely = currentDely;

            _lastSyncTime = currentLogicTime;

            _lastSyncLocalTime = newLocalTime;

            DYLogger.LogFormat("Time synced, logic time {0}, local time {1}, current local time {2}, current time {3}", logicTime, localTime, newLocalTime, LogicTime);
        }
    }

    private void OnHeartBeat(SprotoTypeBase rpcReq)
    {
        _lastHeartBeatTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// A successful login starts the heartbeat clock again.
    /// </summary>
    public void ResetHeartBeat()
    {
        _lastHeartBeatTime = Time.realtimeSinceStartup;
    }

    private object OnApplicationQuit(string eventName, params object[] args)
    {
        _enableNetDispatch = false;
        return null;
    }

    /// <summary>
    /// Registered with Loom at Init and runs every frame; it does nothing while the player is not
    /// logged in.
    /// </summary>
    private void Update()
    {
        if (!Kernel.Instance.IsPlayerLogined)
            return;

        if ((Time.realtimeSinceStartup - _lastHeartBeatTime) > RESET_CLIENT_TIMEOUT)
        {
            DYLogger.LogError("心跳包超时, 即将主动与服务器断开连接");
            Kernel.Instance.ReConnect();

            // Zero forces a fresh clock sync as soon as the player is logged in again.
            _syncTimeStamp = 0;
        }

        // Checked again because ReConnect runs in between; no sync is sent unless the player is
        // still logged in.
        if (!Kernel.Instance.IsPlayerLogined)
            return;

        if ((Time.realtimeSinceStartup - _syncTimeStamp) > SYNC_TIME_STEP || _syncTimeStamp <= 0)
        {
            _syncTimeStamp = Time.realtimeSinceStartup;
            SyncTime();
        }
    }

    #endregion
}
