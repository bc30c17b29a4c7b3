/// <summary>
/// 新手引导用到的常量
/// </summary>
public class GuideConst
{
	/// <summary>
	/// 引导战斗的关卡。The number is the level index the guide passes in and the
	/// guide_battle_level sent to the server; levels only rise.
	/// </summary>
	public enum GuideBattleLevel
	{
		kNone   = 0,
		kLevel1 = 1,
	}
}
