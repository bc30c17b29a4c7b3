/*
 * Bridges the C# SDK and share interfaces to static methods of a Java class through Unity's
 * AndroidJavaClass. Init must run first to create the class handle. Every other method returns
 * silently while that handle is null; otherwise it calls one static Java method by name. None of
 * these calls returns a value to C#.
 */
using static DYLogger;
using LitJson;
using UnityEngine;

//具体实现下面这些接口
public class SelvavioSDKAndroid : ISelvavioSDK, IWXShareSDK
{
    AndroidJavaClass _sdkAndroidClass;

    /// <summary>
    /// qudaoID, qudaoName, gameID, gameName and gameAppID are passed to the Java InitSDK in that
    /// order, so changing the order in the call below shifts the arguments.
    /// </summary>
    private string qudaoID = "1";
    private string qudaoName = "dayugame";
    private string gameID = "13";
    private string gameName = "临阵决";
    private string gameAppID = "YOUR_GAME_APP_ID";
    public void Init()
    {
        _sdkAndroidClass = new AndroidJavaClass("com.util.sdks.selvavioSDK");//如果要调用Android     .   程序调用JAR包,需要现有创建一个类对象
        if (_sdkAndroidClass == null)
        {
            DYLogger.LogError("create lorvotix sdk class fail");
        }
    }

    public void InitSDK()
    {
        if (_sdkAndroidClass == null) { return; }
        // Sends five string arguments. The Java static method is looked up by name and argument
        // types, so its signature must match these.
        _sdkAndroidClass.CallStatic("InitSDK", qudaoID, qudaoName, gameID, gameName, gameAppID);
    }


    public void Login()
    {
        if (_sdkAndroidClass == null) { return; }
        _sdkAndroidClass.CallStatic("Login");
    }


    public void Logout()
    {
        if (_sdkAndroidClass == null) { return; }
        _sdkAndroidClass.CallStatic("LogOut");
    }

    public void Exit()
    {
        if (_sdkAndroidClass == null) { return; }
        _sdkAndroidClass.CallStatic("Exit");
    }

    public void DoPay(int itemPrice, string itemInfo, string itemDes, string itemName)
    {
        if (_sdkAndroidClass == null)
        { return; }
        _sdkAndroidClass.CallStatic("Pay", itemPrice, itemInfo, itemDes, itemName);
    }

    public void IosLancherGetWXParam()
    {
        //ios only
    }

    public void RegisterIDToWX(string ID)
    {
        if (_sdkAndroidClass == null)
        { return; }
        _sdkAndroidClass.CallStatic("RegistID", ID);
    }

    public void ShareMessageToSession(string msg)
    {
        if (_sdkAndroidClass == null)
        { return; }
        // Text sharing to a session and to the timeline both call ShardMessageToSession. The
        // trailing boolean tells the Java side which target to use: true here, false in
        // ShareMessageToTimeLine.
        _sdkAndroidClass.CallStatic("ShardMessageToSession",msg, true);
    }

    public void ShareMessageToTimeLine(string msg)
    {
        if (_sdkAndroidClass == null)
        { return; }
        _sdkAndroidClass.CallStatic("ShardMessageToSession", msg, false);
    }


    public void ShareImageToSession(string tittle, string desc, string imagePath)
    {
        if (_sdkAndroidClass == null)
        { return; }
        // Only the image path and the target flag reach Java; the flag is true here and false in
        // ShareImageToTimeline.
        _sdkAndroidClass.CallStatic("SharePicToFriend", imagePath,true);
    }

    public void ShareImageToTimeline(string tittle, string desc, string imagePath)
    {
        if (_sdkAndroidClass == null)
        { return; }
        _sdkAndroidClass.CallStatic("SharePicToFriend", imagePath, false);
    }

    public void InviteWXFriendFromSession(string tittle, string desc,string info)
    {
    }
}
