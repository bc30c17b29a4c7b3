/// <summary>
/// Event keys in EventDispatcher's number key space.
/// </summary>
public enum LocalEvent
{
    /// <summary>
    /// PlayerInfo dispatches 13035 when the creatures, their skills or items change.
    /// </summary>
    UpdatePlayerInfo = 13035,
}
