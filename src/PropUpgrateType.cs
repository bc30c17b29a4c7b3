/// <summary>
/// 道具升级界面的打开方式。The number is what the opening items pass: 1 from a creature's equipment
/// slot, 2 from the bag.
/// </summary>
public enum PropUpgrateType
{
	FromEquip   = 1,	//宠物装备升级
	FromAllProp = 2,	//背包所有道具界面升级
}
