/// <summary>
/// 阻止全部战斗动画的来源
/// </summary>
public enum BlockAllAnimKey
{
}
