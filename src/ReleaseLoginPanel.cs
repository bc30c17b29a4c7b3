/*
 * Release login screen. The init button starts a Facebook login through FBSdkHelper: on success,
 * the user id and token go to SDKLogin; on error or cancel, the helper logs out. SDKLogin saves
 * host, port, account and token, shows the loading indicator during LoginSystem and enters the
 * game scene when logged in with no battle in progress. LoginSDK is a separate entry through
 * SDKFacade that forwards only a non-null uid and token.
 */
using SprotoType;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class ReleaseLoginPanel : BaseUI
{
    public Button BtnInitSDK;
    public GameObject TextRemaindGO;
    public GameObject LoadingGO;

    protected override void InitUI()
    {
        base.InitUI();
    }

    protected override void InitEvent()
    {
        BtnInitSDK.onClick.AddListener(OnBtnInitSDKClick);
        base.InitEvent(); 
    }

    public void LoginSDK()
    {
       SDKFacade.Instance.Init();
       SDKFacade.Instance.Login((uid, token) => {
           if (uid != null && token != null)
           {
               Debug.Log("获取UID为" + uid);
               SDKLogin(uid, token);
           }

       });
    }

    private void SDKLogin(string id, string token)
    {
        var account = id; var acceptToken = token;
        // An empty user id falls back to the device identifier as the account.
        if (string.IsNullOrEmpty(account))
            account = SystemInfo.deviceUniqueIdentifier;
        DYLogger.Log("connect at " + Const.kServerHost + " : " + Const.kServerPort + ", accountId=" + account);

        Util.SetString("serverhost", Const.kServerHost, false);
        Util.SetString("serverport", Const.kServerPort.ToString(), false);
        Util.SetString("account", account, false);
        Util.SetString("acceptToken", acceptToken, false);
        LoadingGO.SetActive(true);
        Kernel.Instance.LoginSystem(account, acceptToken, (Sproto.SprotoTypeBase ret) => {
            var r = ret as SprotoType.c2s.system_login.response;
            // The loading indicator is hidden as soon as any response arrives, before the
            // logged-in check, so it also clears when the scene is not entered.
            LoadingGO.SetActive(false);
            if (Kernel.Instance.IsPlayerLogined && r.in_battle == false) //进入主界面，分情况： 1.服务器没有战斗 2.服务器有战斗，但是战斗界面是主界面，服务器有战斗通知
            {
                Kernel.Instance.EnterGameScene(false);
            }
        });
    }

    void OnBtnInitSDKClick()
    {
        OnFBLogin();
    }

    void OnFBLogin()
    {
        FBSdkHelper.Ins.FBLogin((Facebook.Unity.AccessToken token) => {
            DYLogger.Log(string.Format("FB Login uid is:{0}", token.UserId));
            SDKLogin(token.UserId, token.TokenString);
        },
        (bool isCanel, string errInfo) => {
            // The cancel flag and error text are not used here.
            FBSdkHelper.Ins.FBLogout();
        });
    }
}
