/// <summary>
/// Event keys of the ranking shop and creature strength screens, in EventDispatcher's number key
/// space.
/// </summary>
public enum EGameEvent
{
    /// <summary>
    /// PlayerInfo dispatches 13035 when the creatures, their skills or items change.
    /// </summary>
    Att_Change = 13035,
    OnRefreshShopPanel = 25001,
}
