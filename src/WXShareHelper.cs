/*
 * Exposes the IWXShareSDK operations as methods on a persistent MonoBehaviour singleton. These
 * operations cover registering an ID, sharing text or images to a session or the timeline, and
 * inviting friends. Each method returns early if no SDK object is held. Otherwise it passes its
 * arguments unchanged to the SelvavioSDKAndroid object created with the component.
 */
using static DYLogger;
using LitJson;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib;

public class WXShareHelper : ImplMonoBehaviour  {

    public static WXShareHelper _instance = null;

    /// <summary>
    /// This is a separate SelvavioSDKAndroid object from the one SelvavioSDKHelper holds; the two
    /// share no fields.
    /// </summary>
    private IWXShareSDK _sdkHelper = new SelvavioSDKAndroid();
  
    public static WXShareHelper Instance
    {
        get
        {
            if (null == _instance)
            {
                // SelvavioSDKHelper names its object "selvavioSDK" too, so the two helpers live on
                // separate GameObjects with the same name.
                GameObject goSDK = new GameObject("selvavioSDK");
                goSDK.AddComponent<DYDontDestroyOnLoad>();
                _instance = goSDK.AddComponent<WXShareHelper>();
            }
            return _instance;
        }
    }



    /// <summary>
    /// Passed on unchanged; the Android implementation of this method is empty.
    /// </summary>
    public void IosLancherGetWXParam()
    {
        if (_sdkHelper == null)
        { return; }
        _sdkHelper.IosLancherGetWXParam();
    }

    public void RegisterIDToWX(string ID)
    {
        if (_sdkHelper == null)
        { return; }
        _sdkHelper.RegisterIDToWX(ID);
    }


    public void ShareMessageToSession(string msg)
    {
        if (_sdkHelper == null)
        { return; }
        _sdkHelper.ShareMessageToSession(msg);
    }

    public void ShareMessageToTimeLine(string msg)
    {
        if (_sdkHelper == null)
        { return; }
        _sdkHelper.ShareMessageToTimeLine(msg);
    }


    public void ShareImageToSession(string tittle,string desc,string imagePath)
    {
        if (_sdkHelper == null)
        { return; }
        _sdkHelper.ShareImageToSession(tittle,desc,imagePath);
    }

    public void ShareImageToTimeline(string tittle, string desc, string imagePath)
    {
        if (_sdkHelper == null)
        { return; }
        _sdkHelper.ShareImageToTimeline(tittle, desc, imagePath);
    }

    public void InviteWXFriendFromSession(string tittle, string desc,string info)
    {
        if (_sdkHelper == null)
        { return; }
        // The Android implementation of this call is empty, so through that bridge the invite does
        // nothing.
        _sdkHelper.InviteWXFriendFromSession(tittle,desc,info);
    }


}
