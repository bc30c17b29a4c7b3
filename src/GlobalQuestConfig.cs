/*
 * Turns the quest table into GlobalBoardQuestConfigData objects and finds one by quest tag. Unlike
 * the other configs, it reads GenerProp, a list of quest entries. Each entry has scalar fields and
 * a reward_slot list holding per-slot reward and pokemon limits. GetBoardQuestDataByTag rebuilds
 * its whole list on every call and then scans it, so every lookup reparses the full table. The
 * nested data class answers limit and reward questions from the slot list.
 */
using System.Collections.Generic;
public class GlobalQuestConfig : JsonConfig
{
    /// <summary>
    /// These are field names inside each quest entry. The last four are read from each reward_slot
    /// element, not from the quest itself.
    /// </summary>
    private const string QuestTagPrefex = "quest_tag";
    private const string QuestNamePrefex = "quest_name";
    private const string QuestIconIDPrefex = "quest_icon";
    private const string QuestDurationPrefex = "quest_time";
    private const string QuestRarityPrefex = "quest_rarity";
    private const string QuestLowerExpPrefex = "lower_game_exp";
    private const string QuestHighExpPrefex = "high_game_exp";
    private const string QuestRewardSlot = "reward_slot";
    private const string QuestionRewardSlotTag = "reward_item";
    private const string QuestionLimitPokemonTag = "limit_pokemon_tag";
    private const string QuestionLimitPokemonLevel = "limit_pokemon_level";
    private const string QuestionLimitPokemonStrength = "limit_pokemon_strength";

    private static GlobalQuestConfig _instance = null;
    /// <summary>
    /// The list is rebuilt from scratch on each lookup. Objects handed out earlier are dropped from
    /// it, not changed.
    /// </summary>
    private List<GlobalBoardQuestConfigData> boardQstDatas = new List<GlobalBoardQuestConfigData>();

    public GlobalQuestConfig(string configFilePath)
        : base(configFilePath)
    {
    }

    public GlobalQuestConfig(string configAB, string assetName)
        : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }
    public static GlobalQuestConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GlobalQuestConfig("allconfig", "global_quest_table.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Each list entry becomes one quest object, with its reward slots kept in source order. A
    /// quest with no slots ends up with an empty KvDatas.
    /// </summary>
    private void InitBoardQuestDatas()
    {
        boardQstDatas.Clear();
        List<GenericProperty> keyValuePairs = GenerProp.AsList();

        foreach(GenericProperty prop in keyValuePairs)
        {
            GlobalBoardQuestConfigData configData = new GlobalBoardQuestConfigData();
            configData.QuestName = prop[QuestNamePrefex].AsString();
            configData.QuestIconID = prop[QuestIconIDPrefex].AsString();
            configData.QuestTag = prop[QuestTagPrefex].AsInt();
            configData.QuestRarity = prop[QuestRarityPrefex].AsInt();
            configData.QuestHighExp = prop[QuestHighExpPrefex].AsInt();
            configData.QuestLowerExp = prop[QuestLowerExpPrefex].AsInt();
            configData.QuestDuration = prop[QuestDurationPrefex].AsInt();
            configData.KvDatas = new List<GlobalBoardQuestConfigData.KeyValueData>();
            configData.KvDatas.Clear();

            List<GenericProperty> rewardProps = prop[QuestRewardSlot].AsList();

            foreach (GenericProperty rewardProp in rewardProps)
            {
                // KeyValueData is a struct, so it is filled completely before Add copies it into
                // the list.
                GlobalBoardQuestConfigData.KeyValueData kvData;
                kvData = new GlobalBoardQuestConfigData.KeyValueData();
                kvData.QuestRewardTag = rewardProp[QuestionRewardSlotTag].AsInt();
                kvData.QuestSpePokeSlotTag = rewardProp[QuestionLimitPokemonTag].AsInt();
                kvData.QuestLimitLev = rewardProp[QuestionLimitPokemonLevel].AsInt();
                kvData.QuestLimitStrength = rewardProp[QuestionLimitPokemonStrength].AsInt();
                configData.KvDatas.Add(kvData);
            }
            boardQstDatas.Add(configData);
        }
    }

    /// <summary>
    /// Returns the first quest whose tag matches, or null if none does. The list is cleared and
    /// refilled first, so each call returns a new object.
    /// </summary>
    public GlobalBoardQuestConfigData GetBoardQuestDataByTag(int questTag)
    {
        InitBoardQuestDatas();
        GlobalBoardQuestConfigData configData = null;
        for (int i = 0; i < boardQstDatas.Count; i++)
        {
            if (boardQstDatas[i].QuestTag == questTag)
            {
                configData = boardQstDatas[i];
                break;
            }
        }
        return configData;
    }

    public class GlobalBoardQuestConfigData
    {
        public string QuestName;
        public string QuestIconID;
        public int QuestTag;
        public int QuestDuration;
        public int QuestRarity;
        public int QuestLowerExp;
        public int QuestHighExp;
        public List<KeyValueData> KvDatas = new List<KeyValueData>();

        public GlobalBoardQuestConfigData()
        {
            
        }

        /// <summary>
        /// The level and strength limits come only from the first slot, and with no slots both
        /// return 0.
        /// </summary>
        public int GetLimitPokemonLevel()
        {
            if (KvDatas.Count > 0)
            {
                return KvDatas[0].QuestLimitLev;
            }
            return 0;
        }

        public int GetLimitPokemonStrength()
        {
            if (KvDatas.Count > 0)
            {
                return KvDatas[0].QuestLimitStrength;
            }
            return 0;
        }

        /// <summary>
        /// Returns the first positive pokemon tag in slot order, so slots tagged 0, 0, 25 give 25.
        /// A return of 0 means no slot sets one.
        /// </summary>
        public int GetLimitPokemonTag()
        {
            if (KvDatas.Count > 0)
            {
                for (int i = 0; i < KvDatas.Count; i++)
                {
                    if (KvDatas[i].QuestSpePokeSlotTag > 0)
                    {
                        return KvDatas[i].QuestSpePokeSlotTag;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Keeps one reward tag per slot, in order, including zeros.
        /// </summary>
        public List<int> GetLimitRewardTags()
        {
            List<int> tags = new List<int>();
            for (int i = 0; i < KvDatas.Count; i++)
            {
                tags.Add(KvDatas[i].QuestRewardTag);
            }
            return tags;
        }

        /// <summary>
        /// Holds one reward_slot element: its reward item tag, plus the pokemon tag, level and
        /// strength limits that go with it.
        /// </summary>
        public struct KeyValueData
        {
            public int QuestRewardTag;
            public int QuestSpePokeSlotTag;
            public int QuestLimitLev;
            public int QuestLimitStrength;
        }
    }
}
