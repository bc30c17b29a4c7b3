/// <summary>
/// 探索时用到的一些标签
/// </summary>
public class ExploreTags
{
    /// <summary>
    /// 宝箱
    /// </summary>
    public const string ExploreChest = "ExploreChest";
    /// <summary>
    /// 事件
    /// </summary>
    public const string ExploreEvent = "ExploreEvent";
    /// <summary>
    /// 玩家
    /// </summary>
    public const string ExplorePlayer = "Player";
    /// <summary>
    /// 玩家在移动
    /// </summary>
    public const string ExplorePlayerMove = "move";
    /// <summary>
    /// 玩家在静止
    /// </summary>
    public const string ExplorePlayerIdle = "idle";
}
