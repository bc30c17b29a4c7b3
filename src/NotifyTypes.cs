/// <summary>
/// Event keys of the single-player league screens, in EventDispatcher's number key space.
/// </summary>
public enum NotifyTypes
{
    SingleGymUpdatePlayerInfo = 27001,
    /// <summary>
    /// Redraws the level list and the selected level (also sent as Events.UIEvent.kRefreshSingleModeLvList).
    /// </summary>
    SingleGymUpdatePlayerInfoWithPreSlt = 27002,
    /// <summary>
    /// The team was confirmed for a single-player level: ExploreConfirmPanel sends it as
    /// ExploreEvtType.kTeamSelectConfirm, and SingleModePanel listens on 13018.
    /// </summary>
    SingleGymUpdatePlayerConfirmSlt = 13018,
}
