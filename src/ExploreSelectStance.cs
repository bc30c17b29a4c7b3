/// <summary>
/// 探险选队界面中队伍元素的站位（在界面中配置，代码只保存）
/// </summary>
public enum ExploreSelectStance
{
}
