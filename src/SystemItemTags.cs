/// <summary>
/// 系统货币的道具编号
/// </summary>
public enum SystemItemTags
{
	Copper = 1,	//金币
	Gold   = 2,	//钻石
}
