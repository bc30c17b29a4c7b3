/// <summary>
/// The WeChat share calls of the channel SDK, implemented per platform (SelvavioSDKAndroid).
/// </summary>
public interface IWXShareSDK
{
    void IosLancherGetWXParam();

    void RegisterIDToWX(string ID);

    void ShareMessageToSession(string msg);

    void ShareMessageToTimeLine(string msg);

    void ShareImageToSession(string tittle, string desc, string imagePath);

    void ShareImageToTimeline(string tittle, string desc, string imagePath);

    void InviteWXFriendFromSession(string tittle, string desc, string info);
}
