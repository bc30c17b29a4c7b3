/*
 * Declares two empty classes that have only no-argument constructors.
 */
using SprotoType;
using static Protocol.c2s;

public class RankingTableItem
{
    public RankingTableItem()
    {

    }
}
/// <summary>
/// (怪物)百科奖励根据ID
/// </summary>
public class RankCompletedRewardInfo
{
    public RankCompletedRewardInfo()
    {

    }
}
