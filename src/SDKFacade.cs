/*
 * Gives the rest of the game one place to start the platform SDK, log in, log out and pay, by
 * passing these calls on to SelvavioSDKHelper. Instance is created lazily.
 * SelvavioSDKHelper.Instance creates its own persistent GameObject the first time any of these
 * methods runs.
 */
using System;
using UnityEngine;
using static DYLogger;
using Facebook.Unity;

/// <summary>
/// SDK的唯一接口入口
/// </summary>
public class SDKFacade
{
    static SDKFacade _instance;
    private bool _isInited = false;

    public SDKFacade(){

    }

    /// <summary>
    /// Created on first use; every call is forwarded to SelvavioSDKHelper.Instance.
    /// </summary>
    public static SDKFacade Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SDKFacade();
            }
            return _instance;
        }
    }

    public bool IsInited
    {
        get
        {
            return _isInited;
        }
    }

    public void Init()
    {
        // Order matters: Init creates the Android Java class handle, and InitSDK returns without
        // doing anything while that handle is null. Swapping these two calls would skip SDK setup.
        SelvavioSDKHelper.Instance.Init();
        SelvavioSDKHelper.Instance.InitSDK();
    }

    /// <summary>
    /// 接口函数，具体见不同平台实现
    /// </summary>
    /// <param name="loginCallback"></param>
    public void Login(Action<string,string> loginCallback)
    {
        // The helper stores the callback and invokes it later with uid first, then token, once the
        // SDK replies.
        SelvavioSDKHelper.Instance.Login(loginCallback);
    }

    public void Logout(Action<CallbackStatus> logoutCallback)
    {
        SelvavioSDKHelper.Instance.Logout(logoutCallback);
    }

    public PaymentChannelType GetCurPaymentChannel()
    {
        PaymentChannelType result = PaymentChannelType.none;
        return result;
    }

    public void DoPay(int itemPrice, string itemInfo, string itemDes, string itemName, Action<CallbackStatus> payCallback)
    {
        SelvavioSDKHelper.Instance.DoPay(itemPrice, itemInfo, itemDes, itemName, payCallback);
        if (payCallback != null)
        { payCallback(CallbackStatus.kFail); }
    }

    /// <summary>
    /// 切换横竖屏
    /// </summary>
    /// <param name="landscape"></param>
    public void SetScreenLandScpe(bool landscape)
    {
    }

    private void OnApplicationPause(bool isPause)
    {
    }

}
