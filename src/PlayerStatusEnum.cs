/// <summary>
/// 玩家在线状态，由服务器的状态字符串解析而来（PlayerBaseInfo.ParsePlayerStat）
/// </summary>
public enum PlayerStatusEnum
{
	/// <summary>
	/// Unknow is 0, so it is the value a field of this type holds before anything is assigned.
	/// </summary>
	Unknow,		//未知
	Online,		//在线
	Afk,		//离开
	Preparing,	//准备中
	Playing,	//游戏中
}
