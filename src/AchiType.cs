/// <summary>
/// 成就类型 1来源于大厅界面（练兵场、冒险和陷阱） 2代表战后结算界面直接返回的成就 3代表冒险界面的成就
/// </summary>
public enum AchiType
{
	/// <summary>
	/// Zero, so an unset AchiType field reads as kNone.
	/// </summary>
	kNone   = 0,
	kTrain  = 1,
	kBattle = 2,
	kAdven  = 3
};
