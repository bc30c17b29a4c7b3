/*
 * Holds one ball's RankData list and answers per-rarity lookups. GetRankData scans for the first
 * entry whose Rank matches. Each getter passes on that entry's value, or 0 or null when the rank
 * has none.
 */
using System.Collections.Generic;

//一种研究宝箱（精灵球）各个稀有度的研究配置
public class TimeChestConfigData
{
    public int PokeBallTag;
    public List<RankData> RankDatas = new List<RankData>();

    /// <summary>
    /// Returns null when the rank has no entry.
    /// </summary>
    public RankData GetRankData(int rank)
    {
        // This is a linear scan that returns the first match, so a duplicate rank hides any later
        // entry.
        for (int i = 0; i < RankDatas.Count; i++)
        {
            if (RankDatas[i].Rank == rank)
            {
                return RankDatas[i];
            }
        }
        return null;
    }

    //研究需要的时间（秒），没有配置的稀有度为0
    public int GetResearchTimeByRank(int rank)
    {
        RankData data = GetRankData(rank);
        return data == null ? 0 : data.ResearchTime;
    }

    //直接完成研究需要的钻石
    public ItemInfo GetDirecEarnCost(int rank)
    {
        RankData data = GetRankData(rank);
        return data == null ? null : data.DirectEarnCost;
    }

    //直接完成研究需要的钥匙碎片
    public ItemInfo GetDirectEarnFragCost(int rank)
    {
        RankData data = GetRankData(rank);
        return data == null ? null : data.DirectEarnFragCost;
    }

    //提升稀有度需要的道具
    public ItemInfo GetImproveCost(int rank)
    {
        RankData data = GetRankData(rank);
        return data == null ? null : data.ImproveCost;
    }

    /// <summary>
    /// Holds one rarity's entry, filled by TimeChestConfig from research_time, direct_earn_cost,
    /// direct_earn_fragment_cost and improve_cost.
    /// </summary>
    public class RankData
    {
        public int Rank;
        public int ResearchTime;
        public ItemInfo DirectEarnCost;
        public ItemInfo DirectEarnFragCost;
        public ItemInfo ImproveCost;
    }
}
