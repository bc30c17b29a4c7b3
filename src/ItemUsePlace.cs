/// <summary>
/// 消耗道具格子所在的界面
/// </summary>
public enum ItemUsePlace
{
	kPopCardUpPanel,	//卡牌升级界面
	kStrenthPanel,		//强化界面
}
