/*
 * Builds per-creature records from pokemon_data.json on demand. A lazily created singleton loads
 * the asset from the allconfig bundle with _loadBundleAsync cleared. GetPokemonConfigDataByPokeTag
 * finds the tag's entry in the base's parsed GenerProp and fills in hp per level, skill values per
 * level, strength modifiers sorted by strength, and awake hp bonuses, then caches the record by
 * tag. GetSkillBaseValue and AddDmgList turn the nested skill and damage objects into lists.
 */
using System.Collections.Generic;

public class PokemonDataConfig : JsonConfig //pokemon_data.json 文件的配置数据类
{
    private static PokemonDataConfig _instance;
    /// <summary>
    /// Filled only after a record is fully built, and nothing in this class removes entries.
    /// </summary>
    private Dictionary<int, PokemonConfigData> _pokemonConfigData = new Dictionary<int, PokemonConfigData>();

    public PokemonDataConfig(string configFilePath) : base(configFilePath) { }

    public PokemonDataConfig(string configAB, string assetName) : base(configAB, assetName) { _loadBundleAsync = false; }

    public static PokemonDataConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PokemonDataConfig("allconfig", "pokemon_data.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Returns null for an unknown tag. A found record is built once and cached, so every caller
    /// shares the same instance.
    /// </summary>
    public PokemonConfigData GetPokemonConfigDataByPokeTag(int pokeTag)
    {
        // A hit returns the cached object itself, so a caller that changes it changes it for every
        // later caller.
        if (_pokemonConfigData.ContainsKey(pokeTag))
        {
            return _pokemonConfigData[pokeTag];
        }

        string pokeKey = pokeTag.ToString();
        // A missing tag is not cached, so each lookup of it checks GenerProp again and returns
        // null.
        if (!GenerProp.ContainKey(pokeKey))
        {
            return null;
        }

        GenericProperty pokeGene = GenerProp[pokeKey];
        PokemonConfigData data = new PokemonConfigData();
        data.PokeTag = pokeTag;

        //等级血量，第一个是1级
        var hpList = pokeGene["hp"].AsList();
        // Index i holds the hp of level i+1; e.g. [100, 120, 150] gives level 3 an hp of 150.
        for (int i = 0; i < hpList.Count; i++)
        {
            data.HpValues.Add(hpList[i].AsInt());
        }

        //技能：技能编号 -> 各级数值列表
        var skillTable = pokeGene["skill"].AsTable();
        // Keys are parsed with int.Parse, so a non-numeric key throws and the tag gets no cache
        // entry; skills keep the table's key order and are not sorted.
        foreach (string skillKey in skillTable.Keys)
        {
            PokemonConfigData.SkillBaseParValue parVal = new PokemonConfigData.SkillBaseParValue();
            parVal.SkillTag = int.Parse(skillKey);
            var lvList = skillTable[skillKey].AsList();
            for (int i = 0; i < lvList.Count; i++)
            {
                parVal.SkillBaseValueList.Add(GetSkillBaseValue(lvList[i]));
            }
            data.SkillBaseParValues.Add(parVal);
        }

        //强化：强化等级 -> {hp, skill_modify}
        var strengthTable = pokeGene["strength"].AsTable();
        foreach (string strengthKey in strengthTable.Keys)
        {
            PokemonConfigData.StrengParValue strenVal = new PokemonConfigData.StrengParValue();
            strenVal.Strength = int.Parse(strengthKey);
            strenVal.Hp = strengthTable[strengthKey]["hp"].AsInt();
            strenVal.CurValue = GetSkillBaseValue(strengthTable[strengthKey]["skill_modify"]);
            data.SkillPowerValues.Add(strenVal);
        }
        // Sorting makes the list ascending whatever order the keys arrive in; e.g. keys "10" and
        // "2" end up as strength 2, then strength 10.
        data.SkillPowerValues.Sort((a, b) => { return a.Strength.CompareTo(b.Strength); });

        //觉醒：觉醒等级 -> 增加的血量
        var awakeTable = pokeGene["awake"].AsTable();
        // Awake entries are appended in key order with no sort, unlike the strength list.
        foreach (string awakeKey in awakeTable.Keys)
        {
            PokemonConfigData.AwakeParValue awakeVal = new PokemonConfigData.AwakeParValue();
            awakeVal.Awake = int.Parse(awakeKey);
            awakeVal.hpValue = awakeTable[awakeKey].AsInt();
            data.AwakeValues.Add(awakeVal);
        }

        // Cached only here, after every section has parsed, so a lookup that threw earlier leaves
        // no half-built record behind.
        _pokemonConfigData.Add(pokeTag, data);
        return data;
    }

    //技能数值的字段与 equipment_data.json 的 skill_modify 相同
    PokemonConfigData.SkillBaseValue GetSkillBaseValue(GenericProperty gene)
    {
        PokemonConfigData.SkillBaseValue val = new PokemonConfigData.SkillBaseValue();
        // Keys are read exactly as spelled here, e.g. "enery_cost" feeds EmeryCost and
        // "armor_modify" feeds ArmorMidify, so a key renamed on only one side is no longer
        // matched.
        val.Level = gene["level"].AsInt();
        val.Rarity = gene["rarity"].AsInt();
        val.SkillType = gene["skill_type"].AsInt();
        val.EmeryCost = gene["enery_cost"].AsInt();
        val.Heal = gene["heal"].AsInt();
        val.Recover = gene["recover"].AsInt();
        val.ArmorMidify = gene["armor_modify"].AsInt();
        val.MaxHpmodify = gene["max_hp_modify"].AsInt();
        val.CostModify = gene["cost_modify"].AsInt();
        val.HealModify = gene["heal_modify"].AsInt();
        val.KillHp = gene["kill_hp"].AsInt();
        AddDmgList(gene["dmg_list"], val.DmgListValues);
        AddDmgList(gene["dmg_extra_list"], val.ExDmgListValues);
        AddDmgList(gene["sputtering_dmg_list"], val.SputteringDmgListValus);
        AddDmgList(gene["dmg_modify"], val.DmgModifyValus);
        AddDmgList(gene["dmg_modify_per_status"], val.DmgModifyPerStatueValus);
        AddDmgList(gene["random_dmg_max"], val.RandomDmgMaxValus);
        AddDmgList(gene["random_dmg_min"], val.RankdomDmgMinValus);
        return val;
    }

    //伤害类型 -> 数值，伤害类型的键必须是整数
    void AddDmgList(GenericProperty gene, List<PokemonConfigData.DmgListValue> values)
    {
        // Appends without clearing; e.g. {"1": 30, "3": 5} adds (dmgType 1, dmg 30) and (dmgType
        // 3, dmg 5) after whatever the list already held.
        var table = gene.AsTable();
        foreach (string key in table.Keys)
        {
            PokemonConfigData.DmgListValue dmgListValue = new PokemonConfigData.DmgListValue();
            dmgListValue.dmgType = int.Parse(key);
            dmgListValue.dmg = table[key].AsInt();
            values.Add(dmgListValue);
        }
    }
}
