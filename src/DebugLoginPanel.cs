/*
 * Debug login screen. When the UI initializes, it fills the host, port and account fields from
 * saved strings, falling back to the Const defaults. The preset buttons overwrite the host field.
 * Login writes the chosen values into Const and saved storage, then calls
 * Kernel.Instance.LoginSystem. The Facebook button, when assigned, gets a user id and token from
 * FBSdkHelper and runs the same save-and-login sequence with that token. Either path enters the
 * game scene only when the response arrives, the player is marked logged in and the response
 * reports no battle in progress.
 */
using SprotoType;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

/// <summary>
/// 调试登录界面
/// </summary>
public class DebugLoginPanel : BaseUI
{
    public InputField TextHost;
    public InputField TextPort;
    public InputField TextAccount;
    public Button BtnLogin;
    public Button BtnDefaultIP0;
    public Button BtnDefaultIP1;
    public Button BtnFBLogin;

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnLogin.onClick.AddListener(OnBtnLogin);
        BtnDefaultIP0.onClick.AddListener(() => {
            TextHost.text = "203.0.113.10";
        });
        BtnDefaultIP1.onClick.AddListener(() => {
            TextHost.text = "192.168.1.101";
        });
        // BtnFBLogin may be left unassigned, so its listener is added only when the button exists.
        if (BtnFBLogin != null)
        {
            BtnFBLogin.onClick.AddListener(OnFBLogin);
        }
    }

    protected override void InitUI()
    {
        base.InitUI();
        // These read the same keys that OnBtnLogin and FBLogin write, so the last submitted host,
        // port and account reappear on the next init.
        TextHost.text = Util.GetString("serverhost", Const.kServerHost, false);
        TextPort.text = Util.GetString("serverport", Const.kServerPort.ToString(), false);
        TextAccount.text = Util.GetString("account", string.Empty, false);
    }

    /// <summary>
    /// 登录服务器
    /// </summary>
    void OnBtnLogin()
    {
        var host = TextHost.text;
        var port = TextPort.text;
        var account = TextAccount.text;

        // An empty field keeps the current Const value, and that value is what gets saved below.
        if (!string.IsNullOrEmpty(host))
        {
            Const.kServerHost = host;
        }

        if (!string.IsNullOrEmpty(port))
        {
            // int.Parse throws on non-numeric text, in which case nothing after it runs and no
            // login request is sent.
            Const.kServerPort = int.Parse(port);
        }

        if (string.IsNullOrEmpty(account))
        {
            // With no account typed, the device identifier becomes the account and is also what
            // gets saved under "account".
            account = SystemInfo.deviceUniqueIdentifier;
        }

        Util.SetString("serverhost", Const.kServerHost, false);
        Util.SetString("serverport", Const.kServerPort.ToString(), false);
        Util.SetString("account", account, false);
        // The debug path logs in with an empty token. The callback casts the response to
        // system_login.response and checks in_battle before entering the scene.
        Kernel.Instance.LoginSystem(account, string.Empty, (Sproto.SprotoTypeBase ret) => {
            var r = ret as SprotoType.c2s.system_login.response;
            if (Kernel.Instance.IsPlayerLogined && r.in_battle == false) //进入主界面，分情况： 1.服务器没有战斗 2.服务器有战斗，但是战斗界面是主界面，服务器有战斗通知
            {
                Kernel.Instance.EnterGameScene(false);
            }
        });   
    }

    void OnFBLogin()
    {
        FBSdkHelper.Ins.FBLogin((Facebook.Unity.AccessToken token) => {
            DYLogger.Log(string.Format("FB Login uid is:{0}",token.UserId));
            FBLogin(token.UserId , token.TokenString);
        } ,
        (bool isCanel, string errInfo) =>{

        });
    }

    void FBLogin(string id, string token)
    {

        var account = id;
        var acceptToken =token;
        // An empty Facebook user id falls back to the device identifier, as in the debug path.
        if (string.IsNullOrEmpty(account))
        {
            account = SystemInfo.deviceUniqueIdentifier;
        }

        DYLogger.Log("connect at " + Const.kServerHost + " : " + Const.kServerPort + ", accountId=" + account);

        Util.SetString("serverhost", Const.kServerHost, false);
        Util.SetString("serverport", Const.kServerPort.ToString(), false);
        Util.SetString("account", account, false);
        // Unlike the debug path, the Facebook token is also saved under "acceptToken" and passed
        // to LoginSystem.
        Util.SetString("acceptToken", acceptToken, false);
        Kernel.Instance.LoginSystem(account, acceptToken, (Sproto.SprotoTypeBase ret) => {
            var r = ret as SprotoType.c2s.system_login.response;
            if (Kernel.Instance.IsPlayerLogined && r.in_battle == false) //进入主界面，分情况： 1.服务器没有战斗 2.服务器有战斗，但是战斗界面是主界面，服务器有战斗通知
            {
                Kernel.Instance.EnterGameScene(false);
            }
        });
    }
}
