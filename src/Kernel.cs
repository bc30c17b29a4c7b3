/*
 * Boots the client and owns its network session. Init loads resources first, then configs, the
 * manager list, the system_error handler and the global canvas, and is guarded against repeats.
 * LoginSystem optionally fetches the game server address over HTTP, then DoLoginSystem connects,
 * sends system_login and caches the account and token. ReConnect reuses those cached credentials
 * for up to MaxAutoReconnectTimes attempts spaced AutoReconnectTimeGap seconds apart, then falls
 * back to RestartClient, which resets every manager and returns to LoginScene. The login flags and
 * attempt counter are shared by these paths and decide whether a reconnect may start.
 */
using UnityEngine;
using System;
using System.Net;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;

public class Kernel
{
    public enum GameFrameRate
    {
        k30 = 30,
        k45 = 45,
        k60 = 60
    }

    /// <summary>
    /// Three login attempts, each failure retried after five seconds, before RestartClient takes
    /// over.
    /// </summary>
    public const int MaxAutoReconnectTimes = 3;
    public const float AutoReconnectTimeGap = 5f;

    // 单例引用
    private static Kernel _instance;
    public static Kernel Instance {
        get {
            if (_instance == null) {
                _instance = new Kernel();
            }
            return _instance;
        }
    }

    private Kernel()
    {
    }

    /// <summary>
    /// Filled by InitGameManagers; ResetManagers walks it in order.
    /// </summary>
    private IManager[] _gameManagers;

    private bool _isInited;
    public bool IsInited {
        get {
            return _isInited;
        }
    }

    /// <summary>
    /// Server-driven time once logged in; before that, the device's Unix timestamp from Util.
    /// </summary>
    public int LogicTime {
        get {
            if (IsPlayerLogined) {
                return NetworkManager.Instance.LogicTime;
            }
            else {
                return Util.GetLoclUnixTimeStamp();
            }
        }
    }


    private bool _isPlayerLogined;
    public bool IsPlayerLogined {
        get {
            return _isPlayerLogined;
        }
    }

    private bool _isReconnectBattle;
    public bool IsReconnectBattle {
        get {
            return _isReconnectBattle;
        }
    }


    public GameFrameRate CurFrameRateMode { get; private set; }

    /// <summary>
    /// Credentials from the last successful connect in DoLoginSystem, reused by ReConnect.
    /// </summary>
    private string _cachedAccountID;
    private string _cachedToken;


    public void Init(System.Action initCallback)
    {
        // _isInited turns true only inside the ResourceManager callback, so this guard stops
        // repeats only after resource init has finished.
        if (_isInited) {
            return;
        }
        InitDYLogger();
        ResourceManager.Instance.Init(() => {
            Const.Init();
            Payment.Init();
            InitGameConfig();
            InitGameManagers();
            InitEvent();
            // The dialogs shown before login need the "common" bundle and the GlobalCanvas.
            Loom.Instance.StartCoroutine(ResourceManager.Instance.LoadInitialResource(UIManager.Instance.InitGlobalCanvas));
            Util.SetTimeScale(1f);
            _isInited = true;
            if (initCallback != null) {
                initCallback();
            }
        });
    }

    private void InitDYLogger()
    {
        DYLogger.Instance.Init(Util.GetPlatformString());
        DYLogger.UnLog2FileType = new LogType[] { LogType.Log, LogType.Warning };

        // OnLoadSceneHandle, which writes the buffered log to file, listens on event id 10002.
        EventDispatcher.Instance.RegistEvent(10002, OnLoadSceneHandle);
    }

    private void InitGameConfig()
    {
        // Applies the frame rate saved from the last session, 30 when nothing was saved.
        SetGameFramRate();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Input.multiTouchEnabled = false;

        SigNewPlaConfig.Ins.Init();
        SigMLegueConfig.Ins.Init();
        SigMMissionConfig.Ins.Init();
        AchiConfig.Ins.Init();
        AchiLvRewardConfig.Ins.Init();

        Util.Init();
    }

    private void InitGameManagers()
    {
        // Each entry is the value returned by that manager's Init(), except ResourceManager, which
        // Init already initialised before this runs; this order is also the order ResetManagers
        // resets them in.
        _gameManagers = new IManager[]
        {
            ResourceManager.Instance,
            NetworkManager.Instance.Init(),
            SceneManager.Instance.Init(),
            UIManager.Instance.Init(),
            AssetManager.Instance.Init(),
            LanguageManager.Instance.Init(),
            GameMsgManager.Instance.Init(), 
            AudioManager.Instance.Init(), 
            InfoManager.Instance.Init(),
            TimerManager.Instance.Init(), 
            BattleManager.Instance.Init(),
            Singleton<SiginResetManager>.Instance.Init(),
            RelationManager.Instance.Init(), 
            MailManager.Instance.Init(),
            ItemManager.Instance.Init(),    
            ExploreManager.Instance.Init(),
            PockmonManager.Ins.Init(),
            SingModeManager.Ins.Init(),
            TimeChestManager.Ins.Init(),
            RankingManager.Instance.Init(),
            MallManager.Instance.Init(),
            ActivityManager.Instance.Init(),
            TaskManager.Instance.Init(),
            AchiManager.Ins.Init(),
            GuideManager.Instance.Init(),
            BattleRecordMgr.Instance.Init(),
            SignInManager.Instance.Init(),
        };
    }

    private void InitEvent()
    {
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.system_error>(OnSystemErrorHandler);
    }

    public void LoginSystem(string accountId, string token, RpcRspHandler loginCallback, bool ignoreServerAddressUpdate = false)
    {
        // ReConnect passes true, so retries skip the HTTP lookup and reuse Const.kServerHost and
        // kServerPort from the last successful update.
        if (ignoreServerAddressUpdate) {
            DoLoginSystem(Const.kServerHost, Const.kServerPort, accountId, token, loginCallback);
        }
        else {
            // A server picked in ServerSltHelper replaces the balancer URL before the lookup.
            if (ServerSltHelper.Ins.CurSltSerInfo != null) {
                Const.kAgentBalancerServerUrl = ServerSltHelper.Ins.CurSltSerInfo.Address;
            }
            
            //更新IP地址
            UpdateServerAddress((updateRet, serverHost, serverPort) => {
                if (updateRet) {
                    Const.kServerHost = serverHost;
                    Const.kServerPort = serverPort;
                    DoLoginSystem(serverHost, serverPort, accountId, token, loginCallback);
                }
                else {
                    // A failed lookup schedules ReConnect after AutoReconnectTimeGap;
                    // _isReconnecting is cleared first so its guard passes, but ReConnect still
                    // returns at once unless an earlier login set _isReconnectAvailable, and
                    // loginCallback is never called on this path.
                    Loom.QueueOnMainThreadWithDely(() => {
                        _isReconnecting = false;
                        ReConnect();
                    }, AutoReconnectTimeGap);
                }
            });
        }
    }

    private void DoLoginSystem(string serverHost, int serverPort, string accountId, string token, RpcRspHandler loginCallback)
    {
        DYLogger.Log("DoLoginSystem at " + serverHost + " : " + serverPort + ", accountId=" + accountId);
        NetworkManager.Instance.ConnectServer(serverHost, serverPort,
            (connected) => {
                if (connected) {
                    DYLogger.Log("connect succeed");
                    var req = new SprotoType.c2s.system_login.request();
                    req.uid = token;
                    req.version = "1.0.0";
                    req.channel = Const.kChannelName;
                    req.platform = Util.GetPlatformString();
                    req.device_identify = SystemInfo.deviceUniqueIdentifier;
                    req.account_id = accountId;
    
                    NetworkManager.Instance.SendRpcMsg<Protocol.c2s.system_login>(req, (ret) => {
                        var rsp = ret as SprotoType.c2s.system_login.response;
                        DYLogger.Log("login response, ret=" + rsp.result);
                        // Result code 100 is treated as success; a success re-arms auto-reconnect
                        // and clears the attempt counter, so a later disconnect gets a fresh set
                        // of attempts.
                        _isPlayerLogined = (rsp.result == 100L);
                        _isReconnectBattle = rsp.in_battle;
                        if (_isPlayerLogined) {
                            _isReconnectAvailable = true;
                            _isReconnecting = false;
                            _autoReconnectTimes = 0;
                            NetworkManager.Instance.ResetHeartBeat();
                        }
                        if (loginCallback != null) {
                            loginCallback(rsp);
                        }
                    });

                    // Credentials are cached and event_loginSys is dispatched right after the
                    // request is sent, before the login response arrives and whatever its result.
                    _cachedAccountID = accountId;
                    _cachedToken = token;

                    EventDispatcher.Instance.DispatchEvent("event_loginSys");
                }
                else {
                    DYLogger.LogError("ConnectServer Fail at " + Const.kServerHost + ":" + Const.kServerPort);
                    if (loginCallback != null) {
                        // A null response tells the caller the socket never connected; ReConnect
                        // treats it as a failed attempt.
                        loginCallback(null);
                    }
                }
            }
        );
    }

    /// <summary>
    /// Shows LoadingScene. Once the initial resources are loaded, it either rejoins the battle,
    /// resumes the adventure in progress or loads MainScene.
    /// </summary>
    public void EnterGameScene(bool inBattle)
    {
        SceneManager.Instance.LoadScene("LoadingScene");
        Loom.Instance.StartCoroutine(ResourceManager.Instance.LoadInitialResource(() => {
            UIManager.Instance.InitGlobalCanvas();
            GenericResourceManager.Init();
            Debug.Log("login enter battle" + inBattle);
            if (inBattle) {
                BattleManager.Instance.EnterBattleScene();
            }
            else if (Singleton<ExploreModel>.Instance.IsReconnected) {
                // The map's PvP match is confirmed on the ranked screens, which the main scene makes.
                UIManager.Instance.GlobalCanvas.InitRankingWaitingPanel();
                UIManager.Instance.GlobalCanvas.InitRankingSuccessPanel();
                ExploreManager.Instance.AdventureReGameHandle();
            }
            else {
                SceneManager.Instance.LoadSceneAsync("MainScene");
            }
        }));
    }

    public void ResetReconnectBattle()
    {
        // Clears the in_battle flag taken from the last login response.
        _isReconnectBattle = false;
    }

    #region 自动重连
    private int _autoReconnectTimes;
    private bool _isReconnecting;
    public bool IsReconnecting {
        get {
            return _isReconnecting;
        }
    }
    private bool _isReconnectAvailable;
    public bool IsReconnectAvailable {
        get {
            return _isReconnectAvailable;
        }
    }

    //重连接口
    public void ReConnect()
    {
        // Only one reconnect chain runs at a time, and none runs before the first successful login
        // or after RestartClient.
        if (_isReconnecting) {
            return;
        }

        if (!_isReconnectAvailable) {
            return;
        }

        DYLogger.Log("reconnect client begin");
        _isReconnecting = true; //连接中

        if (_autoReconnectTimes < MaxAutoReconnectTimes) {
            // Managers are reset only on the first attempt of a chain, which also clears
            // _isPlayerLogined.
            if (_autoReconnectTimes == 0) {
                Reset();
            }
            UIManager.Instance.ShowNetwordLinkingTip("AutoReconnect");
            LoginSystem(_cachedAccountID, _cachedToken, (Sproto.SprotoTypeBase ret) => {
                var content = ret as SprotoType.c2s.system_login.response;
                // Failure retry: after AutoReconnectTimeGap seconds the flag is cleared and
                // ReConnect runs again, so with a limit of 3 the counter goes 0, 1, 2, 3 across
                // three attempts and the fourth call takes the restart branch.
                if (content == null || !Instance.IsPlayerLogined) {
                    Loom.QueueOnMainThreadWithDely(() => {
                        _isReconnecting = false;
                        ReConnect();
                    }, AutoReconnectTimeGap);
                }
                else {
                    if (!content.in_battle) {
                        SceneManager.Instance.LoadSceneAsync("MainScene");
                    }
                    else {
                        DYLogger.Log("restart client and auto reconnect succeed, but no need to load main scene");
                    }
                    UIManager.Instance.HideNetwordLinkingTip("AutoReconnect");
                }
            }, true);
            // Counted when the attempt starts, not when its response arrives.
            _autoReconnectTimes++;
        }
        else {
            UIManager.Instance.HideNetwordLinkingTip("AutoReconnect");
            RestartClient();
            UIManager.Instance.ShowDialogTips("common", "client_reconnect_fail_tip");
        }
    }

    //重连失败//此处是做自动重连失败
    public void RestartClient()
    {
        // Disables ReConnect until the next successful login, resets every manager and clears the
        // login flag.
        _isReconnectAvailable = false;
        Reset();
        SceneManager.Instance.LoadSceneAsync("LoginScene");
        EventDispatcher.Instance.DispatchEvent("event_restartClient");
    }
    #endregion

    #region 设置游戏帧率
    public void SetGameFramRate()
    {
        // The saved value is keyed by the enum's type name and cast straight to GameFrameRate, so
        // the overload applies whatever integer was stored.
        GameFrameRate rate = (GameFrameRate)Util.GetInt(typeof(GameFrameRate).Name, (int)GameFrameRate.k30, false);
        SetGameFramRate(rate);
    }

    public void SetGameFramRate(GameFrameRate frameRate)
    {
        Application.targetFrameRate = (int)frameRate;
        Debug.Log("targetFrameRate" + Application.targetFrameRate);
        // Saving here lets the parameterless overload read the same choice back on the next
        // launch.
        Util.SetInt(typeof(GameFrameRate).Name, Application.targetFrameRate, false);
        CurFrameRateMode = frameRate;
    }
    #endregion


    #region 获得服务器IP地址
    /// <summary>
    /// Parses the address-service JSON into host and port. Empty text shows the maintenance dialog
    /// and returns false, as does err -2; err -1 shows the upgrade dialog but still returns true,
    /// as do other err values, and any err leaves host and port untouched.
    /// </summary>
    private static bool ParseServerUrl(string rawText, ref string gameServerHost, ref int gameServerPort)
    {
        bool availableRes = true;
        try {
            if (string.IsNullOrEmpty(rawText)) {
                UIManager.Instance.ShowDialogTips("common", "login_lock_hint_server_maintaining");
                availableRes = false;
                return availableRes;
            }

            JsonData info = JsonMapper.ToObject(rawText);
    
            string platformStr = Util.GetPlatformString();
            if (info.Keys.Contains("err")) {
                switch ((int)info["err"]) {
                    case -1: //需要更新客户端.
                        string uploadUrlStr = null;
                        JsonData upLoadData = null;
                        if(info.Keys.Contains("client_upgrade_url")){
                            upLoadData = info["client_upgrade_url"];
                        }
                        if(upLoadData != null && upLoadData.Keys.Contains(platformStr))
                        {
                            // uploadUrlStr stays null when the JSON has no upgrade entry for this
                            // platform.
                            uploadUrlStr =(string)upLoadData[platformStr];
                        }
                        UIManager.Instance.ShowDialogConfirmable(uploadUrlStr);
                        break;
                    case -2: //服务器拥挤,请等待
                        UIManager.Instance.ShowDialogTips("common", "client_reconnect_fail_tip");
                        availableRes = false;
                        break;
                }
                DYLogger.LogError("ParseServerUrl get err=" + rawText);
                return availableRes;
            }

            string address = string.Empty;
            // A platform-specific entry takes priority over the default entry.
            if (info.Keys.Contains(platformStr)) {
                address = info[platformStr].ToString();
            }
            else {
                address = info["default"].ToString();
            }
            // Split at the first colon: "gs:8001" gives host "gs" and port 8001; with no colon
            // only the host changes and the port keeps the value passed in.
            int pos = address.IndexOf(':');
            if (pos >= 0) {
                gameServerHost = address.Substring(0, pos);
                gameServerPort = int.Parse(address.Substring(pos + 1));
            }
            else {
                gameServerHost = address;
            }
        } catch (Exception e) {
            // A parse failure is only logged; the method then returns availableRes, normally still
            // true, with host and port as far as they were set.
            DYLogger.LogException(e);
        }
        return availableRes;
    }



    private void UpdateServerAddress(Action<bool, string, int> onResponse)
    {
        // Starts from the current Const host and port, so a response that sets nothing keeps the
        // previous server.
        Loom.Instance.StartCoroutine(LoadServerAddressReq(Const.UpdateServerAddressReqUrl, (serverInfo) => {
            Debug.LogError("get serverInfo =" + serverInfo + "\n" + Const.UpdateServerAddressReqUrl);
            var serverHost = Const.kServerHost;
            var serverPort = Const.kServerPort;
            var result = ParseServerUrl(serverInfo, ref serverHost, ref serverPort);
            if (onResponse != null) {
                onResponse(result, serverHost, serverPort);
            }
        }));
    }

    private IEnumerator LoadServerAddressReq(string fullUrl, Action<string> loadDone)
    {
        // The HTTP request runs synchronously before the coroutine's first yield. On any
        // WebException info stays empty, which ParseServerUrl turns into the maintenance dialog
        // and a false result.
        var info = string.Empty;
        try {
            var response = Util.CreateGetHttpResponse(fullUrl);
            var responseStream = response.GetResponseStream();
            var sr = new StreamReader(responseStream);
            string respStr = sr.ReadToEnd();
            info = respStr;
        } catch (WebException e) {
            if (e.Status == WebExceptionStatus.Timeout) { //这里是请求无响应，说明更换ip
                info = string.Empty;
            }
            DYLogger.LogError(e);
        }

        if (loadDone != null) {
            loadDone(info);
        }
        yield return null;
    }
    #endregion


    private void ResetManagers()
    {
        for (int i = 0, length = _gameManagers.Length; i < length; i++) {
            _gameManagers[i].Reset();
        }
    }

    /// <summary>
    /// Needs InitGameManagers to have filled _gameManagers first.
    /// </summary>
    private void Reset()
    {
        ResetManagers();
        _isPlayerLogined = false;
    }

    private object OnLoadSceneHandle(string eventName, params object[] args)
    {
        DYLogger.Instance.SaveLog2File();
        return null;
    }

    private void OnSystemErrorHandler(Sproto.SprotoTypeBase args)
    {
        var req = args as SprotoType.s2c.system_error.request;
        long errorCode = req.error_code;
        // Only codes -1 to -10 are handled; -3, -4, -5, -7 and anything outside that range are
        // ignored.
        if (errorCode >= -10L && errorCode <= -1L) {
            switch (errorCode) {
                case -1L:
                    UIManager.Instance.ShowDialogTips("common", "error_desc_1");
                    // Code -1 keeps the current scene, but after 10 seconds moves to MainScene if
                    // the player is still in BattleScene3D.
                    Loom.QueueOnMainThreadWithDely(() => {
                        if (SceneManager.Instance.CurrentScene == "BattleScene3D") { 
                            SceneManager.Instance.LoadSceneAsync("MainScene");
                        }
                    }, 10f);
                    break;
                case -2L:
                    // The remaining handled codes restart to LoginScene and then show a tip for
                    // that code.
                    RestartClient();
                    UIManager.Instance.ShowDialogTips("common", "error_desc_2");
                    break;
                case -6L:
                    RestartClient();
                    UIManager.Instance.ShowDialogTips("common", "error_desc_3");
                    break;
                case -8L:
                    RestartClient();
                    UIManager.Instance.ShowDialogTips("common", "error_desc_4");
                    break;
                case -9L:
                    RestartClient();
                    UIManager.Instance.ShowDialogTips("common", "error_desc_5");
                    break;
                case -10L:
                    RestartClient();
                    UIManager.Instance.ShowDialogTips("common", "error_desc_6");
                    break;
            }
        }
    }
}
