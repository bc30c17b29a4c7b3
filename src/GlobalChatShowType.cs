/// <summary>
/// 聊天界面当前显示的频道
/// </summary>
public enum GlobalChatShowType
{
	None,		//不显示
	Global,		//世界
	Union,		//公会
	Friend,		//好友
	Invite,		//邀请
}
