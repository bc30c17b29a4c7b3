/*
 * Builds awakening-quest data for one Pokémon from the "pokemon_awake_quest.json" asset in the
 * "allconfig" bundle, reached through a lazily created shared instance. The base class parses the
 * JSON into GenerProp, and GetConfgByTag reads from it. For a given tag it walks every awake-point
 * key, every mark under that key, and the nested reward, quest-item, skill, cost and Pokémon
 * lists, copying each field into new typed objects. Every call builds a fresh object graph;
 * nothing is cached between lookups.
 */
using System.Collections.Generic;
using UnityEngine;

public class PockmonAwakeConfig : JsonConfig
{
    private static PockmonAwakeConfig _instance;

    public PockmonAwakeConfig(string configFilePath) : base(configFilePath)
    {
    }
    /// <summary>
    /// 懒加载的AB包路径。
    /// </summary>
    /// <param name="configAB">包名</param>
    /// <param name="assetName">资源名</param>
    public PockmonAwakeConfig(string configAB, string assetName) : base(configAB, assetName)
    {
        // Only this bundle-based constructor clears the base's _loadBundleAsync flag; the
        // path-based constructor leaves it as the base sets it.
        _loadBundleAsync = false;
    }

    public static PockmonAwakeConfig Ins
    {
        get
        {
            // The instance is built on first access and reused afterwards, so the bundle and asset
            // names given here are the only ones Ins ever uses.
            if (_instance == null)
            {
                _instance = new PockmonAwakeConfig("allconfig", "pokemon_awake_quest.json");
            }
            return _instance;
        }
    }

    /// <summary>
    /// Adds nothing to the base parse, so lookups read the base's GenerProp exactly as it was
    /// loaded.
    /// </summary>
    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Top-level keys are Pokémon tags as strings, so pokeTag 25 is looked up as "25"; an unknown
    /// tag returns null rather than an empty object.
    /// </summary>
    public PokeAwakeConfigData GetConfgByTag(int pokeTag)
    {
        PokeAwakeConfigData data = null;
        string poketag = pokeTag.ToString();
        if (GenerProp.ContainKey(poketag))
        {
            data = new PokeAwakeConfigData();
            data.PokeTag = pokeTag;
            data.MarkDatas = new List<PokeAwakeConfigData.AwakeMarkData>();
            // Each key under the Pokémon's table is an awake point, and it maps to a list of
            // marks.
            var itr = GenerProp[poketag].AsTable().Keys.GetEnumerator();
            while (itr.MoveNext())
            {
                var markList = GenerProp[poketag][itr.Current].AsList();
                for (int i = 0; i < markList.Count; i++)
                {
                    var item = new PokeAwakeConfigData.AwakeMarkData();
                    // The key string is parsed as an integer, so a non-numeric key throws; key "3"
                    // stamps TarAwakePoint 3 on every mark in its list, keeping MarkDatas flat.
                    item.TarAwakePoint = int.Parse(itr.Current);
                    item.QuestTag = markList[i]["quest_tag"].AsInt();
                    item.PokeStrenth = markList[i]["pokemon_strength"].AsInt();
                    item.QuestReward = new List<ItemInfo>();
                    var itemRewards = markList[i]["quest_reward"].AsList();
                    ItemInfo rewardItem = null;
                    for (int j = 0; j < itemRewards.Count; j++)
                    {
                        // Each reward entry becomes an ItemInfo built from an item tag and a
                        // count.
                        rewardItem = new ItemInfo(itemRewards[j]["item_tag"].AsInt(), itemRewards[j]["item_count"].AsInt());
                        item.QuestReward.Add(rewardItem);
                    }
                    item.QuestItems = new List<PokeAwakeConfigData.QuestItemData>();
                    var questItmes = markList[i]["quest_item"].AsList();
                    PokeAwakeConfigData.QuestItemData questitem = null;
                    for (int j = 0; j < questItmes.Count; j++)
                    {
                        questitem = new PokeAwakeConfigData.QuestItemData();
                        questitem.checker = questItmes[j]["progress_checker"].AsString();
                        questitem.ProgrsTagType = questItmes[j]["progress_tag_type"].AsInt();
                        questitem.QuestItemTag = questItmes[j]["quest_item_tag"].AsInt();
                        questitem.MaxProgress = questItmes[j]["max_progress"].AsInt();
                        questitem.LimitSkill = new List<StrIntObj>();
                        var skills = questItmes[j]["limit_skill"].AsList();
                        // Each skill requirement is packed as a tag–level pair in one StrIntObj.
                        for (int k = 0; k < skills.Count; k++)
                        {
                            StrIntObj skillItem = new StrIntObj();
                            skillItem.tarInt = skills[k]["skill_tag"].AsInt();//技能编号
                            skillItem.tarInt2 = skills[k]["skill_level"].AsInt();//技能等级
                            questitem.LimitSkill.Add(skillItem);
                        }
                        questitem.LimitRank = questItmes[j]["limit_rank"].AsInt();
                        questitem.LimitStrenth = questItmes[j]["limit_strength"].AsInt();
                        questitem.CostItems = new List<ItemInfo>();
                        var costItemRewards = questItmes[j]["cost_item"].AsList();
                        for (int k = 0; k < costItemRewards.Count; k++)
                        {
                            ItemInfo rewardItem2 = new ItemInfo(costItemRewards[k]["item_tag"].AsInt(), costItemRewards[k]["item_count"].AsInt());
                            questitem.CostItems.Add(rewardItem2);
                        }
                        questitem.CarryPokes = new List<int>();
                        var carryPoks = questItmes[j]["pokemon_list"].AsList();
                        // pokemon_list holds bare integers, not objects, so each element is read
                        // directly with AsInt.
                        for (int k = 0; k < carryPoks.Count; k++)
                        {
                            questitem.CarryPokes.Add(carryPoks[k].AsInt());
                        }
                        questitem.MissionLevelTag = questItmes[j]["mission_level_tag"].AsInt();
                        questitem.MissionLevelRank = questItmes[j]["mission_level_rank"].AsInt();
                        questitem.TrainPokeTag = questItmes[j]["train_pokemon_tag"].AsInt();
                        questitem.TrainPokeDifTag = questItmes[j]["train_difficulty_tag"].AsInt();
                        questitem.PractrTagTag = questItmes[j]["practice_tag_tag"].AsInt();

                        item.QuestItems.Add(questitem);
                    }

                    data.MarkDatas.Add(item);
                }
            }
        }
        // Returns null for an unknown tag; a known tag with no awake-point keys yields data whose
        // MarkDatas is empty.
        return data;
    }
}
