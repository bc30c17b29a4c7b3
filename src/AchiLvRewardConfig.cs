/*
 * Loads achievement level reward tiers, each a score threshold with item rewards, from
 * achievement_level_reward.json in the allconfig bundle through a lazily created single instance.
 * AllInfos parses the GenerProp list once and sorts it by RewardScore ascending.
 * GetLvRewardByScore and GetMaxRewardScore both read that sorted cache, and the former also reads
 * the current player's RewardAchievementScore from InfoManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchiLvRewardConfigData
{
    public int RewardScore;
    public List<ItemInfo> RewardItems;
}

public class AchiLvRewardConfig : JsonConfig
{
    private static AchiLvRewardConfig _instance;

    public AchiLvRewardConfig(string configFilePath)
        : base(configFilePath)
    {
    }

    public AchiLvRewardConfig(string configAB, string assetName)
        : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }

    public static AchiLvRewardConfig Ins
    {
        get
        {
            if (null == _instance)
            {
                _instance = new AchiLvRewardConfig("allconfig", "achievement_level_reward.json");
            }

            return _instance;
        }
    }


    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }


    List<AchiLvRewardConfigData> _allInfos;
    public List<AchiLvRewardConfigData> AllInfos
    {
        get
        {
            if(null == _allInfos)
            {
                _allInfos = GetAllLvRewards();
                // Ascending order matters: GetLvRewardByScore returns the first match in each
                // pass, which is then the lowest qualifying tier.
                _allInfos.Sort((a, b) => { return a.RewardScore - b.RewardScore; });
            }

            return _allInfos;
        }
    }
    public List<AchiLvRewardConfigData> GetAllLvRewards()
    {
        List<AchiLvRewardConfigData> datas = new List<AchiLvRewardConfigData>();
        var allGp = GenerProp.AsList();
        for (int i = 0; i < allGp.Count; i++)
        {
            AchiLvRewardConfigData data = new AchiLvRewardConfigData();
            data.RewardScore = allGp[i]["reward_score"].AsInt();
            data.RewardItems = new List<ItemInfo>();
            var items = allGp[i]["reward_item"].AsList();
            for (int j = 0; j < items.Count; j++)
            {
                ItemInfo info = new ItemInfo(items[j]["item_tag"].AsInt(), items[j]["item_count"].AsInt());
                data.RewardItems.Add(info);
            }
            datas.Add(data);
        }
        return datas;
    }

    /// <summary>
    /// The first pass picks the lowest tier above the player's RewardAchievementScore and at most
    /// score; failing that, the lowest tier above score; otherwise null. With tiers 100, 200, 300
    /// and a player value of 100, score 250 gives 200 from the first pass, and score 150 gives 200
    /// from the second pass. Score 300 with a player value of 300 gives null.
    /// </summary>
    public AchiLvRewardConfigData GetLvRewardByScore(int score)
    {
        AchiLvRewardConfigData data = null;
        var infos = AllInfos;
        int curScore = InfoManager.Instance.CurPlayerInfo.RewardAchievementScore;
        for (int i = 0; i < infos.Count; i++)
        {
            if(infos[i].RewardScore > curScore && infos[i].RewardScore <= score)
            {
                data = infos[i];
                return data;
            }
        }

        if (null == data)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                if (score < infos[i].RewardScore)
                {
                    data = infos[i];
                    return data;
                }
            }
        }

        return null;
    }


    /// <summary>
    /// Starts at -1, so an empty tier list yields -1; otherwise the result is the highest
    /// RewardScore.
    /// </summary>
    public int GetMaxRewardScore()
    {
        int maxScore = -1;
        for (int i = 0; i < AllInfos.Count; i++)
        {
            if (AllInfos[i].RewardScore > maxScore)
            {
                maxScore = AllInfos[i].RewardScore;
            }
        }
        return maxScore;
    }

}
