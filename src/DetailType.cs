/// <summary>
/// 宝可梦详情界面的显示内容
/// </summary>
public enum DetailType
{
	kSpecial,	//特殊形态头像
}
