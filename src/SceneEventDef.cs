/// <summary>
/// Event keys of the explore scene, in EventDispatcher's number key space.
/// </summary>
public class SceneEventDef
{
    /// <summary>
    /// ExploreMapController dispatches 13008 when walking used up vigor.
    /// </summary>
    public const int Explore_UpdateAdventureGO = 13008;
    /// <summary>
    /// ExploreManager dispatches 13011 with the event reward notice as the first argument.
    /// </summary>
    public const int Explore_TrunOnAward = 13011;
    public const int Explore_AutoSearch = 28001;
    public const int Explore_NoProtocolBacked = 28002;
    public const int Explore_ProtocolBackHanlde = 28003;
    /// <summary>
    /// A star reward chest was turned (ExploreEvent.OnConfirmGetStarRewardEvent carries this value).
    /// </summary>
    public const int Explore_ReverseAllStarCard = 28004;
}
