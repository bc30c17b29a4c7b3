/*
 * Reads beginner level definitions from beginner_level_define.json, keyed by beginner tag as a
 * string. GetSigNewPlayerInfoByTag builds one SigNewPlayerInfo with the player's pokemon tags,
 * fully described enemy pokemon and clear rewards. GetAllSigNewPlayerInfos builds every entry and
 * sorts them by tag, highest first. Nothing is cached between calls.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class SigNewPlaConfig : JsonConfig
{
    private static SigNewPlaConfig _instance;

    public SigNewPlaConfig(string configFilePath) : base(configFilePath)
    {
    }

    public SigNewPlaConfig(string configAB, string assetName) : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }

    public static SigNewPlaConfig Ins
    {
        get
        {
            if (_instance == null)
            {
                // Lazily created from bundle "allconfig" on first access, then reused.
                _instance = new SigNewPlaConfig("allconfig", "beginner_level_define.json");
            }

            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }
    /// <summary>
    /// 获取新手关卡信息
    /// </summary>
    /// <param name="tag"></param>
    /// <returns></returns>
    public SigNewPlayerInfo GetSigNewPlayerInfoByTag(int tag)
    {
        // Returns null if the tag is absent from the table.
        SigNewPlayerInfo tarInfo = null;
        string tagKey = tag.ToString();
        if (GenerProp.ContainKey(tagKey))
        {
            tarInfo = new SigNewPlayerInfo();
            tarInfo.BeginerName = GenerProp[tagKey]["beginner_name"].AsString();
            // BeginnerTag is taken from the argument, not from JSON, so the later sort orders by
            // the table key itself.
            tarInfo.BeginnerTag = tag;
            tarInfo.UnlockBeginerTag = GenerProp[tagKey]["unlock_beginner_tag"].AsInt();
            tarInfo.UnlockMissionTag = GenerProp[tagKey]["unlock_mission_tag"].AsInt();

            // The player's side is a flat list of pokemon tags, unlike the enemy side, which is
            // full PokemonInfo objects.
            List<GenericProperty> selfPoksLists = GenerProp[tagKey]["self_pokemon_info"].AsList();
            tarInfo.SelfPokes = new List<int>();
            for (int i = 0; i < selfPoksLists.Count; i++)
            {
                tarInfo.SelfPokes.Add(selfPoksLists[i].AsInt());
            }

            List<GenericProperty> enemyPoksLists = GenerProp[tagKey]["enemy_pokemon_info"].AsList();
            tarInfo.EnerPokes = new List<PokemonInfo>();
            for (int i = 0; i < enemyPoksLists.Count; i++)
            {
                PokemonInfo pokeInfo = new PokemonInfo();
                pokeInfo.PokemonTag = enemyPoksLists[i]["pokemon_tag"].AsInt();
                pokeInfo.PokeLevel = enemyPoksLists[i]["pokemon_level"].AsInt();
                pokeInfo.PokemonStrenth = enemyPoksLists[i]["pokemon_strength"].AsInt();
                pokeInfo.PokemonRank = enemyPoksLists[i]["pokemon_rank"].AsInt();
                pokeInfo.PokeAwake = enemyPoksLists[i]["pokemon_awake"].AsInt();
                pokeInfo.PokemonSkillInfos = new List<PokemonSkillInfo>();
                List<GenericProperty> skill_info = enemyPoksLists[i]["skill_info"].AsList();
                for (int j = 0; j < skill_info.Count; j++)
                {
                    PokemonSkillInfo tempSkillinfo = new PokemonSkillInfo();
                    tempSkillinfo.SkillLevel = skill_info[j]["skill_level"].AsInt();
                    tempSkillinfo.SkillTag = skill_info[j]["skill_tag"].AsInt();
                    pokeInfo.PokemonSkillInfos.Add(tempSkillinfo);
                }

                tarInfo.EnerPokes.Add(pokeInfo);
            }


            // Clear rewards become SystemItemInfo items from item_tag and item_count; an empty
            // list stays empty.
            List<GenericProperty> level_clear_reward = GenerProp[tagKey]["level_clear_reward"].AsList();
            tarInfo.LevelClearReward = new List<SystemItemInfo>();
            for(int i = 0;i < level_clear_reward.Count;i++)
            {
                SystemItemInfo tempIteminfo = new SystemItemInfo(level_clear_reward[i]["item_tag"].AsInt(), level_clear_reward[i]["item_count"].AsInt());
                tarInfo.LevelClearReward.Add(tempIteminfo);
            }

        }

        return tarInfo;
    }
    /// <summary>
    /// 获取所有的新手关卡信息
    /// </summary>
    /// <returns></returns>
    public List<SigNewPlayerInfo> GetAllSigNewPlayerInfos()
    {
        // Every top-level key must parse as an int, or int.Parse throws.
        List<SigNewPlayerInfo> tarList = new List<SigNewPlayerInfo>();
        Dictionary<string, GenericProperty> dic = GenerProp.AsTable();
        foreach(string tag in dic.Keys)
        {
            int tagInt = int.Parse(tag);

            tarList.Add(GetSigNewPlayerInfoByTag(tagInt));
        }

        // b minus a sorts in descending order: tags 1, 3, 2 become 3, 2, 1.
        tarList.Sort(delegate (SigNewPlayerInfo a, SigNewPlayerInfo b)
        {
            return b.BeginnerTag - a.BeginnerTag;
        });

        return tarList;
    }

}

/// <summary>
/// Filled by GetSigNewPlayerInfoByTag; UnlockBeginerTag and UnlockMissionTag are copied as plain
/// ints from the entry.
/// </summary>
public class SigNewPlayerInfo
{
    public string BeginerName;
    public int BeginnerTag;
    public List<PokemonInfo> EnerPokes;
    public List<SystemItemInfo> LevelClearReward;
    public int UnlockBeginerTag;
    public int UnlockMissionTag;
    public List<int> SelfPokes;
}
