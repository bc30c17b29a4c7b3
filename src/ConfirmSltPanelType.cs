/// <summary>
/// 打开选队确认界面的玩法，决定确认后派发的事件
/// </summary>
public enum ConfirmSltPanelType
{
	None,
	kSinglePanel,	//单人模式
	kAdventure,		//探险
	kTrain,			//训练
}
