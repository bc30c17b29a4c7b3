/// <summary>
/// Event keys of the activities and the battle round, in EventDispatcher's number key space.
/// </summary>
public class GameEventID
{
    /// <summary>
    /// The first-recharge state changed (also sent as EventEnum.FirstRecharge).
    /// </summary>
    public const int UpdateFirstChargeStatus = 23001;
    /// <summary>
    /// The seven-day missions changed.
    /// </summary>
    public const int UPDATE_SEVENDAY_INFO = 23002;
    /// <summary>
    /// The end-round button: BattleSceneController ends the round on EventDefine.BattleRoundPass.
    /// </summary>
    public const int kShowSltableArrow = EventDefine.BattleRoundPass;

    public enum DailyMissionEvent
    {
        UpdateCurDailyActive = 23101,
    }
}
