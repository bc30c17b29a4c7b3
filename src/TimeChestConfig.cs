/*
 * Turns the JSON config's per-ball research settings into TimeChestConfigData on request. Ins
 * builds one instance from the "allconfig" bundle on first use. GetTimeChestConfigData reads the
 * ball's table from GenerProp and builds one RankData per rarity key, with its research time and
 * three item costs. It caches the result by tag.
 */
using System.Collections.Generic;

public class TimeChestConfig : JsonConfig //pokeball_research_define.json 文件的配置数据类
{
    private static TimeChestConfig _ins;
    /// <summary>
    /// Nothing here clears it, so a built entry is returned as is for the life of the object.
    /// </summary>
    private Dictionary<int, TimeChestConfigData> _cacheDic = new Dictionary<int, TimeChestConfigData>();

    public TimeChestConfig(string configFilePath) : base(configFilePath) { }

    public TimeChestConfig(string configAB, string assetName) : base(configAB, assetName) { _loadBundleAsync = false; }

    public static TimeChestConfig Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new TimeChestConfig("allconfig", "pokeball_research_define.json");
            }
            return _ins;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Keyed by the ball tag, then by the rarity as decimal text. Returns null for an unknown ball
    /// tag; a found entry is built once and cached.
    /// </summary>
    public TimeChestConfigData GetTimeChestConfigData(int pokeBallTag)
    {
        if (_cacheDic.ContainsKey(pokeBallTag))
        {
            return _cacheDic[pokeBallTag];
        }

        string ballKey = pokeBallTag.ToString();
        if (!GenerProp.ContainKey(ballKey))
        {
            return null;
        }

        TimeChestConfigData data = new TimeChestConfigData();
        data.PokeBallTag = pokeBallTag;
        var rankTable = GenerProp[ballKey].AsTable();
        // RankDatas keeps the table's key order; lookups match on Rank, so that order is not
        // relied on.
        foreach (string rankKey in rankTable.Keys)
        {
            GenericProperty rankGene = rankTable[rankKey];
            TimeChestConfigData.RankData rankData = new TimeChestConfigData.RankData();
            // A key that is not a whole number, such as "1a", makes int.Parse throw, so nothing is
            // cached for the ball.
            rankData.Rank = int.Parse(rankKey);
            rankData.ResearchTime = rankGene["research_time"].AsInt();
            rankData.DirectEarnCost = GetItemInfo(rankGene["direct_earn_cost"]);
            rankData.DirectEarnFragCost = GetItemInfo(rankGene["direct_earn_fragment_cost"]);
            rankData.ImproveCost = GetItemInfo(rankGene["improve_cost"]);
            data.RankDatas.Add(rankData);
        }
        _cacheDic.Add(pokeBallTag, data);
        return data;
    }

    /// <summary>
    /// Each cost is an object such as {item_tag: 2, item_count: 50}, which gives ItemInfo(2, 50).
    /// </summary>
    ItemInfo GetItemInfo(GenericProperty gene)
    {
        return new ItemInfo(gene["item_tag"].AsInt(), gene["item_count"].AsInt());
    }
}
