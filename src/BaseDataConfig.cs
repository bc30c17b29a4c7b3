/*
 * Serves typed lookups over one shared JSON config, reached through the lazily created Instance
 * singleton. Most getters check that ConfigData is loaded, build a key from a section name and a
 * prefixed id, index the JsonData and wrap the node in a data object, returning null when
 * ConfigData is null. The count properties and the two id-list methods read ConfigData without
 * that check, so the config must be loaded before they run. DailyMissionConfigData also calls into
 * this class, so this config has to be readable before daily missions are built.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class BaseDataConfig : JsonConfig
{
	/// <summary>
	/// Prefixes are joined with an id to form entry keys, so ItemPrefx with id 12 gives
	/// "Item_tag_12". The two ScoreChest prefixes key the two nested levels of one section, and so
	/// do the two RankReward prefixes. StatusInfosPrefx is used as a section name, not as a prefix.
	/// </summary>
	private string ItemPrefx = "Item_tag_";
	private string RewardDayPrefx = "Sign_Reward_";
	private string RewardTotalPrefx = "SignContinueReward_";
	private string AutoChestRewardPrefx = "AutoChestReward_";
	private string StarChestRewardPrefx = "StarChestReward_";
	private string ScoreChestRewardPrefx_First = "PointChest_";
	private string ScoreChestRewardPrefx_Second = "PointChestReward_";
	private string SelectTeamEditPrefx = "Pockmon_tag_";
	private string RankChapterSelectPrefx = "Chapter_";
	private string RankRewardDayPrefx = "days_";
	private string RankRewardLevelPrefx = "level_";
	private string StatusInfosPrefx = "statusInfos";
	private string StatusInfoBuffPrefx = "buff_tag_";

	private static BaseDataConfig _instance = null;
	public BaseDataConfig(string configFilePath)
		: base(configFilePath)
	{
	}

	public BaseDataConfig(string configAB, string assetName)
		: base(configAB, assetName)
	{
		_loadBundleAsync = false;
	}

	/// <summary>
	/// The first access creates the one shared instance through the bundle/asset constructor, and
	/// later accesses return that same instance.
	/// </summary>
	public static BaseDataConfig Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new BaseDataConfig("allconfig", "BaseDateConfig.json");
			}
			return _instance;
		}
	}

	protected override void InitConfig(string rawJsonStr)
	{
		base.InitConfig(rawJsonStr);
	}

	/// <summary>
	/// This is the only getter that checks the key exists before indexing, so an unknown item id
	/// gives null. The other getters index directly and do not turn a missing key into null.
	/// </summary>
	public SysItemConfigData GetSysItemConfigDataByID(int itemID)
	{
		SysItemConfigData configData = null;
		string tmpKey = ItemPrefx + itemID.ToString();
		if (ConfigData != null && ConfigData["GameItemInfos"].Keys.Contains(tmpKey))
		{
			JsonData jd = ConfigData["GameItemInfos"][string.Format("{0}{1}", ItemPrefx, itemID)];
			configData = new SysItemConfigData(jd, itemID);
		}
		return configData;
	}

	public SignInRewardConfigData GetSignInRewardDataByID(int dayID)
	{
		SignInRewardConfigData configData = null;
		if (ConfigData != null)
		{
			JsonData jd = ConfigData["SignReward"][string.Format("{0}{1}", RewardDayPrefx, dayID)];
			configData = new SignInRewardConfigData(jd);
		}
		return configData;
	}

	/// <summary>
	/// Any failure is caught and yields 0, whether it is a missing key or a value that int.Parse
	/// rejects. An unloaded config also yields 0. A buyCount of 3 reads the key "price_3".
	/// </summary>
	public int GetAnnouncementPrice(int buyCount)
	{
		if (ConfigData != null)
		{
			try
			{
				JsonData jd = ConfigData["AnnouncementPrice"][string.Format("price_{0}", buyCount)];
				return int.Parse(jd.ToString());
			}
			catch (System.Exception ex) {}
		}
		return 0;
	}

	/// <summary>
	/// Works like GetAnnouncementPrice: rarity 2 reads "ball_2", and any failure or an unloaded
	/// config returns an empty string.
	/// </summary>
	public string GetMallPokeBall(int rarity)
	{
		if (ConfigData != null)
		{
			try
			{
				JsonData jd = ConfigData["ShopPokeBallName"][string.Format("ball_{0}", rarity)];
				return jd.ToString();
			}
			catch (System.Exception ex) {}
		}
		return string.Empty;
	}

	public SignInRewardContinueConfigData GetSignInRewardTotalDataByID(int dayID)
	{
		SignInRewardContinueConfigData configData = null;
		if (ConfigData != null)
		{
			JsonData jd = ConfigData["SignContinueReward"][string.Format("{0}{1}", RewardTotalPrefx, dayID)];
			configData = new SignInRewardContinueConfigData(jd);
		}
		return configData;
	}

	public BaseChestRewardConfigData GetAutoChestRewardDataByID(int level)
	{
		BaseChestRewardConfigData configData = null;
		if (ConfigData != null)
		{
			JsonData jd = ConfigData["AutoChestReward"][string.Format("{0}{1}", AutoChestRewardPrefx, level)];
			configData = new BaseChestRewardConfigData(jd);
		}
		return configData;
	}

	public BaseChestRewardConfigData GetStarChestRewardDataByID(int level)
	{
		BaseChestRewardConfigData configData = null;
		if (ConfigData != null)
		{
			JsonData jd = ConfigData["StarChestReward"][string.Format("{0}{1}", StarChestRewardPrefx, level)];
			configData = new BaseChestRewardConfigData(jd);
		}
		return configData;
	}

	/// <summary>
	/// Does two nested lookups: needsScore 100 and level 2 read
	/// PointChestReward["PointChest_100"]["PointChestReward_2"].
	/// </summary>
	public BaseChestRewardConfigData GetScoreChestRewardDataByID(int needsScore, int level)
	{
		BaseChestRewardConfigData configData = null;
		if (ConfigData != null)
		{
			JsonData jd = ConfigData["PointChestReward"][string.Format("{0}{1}", ScoreChestRewardPrefx_First, needsScore)][string.Format("{0}{1}", ScoreChestRewardPrefx_Second, level)];
			configData = new BaseChestRewardConfigData(jd);
		}
		return configData;
	}

	/// <summary>
	/// Passes the whole DailyMissionTrace section on, and DailyMissionTraceData picks the entry for
	/// the checkpoint and checker.
	/// </summary>
	public DailyMissionTraceData GetDailyMissioTraceData(string taskCheckPoint,string taskChecker)
	{
		DailyMissionTraceData configData = null;
		if (ConfigData != null)
		{
			JsonData jd = ConfigData["DailyMissionTrace"];
			configData = new DailyMissionTraceData(jd,taskCheckPoint,taskChecker);
		}
		return configData;				
	}

	public SelectTeamEditConfigData GetSelectTeamEditDataByTag(int pockmonTag)
	{
		SelectTeamEditConfigData configData = null;
		if (ConfigData != null)
		{
			JsonData jd = ConfigData["PockmonInfos"][string.Format("{0}{1}", SelectTeamEditPrefx, pockmonTag)];
			configData = new SelectTeamEditConfigData(jd, pockmonTag);
		}
		return configData;
	}
	/// <summary>
	/// 获取宝可梦配置数量
	/// </summary>
	public int SelectPokemonLength
	{
		get
		{
			return ConfigData["PockmonInfos"].Count;
		}		
	}
	
	/// <summary>
	/// 获取所有宝可梦编号
	/// </summary>
	public List<int> GetAllPockmonID()
	{
		List<int> allID = new List<int>();
		JsonData jd = ConfigData["PockmonInfos"];
		foreach (string key in jd.Keys)
		{	
			// Takes exactly three characters after the last underscore of each key, so
			// "Pockmon_tag_025" gives 25. Any extra characters are ignored, and fewer than three
			// make Substring throw.
			int lastBreak = key.LastIndexOf('_');
			int pokemonNumber = int.Parse(key.Substring(lastBreak+1,3));
			allID.Add(pokemonNumber);
		}		
		return allID;
	}

    /// <summary>
    /// Uses the same key as GetSelectTeamEditDataByTag but wraps the node in a different data type.
    /// </summary>
    public PokemonSelectConfigData GetSelectTeamDataByTag(int pockmonTag)
    {
        PokemonSelectConfigData configData = null;
        if (ConfigData != null)
        {
            JsonData jd = ConfigData["PockmonInfos"][string.Format("{0}{1}", SelectTeamEditPrefx, pockmonTag)];
            configData = new PokemonSelectConfigData(jd, pockmonTag);
        }
        return configData;
    }

	public PokemonLVConfigData GetPokemonLVDataByTag()
	{
		PokemonLVConfigData configData = null;
		if (ConfigData != null)
		{
			JsonData jd = ConfigData["PockmonLV"];
			configData = new PokemonLVConfigData(jd);
		}
		return configData;
	}

	public RankChapterSelectConfigData GetRankChapterSelectDataByTag(int chapterTag)
	{
		RankChapterSelectConfigData configData = null;
		if (ConfigData != null)
		{
			JsonData jd = ConfigData["RankingChapter"][string.Format("{0}{1}", RankChapterSelectPrefx, chapterTag)];
			configData = new RankChapterSelectConfigData(jd);
		}
		return configData;
	}

	public int RankChapterCount
	{
		get
		{
			return ConfigData["RankingChapter"].Count;
		}
	}

	public RankGradeRewardConfigData GetRankGradeRewardDataByTag(int day,int lv)
	{
		RankGradeRewardConfigData configData = null;
		if (ConfigData != null)
		{
			// Looks up by day and then by level: day 3 and lv 5 read
			// RankingLevelReward["days_3"]["level_5"].
			JsonData jd = ConfigData["RankingLevelReward"][string.Format("{0}{1}", RankRewardDayPrefx, day)][string.Format("{0}{1}", RankRewardLevelPrefx, lv)];
			configData = new RankGradeRewardConfigData(jd);
		}
		return configData;
	}

	public BattleBuffConfigData GetBattleBuffInfoByTag(int buffTag)
	{
		BattleBuffConfigData configData = null;
		if (ConfigData != null)
		{
			JsonData jd = ConfigData[StatusInfosPrefx][string.Format("{0}{1}", StatusInfoBuffPrefx, buffTag)];
			configData = new BattleBuffConfigData(jd, buffTag);
		}
		return configData;
	}

	public FirstPurchuseConfigData GetFistPurchuseData(int tag)
	{
		FirstPurchuseConfigData configData = null;
		if (ConfigData != null)
		{
			// Keys in FirstPurchus are the bare tag number, with no prefix.
			JsonData jd = ConfigData["FirstPurchus"][tag.ToString()];
			configData = new FirstPurchuseConfigData(jd);
		}
		return configData;
	}

	public int GetLengthOfFirstPurchuse
	{
		get
		{
			return ConfigData["FirstPurchus"].Count;
		}
	}

	public List<int> GetAllTrainPlanLevels()
	{
		List<int> allLevels = new List<int>();
		JsonData jd = ConfigData["TrainPanle"];
		foreach (string key in jd.Keys)
		{
			// Unlike GetAllPockmonID, this takes everything after the last underscore, so
			// "level_12" gives 12. A key with no underscore is parsed whole, because LastIndexOf
			// returns -1.
			int lastBreak = key.LastIndexOf('_');
			int level = int.Parse(key.Substring(lastBreak + 1));
			allLevels.Add(level);
		}
		return allLevels;
	}

	/// <summary>
	/// Returns the value stored under "level_{level}", parsed as an int. It returns 0 only when the
	/// config is not loaded; a missing level or a non-numeric value is not caught.
	/// </summary>
	public int GetTrainPlanCost(int level)
	{
		int time = 0;
		if (ConfigData != null)
		{
			JsonData jd = ConfigData["TrainPanle"][string.Format("level_{0}", level)];
			return int.Parse(jd.ToString());
		}
		return time;
	}

	public int GetLengthOfTrainPlan
	{
		get
		{
			return ConfigData["TrainPanle"].Count;
		}
	}
}
