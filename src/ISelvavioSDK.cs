/// <summary>
/// The channel SDK's account and payment calls, implemented per platform (SelvavioSDKAndroid).
/// </summary>
public interface ISelvavioSDK
{
    void Init();

    void InitSDK();

    void Login();

    void Logout();

    void Exit();

    void DoPay(int itemPrice, string itemInfo, string itemDes, string itemName);
}
