/*
 * Parses the pokeball shop cost table into MallPokeBallConfigData records, which AllDatas caches
 * on the first read. Callers find a record by pokeball tag or by the current player's experience,
 * then pick a cost entry from it by rarity.
 */
using System.Collections.Generic;
using UnityEngine;
public class MallPokeBallConfigData
{
	public int RotateBallTag;
	public int HighestExp;
	public int LowestExp;
	public List<ItemInfo> CostItemInfos;

    /// <summary>
    /// rarity is a 1-based index into CostItemInfos: rarity 1 gives entry 0 and rarity 3 gives
    /// entry 2. A rarity of 0, a negative value or a value above the count gives null.
    /// </summary>
    public ItemInfo GetCostInfoByRarity(int rarity)
    {
        for (int i = 0; i < CostItemInfos.Count;i++)
        {
            if (i + 1 == rarity)
            {
                return CostItemInfos[i];
            }
        }
        return null;    
    }
}

public class MallPokeBallConfig : JsonConfig
{
	private static MallPokeBallConfig _instance = null;
    private List<MallPokeBallConfigData> _allDatas;
	public MallPokeBallConfig(string configFilePath)
		: base(configFilePath)
	{
	}

	public MallPokeBallConfig(string configAB, string assetName)
		: base(configAB, assetName)
	{
		_loadBundleAsync = false;
	}

	public static MallPokeBallConfig Ins
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MallPokeBallConfig("allconfig", "shop_pokeball_cost.json");
			}
			return _instance;
		}
	}

	protected override void InitConfig(string rawJsonStr)
	{
		base.InitConfig(rawJsonStr);
	}

    /// <summary>
    /// A linear scan where the first record with a matching tag wins; it returns null if none
    /// matches.
    /// </summary>
    public MallPokeBallConfigData GetDataByPokeTag(int pokeTag)
    {
        for (int i = 0; i < AllDatas.Count;i++)
        {
            if (pokeTag == AllDatas[i].RotateBallTag)
            {
                return AllDatas[i];
            }
        }
        return null;
    }

    //根据玩家的经验值找到相应的抓取球数据
    public MallPokeBallConfigData GetDataByPlayerExp() 
    {
        PlayerInfo info = InfoManager.Instance.CurPlayerInfo;
        for (int i = 0; i < AllDatas.Count; i++)
        {
            // The range is half-open: with records 0–100 and 100–200, an exp of 100 matches only
            // the second. Exp outside every range gives null.
            if (info.PlayerEXP >= AllDatas[i].LowestExp
                && info.PlayerEXP < AllDatas[i].HighestExp)
            {
                return AllDatas[i];
            }
        }
        return null;
    }

    public List<MallPokeBallConfigData> AllDatas
    {
        get
        {
            if (_allDatas == null)
            {
                _allDatas = GetAllMallPokeBallData();
            }
            return _allDatas;
        }       
    }
    /// <summary>
    /// For each element, the cost_table entries are flattened into CostItemInfos, skipping those
    /// under key "0". GetCostInfoByRarity picks by position in that list, so the rarity-to-cost
    /// mapping depends on the order entries are added here.
    /// </summary>
    List<MallPokeBallConfigData> GetAllMallPokeBallData()
    {
        List<MallPokeBallConfigData> configDatas = new List<MallPokeBallConfigData>();
        List<GenericProperty> kvs = GenerProp.AsList();
        foreach (GenericProperty prop in kvs)
        {
            MallPokeBallConfigData configData = new MallPokeBallConfigData();
            configData.RotateBallTag = prop["pokeball_tag"].AsInt();
            configData.LowestExp = prop["lower_game_exp"].AsInt();
            // The key is read as spelled here and must match the JSON exactly.
            configData.HighestExp = prop["hight_game_exp"].AsInt();
            configData.CostItemInfos = new List<ItemInfo>();
            Dictionary<string,GenericProperty> costItems = prop["cost_table"].AsTable();
            foreach (string costKey in costItems.Keys)
            {
                if (costKey == "0")
                {
                    continue;
                }
                List<GenericProperty> items = costItems[costKey].AsList();
                foreach (GenericProperty item in items)
                {
                    ItemInfo info = new ItemInfo(item["item_tag"].AsInt(),item["item_count"].AsInt());
                    configData.CostItemInfos.Add(info);
                }
            }
            configDatas.Add(configData);
        }
        return configDatas;
    }

}
