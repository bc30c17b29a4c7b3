/// <summary>
/// What ExploreConfirmPanel sends when a team is confirmed, one key per screen that asked for it,
/// in EventDispatcher's number key space.
/// </summary>
public class ExploreEvtType
{
    /// <summary>
    /// Single-player level: heard as NotifyTypes.SingleGymUpdatePlayerConfirmSlt and on 13018.
    /// </summary>
    public const int kTeamSelectConfirm = (int)NotifyTypes.SingleGymUpdatePlayerConfirmSlt;
    /// <summary>
    /// Training: heard by TrainPanel as GameEventConst.kComfirmSlt.
    /// </summary>
    public const int kTrainConfirmTeam = GameEventConst.kComfirmSlt;
    /// <summary>
    /// Adventure: the level detail panel redraws the team (ExploreEvent.UpdateExploreTeamEvent
    /// carries this value).
    /// </summary>
    public const int kExploreReady = 30001;
    public const int KTodayStart = 30002;
}
