/*
 * Holds one creature's pokemon_data.json values as lists and answers lookups by level, skill tag,
 * strength or awake. HP is indexed by level; other lookups scan a list and take the first match. A
 * miss gives null for row objects and 0 for numbers (HP, strength HP, damage by type), so callers
 * must null-check rows but can use numbers directly. The damage getters take a SkillBaseValue row
 * the caller has already fetched and read one damage type from one of its seven lists.
 */
using System.Collections.Generic;

//pokemon_data.json 中一只宝可梦的数据：等级血量、技能各级数值、强化数值、觉醒数值
public class PokemonConfigData
{
    public int PokeTag;
    public List<int> HpValues = new List<int>();                               //按等级的基础血量，下标0是1级
    public List<SkillBaseParValue> SkillBaseParValues = new List<SkillBaseParValue>(); //技能的各级数值
    public List<StrengParValue> SkillPowerValues = new List<StrengParValue>();  //强化的各级数值，按强化等级从小到大
    public List<AwakeParValue> AwakeValues = new List<AwakeParValue>();        //觉醒的各级数值

    /// <summary>
    /// Level 1 reads the first entry; a level past the end reads the last one, and a level below 1
    /// or an empty table gives 0.
    /// </summary>
    public int GetPokeHpByLv(int lv)
    {
        // Covers level 0 and negative levels, and a creature with no HP table.
        if (lv <= 0 || HpValues.Count == 0)
        {
            return 0;
        }
        // Clamps to the top level: with three entries, level 5 reads HpValues[2].
        if (lv > HpValues.Count)
        {
            return HpValues[HpValues.Count - 1];
        }
        return HpValues[lv - 1];
    }

    /// <summary>
    /// Tags come out in SkillBaseParValues order; a tag listed twice appears twice.
    /// </summary>
    public List<int> GetSkillTags()
    {
        List<int> tags = new List<int>();
        for (int i = 0; i < SkillBaseParValues.Count; i++)
        {
            tags.Add(SkillBaseParValues[i].SkillTag);
        }
        return tags;
    }

    //获取某个技能的全部等级数值，没有配置返回null
    public SkillBaseParValue GetSkillParValByTag(int skillTag)
    {
        for (int i = 0; i < SkillBaseParValues.Count; i++)
        {
            if (SkillBaseParValues[i].SkillTag == skillTag)
            {
                return SkillBaseParValues[i];
            }
        }
        return null;
    }

    //获取某个技能某一级的数值，没有配置返回null
    public SkillBaseValue GetSkillValByTagLv(int skillTag, int skillLv)
    {
        SkillBaseParValue parVal = GetSkillParValByTag(skillTag);
        if (parVal == null)
        {
            return null;
        }
        // Matches on the Level field rather than the list index, so gaps or an unsorted list don't
        // shift which row is returned.
        for (int i = 0; i < parVal.SkillBaseValueList.Count; i++)
        {
            if (parVal.SkillBaseValueList[i].Level == skillLv)
            {
                return parVal.SkillBaseValueList[i];
            }
        }
        return null;
    }

    //获取某一强化等级的数值，强化等级0或没有配置返回null
    public StrengParValue GetStrenthDataWithStrength(int strength)
    {
        for (int i = 0; i < SkillPowerValues.Count; i++)
        {
            if (SkillPowerValues[i].Strength == strength)
            {
                return SkillPowerValues[i];
            }
        }
        return null;
    }

    //强化增加的血量
    public int GetStrenthHpData(int strength)
    {
        StrengParValue val = GetStrenthDataWithStrength(strength);
        // A strength with no entry adds 0 HP rather than failing.
        return val == null ? 0 : val.Hp;
    }

    /// <summary>
    /// The strength bar shows five levels at a time: strength 1 to 5 (and 0) give levels 1 to 5,
    /// 6 to 10 give levels 6 to 10, and so on. Levels with no config are left out.
    /// </summary>
    public List<StrengParValue> GetStrenthDatas(int strength)
    {
        List<StrengParValue> datas = new List<StrengParValue>();
        // Integer division rounds down to the start of the block of five: strength 7 gives
        // (6/5)*5+1 = 6, strength 5 gives (4/5)*5+1 = 1, strength 10 gives (9/5)*5+1 = 6.
        int first = strength <= 0 ? 1 : (strength - 1) / 5 * 5 + 1;
        // Each level is looked up separately, so the result can be shorter than five, or empty,
        // when levels lack config.
        for (int lv = first; lv < first + 5; lv++)
        {
            StrengParValue val = GetStrenthDataWithStrength(lv);
            if (val != null)
            {
                datas.Add(val);
            }
        }
        return datas;
    }

    //获取某一觉醒等级的数值，没有配置返回null
    public AwakeParValue GetAwakeValue(int awake)
    {
        for (int i = 0; i < AwakeValues.Count; i++)
        {
            if (AwakeValues[i].Awake == awake)
            {
                return AwakeValues[i];
            }
        }
        return null;
    }

    //获取某个类型的伤害输出，用于前端容错处理
    public int GetDmgByType(SkillBaseValue val, int DmgType)
    {
        return GetByType(val.DmgListValues, DmgType);
    }

    //伤害类型： 修改值
    public int GetDmgModifyByType(SkillBaseValue val, int DmgType)
    {
        return GetByType(val.DmgModifyValus, DmgType);
    }

    public int GetSputDmgByType(SkillBaseValue val, int DmgType)
    {
        return GetByType(val.SputteringDmgListValus, DmgType);
    }

    public int GetExDmgByType(SkillBaseValue val, int DmgType)
    {
        return GetByType(val.ExDmgListValues, DmgType);
    }

    public int GetMaxDmgByType(SkillBaseValue val, int dmgType)
    {
        return GetByType(val.RandomDmgMaxValus, dmgType);
    }

    public int GetMinDmgByType(SkillBaseValue val, int dmgType)
    {
        return GetByType(val.RankdomDmgMinValus, dmgType);
    }

    public int GetPerSatausByType(SkillBaseValue val, int dmgType)
    {
        return GetByType(val.DmgModifyPerStatueValus, dmgType);
    }

    /// <summary>
    /// Returns the first entry of the requested type, or 0 when the list has none.
    /// </summary>
    int GetByType(List<DmgListValue> values, int dmgType)
    {
        for (int i = 0; i < values.Count; i++)
        {
            if (values[i].dmgType == dmgType)
            {
                return values[i].dmg;
            }
        }
        return 0;
    }

    /// <summary>
    /// One damage type and its amount; the outer class's getters search these lists by dmgType.
    /// </summary>
    public class DmgListValue
    {
        public int dmgType;
        public int dmg;
    }

    //技能某一级的数值
    public class SkillBaseValue
    {
        /// <summary>
        /// GetSkillValByTagLv matches on this value, not on the row's position.
        /// </summary>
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
        /// <summary>
        /// Each of these seven lists is read by one getter of the outer class: plain, extra,
        /// sputtering, modify, per-status modify, random max and random min damage.
        /// </summary>
        public List<DmgListValue> DmgListValues = new List<DmgListValue>();
        public List<DmgListValue> ExDmgListValues = new List<DmgListValue>();
        public List<DmgListValue> SputteringDmgListValus = new List<DmgListValue>();
        public List<DmgListValue> DmgModifyValus = new List<DmgListValue>();
        public List<DmgListValue> DmgModifyPerStatueValus = new List<DmgListValue>();
        public List<DmgListValue> RandomDmgMaxValus = new List<DmgListValue>();
        public List<DmgListValue> RankdomDmgMinValus = new List<DmgListValue>();
    }

    //一个技能的全部等级数值，按等级从小到大
    public class SkillBaseParValue
    {
        public int SkillTag;
        /// <summary>
        /// Searched by each row's Level, so a row's position does not decide its level.
        /// </summary>
        public List<SkillBaseValue> SkillBaseValueList = new List<SkillBaseValue>();
    }

    //某一强化等级的数值
    public class StrengParValue
    {
        /// <summary>
        /// GetStrenthDataWithStrength and GetStrenthDatas match on this value.
        /// </summary>
        public int Strength;
        public int Hp;
        /// <summary>
        /// Starts as an empty row, so reading it never gives null unless it is replaced.
        /// </summary>
        public SkillBaseValue CurValue = new SkillBaseValue();
    }

    //某一觉醒等级的数值
    public class AwakeParValue
    {
        /// <summary>
        /// GetAwakeValue matches on this value; hpValue is the HP that awake level gives.
        /// </summary>
        public int Awake;
        public int hpValue;
    }
}
