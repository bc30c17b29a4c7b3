/*
 * Reads daily sign-in rewards from sgin_reward_table.json, keyed by day number. Each day holds a
 * reward tag and two item lists, a base one and a VIP one, each item with item_tag, item_count and
 * outdate. GetSignInDataByDay builds every day's data and returns the one whose day matches.
 */
using System.Collections.Generic;

public class SignInConfigData
{
    public int day;
    public int RewardTag;
    /// <summary>
    /// Initialized here so a day with no items still has an empty list rather than null.
    /// </summary>
    public List<SystemItemInfo> BaseSignRewards = new List<SystemItemInfo>();
    public List<SystemItemInfo> VipSignRewards = new List<SystemItemInfo>();

    public SignInConfigData()
    {
    }
}

public class SignInConfig : JsonConfig
{
    private static SignInConfig _instance;

    public SignInConfig(string configFilePath) : base(configFilePath)
    {
    }

	public SignInConfig(string configAB, string assetName) : base(configAB, assetName)
	{
		this._loadBundleAsync=false;
	}


    public static SignInConfig Instance
    {
        get
        {
            if (_instance == null)
            {	
                // Created on first access from the allconfig bundle and reused afterwards.
                _instance = new SignInConfig("allconfig", "sgin_reward_table.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    private List<SignInConfigData> GetAllConfigDatas()
    {
        List<SignInConfigData> result = new List<SignInConfigData>();

        Dictionary<string, GenericProperty> data = this.GenerProp.AsTable();
        foreach (string key in data.Keys)
        {
            // Key "0" is skipped and yields no entry. Every other key must parse as an int, or
            // int.Parse throws.
            if (key == "0")
            {
                continue;
            }
            
            SignInConfigData configData = new SignInConfigData();
            configData.day = int.Parse(key);
            configData.RewardTag = data[key]["reward_tag"].AsInt();

            List<GenericProperty> items = data[key]["reward_item"].AsList();
            foreach (GenericProperty item in items)
            {
                SystemItemInfo info = new SystemItemInfo();
                info.ItemTag = item["item_tag"].AsInt();
                info.Num = item["item_count"].AsInt();
                info.OutDate = item["outdate"].AsInt();

                configData.BaseSignRewards.Add(info);
            }

            List<GenericProperty> vipItems = data[key]["vip_reward_item"].AsList();
            foreach (GenericProperty item in vipItems)
            {
                SystemItemInfo info = new SystemItemInfo();
                info.ItemTag = item["item_tag"].AsInt();
                info.Num = item["item_count"].AsInt();
                info.OutDate = item["outdate"].AsInt();

                configData.VipSignRewards.Add(info);
            }

            result.Add(configData);
        }

        return result;
    }

    public SignInConfigData GetSignInDataByDay(int day)
    {
        // Every lookup re-reads and rebuilds the whole table, so each call returns new objects.
        // Because the "0" key is skipped, a request for day 0 finds nothing from it.
        List<SignInConfigData> configs = this.GetAllConfigDatas();
        for (int i = 0; i < configs.Count; i++)
        {
            if (day == configs[i].day)
            {
                return configs[i];
            }
        }
        return null;
    }
}
