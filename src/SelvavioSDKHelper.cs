/*
 * Holds SDK callbacks between a request and its reply. Login, Logout, Exit and DoPay store the
 * caller's delegate in a field, then ask the platform SDK to act. The reply arrives later as a
 * string passed to one of the ondayuSDK methods. That method parses the string, invokes the stored
 * delegate once and clears the field, so a later reply finds nothing to call. Instance attaches
 * the helper to a new GameObject that is kept across scene loads.
 */
using static DYLogger;
using LitJson;
using System;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib;

public class SelvavioSDKHelper : ImplMonoBehaviour  {

    public static SelvavioSDKHelper _instance = null;

    private Action<string, string> _loginCallback;
    private Action<CallbackStatus> _logoutCallback;
    private Action<CallbackStatus> _dopayCallback;
    /// <summary>
    /// The field initializer always creates the Android bridge, whatever the platform.
    /// </summary>
    private ISelvavioSDK _sdkHelper = new SelvavioSDKAndroid();

    /// <summary>
    /// Wraps a JSON string; the constructor throws if the text is not valid JSON.
    /// </summary>
    public class UserInfoData
    {
        private JsonData _data;
        public UserInfoData(string data)
        {
            _data = JsonMapper.ToObject(data);
        }

        public string Token { get { return GetKeyValueString("token"); } }
        public string UID { get { return GetKeyValueString("uid"); } }

        public override string ToString()
        {
            return string.Format("token={0}, uid={1}", Token, UID);
        }

        private string GetKeyValueString(string key)
        {
            // A missing key gives an empty string instead of throwing, so ToString on {"uid":"7"}
            // gives "token=, uid=7".
            return _data.Keys.Contains(key) ? _data[key].ToString() : string.Empty;
        }
    }

    public static SelvavioSDKHelper Instance
    {
        get
        {
            if (null == _instance)
            {
                GameObject goSDK = new GameObject("selvavioSDK");
                goSDK.AddComponent<DYDontDestroyOnLoad>();
                _instance = goSDK.AddComponent<SelvavioSDKHelper>();
            }
            return _instance;
        }
    }

    public void Init()
    {
        if (_sdkHelper == null)
        { return; }
        _sdkHelper.Init();
    }

    public void InitSDK()
    {
        if (_sdkHelper == null)
        { return; }
        _sdkHelper.InitSDK();
    }

    public void Login(Action<string, string> callback)
    {
        if (_sdkHelper == null)
        { return; }
        // A second Login before the reply replaces this delegate, so only the latest caller is
        // answered.
        _loginCallback = callback;
        _sdkHelper.Login();
    }


    public void Logout(Action<CallbackStatus> callback)
    { if (_sdkHelper == null) { return; } _logoutCallback = callback; _sdkHelper.Logout(); }

    /// <summary>
    /// Exit shares _logoutCallback with Logout, so an Exit issued while a logout is pending
    /// replaces that logout's delegate.
    /// </summary>
    public void Exit(Action<CallbackStatus> callback)
    { if (_sdkHelper == null) { return; } _logoutCallback = callback; _sdkHelper.Exit(); }

    public UserInfoData GetUserInfo()
    {
        UserInfoData curInfo = null;
        return curInfo;
    }

    public void DoPay(int itemPrice, string itemInfo, string itemDes, string itemName,Action<CallbackStatus> callback)
    {
        if (_sdkHelper == null)
        { return ; }
        _dopayCallback = callback;
        _sdkHelper.DoPay(itemPrice,itemInfo,itemDes,itemName);
    }

    #region callback

    public void ondayuSDKLogin(string data)
    {
        if (_loginCallback != null)
        {
            try
            {
                JsonData infoData = JsonMapper.ToObject(data);

                // A reply without uid or token throws here. The catch then logs the error, the
                // delegate is not called, and it is still cleared below.
                string uid = infoData["uid"].ToString();
                string token = infoData["token"].ToString();
                Debug.Log("uid is :" + uid);
                // The argument order is uid first, token second.
                _loginCallback(uid, token);
            }catch(Exception e)
            {
                Debug.Log("login faile!"+e.ToString());
            }
            _loginCallback = null;
        }
    }

    public void ondayuSDKLogout(string data)
    {
        if (_logoutCallback != null)
        {
            CallbackStatus status = CallbackStatus.kFail;
            try
            {
                // Expects a CallbackStatus member name: for example, "kFail" gives
                // CallbackStatus.kFail. If Enum.Parse rejects the text, status stays kFail and the
                // delegate is still called with it.
                status = (CallbackStatus)Enum.Parse(typeof(CallbackStatus), data);
            }
            catch (Exception ex)
            {
                DYLogger.Log("onLogin result = " + status.ToString());
                DYLogger.Log(ex.Message);
            }
            _logoutCallback(status);
            _logoutCallback = null;
        }
    }



    public void ondayuSDKPay(string data)
    {
        if (_dopayCallback != null)
        {
            CallbackStatus status = CallbackStatus.kFail;
            try
            {
                // Parses the same way as the logout reply: text that Enum.Parse rejects is
                // reported as kFail.
                status = (CallbackStatus)Enum.Parse(typeof(CallbackStatus), data);
            }
            catch (Exception ex)
            {
                DYLogger.Log("onLogin result = " + status.ToString() + ex.Message);
            }
            _dopayCallback(status);
            _dopayCallback = null;
        }

    }


    public void ondayuSDKInitSuccess(string data)
    {


    }
    #endregion //用于登入登出的回调函数

}
