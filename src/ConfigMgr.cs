/*
 * Turns JSON configuration assets into typed data objects. Each JsonConfig subclass is a singleton
 * created on first access and bound to one asset in the "allconfig" bundle. Its query methods walk
 * the parsed GenerProp tree, or the ConfigData rows, and build plain data classes such as
 * MallVipConfigData, PerInfoConfigData or EquipmentConfigData. Most queries build new result
 * objects on every call; MallVipConfig and ClientPokeDataConfig keep caches. PersonalInfoConfig
 * chains its lookups: GetNextNearConfigInfo calls GetNearConfigInfo, which calls GetAllDatas,
 * which calls GetPerDataByLv. Many lookups return null, 0 or an empty string on a missing key, but
 * keys and values parsed with int.Parse throw on non-numeric text.
 */
using System.Collections.Generic;

/// <summary>
/// Reads member_feature_reward.json and turns each member tier entry into a MallVipConfigData. The
/// built list is kept in _allDatas once it holds at least one entry.
/// </summary>
public class MallVipConfig : JsonConfig
{    
    private static MallVipConfig _instance;    
    
    /// <summary>
    /// Filled lazily by AllDatas. An empty list counts as not yet loaded, so a table with no usable
    /// entries is parsed again on every AllDatas read.
    /// </summary>
    private List<MallVipConfigData> _allDatas = new List<MallVipConfigData>(); //会员功能配置缓存list

    public MallVipConfig (string configFilePath) : base (configFilePath) { }

    /// <summary>
    /// Asset-bundle constructor used by Ins. Besides passing the bundle and asset name to
    /// JsonConfig, it clears the base class's _loadBundleAsync flag.
    /// </summary>
    public MallVipConfig (string configAB, string assetName) : base (configAB, assetName) { _loadBundleAsync = false; }

    /// <summary>
    /// Created on first access and reused afterwards, bound to member_feature_reward.json inside
    /// the allconfig bundle.
    /// </summary>
    public static MallVipConfig Ins
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MallVipConfig("allconfig", "member_feature_reward.json");
            }
            return _instance;
        }
    }

    /// <summary>
    /// Only delegates to JsonConfig.InitConfig, so all parsing of rawJsonStr happens in the base
    /// class.
    /// </summary>
    protected override void InitConfig (string rawJsonStr)
    {
        base.InitConfig (rawJsonStr);
    }

    public List<MallVipConfigData> AllDatas {
        get {
            // Rebuilds when the cache is null or empty. After a build yields entries, every read
            // returns the same list instance, so a caller that modifies it changes the cache for
            // everyone.
            if (_allDatas == null || _allDatas.Count <= 0) {
                _allDatas = GetAllVipConfigData();
            }
            return _allDatas;
        }
    }
    
    //获取全部会员配置列表
	public List<MallVipConfigData> GetAllVipConfigData()
	{
		// Each top-level key is one tier and becomes one MallVipConfigData, added in the table's
		// key order.
		var dic = GenerProp.AsTable();
		List<MallVipConfigData> tempList = new List<MallVipConfigData>();
        foreach(var key in dic.Keys)
		{
			MallVipConfigData data = new MallVipConfigData();
            // Entry "0" never appears in the result; for example, keys "0", "1" and "2" give a
            // list of two items.
            if(key == "0")
            {
                continue;
            }
            data.DailyFeatureInfos = new List<MallVipFeatureInfo>();
            // All five lists are read the same way: the named JSON array is converted element by
            // element, and every element must carry the tag and factor (or count) fields read with
            // AsInt.
            var f = dic[key]["daily_earn_feature"].AsList();
            foreach(var info in f)
            {
                MallVipFeatureInfo itf = new MallVipFeatureInfo(info["feature_tag"].AsInt(), info["factor"].AsInt());
                data.DailyFeatureInfos.Add(itf);
            }

            data.FeatureInfos = new List<MallVipFeatureInfo>();
            var fs = dic[key]["direct_earn_feature"].AsList();
            foreach(var info in fs)
            {
                MallVipFeatureInfo itf = new MallVipFeatureInfo(info["feature_tag"].AsInt(), info["factor"].AsInt());
                data.FeatureInfos.Add(itf);
            }

            // direct_earn_item fills RewardInfos while daily_earn_item further down fills
            // DailyItemInfos; the property names don't mirror the JSON keys, so keep each pair
            // matched when editing.
            data.RewardInfos = new List<ItemInfo>();
			var rs = dic[key]["direct_earn_item"].AsList();
			foreach(var item in rs)
			{
				ItemInfo itemInfo = new ItemInfo(item["item_tag"].AsInt(),item["item_count"].AsInt());
				data.RewardInfos.Add(itemInfo);
			}

            // cost_item fills CostItemInfos, the items a tier costs, in array order.
            data.CostItemInfos = new List<ItemInfo>();
            var css = dic[key]["cost_item"].AsList();
            foreach(var item in css)
            {
                ItemInfo itemInfo = new ItemInfo(item["item_tag"].AsInt(), item["item_count"].AsInt());
                data.CostItemInfos.Add(itemInfo);
            }

            data.DailyItemInfos = new List<ItemInfo>();
			var ds = dic[key]["daily_earn_item"].AsList();
			foreach(var item in ds)
			{
				ItemInfo itemInfo = new ItemInfo(item["item_tag"].AsInt(),item["item_count"].AsInt());
				data.DailyItemInfos.Add(itemInfo);
			}			
            tempList.Add(data);
        }
        return tempList;
	}

}

///////////////////////////////
public class MallBallRandomWeightConfigData
{
    public int Rarity;          //储蓄瓶的等級(1-5)
    public int Weight;          //储蓄瓶產出的稀有度权重
    public int NumberTable;     //数量表对应的ID
    public int WeightTable;     //权重表对应的ID
    #region 储蓄瓶开启动画展示的小黄鸭数量
    /// <summary>
    /// Min/max pairs are copied as-is from the show_*_num_min and show_*_num_max fields of each
    /// weight entry.
    /// </summary>
    public int CopperMin;
    public int CopperMax;
    public int PieceMin;
    public int PieceMax;
    public int CardMin;
    public int CardMax;
    #endregion
    /// <summary>
    /// Filled from the show_pokemon array through an explicit int conversion of each element; after
    /// GetRandomWeight it is never null, though it may be empty.
    /// </summary>
    public List<int> PokemonTags; //动画中可能会展示的宝可梦

}

//////////////////////////////////////////////////
//多用于存储储蓄瓶 相关的一些配置
public class MallBallRandomWeightConfig : JsonConfig
{
    /// <summary>
    /// Holds the single instance bound to active_pokeball_random_weight.json, created by Ins on
    /// first access.
    /// </summary>
    private static MallBallRandomWeightConfig _instance;

    public MallBallRandomWeightConfig(string configFilePath) : base(configFilePath) { }

    public MallBallRandomWeightConfig(string configAB, string assetName) : base(configAB, assetName) { _loadBundleAsync = false; }

    public static MallBallRandomWeightConfig Ins
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MallBallRandomWeightConfig("allconfig", "active_pokeball_random_weight.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Reads the array stored under the ball tag's decimal string and returns one entry per array
    /// element, in array order. Nothing is cached: each call builds a new list and new objects.
    /// </summary>
    public List<MallBallRandomWeightConfigData> GetRandomWeight(int ballTag)
    {
        List<MallBallRandomWeightConfigData> datas = new List<MallBallRandomWeightConfigData>();         
        string ballIdStr = ballTag.ToString();
        // The tag key is indexed directly, without a ContainKey check as in the other lookups
        // here.
        var datasGene = GenerProp[ballIdStr].AsList();
        
        {
            MallBallRandomWeightConfigData data;
            for (int i = 0; i < datasGene.Count; i++)
            {
                data = new MallBallRandomWeightConfigData();
                data.Rarity = datasGene[i]["rarity"].AsInt();
                data.Weight = datasGene[i]["weight"].AsInt();
                data.NumberTable = datasGene[i]["number_table"].AsInt();
                data.WeightTable = datasGene[i]["weight_table"].AsInt();
                data.CopperMin = datasGene[i]["show_gold_num_min"].AsInt();
                data.CopperMax = datasGene[i]["show_gold_num_max"].AsInt();
                data.PieceMin = datasGene[i]["show_piece_num_min"].AsInt();
                data.PieceMax = datasGene[i]["show_piece_num_max"].AsInt();
                data.CardMin = datasGene[i]["show_card_num_min"].AsInt();
                data.CardMax = datasGene[i]["show_card_num_max"].AsInt();                
                data.PokemonTags = new List<int>();
                var pokeGene = datasGene[i]["show_pokemon"].AsList();
                for (int pi = 0; pi < pokeGene.Count; pi++)
                {                    
                    // Each show_pokemon element is converted to int with an explicit cast rather
                    // than AsInt.
                    data.PokemonTags.Add((int)pokeGene[pi]);
                }

                datas.Add(data);
            }
        }        
        return datas;
    }

    /// <summary>
    /// 获取网络传回的配置列表中 rank 与那个元素相等
    /// </summary>
    /// <param name="ballTag"></param>
    /// <param name="ballRank">由于数据端存的太笨，所以 稀有度用 ballRank表示更合适</param>
    /// <returns></returns>
    public MallBallRandomWeightConfigData GetRandomWConfigData(int ballTag,int ballRank)
    {
        // Rebuilds the full list for the tag, then returns the first entry whose Rarity equals
        // ballRank. For example, entries with rarity 1 to 5 and ballRank 3 return the rarity-3
        // entry.
        List<MallBallRandomWeightConfigData> datas = GetRandomWeight(ballTag);
        for(int i = 0; i < datas.Count; i++)
        {
            if(datas[i].Rarity == ballRank)
            {
                return datas[i];
            }
        }
        // Null means no entry has that rarity, so callers must check for it.
        return null;
    }
}

/////////////////////////////////////////

public class PerInfoConfigData
{
    /// <summary>
    /// Set from the lv argument rather than read from the JSON, so it always equals the key the
    /// entry was found under.
    /// </summary>
    public int CurLv;    
    public int UnlockSys;
    public List<int> UnLockPokes;    
    public List<SystemItemInfo> LeveReward;
}
////////////////
// 存储 personal_info.json 的配置信息
public class PersonalInfoConfig : JsonConfig
{
    /// <summary>
    /// Holds the single instance bound to personal_info.json, created by Instance on first access.
    /// </summary>
    private static PersonalInfoConfig _instance;  

    public PersonalInfoConfig (string configFilePath) : base (configFilePath) { }

    public PersonalInfoConfig (string configAB, string assetName) : base (configAB, assetName) { _loadBundleAsync = false; }

    public static PersonalInfoConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PersonalInfoConfig("allconfig", "personal_info.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig (string rawJsonStr)
    {
        base.InitConfig (rawJsonStr);
    }

    /// <summary>
    /// Returns null when lv has no entry. Otherwise it returns a new object whose UnLockPokes and
    /// LeveReward lists are never null, though they may be empty.
    /// </summary>
    public PerInfoConfigData GetPerDataByLv(int lv)
    {
        PerInfoConfigData data = null;
        string lvStr = lv.ToString();
        if(GenerProp.ContainKey(lvStr))
        {
            data = new PerInfoConfigData();
            data.CurLv = lv;
            data.UnlockSys = GenerProp[lvStr]["unlock_system"].AsInt();
            data.UnLockPokes = new List<int>();
            var pGene = GenerProp[lvStr]["unlock_pokemon"].AsList();
            for(int i = 0; i < pGene.Count; i++)
            {
                data.UnLockPokes.Add(pGene[i].AsInt());
            }
            data.LeveReward = new List<SystemItemInfo>();
            var rGene = GenerProp[lvStr]["level_reward"].AsList();
            SystemItemInfo oneInfo = null;
            for (int i = 0; i < rGene.Count; i++)
            {
                oneInfo = new SystemItemInfo(rGene[i]["item_tag"].AsInt(), rGene[i]["item_count"].AsInt());
                // Rarity is assigned after construction because the SystemItemInfo constructor
                // here takes only the tag and the count.
                oneInfo.Rarity = rGene[i]["rarity"].AsInt();
                data.LeveReward.Add(oneInfo);
            }
        }
        return data; 
    }

    /// <summary>
    /// Converts every key to an int and reuses GetPerDataByLv. A non-numeric key throws, and a key
    /// whose integer form differs from its text, such as "05" becoming "5", finds no entry and is
    /// dropped.
    /// </summary>
    public List<PerInfoConfigData> GetAllDatas()
    {
        List<PerInfoConfigData> datas = new List<PerInfoConfigData>();
        PerInfoConfigData onedata = null;
        var tables = GenerProp.AsTable();
        // Results follow the table's key order; nothing here sorts them.
        foreach (string key in tables.Keys)
        {
            onedata = GetPerDataByLv(int.Parse(key));
            if(onedata != null)
            {
                datas.Add(onedata);
            }
        }
        return datas;
    }

    /// <summary>
    /// Returns the first entry, in GetAllDatas order, whose level is at least curPlayerLv. With
    /// levels 5, 10 and 20, player level 7 gives the level-10 entry and player level 25 gives null.
    /// The entry found is the nearest level only if the keys come in ascending order.
    /// </summary>
    public PerInfoConfigData GetNearConfigInfo(int curPlayerLv)
    {
        PerInfoConfigData rtnData = null;
        // Every call parses all levels again through GetAllDatas.
        List<PerInfoConfigData> datas = GetAllDatas();
        for(int i = 0; i < datas.Count; i++)
        {
            if(curPlayerLv <= datas[i].CurLv)
            {
                rtnData = datas[i];
                break;
            }
        }
        return rtnData;
    }

    /// <summary>
    /// Finds the configured level at or above the player's, then searches again from one past it.
    /// With levels 5, 10 and 20 and player level 7, the first search gives 10 and the second gives
    /// 20. Returns null if either search finds nothing.
    /// </summary>
    public PerInfoConfigData GetNextNearConfigInfo(int curPlayerLv)
    {        
        PerInfoConfigData data = null;
        var cNearConfigInfo = GetNearConfigInfo(curPlayerLv);
        if(cNearConfigInfo != null)
        {
            data = GetNearConfigInfo(cNearConfigInfo.CurLv + 1);
        }
        return data;
    }
}


////////////////
//Config\player_level_data.json 对应的数据类
public class PlayerLevelConfig : JsonConfig
{
    private static PlayerLevelConfig _instance;

    /// <summary>
    /// Field names read from each ConfigData row: the level number and its exp threshold.
    /// </summary>
    private const string PlayerLevelPrefx = "level";

    private const string PlayerExpPrefx = "exp";
    

    public PlayerLevelConfig(string configFilePath) : base(configFilePath) { }

    public PlayerLevelConfig(string configAB, string assetName) : base(configAB, assetName) { _loadBundleAsync = false; }

    public static PlayerLevelConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PlayerLevelConfig("allconfig", "player_level_data.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    //根据经验数值获取 player 当前经验对应的等级
    public int GetCurrentPlayerLevel(int playerExp)
    {
        // Below the first row's exp threshold, the first row's level is returned.
        if (playerExp < int.Parse(ConfigData[0][PlayerExpPrefx].ToString()))
        {
            return int.Parse(ConfigData[0][PlayerLevelPrefx].ToString());
        }

        // At or beyond the last row's exp threshold, the last row's level is returned, so the
        // result never exceeds the highest configured level.
        if(playerExp >= int.Parse(ConfigData[ConfigData.Count-1][PlayerExpPrefx].ToString()))
        {
            return int.Parse(ConfigData[ConfigData.Count - 1][PlayerLevelPrefx].ToString());
        }

        if (ConfigData != null)
        {
            // Returns the level of the first row whose exp exceeds playerExp. With rows (1,100),
            // (2,300) and (3,600): exp 50 gives 1, exp 150 gives 2, exp 299 gives 2 and exp 300
            // gives 3. This assumes rows ascend by exp.
            for (int i = 0; i < ConfigData.Count; i++)
            {                
                int lv  = int.Parse(ConfigData[i][PlayerLevelPrefx].ToString());
                int exp = int.Parse(ConfigData[i][PlayerExpPrefx].ToString());
                if(playerExp < exp)
                {
                    return lv;
                }  
                  
            }
        }        
        // Not reached when ConfigData has rows, because by this point the last row's exp already
        // exceeds playerExp.
        return 0;
    }

    //获取某个等级所需要的经验值
    public int GetNearExp(int lv)
    {
        // Level 0 or below needs no experience.
        if (lv <= 0) return 0;

        if (ConfigData != null)
        {
            for (int i = 0; i < ConfigData.Count; i++)
            {
                int curLv = int.Parse(ConfigData[i][PlayerLevelPrefx].ToString());
                int exp = int.Parse(ConfigData[i][PlayerExpPrefx].ToString());
                // Returns the exp of the first row whose level is at least lv. With rows (1,100),
                // (2,300) and (3,600), lv 2 gives 300, and lv 4 matches no row and falls through
                // to 0.
                if (lv <= curLv)
                {
                    return exp;
                }
            }
        }
        return 0;
    }
}

//////////////////////////////////////////
public class SkinInfoConfigData
{
    public int SkinTag;                 //皮肤的 tag
    public string SkinName;             //皮肤的名称
    public string SkinUnlockHint;       //皮肤是如何解锁的
    public int SkinRarity;              //皮肤的稀有度

    #region 皮肤有效果时候获取           //皮肤加成
    public int BonusGold;               //皮肤对金币的加成
    public int BonusCard;               //皮肤对卡牌的加成
    public int BonusExp;                //皮肤对训练经验的加成
    public int BonusBreakCard;          //皮肤对拆卡的加成
    #endregion
}

public class SkinInfoConfig : JsonConfig    //皮肤信息的配置对应的数据类
{
    /// <summary>
    /// Holds the single instance bound to skin_info.json, created by Instance on first access.
    /// </summary>
    private static SkinInfoConfig _instance;

    public SkinInfoConfig(string configFilePath) : base(configFilePath) { }

    public SkinInfoConfig(string configAB, string assetName) : base(configAB, assetName) { _loadBundleAsync = false; }

    public static SkinInfoConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SkinInfoConfig("allconfig", "skin_info.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Builds one SkinInfoConfigData per top-level value and ignores the keys; SkinTag comes from
    /// each value's skin_tag field. Each call returns a new list.
    /// </summary>
    public List<SkinInfoConfigData> GetAllSkinDatas()
    {
        var datas = new List<SkinInfoConfigData>();
        var datagene = GenerProp.AsTable();
        SkinInfoConfigData one = null;
        foreach(var onemsg in datagene.Values)
        {
            one = new SkinInfoConfigData();
            one.SkinTag = onemsg["skin_tag"].AsInt();
            one.SkinName = onemsg["skin_name"].AsString();
            one.SkinUnlockHint = onemsg["skin_unlock_hint"].AsString();
            one.SkinRarity = onemsg["skin_rarity"].AsInt();
            one.BonusGold = onemsg["skin_bonus_gold"].AsInt();
            one.BonusCard = onemsg["skin_bonus_card"].AsInt();
            one.BonusExp = onemsg["skin_bonus_exp"].AsInt();
            one.BonusBreakCard = onemsg["skin_bonus_break_card"].AsInt();
            datas.Add(one);
        }
        return datas;
    }
}

/////////////////////////////////////////////////////////////
//pokemon_client_data.json
public class StrIntVal
{
    public int intVal;
    public string strVal;

    /// <summary>
    /// Pairs an integer with a string; ClientPokeConfigData.Names uses it for the rank-to-name
    /// mapping.
    /// </summary>
    public StrIntVal(int a, string str)
    {
        intVal = a;
        strVal = str;
    }
}
/// <summary>
/// Client-side display and unlock data for one pokemon tag, filled by
/// ClientPokeDataConfig.GetClientDataByPokeTag.
/// </summary>
public class ClientPokeConfigData
{
    public int PokeTag;
    public int PokeRank; //客户端存的rank 用于区分进化的宝可梦，其余情况都是0
    public List<StrIntVal> Names; //根据不同的 星级 显示的name不同
    public GameConst.PokeType CurPoekType;
    public List<int> PokeIconSpecial;   //当前宝可梦有哪些特别的头像 (进化(包括mega 和 星晶)、觉醒)    
    public int StrenSysUnlockLv; //强化 子系统的解锁等级
    public int ItemSysUnLockLv;  //道具 子系统的解锁等级
    public int AwakeSysUnLockLv; //觉醒 子系统的解锁等级
    public int EvoSysUnLcokLv;   //进化 子系统的解锁等级（只包括常规进化部分）
    public int PokeIndex;        //PokeIndexData 中使用，用于寻址寻的匹配，最开始收臭臭开始计算index

    /// <summary>
    /// 根据rank 值 来获取你想获取的名字
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public string GetNameByRank(int rank)
    {
        // Linear search for the first name whose intVal equals rank. Returns string.Empty when
        // none matches. Names must be non-null; the loader always sets it.
        string name = string.Empty;
        for(int i = 0; i < Names.Count; i++)
        {
            if(Names[i].intVal == rank)
            {
                return Names[i].strVal;
            }
        }
        return name;
    }
}


/// <summary>
/// Keeps each built ClientPokeConfigData per tag in _cacheDic and the list of all tags in
/// _cacheInts, so repeated calls return the same instances.
/// </summary>
public class ClientPokeDataConfig : JsonConfig //pokemon_client_data.json 文件的配置数据类
{
    private static ClientPokeDataConfig _ins;
    /// <summary>
    /// Only found tags are stored here. A missing tag is not cached, so it is checked against
    /// GenerProp again on each call.
    /// </summary>
    private Dictionary<int, ClientPokeConfigData> _cacheDic = new Dictionary<int, ClientPokeConfigData>();
    /// <summary>
    /// Stays null until the first GetAllDataKeys call fills it.
    /// </summary>
    private List<int> _cacheInts;

    public ClientPokeDataConfig (string configFilePath) : base (configFilePath) { }

    public ClientPokeDataConfig (string configAB, string assetName) : base (configAB, assetName) { _loadBundleAsync = false; }

    public static ClientPokeDataConfig Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new ClientPokeDataConfig("allconfig", "pokemon_client_data.json");
            }
            return _ins;
        }
    }

    protected override void InitConfig (string rawJsonStr)
    {
        base.InitConfig (rawJsonStr);
    }
    
    //获取客户端的数据
    public ClientPokeConfigData GetClientDataByPokeTag(int pokeTag)
    {
        // A cache hit returns the shared object, so changes a caller makes to it are seen by every
        // later caller.
        if (_cacheDic.ContainsKey(pokeTag))
        {
            return _cacheDic[pokeTag];
        }

        string tagStr = pokeTag.ToString();

        if (GenerProp.ContainKey(tagStr))
        {
            ClientPokeConfigData one = null;
            one = new ClientPokeConfigData();
            
            // The name table's keys carry the rank as their second underscore-separated segment; a
            // key such as "n_2" gives rank 2. A key without an underscore makes sp[1] throw, and a
            // non-numeric segment makes int.Parse throw.
            var nameGene = GenerProp[tagStr]["name"].AsTable();
            one.Names = new List<StrIntVal>();
            StrIntVal strInt;
            foreach (var key in nameGene.Keys)
            {
                string[] sp = key.Split(new char[] { '_' });
                strInt = new StrIntVal(int.Parse(sp[1]), nameGene[key].AsString());
                one.Names.Add(strInt);
            }
            
            // The integer is cast to GameConst.PokeType without a range check, so an unlisted
            // number still produces an enum value with that number.
            one.CurPoekType = (GameConst.PokeType)GenerProp[tagStr]["poke_type"].AsInt();

            one.PokeIconSpecial = new List<int>();
            // The special sprite array is looked up again for the loop bound and for each element.
            // Each element is added through AsInt in array order.
            for(int i = 0; i < GenerProp[tagStr]["pokeSpecialSprtes"].AsList().Count; i++)
            {
                var sTag = GenerProp[tagStr]["pokeSpecialSprtes"].AsList()[i];
                one.PokeIconSpecial.Add(sTag.AsInt());
            }            

            one.StrenSysUnlockLv = GenerProp[tagStr]["strenthSys_unlock_lv"].AsInt();

            one.ItemSysUnLockLv = GenerProp[tagStr]["itemSys_unlock_lv"].AsInt();

            one.AwakeSysUnLockLv = GenerProp[tagStr]["awakeSys_unlock_lv"].AsInt();

            one.EvoSysUnLcokLv = GenerProp[tagStr]["evolutionSys_unlock_lv"].AsInt();

            one.PokeIndex = GenerProp[tagStr]["pokemon_index"].AsInt();

            // Stored only after every field is filled, so a parse exception leaves no partial
            // entry in the cache.
            _cacheDic.Add(pokeTag, one);

            return one;
        }
        return null;
    }

    /// <summary>
    /// Parses every top-level key as an int on the first call and caches the list. Later calls
    /// return that same list, even if the table changes, and a caller that modifies it changes
    /// every later result.
    /// </summary>
    public List<int> GetAllDataKeys()
    {
        if(_cacheInts != null)
        {
            return _cacheInts;
        }

        _cacheInts = new List<int>();
        var proTable = GenerProp.AsTable();
        foreach(var key in proTable.Keys)
        {
            _cacheInts.Add(int.Parse(key));
        }
        return _cacheInts;
    }
}
////////////////////////////////////////////////
public class EquipClientConfigData
{
    public string EquipName;
    public int NameIndex;
    public string EquipDes;    
}
//     equipment_client_data.json 配置存储
public class EquipmentClientConfig : JsonConfig //equipment_client_data.json 文件的配置数据类
{
    /// <summary>
    /// Holds the single instance bound to equipment_client_data.json, created by Ins on first
    /// access.
    /// </summary>
    private static EquipmentClientConfig _ins;    

    public EquipmentClientConfig(string configFilePath) : base(configFilePath) { }

    public EquipmentClientConfig(string configAB, string assetName) : base(configAB, assetName) { _loadBundleAsync = false; }

    public static EquipmentClientConfig Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new EquipmentClientConfig("allconfig", "equipment_client_data.json");
            }
            return _ins;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    //获取equipment_client_data.json
    public EquipClientConfigData GetEquipClientData(int equTag)
    {
        // Returns null when the tag has no entry. Otherwise it returns a new object holding the
        // name, the name index and the description.
        EquipClientConfigData data = null;
        string equKey = equTag.ToString();
        var tables = GenerProp.AsTable();

        if (GenerProp.ContainKey(equKey))
        {
            data = new EquipClientConfigData();           

            data.EquipName = GenerProp[equKey]["equip_name"].AsString();
            data.NameIndex = GenerProp[equKey]["name_index"].AsInt();
            data.EquipDes = GenerProp[equKey]["equip_des"].AsString();
        }
        return data;
    }
}


///////////////////////////////////////////////////
public class EquipmentCostConfig : JsonConfig
{
    /// <summary>
    /// Holds the single instance bound to equipment_upgrade_cost.json, created by Ins on first
    /// access.
    /// </summary>
    private static EquipmentCostConfig _ins;    

    public EquipmentCostConfig(string configFilePath) : base(configFilePath) { }

    public EquipmentCostConfig(string configAB, string assetName) : base(configAB, assetName) { _loadBundleAsync = false; }

    public static EquipmentCostConfig Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new EquipmentCostConfig("allconfig", "equipment_upgrade_cost.json");
            }
            return _ins;
        }
    }


    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    public List<ItemInfo> GetEqupUpCost(int equTag, int equLv)
    {        
        // Null signals an unknown equip tag. Only the tag is checked with ContainKey; the level
        // key is indexed directly.
        List<ItemInfo> infos = null;        
        string equKey = equTag.ToString();
        string equLvKey = equLv.ToString();
        if (GenerProp.ContainKey(equKey))
        {
            infos = new List<ItemInfo>();            
            // The cost list sits under GenerProp[tag][level]["item_cost"]. Each element becomes an
            // ItemInfo from item_tag and item_count, kept in array order.
            var lsGene = GenerProp[equKey][equLvKey]["item_cost"].AsList();
            ItemInfo oneInfo = null;
            for (int i = 0; i < lsGene.Count; i++)
            {
                oneInfo = new ItemInfo(lsGene[i]["item_tag"].AsInt(), lsGene[i]["item_count"].AsInt());
                infos.Add(oneInfo);
            }
        }
        return infos;
    }
}

/////////////////////////////////////////////////////////
//装备相关数据 存在的问题 多个 装备 可能对应同一个技能（多个装备有相同技能）
//如： 皮卡丘装备二，和皮卡丘装备六，都含有 电量满时随机放一个技能 技能11011002 
public class EquipmentConfigData
{
    /// <summary>
    /// Filled from the hp field of the equip's level entry by
    /// EquipmentDataConfig.GetEquipConfigByTagLv.
    /// </summary>
    public int Hp;
    public SkillBaseValue SkillModify;

    //获取某个类型的伤害输出，用于前端容错处理
    public int GetDmgByType(SkillBaseValue val ,int DmgType)
    {
        // Like the other getters below, this searches one list of val for the first entry with the
        // given damage type and returns its value, or 0 when none matches. A configured 0 and an
        // absent type therefore look the same. They read the val argument, not this object's
        // SkillModify.
        for(int i = 0; i < val.DmgListValues.Count; i++)
        {
            if(val.DmgListValues[i].dmgType == DmgType)
            {
                return val.DmgListValues[i].dmg;
            }
        }
        return 0;
    }
    //伤害类型： 修改值
    public int GetDmgModifyByType(SkillBaseValue val, int DmgType)
    {
        // Same search over DmgModifyValus, which is filled from the dmg_modify table.
        for (int i = 0; i < val.DmgModifyValus.Count; i++)
        {
            if (val.DmgModifyValus[i].dmgType == DmgType)
            {
                return val.DmgModifyValus[i].dmg;
            }
        }
        return 0;
    }

    public int GetSputDmgByType(SkillBaseValue val, int DmgType)
    {
        // Same search over SputteringDmgListValus, which is filled from sputtering_dmg_list.
        for (int i = 0; i < val.SputteringDmgListValus.Count; i++)
        {
            if (val.SputteringDmgListValus[i].dmgType == DmgType)
            {
                return val.SputteringDmgListValus[i].dmg;
            }
        }
        return 0;
    }

    public int GetExDmgByType(SkillBaseValue val, int DmgType)
    {
        // Same search over ExDmgListValues, which is filled from dmg_extra_list.
        for (int i = 0; i < val.ExDmgListValues.Count; i++)
        {
            if (val.ExDmgListValues[i].dmgType == DmgType)
            {
                return val.ExDmgListValues[i].dmg;
            }
        }
        return 0;
    }
    public int GetMaxDmgByType(SkillBaseValue val, int dmgType)
    {
        // Upper bound of the random damage range for the type, from random_dmg_max;
        // GetMinDmgByType gives the matching lower bound.
        for (int i = 0; i < val.RandomDmgMaxValus.Count; i++)
        {
            if (val.RandomDmgMaxValus[i].dmgType == dmgType)
            {
                return val.RandomDmgMaxValus[i].dmg;
            }
        }
        return 0;
    }

    public int GetMinDmgByType(SkillBaseValue val,int dmgType)
    {
        // Lower bound from random_dmg_min; min and max are looked up separately, so either one may
        // be 0 on its own.
        for (int i = 0; i < val.RankdomDmgMinValus.Count; i++)
        {
            if (val.RankdomDmgMinValus[i].dmgType == dmgType)
            {
                return val.RankdomDmgMinValus[i].dmg;
            }
        }
        return 0;
    }

    public int GetPerSatausByType(SkillBaseValue val, int dmgType)
    {
        // Same search over DmgModifyPerStatueValus, which is filled from dmg_modify_per_status.
        for (int i = 0; i < val.DmgModifyPerStatueValus.Count; i++)
        {
            if (val.DmgModifyPerStatueValus[i].dmgType == dmgType)
            {
                return val.DmgModifyPerStatueValus[i].dmg;
            }
        }
        return 0;
    }

    /// <summary>
    /// One damage-type/value pair; dmgType is the table key parsed as an int.
    /// </summary>
    public class DmgListValue
    {
        public int dmgType;
        public int dmg;
    }

    /// <summary>
    /// Its lists are created with the object, so the getters above never meet a null list.
    /// GetEquipConfigByTagLv fills most scalar fields but leaves Level, Rarity and SkillType at 0.
    /// </summary>
    public class SkillBaseValue
    {
        public int Level;
        public int EmeryCost;
        public int Heal;
        public int Rarity;
        public int Recover;
        public int SkillType;
        public int ArmorMidify;
        public int MaxHpmodify;
        public int CostModify;
        public int HealModify;
        public int KillHp;
        public List<DmgListValue> DmgListValues = new List<DmgListValue>();
        public List<DmgListValue> ExDmgListValues = new List<DmgListValue>();
        public List<DmgListValue> SputteringDmgListValus = new List<DmgListValue>();
        public List<DmgListValue> DmgModifyValus = new List<DmgListValue>();
        public List<DmgListValue> DmgModifyPerStatueValus = new List<DmgListValue>();

        public List<DmgListValue> RandomDmgMaxValus = new List<DmgListValue>();
        public List<DmgListValue> RankdomDmgMinValus = new List<DmgListValue>();

    }
}

public class EquipmentDataConfig : JsonConfig
{
    /// <summary>
    /// Holds the single instance bound to equipment_data.json, created by Ins on first access.
    /// </summary>
    private static EquipmentDataConfig _ins;
    private Dictionary<int, EquipmentConfigData> _pokemonConfigData = new Dictionary<int, EquipmentConfigData>();

    public EquipmentDataConfig(string configFilePath) : base(configFilePath) { }

    public EquipmentDataConfig(string configAB, string assetName) : base(configAB, assetName) { _loadBundleAsync = false; }

    public static EquipmentDataConfig Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new EquipmentDataConfig("allconfig", "equipment_data.json");    
            }
            return _ins;
        }        
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);

    }

    /// <summary>
    /// Returns null when the equip tag is missing; the level key is indexed without a check. It
    /// reads hp and the scalar skill_modify fields from GenerProp[tag][level], then fills seven
    /// damage tables. Every call builds new objects.
    /// </summary>
    public EquipmentConfigData GetEquipConfigByTagLv(int equipTag ,int equipLv)
    {
        EquipmentConfigData data = null;
        string equipKey = equipTag.ToString();
        string equLvKey = equipLv.ToString();

        if (GenerProp.ContainKey(equipKey))
        {
            data = new EquipmentConfigData();
            data.Hp = GenerProp[equipKey][equLvKey]["hp"].AsInt();

            data.SkillModify = new EquipmentConfigData.SkillBaseValue();
            // The JSON key is spelled "enery_cost", so keep this string matched to the data files.
            data.SkillModify.EmeryCost = GenerProp[equipKey][equLvKey]["skill_modify"]["enery_cost"].AsInt();
            data.SkillModify.Heal = GenerProp[equipKey][equLvKey]["skill_modify"]["heal"].AsInt();
            data.SkillModify.Recover = GenerProp[equipKey][equLvKey]["skill_modify"]["recover"].AsInt();
            data.SkillModify.ArmorMidify = GenerProp[equipKey][equLvKey]["skill_modify"]["armor_modify"].AsInt();
            data.SkillModify.MaxHpmodify = GenerProp[equipKey][equLvKey]["skill_modify"]["max_hp_modify"].AsInt();
            data.SkillModify.CostModify = GenerProp[equipKey][equLvKey]["skill_modify"]["cost_modify"].AsInt();
            data.SkillModify.HealModify = GenerProp[equipKey][equLvKey]["skill_modify"]["heal_modify"].AsInt();
            data.SkillModify.KillHp = GenerProp[equipKey][equLvKey]["skill_modify"]["kill_hp"].AsInt();

            EquipmentConfigData.DmgListValue dmgListValue = null;
            // Each damage table maps damage-type numbers, stored as strings, to values. Keys go
            // through int.Parse, so a non-numeric key throws. Entries are added in the table's key
            // order.
            var dmgListtable = GenerProp[equipKey][equLvKey]["skill_modify"]["dmg_list"].AsTable();
            foreach (string key in dmgListtable.Keys)
            {
                dmgListValue = new EquipmentConfigData.DmgListValue();
                dmgListValue.dmgType = int.Parse(key);
                dmgListValue.dmg = dmgListtable[key].AsInt();
                data.SkillModify.DmgListValues.Add(dmgListValue);
            }

            var dmgList_exTable = GenerProp[equipKey][equLvKey]["skill_modify"]["dmg_extra_list"].AsTable();
            foreach (string key in dmgList_exTable.Keys)
            {
                dmgListValue = new EquipmentConfigData.DmgListValue();
                dmgListValue.dmgType = int.Parse(key);
                dmgListValue.dmg = dmgList_exTable[key].AsInt();
                data.SkillModify.ExDmgListValues.Add(dmgListValue);
            }

            var dmgList_priTable = GenerProp[equipKey][equLvKey]["skill_modify"]["sputtering_dmg_list"].AsTable();
            foreach (string key in dmgList_priTable.Keys)
            {
                dmgListValue = new EquipmentConfigData.DmgListValue();
                dmgListValue.dmgType = int.Parse(key);
                dmgListValue.dmg = dmgList_priTable[key].AsInt();
                data.SkillModify.SputteringDmgListValus.Add(dmgListValue);
            }
            //修改值
            var dmgModfiyTable = GenerProp[equipKey][equLvKey]["skill_modify"]["dmg_modify"].AsTable();
            foreach (string key in dmgModfiyTable.Keys)
            {
                dmgListValue = new EquipmentConfigData.DmgListValue();
                dmgListValue.dmgType = int.Parse(key);
                dmgListValue.dmg = dmgModfiyTable[key].AsInt();
                data.SkillModify.DmgModifyValus.Add(dmgListValue);
            }

            //每个特设中 随机区间不同
            var dmgModfiyStatus = GenerProp[equipKey][equLvKey]["skill_modify"]["dmg_modify_per_status"].AsTable();
            foreach (string key in dmgModfiyStatus.Keys)
            {
                dmgListValue = new EquipmentConfigData.DmgListValue();
                dmgListValue.dmgType = int.Parse(key);
                dmgListValue.dmg = dmgModfiyStatus[key].AsInt();
                data.SkillModify.DmgModifyPerStatueValus.Add(dmgListValue);
            }

            // The max and min tables are read separately and can list different damage types.
            var dmgMaxTable = GenerProp[equipKey][equLvKey]["skill_modify"]["random_dmg_max"].AsTable();
            foreach(string key in dmgMaxTable.Keys) 
            {
                dmgListValue = new EquipmentConfigData.DmgListValue();
                dmgListValue.dmgType = int.Parse(key);
                dmgListValue.dmg = dmgMaxTable[key].AsInt();
                data.SkillModify.RandomDmgMaxValus.Add(dmgListValue);
            }

            var dmgMinTable = GenerProp[equipKey][equLvKey]["skill_modify"]["random_dmg_min"].AsTable();
            foreach (string key in dmgMinTable.Keys)
            {
                dmgListValue = new EquipmentConfigData.DmgListValue();
                dmgListValue.dmgType = int.Parse(key);
                dmgListValue.dmg = dmgMinTable[key].AsInt();
                data.SkillModify.RankdomDmgMinValus.Add(dmgListValue);
            }            
        }
        return data;
    }
}
/////////////////////
//指定 宝可梦对应的有几个觉醒标记以及每个标记相应的如何配置
public class PokeAwakeConfigData
{
    /// <summary>
    /// Matches the PokeTag field type; GetDataByQuestTag searches MarkDatas, which must be
    /// non-null.
    /// </summary>
    public int PokeTag;
    public List<AwakeMarkData> MarkDatas;

    /// <summary>
    /// Returns the first mark whose QuestTag matches, or null when none does.
    /// </summary>
    public AwakeMarkData GetDataByQuestTag(int questTag)
    {
        AwakeMarkData data = null;

        for(int i = 0; i < MarkDatas.Count; i++)
        {
            if (MarkDatas[i].QuestTag == questTag)
            {
                data = MarkDatas[i];
                break;
            }
        }
        return data;
    }
    public class AwakeMarkData
    {
        /// <summary>
        /// Quest data for one awake mark: its reward items and the quest items whose progress it
        /// tracks.
        /// </summary>
        public int TarAwakePoint;
        public int QuestTag;
        public int PokeStrenth;     //强化培养 限制 在任务时间内强化到某级,该字段是最低限制，如果宝可梦强化等级超过此数值也可以做操作
        public List<ItemInfo> QuestReward;
        public List<QuestItemData> QuestItems;
    }

    /// <summary>
    /// One quest requirement. Which fields matter depends on ProgrsTagType, as the field comments
    /// note.
    /// </summary>
    public class QuestItemData
    {
        public int ProgrsTagType;       //修行任务的类型（3-强化等级 4-技能等级 1-训练 2-对战 5-累计训练 6-累计对战）    
        public int QuestItemTag;
        public int Progress;            //类型为（3-强化等级 4-技能等级）必填，其余的为累计值
        public int MaxProgress;         //仅ProgrsTagType为1/2 的时候才有效果，如果是累计的则不用填        
        public string checker = string.Empty;//目前只保留强化等级的checker
        public List<StrIntObj> LimitSkill;//任务技能限制 （示例：（{"id":1}，{"level":1}））
        public int LimitRank;           //任务进化形态限制
        public int LimitStrenth;        //任务强化等级限制	
        public List<ItemInfo> CostItems;//任务消耗	
        public List<int> CarryPokes;    //任务携带宝可梦	
        public int MissionLevelTag;     //任务训练地		
        public int MissionLevelRank;    //任务训练境界	
        public int TrainPokeTag;        //任务训练宝可梦 （如果是任意宝可梦则用 0 表示)	
        public int TrainPokeDifTag;        //任务训练宝可梦变异体 	
        public int PractrTagTag;        //任务练习场 	
    }
}
