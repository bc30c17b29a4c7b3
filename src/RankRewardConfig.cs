/*
 * Answers, from global_kill_reward_rate.json, whether a day and patch have a reward rate and what
 * that rate is. The JSON nests day keys, then patch keys, then the rate.
 */
using System.Collections.Generic;
using UnityEngine;

public class RankRewardConfig : JsonConfig
{
    private static RankRewardConfig _instance;

    public RankRewardConfig(string configFileName) : base(configFileName)
    {
    }

	public RankRewardConfig(string configAB,string assetName) : base(configAB,assetName){
		this._loadBundleAsync=false;
	}

    public static RankRewardConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RankRewardConfig("allconfig", "global_kill_reward_rate.json");
            }
            return _instance;
        }
    }

    public bool HasExtraRate(int dayID, int patchID)
    {
        bool result = false;
        Dictionary<string, GenericProperty> data = this.GenerProp.AsTable();
        // Every key is parsed and compared, and a later matching key would overwrite result. A key
        // that is not a number makes int.Parse throw.
        foreach (string key in data.Keys)
        {
            if (int.Parse(key) == dayID)
            {
                Dictionary<string, GenericProperty> patchData = data[key].AsTable();
                result = patchData.ContainsKey(patchID.ToString());
            }
        }

        return result;
    }

    public int GetCurrentRateByDay(int dayID, int patchID)
    {
        int result = 0;
        // Returns 0 only when no data is loaded. Otherwise the day and patch numbers are turned
        // into strings to index the data, and the value found is parsed as an int.
        if (this.ConfigData != null)
        {
            string strDayTag = dayID.ToString();
            string strPatchTag = patchID.ToString();
            result = int.Parse(this.ConfigData[strDayTag][strPatchTag].ToString());
        }
        return result;
    }
}
