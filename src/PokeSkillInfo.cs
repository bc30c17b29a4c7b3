/*
 * Holds one pet skill as the server describes it: ids, energy cost, heal and recover values,
 * per-turn modifiers, and seven lists of SkillDamageInfo for base, modified, extra, per-status,
 * sputter and random minimum and maximum damage. The profile constructor builds every list, and a
 * list the server omits comes out empty. UpdateSkillInfo changes scalar fields only when their Has
 * flag is set, but it rebuilds every list on each call. Lookup methods return the first entry with
 * a given damage type, or 0. SkillEnergyCostDamp holds the cost in force this turn, moved by
 * CostModify and restored by ResetCostModify.
 */
using System.Collections.Generic;
using SprotoType;
using UnityEngine;

/// <summary>
/// Entries keep the server's order in every list, and the lookups return the first match, so a
/// repeated damage type hides its later entries.
/// </summary>
public class PokeSkillInfo
{
    /*
     * 技能编号
     * */
    public int SkillID;
    /*
     * 技能Tag
     * */
    public int SkillTag;
    /*
     * 技能类型
     * */
    public int SkillType;
    /*
    * 技能稀有度
    */
    public int SkillRarity;
    /*
     * 所属的宠物编号
     * */
    public int PokemonID;
    /*
     * 技能能量消耗
     * */
    public int SkillEnergyCost;
    /*
     * 技能伤害
     * */
    public List<SkillDamageInfo> SkillDamageList;
    /*
     * 技能治疗
     * */
    public int SkillHeal;
    /*
    * 技能回复
    */
    public int SkillRecover = 0;

    /*
     * 技能的伤害增益
     * */
    public List<SkillDamageInfo> SkillDamageModifyList;
    /*
     * 本回合内技能的消耗增益
     * */
    public int SkillCostModify;
    /*
     * 本回合内技能的自身MaxHp减益
     * */
    public int SkillMaxHpModify;
    /*
     * 本回合内技能的自身Heal减益
     * */
    public int SkillHealModify;
    /*
     * 本回合内技能的自身Armor减益
     * */
    public int SkillArmorModify;
    /*
     * 本回合内技能的额外伤害值
     * */
    public List<SkillDamageInfo> SkillExtraDamageList;
    /*
     * 技能击杀回血
     * */
    public int SkillKillHp = 0;

    /*
     * 技能的每状态的增益类型组
     * */
    public List<SkillDamageInfo> SkillDmgModifyPerStatusList;

    /*
     * 技能的飞溅伤害列表
     * */
    public List<SkillDamageInfo> SkillSputterDmgList;

    /*
    * 技能的随机最小伤害
    * */
    public List<SkillDamageInfo> SkillRandomDmgMin;

    /*
    * 技能的随机最大伤害
    * */
    public List<SkillDamageInfo> SkillRandomDmgMax;

    /*
     * 技能的实际能量消耗、该字段不从服务器上获取
     * 上面的SkillEnergyCost从服务器上获取、这样当临时修正技能的能量消耗后，技能能量的初始值就会重新变回
     * 所以客户端自己维护一个技能能量的实际消耗值、当有修正时则更改这个值
     * */
    public int SkillEnergyCostDamp;

    /// <summary>
    /// Every list stays null here, and the lookup methods read Count directly, so the lists must be
    /// assigned before any lookup is called.
    /// </summary>
    public PokeSkillInfo() { }

    public PokeSkillInfo(s2c.gameplay_pokemon_skill_profile skillInfo)
    {
        SkillID = (int)skillInfo.skill_id;
        SkillTag = (int)skillInfo.skill_tag;
        SkillType = (int)skillInfo.skill_type;
        SkillRarity = (int)skillInfo.skill_rarity;
        PokemonID = (int)skillInfo.pokemon_id;
        SkillEnergyCost = (int)skillInfo.skill_energy_cost;
        // The working cost starts at the server cost, so turn modifiers apply on top of it; for
        // example, a cost of 3 gives a working cost of 3 until CostModify is called.
        SkillEnergyCostDamp = SkillEnergyCost;

        // With no damage list from the server, the capacity is 0 and the list is empty but not
        // null; the other six lists follow the same pattern.
        SkillDamageList = new List<SkillDamageInfo>(skillInfo.HasSkill_dmg_list ? skillInfo.skill_dmg_list.Count : 0);
        if (skillInfo.HasSkill_dmg_list)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> dmgList = skillInfo.skill_dmg_list;
            for (int i = 0; i < dmgList.Count; i++)
            {
                SkillDamageInfo dmgInfo = new SkillDamageInfo(dmgList[i]);
                SkillDamageList.Add(dmgInfo);
            }
        }
        // Heal and recover are copied without checking their Has flags, unlike the lists, which
        // check before reading.
        SkillHeal = (int)skillInfo.skill_heal;
        SkillRecover = (int)skillInfo.skill_recover;
        // 伤害的动态变更
        SkillDamageModifyList = new List<SkillDamageInfo>(skillInfo.HasSkill_dmg_modify ? skillInfo.skill_dmg_modify.Count : 0);
        if (skillInfo.HasSkill_dmg_modify)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> dmgModifyList = skillInfo.skill_dmg_modify;
            for (int i = 0; i < dmgModifyList.Count; i++)
            {
                SkillDamageInfo dmgModifyInfo = new SkillDamageInfo(dmgModifyList[i]);
                SkillDamageModifyList.Add(dmgModifyInfo);
            }
        }
        // These four modifiers are only stored; CostModify takes its amount as an argument and
        // does not read SkillCostModify.
        SkillCostModify = (int)skillInfo.skill_cost_modify;
        SkillMaxHpModify = (int)skillInfo.skill_max_hp_modify;
        SkillHealModify = (int)skillInfo.skill_heal_modify;
        SkillArmorModify = (int)skillInfo.skill_armor_modify;
        // 额外伤害的动态变更
        SkillExtraDamageList = new List<SkillDamageInfo>(skillInfo.HasSkill_extra_damage_list ? skillInfo.skill_extra_damage_list.Count : 0);
        if (skillInfo.HasSkill_extra_damage_list)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> extraDamageList = skillInfo.skill_extra_damage_list;
            for (int i = 0; i < extraDamageList.Count; i++)
            {
                SkillDamageInfo extraDmgInfo = new SkillDamageInfo(extraDamageList[i]);
                SkillExtraDamageList.Add(extraDmgInfo);
            }
        }
        SkillKillHp = (int)skillInfo.skill_kill_hp;
        // 每状态的增伤处理
        SkillDmgModifyPerStatusList = new List<SkillDamageInfo>(skillInfo.HasSkill_dmg_modify_per_status ? skillInfo.skill_dmg_modify_per_status.Count : 0);
        if (skillInfo.HasSkill_dmg_modify_per_status)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> damageModPerStatusList = skillInfo.skill_dmg_modify_per_status;
            for (int i = 0; i < damageModPerStatusList.Count; i++)
            {
                SkillDamageInfo dmgInfo = new SkillDamageInfo(damageModPerStatusList[i]);
                SkillDmgModifyPerStatusList.Add(dmgInfo);
            }
        }
        // 技能飞溅伤害处理
        SkillSputterDmgList = new List<SkillDamageInfo>(skillInfo.HasSkill_sputtering_dmg_list ? skillInfo.skill_sputtering_dmg_list.Count : 0);
        if (skillInfo.HasSkill_sputtering_dmg_list)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> sputterDamageList = skillInfo.skill_sputtering_dmg_list;
            for (int i = 0; i < sputterDamageList.Count; i++)
            {
                SkillDamageInfo dmgInfo = new SkillDamageInfo(sputterDamageList[i]);
                SkillSputterDmgList.Add(dmgInfo);
            }
        }
        // 技能随机最小伤害处理
        SkillRandomDmgMin = new List<SkillDamageInfo>(skillInfo.HasSkill_random_dmg_min ? skillInfo.skill_random_dmg_min.Count : 0);
        if (skillInfo.HasSkill_random_dmg_min)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> randomMinDamageList = skillInfo.skill_random_dmg_min;
            for (int i = 0; i < randomMinDamageList.Count; i++)
            {
                SkillDamageInfo dmgInfo = new SkillDamageInfo(randomMinDamageList[i]);
                SkillRandomDmgMin.Add(dmgInfo);
            }
        }
        // 技能随机最大伤害处理
        SkillRandomDmgMax = new List<SkillDamageInfo>(skillInfo.HasSkill_random_dmg_max ? skillInfo.skill_random_dmg_max.Count : 0);
        if (skillInfo.HasSkill_random_dmg_max)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> randomMaxDamageList = skillInfo.skill_random_dmg_max;
            for (int i = 0; i < randomMaxDamageList.Count; i++)
            {
                SkillDamageInfo dmgInfo = new SkillDamageInfo(randomMaxDamageList[i]);
                SkillRandomDmgMax.Add(dmgInfo);
            }
        }
    }

    /// <summary>
    /// Scalar fields keep their values when their flag is absent; each list is instead replaced by
    /// a fresh one and left empty when its flag is absent.
    /// </summary>
    public void UpdateSkillInfo(s2c.gameplay_pokemon_skill_profile skillInfo)
    {
        if (skillInfo.HasSkill_id)
        {
            SkillID = (int)skillInfo.skill_id;
        }
        if (skillInfo.HasSkill_tag)
        {
            SkillTag = (int)skillInfo.skill_tag;
        }
        if (skillInfo.HasSkill_type)
        {
            SkillType = (int)skillInfo.skill_type;
        }
        if (skillInfo.HasSkill_rarity)
        {
            SkillRarity = (int)skillInfo.skill_rarity;
        }
        if (skillInfo.HasPokemon_id)
        {
            PokemonID = (int)skillInfo.pokemon_id;
        }
        if (skillInfo.HasSkill_energy_cost)
        {
            SkillEnergyCost = (int)skillInfo.skill_energy_cost;
            // A new server cost also resets the working cost, discarding this turn's modifiers: a
            // working cost of 2 after a -1 modify becomes 4 when the cost 4 arrives.
            SkillEnergyCostDamp = SkillEnergyCost;
        }
        // Unlike the scalars above, an update that omits the damage list leaves it empty instead
        // of keeping the old entries.
        SkillDamageList = new List<SkillDamageInfo>(skillInfo.HasSkill_dmg_list ? skillInfo.skill_dmg_list.Count : 0);
        if (skillInfo.HasSkill_dmg_list)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> dmgList = skillInfo.skill_dmg_list;
            for (int i = 0; i < dmgList.Count; i++)
            {
                // The list is fresh, so each index appends a blank SkillDamageInfo that
                // UpdateDmgInfo then fills, giving one entry per incoming item in server order.
                if (SkillDamageList.Count <= i)
                {
                    SkillDamageList.Add(new SkillDamageInfo());
                }
                SkillDamageList[i].UpdateDmgInfo(dmgList[i]);
            }
        }
        if (skillInfo.HasSkill_heal)
        {
            SkillHeal = (int)skillInfo.skill_heal;
        }
        if (skillInfo.HasSkill_recover)
        {
            SkillRecover = (int)skillInfo.skill_recover;
        }
        SkillDamageModifyList = new List<SkillDamageInfo>(skillInfo.HasSkill_dmg_modify ? skillInfo.skill_dmg_modify.Count : 0);
        if (skillInfo.HasSkill_dmg_modify)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> dmgModifyList = skillInfo.skill_dmg_modify;
            for (int i = 0; i < dmgModifyList.Count; i++)
            {
                if (SkillDamageModifyList.Count <= i)
                {
                    SkillDamageModifyList.Add(new SkillDamageInfo());
                }
                SkillDamageModifyList[i].UpdateDmgInfo(dmgModifyList[i]);
            }
        }
        if (skillInfo.HasSkill_cost_modify)
        {
            SkillCostModify = (int)skillInfo.skill_cost_modify;
        }
        if (skillInfo.HasSkill_max_hp_modify)
        {
            SkillMaxHpModify = (int)skillInfo.skill_max_hp_modify;
        }
        if (skillInfo.HasSkill_heal_modify)
        {
            SkillHealModify = (int)skillInfo.skill_heal_modify;
        }
        if (skillInfo.HasSkill_armor_modify)
        {
            SkillArmorModify = (int)skillInfo.skill_armor_modify;
        }

        // Extra damage follows the same rebuild, so GetExrDmgByDmgType logs its error after any
        // update that omits this list.
        SkillExtraDamageList = new List<SkillDamageInfo>(skillInfo.HasSkill_extra_damage_list ? skillInfo.skill_extra_damage_list.Count : 0);
        if (skillInfo.HasSkill_extra_damage_list)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> extraDamageList = skillInfo.skill_extra_damage_list;
            for (int i = 0; i < extraDamageList.Count; i++)
            {
                if (SkillExtraDamageList.Count <= i)
                {
                    SkillExtraDamageList.Add(new SkillDamageInfo());
                }
                SkillExtraDamageList[i].UpdateDmgInfo(extraDamageList[i]);
            }
        }
        if (skillInfo.HasSkill_kill_hp)
        {
            SkillKillHp = (int)skillInfo.skill_kill_hp;
        }

        // The per-status list is rebuilt the same way and is empty when the update omits it.
        SkillDmgModifyPerStatusList = new List<SkillDamageInfo>(skillInfo.HasSkill_dmg_modify_per_status ? skillInfo.skill_dmg_modify_per_status.Count : 0);
        if (skillInfo.HasSkill_dmg_modify_per_status)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> damageModPerStatusList = skillInfo.skill_dmg_modify_per_status;
            for (int i = 0; i < damageModPerStatusList.Count; i++)
            {
                if (SkillDmgModifyPerStatusList.Count <= i)
                {
                    SkillDmgModifyPerStatusList.Add(new SkillDamageInfo());
                }
                SkillDmgModifyPerStatusList[i].UpdateDmgInfo(damageModPerStatusList[i]);
            }
        }
        // 技能飞溅伤害信息
        SkillSputterDmgList = new List<SkillDamageInfo>(skillInfo.HasSkill_sputtering_dmg_list ? skillInfo.skill_sputtering_dmg_list.Count : 0);
        if (skillInfo.HasSkill_sputtering_dmg_list)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> sputterDamageList = skillInfo.skill_sputtering_dmg_list;
            for (int i = 0; i < sputterDamageList.Count; i++)
            {
                if (SkillSputterDmgList.Count <= i)
                {
                    SkillSputterDmgList.Add(new SkillDamageInfo());
                }
                SkillSputterDmgList[i].UpdateDmgInfo(sputterDamageList[i]);
            }
        }
        // 技能随机最小伤害处理
        SkillRandomDmgMin = new List<SkillDamageInfo>(skillInfo.HasSkill_random_dmg_min ? skillInfo.skill_random_dmg_min.Count : 0);
        if (skillInfo.HasSkill_random_dmg_min)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> randomMinDamageList = skillInfo.skill_random_dmg_min;
            for (int i = 0; i < randomMinDamageList.Count; i++)
            {
                if (SkillRandomDmgMin.Count <= i)
                {
                    SkillRandomDmgMin.Add(new SkillDamageInfo());
                }
                SkillRandomDmgMin[i].UpdateDmgInfo(randomMinDamageList[i]);
            }
        }
        // 技能随机最大伤害处理
        SkillRandomDmgMax = new List<SkillDamageInfo>(skillInfo.HasSkill_random_dmg_max ? skillInfo.skill_random_dmg_max.Count : 0);
        if (skillInfo.HasSkill_random_dmg_max)
        {
            List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> randomMaxDamageList = skillInfo.skill_random_dmg_max;
            for (int i = 0; i < randomMaxDamageList.Count; i++)
            {
                if (SkillRandomDmgMax.Count <= i)
                {
                    SkillRandomDmgMax.Add(new SkillDamageInfo());
                }
                SkillRandomDmgMax[i].UpdateDmgInfo(randomMaxDamageList[i]);
            }
        }
    }

    /// <summary>
    /// Scans the base damage list: with entries (type 1, 30) and (type 2, 10), type 2 returns 10
    /// and type 3 returns 0; an empty list also returns 0.
    /// </summary>
    public int GetDmgByDmgType(int dmgType)
    {
        if (SkillDamageList.Count > 0)
        {
            for (int i = 0; i < SkillDamageList.Count; i++)
            {
                if (SkillDamageList[i].DamageType == dmgType)
                {
                    return SkillDamageList[i].Damage;
                }
            }

            return 0;
        }
        return 0;
    }

    /// <summary>
    /// The loop does not run on an empty list, so an empty list returns 0 without a separate count
    /// check.
    /// </summary>
    public int GetModifyDmgByType(int dmgType)
    {
        for (int i = 0; i < SkillDamageModifyList.Count; i++)
        {
            if (SkillDamageModifyList[i].DamageType == dmgType)
            {
                return SkillDamageModifyList[i].Damage;
            }
        }

        return 0;
    }

    public int GetExrDmgByDmgType(int dmgType)
    {
        // An empty list logs an error with the skill tag before returning 0, while a non-empty
        // list with no matching type returns 0 silently.
        if (SkillExtraDamageList.Count > 0)
        {
            for (int i = 0; i < SkillExtraDamageList.Count; i++)
            {
                if (SkillExtraDamageList[i].DamageType == dmgType)
                {
                    return SkillExtraDamageList[i].Damage;
                }
            }
            return 0;
        }
        else
        {
            Debug.LogError(string.Format("当前技能额外伤害列表数量为0！技能Tag为：{0}", SkillTag));
            return 0;
        }
    }

    /// <summary>
    /// Takes no type argument: it returns the damage of the first entry whose DamageType is 1, and
    /// 0 when there is none or the list is empty.
    /// </summary>
    public int GetSputterDmg()
    {
        int sputterDmg = 0;
        if (SkillSputterDmgList.Count > 0)
        {
            for (int i = 0; i < SkillSputterDmgList.Count; i++)
            {
                if (SkillSputterDmgList[i].DamageType == 1)
                {
                    sputterDmg = SkillSputterDmgList[i].Damage;
                    break;
                }
            }
        }
        return sputterDmg;
    }

    /// <summary>
    /// Same pattern as the extra-damage lookup, over the random minimum list; an empty list logs
    /// the same error text with the skill tag.
    /// </summary>
    public int GetRandomMin(int dmgType)
    {
        if (SkillRandomDmgMin.Count > 0)
        {
            for (int i = 0; i < SkillRandomDmgMin.Count; i++)
            {
                if (SkillRandomDmgMin[i].DamageType == dmgType)
                {
                    return SkillRandomDmgMin[i].Damage;
                }
            }
            return 0;
        }
        else
        {
            Debug.LogError(string.Format("当前技能额外伤害列表数量为0！技能Tag为：{0}", SkillTag));
            return 0;
        }
    }

    /// <summary>
    /// Same pattern over the random maximum list; together with GetRandomMin it gives the two ends
    /// of a damage type's random range.
    /// </summary>
    public int GetRandomMax(int dmgType)
    {
        if (SkillRandomDmgMax.Count > 0)
        {
            for (int i = 0; i < SkillRandomDmgMax.Count; i++)
            {
                if (SkillRandomDmgMax[i].DamageType == dmgType)
                {
                    return SkillRandomDmgMax[i].Damage;
                }
            }
            return 0;
        }
        else
        {
            Debug.LogError(string.Format("当前技能额外伤害列表数量为0！技能Tag为：{0}", SkillTag));
            return 0;
        }
    }

    /*
     * 本回合内修正技能的能量消耗
     * */
    public void CostModify(int modify)
    {
        // Modifiers add up across calls until reset; a working cost of 3 with a modify of -5 gives
        // -2, which is clamped to 0, and positive modifiers have no upper limit.
        SkillEnergyCostDamp = SkillEnergyCostDamp + modify;
        if (SkillEnergyCostDamp <= 0)
        {
            SkillEnergyCostDamp = 0;
        }
    }

    /*
     * 本回合修正结束、重置技能的能量消耗
     * */
    public void ResetCostModify()
    {
        // Restores the last server cost and discards every CostModify made since.
        SkillEnergyCostDamp = SkillEnergyCost;
    }
}
