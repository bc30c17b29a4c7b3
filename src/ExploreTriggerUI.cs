/// <summary>
/// 探险事件触发时使用的界面
/// </summary>
public enum ExploreTriggerUI
{
	kNone,			//不使用界面，直接发送协议
	kUseDialogTips,	//使用对话提示
	kUseOptions,	//使用选项
}
