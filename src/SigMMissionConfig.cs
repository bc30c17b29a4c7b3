/*
 * Reads mission level definitions from mission_level_define.json, keyed by mission tag as a
 * string. GetSigMissionInfobyTag turns one entry into a SigMissionInfo. That result carries three
 * reward lists, the opposing pokemon with their skills, and recommended pokemon. A new object is
 * built on every call, and a tag with no entry yields null. SigMissionInfo is only the data holder
 * it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class SigMMissionConfig : JsonConfig
{
    private static SigMMissionConfig _instance;

    public SigMMissionConfig(string configFilePath) : base(configFilePath)
    {
    }

    public SigMMissionConfig(string configAB, string assetName) : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }

    public static SigMMissionConfig Ins
    {
        get
        {
            if (_instance == null)
            {
                // Built lazily on first access from bundle "allconfig" and shared after that.
                _instance = new SigMMissionConfig("allconfig", "mission_level_define.json");
            }

            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }
    /// <summary>
    /// 获取任务信息 通过任务tag
    /// </summary>
    /// <param name="tag"></param>
    /// <returns></returns>
    public SigMissionInfo GetSigMissionInfobyTag(int tag)
    {
        // Null is returned for unknown tags, and every field is filled only when the key exists.
        SigMissionInfo tarInfo = null;
        string tagKey = tag.ToString();
        if (GenerProp.ContainKey(tagKey))
        {
            tarInfo = new SigMissionInfo();

            // LevelTag comes from the entry's level_tag field rather than from the requested tag.
            tarInfo.LevelTag = GenerProp[tagKey]["level_tag"].AsInt();
            tarInfo.LegueTag = GenerProp[tagKey]["legue_tag"].AsInt();
            tarInfo.MisionName = GenerProp[tagKey]["mission_name"].AsString();
            tarInfo.MissionOpponentName = GenerProp[tagKey]["mission_opponent_name"].AsString();
            tarInfo.UnlockMission = GenerProp[tagKey]["unlock_mission"].AsInt();
            tarInfo.LimitLowerExp = GenerProp[tagKey]["limit_player_lower_exp"].AsInt();
            tarInfo.BattleThemeName = GenerProp[tagKey]["battle_theme"].AsString();

            // The clear, normal and perfect reward lists share one shape. Each element's item_tag
            // and item_count go through the two-argument SystemItemInfo constructor, and an empty
            // JSON list gives an empty, non-null list.
            List<GenericProperty> level_clear_reward = GenerProp[tagKey]["level_clear_reward"].AsList();
            tarInfo.LevelClearReward = new List<SystemItemInfo>();
            for (int i = 0; i < level_clear_reward.Count; i++)
            {
                SystemItemInfo tempIteminfo = new SystemItemInfo(level_clear_reward[i]["item_tag"].AsInt(), level_clear_reward[i]["item_count"].AsInt());
                tarInfo.LevelClearReward.Add(tempIteminfo);
            }

            List<GenericProperty> level_normal_reward = GenerProp[tagKey]["level_normal_reward"].AsList();
            tarInfo.LevelNormalReward = new List<SystemItemInfo>();
            for (int i = 0; i < level_normal_reward.Count; i++)
            {
                SystemItemInfo tempIteminfo = new SystemItemInfo(level_normal_reward[i]["item_tag"].AsInt(), level_normal_reward[i]["item_count"].AsInt());
                tarInfo.LevelNormalReward.Add(tempIteminfo);
            }

            List<GenericProperty> level_prefect_reward = GenerProp[tagKey]["level_prefect_reward"].AsList();
            tarInfo.LevelPerfectReward = new List<SystemItemInfo>();
            for (int i = 0; i < level_prefect_reward.Count; i++)
            {
                SystemItemInfo tempIteminfo = new SystemItemInfo(level_prefect_reward[i]["item_tag"].AsInt(), level_prefect_reward[i]["item_count"].AsInt());
                tarInfo.LevelPerfectReward.Add(tempIteminfo);
            }


            // Opposing pokemon carry full stats (level, strength, rank, awake) plus a skill list
            // of tag and level pairs.
            List<GenericProperty> battle_pokemon_info = GenerProp[tagKey]["battle_pokemon_info"].AsList();
            tarInfo.BattlePikemonInfo = new List<PokemonInfo>();
            for (int i = 0; i < battle_pokemon_info.Count; i++)
            {
                PokemonInfo pokeInfo = new PokemonInfo();
                pokeInfo.PokemonTag = battle_pokemon_info[i]["pokemon_tag"].AsInt();
                pokeInfo.PokeLevel = battle_pokemon_info[i]["pokemon_level"].AsInt();
                pokeInfo.PokemonStrenth = battle_pokemon_info[i]["pokemon_strength"].AsInt();
                pokeInfo.PokemonRank = battle_pokemon_info[i]["pokemon_rank"].AsInt();
                pokeInfo.PokeAwake = battle_pokemon_info[i]["pokemon_awake"].AsInt();
                pokeInfo.PokemonSkillInfos = new List<PokemonSkillInfo>();
                List<GenericProperty> skill_info = battle_pokemon_info[i]["skill_info"].AsList();
                for (int j = 0; j < skill_info.Count; j++)
                {
                    PokemonSkillInfo tempSkillinfo = new PokemonSkillInfo();
                    tempSkillinfo.SkillLevel = skill_info[j]["skill_level"].AsInt();
                    tempSkillinfo.SkillTag = skill_info[j]["skill_tag"].AsInt();
                    pokeInfo.PokemonSkillInfos.Add(tempSkillinfo);
                }

                tarInfo.BattlePikemonInfo.Add(pokeInfo);
            }

            // Recommended pokemon read only tag and rank. Their other PokemonInfo fields keep
            // whatever defaults PokemonInfo gives them, and PokemonSkillInfos is not assigned
            // here.
            List<GenericProperty> battle_reco_pokemon_info = GenerProp[tagKey]["battle_reco_pokemon_info"].AsList();
            tarInfo.BattleRecoPokemonInfo = new List<PokemonInfo>();
            for (int i = 0; i < battle_reco_pokemon_info.Count; i++)
            {
                PokemonInfo pokeInfo = new PokemonInfo();
                pokeInfo.PokemonTag = battle_reco_pokemon_info[i]["pokemon_tag"].AsInt();
                pokeInfo.PokemonRank = battle_reco_pokemon_info[i]["pokemon_rank"].AsInt();
                tarInfo.BattleRecoPokemonInfo.Add(pokeInfo);
            }

        }


        return tarInfo;
    }
}

/// <summary>
/// Result of GetSigMissionInfobyTag. The reward and pokemon lists are always assigned, possibly
/// empty, when built from an existing entry.
/// </summary>
public class SigMissionInfo
{
    public int LevelTag;
    public int LegueTag;
    public string MisionName;
    public int UnlockMission;
    public int LimitLowerExp;
    public string MissionOpponentName;
    public List<SystemItemInfo> LevelClearReward;
    public List<SystemItemInfo> LevelNormalReward;
    public List<SystemItemInfo> LevelPerfectReward;
    //战斗的精灵ID 
    public List<PokemonInfo> BattlePikemonInfo;
    //战斗推荐的精灵 根据相性
    public List<PokemonInfo> BattleRecoPokemonInfo;
    //战斗主题音效
    public string BattleThemeName;
}
