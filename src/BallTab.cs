/// <summary>
/// 商城精灵球分页. MallModel.currentBallIndex counts from 1 in this order: the common balls, the
/// rotating balls, then the limited-time balls.
/// </summary>
public enum BallTab
{
    NormalBall = 1,
    TakeTurnBall = 2,
    ActivedBall = 3,
}
