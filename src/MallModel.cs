/// <summary>
/// 商城数据: the ball page shown in MallBallPanel and the end times of the player's membership
/// cards (set from the base info, and moved on by a card purchase).
/// </summary>
public class MallModel : Singleton<MallModel>
{
    /// <summary>
    /// 当前精灵球分页，从1开始 (see BallTab).
    /// </summary>
    public int currentBallIndex = (int)BallTab.NormalBall;

    /// <summary>
    /// 精灵球分页数. The limited-time page is switched off in MallBallPanel (it falls back to the
    /// first page), so the arrows turn between the common and the rotating balls.
    /// </summary>
    public int totalBallIndex = (int)BallTab.TakeTurnBall;

    /// <summary>
    /// 当前限时精灵球的Tag
    /// </summary>
    public int curActBallTag;

    /// <summary>
    /// 月卡结束时间 (Unix time); 0 or less means no monthly card.
    /// </summary>
    public int VipMonthEndTime { get; set; }

    /// <summary>
    /// 周卡结束时间 (Unix time); 0 or less means no weekly card.
    /// </summary>
    public int VipWeekEndTime { get; set; }
}
