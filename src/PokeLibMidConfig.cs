using System.Collections.Generic;

/// <summary>
/// pokemon_library_mid.json: creature tag, then skill tag, then the list of effect rows shown for
/// that card in the library.
/// </summary>
public class PokeLibMidConfig : JsonConfig
{
    private static PokeLibMidConfig _ins;
    private Dictionary<string, PokeLibMidConfigData> _cacheDic = new Dictionary<string, PokeLibMidConfigData>();

    public PokeLibMidConfig(string configFilePath) : base(configFilePath) { }

    public PokeLibMidConfig(string configAB, string assetName) : base(configAB, assetName) { _loadBundleAsync = false; }

    public static PokeLibMidConfig Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new PokeLibMidConfig("allconfig", "pokemon_library_mid.json");
            }
            return _ins;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Returns null when the creature or the skill has no entry. A found entry is built once and
    /// cached, so the IsNew marks the screens set stay on the shared rows.
    /// </summary>
    public PokeLibMidConfigData GetLibMidData(int pokeTag, int skillTag)
    {
        string pokeKey = pokeTag.ToString();
        string skillKey = skillTag.ToString();
        string cacheKey = pokeKey + "_" + skillKey;
        if (_cacheDic.ContainsKey(cacheKey))
        {
            return _cacheDic[cacheKey];
        }
        if (!GenerProp[pokeKey].ContainKey(skillKey))
        {
            return null;
        }

        PokeLibMidConfigData data = new PokeLibMidConfigData();
        data.PokeTag = pokeTag;
        data.SkillTag = skillTag;
        var rows = GenerProp[pokeKey][skillKey].AsList();
        for (int i = 0; i < rows.Count; i++)
        {
            PokeLibMidConfigData.ChildData child = new PokeLibMidConfigData.ChildData();
            child.AwakeLimit = rows[i]["awake_limit"].AsInt();
            child.AppearType = rows[i]["appear_type"].AsInt();
            child.TarType = rows[i]["target_type"].AsInt();
            child.Num = rows[i]["num"].AsInt();
            child.Extra = rows[i]["extra"].AsString();
            data.CldDatas.Add(child);
        }
        _cacheDic.Add(cacheKey, data);
        return data;
    }
}
