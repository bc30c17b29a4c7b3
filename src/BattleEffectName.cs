/// <summary>
/// 战斗特效。The number is the effect's tag in the battle effect container.
/// </summary>
public enum BattleEffectName
{
}
