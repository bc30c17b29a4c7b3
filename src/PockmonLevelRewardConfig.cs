using System.Collections.Generic;

/// <summary>
/// pokemon_level_reward.json: creature tag, then the creature level (decimal text), then the
/// "skill_tag" that level unlocks.
/// </summary>
public class PockmonLevelRewardConfig : JsonConfig
{
    private static PockmonLevelRewardConfig _instance;

    public PockmonLevelRewardConfig(string configFilePath) : base(configFilePath)
    {
    }

    public PockmonLevelRewardConfig(string configAB, string assetName) : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }

    public static PockmonLevelRewardConfig Ins
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PockmonLevelRewardConfig("allconfig", "pokemon_level_reward.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// All level rows of a creature; an unknown tag gives an empty list.
    /// </summary>
    public List<PokeLevRewardInfo> GetLvInfos(int pokeTag)
    {
        List<PokeLevRewardInfo> infos = new List<PokeLevRewardInfo>();
        var lvTable = GenerProp[pokeTag.ToString()].AsTable();
        foreach (string lvKey in lvTable.Keys)
        {
            PokeLevRewardInfo info = new PokeLevRewardInfo();
            info.pokeLv = int.Parse(lvKey);
            info.skillTag = lvTable[lvKey]["skill_tag"].AsInt();
            infos.Add(info);
        }
        return infos;
    }

    /// <summary>
    /// The row of the level that unlocks the skill, or null when no level unlocks it.
    /// </summary>
    public PokeLevRewardInfo GetLvInfoBySkillTag(int pokeTag, int skillTag)
    {
        List<PokeLevRewardInfo> infos = GetLvInfos(pokeTag);
        for (int i = 0; i < infos.Count; i++)
        {
            if (infos[i].skillTag == skillTag)
            {
                return infos[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The row of a creature level, or null when that level unlocks nothing.
    /// </summary>
    public PokeLevRewardInfo GetLvInfoByLv(int pokeTag, int pokeLv)
    {
        List<PokeLevRewardInfo> infos = GetLvInfos(pokeTag);
        for (int i = 0; i < infos.Count; i++)
        {
            if (infos[i].pokeLv == pokeLv)
            {
                return infos[i];
            }
        }
        return null;
    }
}
