/// <summary>
/// Event keys of the adventure screens, in EventDispatcher's number key space. Each carries the
/// key of the side it joins.
/// </summary>
public class ExploreEvent
{
    /// <summary>
    /// The PVP banner was closed: ExplorePanel starts the search (SceneEventDef.Explore_AutoSearch),
    /// flying to the PvP center and asking for a match.
    /// </summary>
    public const int ExplorePlayAirShipEvent = SceneEventDef.Explore_AutoSearch;
    /// <summary>
    /// The adventure team was confirmed (ExploreConfirmPanel sends ExploreEvtType.kExploreReady); the
    /// level detail panel redraws the team's icons.
    /// </summary>
    public const int UpdateExploreTeamEvent = ExploreEvtType.kExploreReady;
    /// <summary>
    /// A star reward card finished turning; the star reward panel counts the opened cards.
    /// </summary>
    public const int OnConfirmGetStarRewardEvent = SceneEventDef.Explore_ReverseAllStarCard;
}
