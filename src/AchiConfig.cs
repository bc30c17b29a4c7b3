/*
 * Builds achievement definitions from a JSON config held by a lazily created single instance,
 * loaded from global_achievement_define.json in the allconfig bundle. On first read of
 * AllConfigData it walks the parsed GenerProp table once and turns each entry into an
 * AchiConfigData with its difficulty tiers and item rewards. Lookups by achievement tag, and by
 * difficulty tag inside one achievement, are linear scans that return the first match or null.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchiConfigData
{
    public int AchiTag;
    public int AchiType;
    public List<AchiDifData> AchiDifts;
    public int AchiIcon;
    public string AchiName;
    public string AchiDes;

    public class AchiDifData
    {
        public int DiftTag;
        public int MaxPoregress;
        public int RewardAchiScore;
        public List<ItemInfo> DiftReward;
    }

    /// <summary>
    /// Returns the first tier whose DiftTag equals tag, or null when none does.
    /// </summary>
    public AchiDifData GetDiftDataByTag(int tag)
    {
        for (int i = 0; i < AchiDifts.Count; i++)
        {
            if(AchiDifts[i].DiftTag == tag)
            {
                return AchiDifts[i];
            }
        }
        return null;
    }
}

public class AchiConfig : JsonConfig
{
    private static AchiConfig _instance;

    public AchiConfig(string configFilePath)
        : base(configFilePath)
    {
    }

    public AchiConfig(string configAB, string assetName)
        : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }

    public static AchiConfig Ins
    {
        get
        {
            if (null == _instance)
            {
                _instance = new AchiConfig("allconfig", "global_achievement_define.json");
            }

            return _instance;
        }
    }


    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }


    List<AchiConfigData> _allConfigData;
    /// <summary>
    /// Built on first read and kept from then on; InitConfig does not clear it, so the list
    /// reflects the data present at first access.
    /// </summary>
    public List<AchiConfigData> AllConfigData
    {
        get
        {
            if(null == _allConfigData)
                _allConfigData = GetAllAchiConfigData();
            return _allConfigData;
        }
    }
    List<AchiConfigData> GetAllAchiConfigData()
    {
        var tabs = new List<AchiConfigData>();
        // Reading GenerProp switches JsonConfig to its GenericProperty form if it was holding
        // JsonData, and drops the cached ConfigData.
        var allGP = GenerProp.AsTable();
        foreach (var e in allGP.Values)
        {
            AchiConfigData data = new AchiConfigData();
            data.AchiTag = e["achievement_tag"].AsInt();
            data.AchiType = e["achievement_type"].AsInt();
            data.AchiIcon = e["achievement_icon"].AsInt();
            data.AchiName = e["achievement_name"].AsString();
            // The raw name and description values act as keys; each is replaced by the text
            // GameMsgManager.GetMsg returns for it under the achievement category.
            data.AchiName = GameMsgManager.GetMsg("achievement", data.AchiName);
            data.AchiDes = e["achievement_des"].AsString();
            data.AchiDes = GameMsgManager.GetMsg("achievement", data.AchiDes);
            data.AchiDifts = new List<AchiConfigData.AchiDifData>();

            var difts = e["achievement_difficulty"].AsTable();
            foreach(var dift in difts.Values)
            {
                AchiConfigData.AchiDifData dataDif = new AchiConfigData.AchiDifData();
                dataDif.DiftTag = dift["difficulty_tag"].AsInt();
                dataDif.MaxPoregress = dift["max_progress"].AsInt();
                dataDif.RewardAchiScore = dift["reward_achievement_score"].AsInt();
                dataDif.DiftReward = new List<ItemInfo>();

                // difficulty_reward is read as a list, each element giving an item_tag and an
                // item_count for one ItemInfo.
                var items = dift["difficulty_reward"].AsList();
                for (int i = 0; i < items.Count; i++)
                {
                    ItemInfo info = new ItemInfo(items[i]["item_tag"].AsInt(), items[i]["item_count"].AsInt());
                    dataDif.DiftReward.Add(info);
                }

                data.AchiDifts.Add(dataDif);
            }

            tabs.Add(data);
        }
        return tabs;
    }

    /// <summary>
    /// Touching AllConfigData here builds the list on the first call; the result is the first entry
    /// with a matching AchiTag, or null.
    /// </summary>
    public AchiConfigData GetAchiConfigDataByTag(int achiTag)
    {
        AchiConfigData data = null;
        for (int i = 0; i < AllConfigData.Count; i++)
        {
            if(AllConfigData[i].AchiTag == achiTag)
            {
                data = AllConfigData[i];
                break;
            }
        }
        return data;
    }

}
