/// <summary>
/// 图鉴界面中按等级解锁的子系统页签
/// </summary>
public enum PokeLibTglType
{
	Strenth,	//强化
	Item,		//道具
	Awake,		//觉醒
	Evo,		//进化
}
