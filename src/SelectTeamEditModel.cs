/*
 * Holds team-editing data as a singleton and converts edited creature and skill data into server
 * preset messages. GetSelectTeamEditInfo builds an entry from config with an empty skill list, and
 * the lookup helpers pick skills and damage entries from lists. UpdateAllSelectTeamInfo changes HP
 * only for entries already held in the team list. The Convert methods walk a team list down
 * through its skills to their damage lists, copying each field into new c2s objects.
 */
using System.Collections.Generic;
using UnityEngine;
using SprotoType;

public class SelectTeamEditModel : Singleton<SelectTeamEditModel>
{
    private List<SelectTeamEditInfo> selectTeamInfos = new List<SelectTeamEditInfo>();

    private Dictionary<SelectTeamEditItem, SelectTeamEditInfo> selectTeamDic = new Dictionary<SelectTeamEditItem, SelectTeamEditInfo>();

    public SelectTeamEditItem CurSelectedTeamItem;

    public SelectTeamEditModel()
    {
    }

    /// <summary>
    /// Asks the config for the full ID list on every read rather than caching it.
    /// </summary>
    public List<int> PockmonIDList
    {
        get
        {
            return BaseDataConfig.Instance.GetAllPockmonID(); 
        }
    }

    /// <summary>
    /// Returns the model's own list, not a copy, so callers adding or removing entries change what
    /// UpdateAllSelectTeamInfo sees.
    /// </summary>
    public List<SelectTeamEditInfo> CurSelectTeamInfos
    {
        get
        {
            return this.selectTeamInfos;
        }
    }

    public Dictionary<SelectTeamEditItem, SelectTeamEditInfo> SelectTeamDic
    {
        get
        {
            return this.selectTeamDic;
        }
    }

    /// <summary>
    /// 获取队伍精灵数据
    /// </summary>
    public SelectTeamEditInfo GetSelectTeamEditInfo(int pockmonTag, int hp, int rank)
    {
        SelectTeamEditInfo pTeamInfo = new SelectTeamEditInfo();
        List<CardSkillEditInfo> pSkillInfoList = new List<CardSkillEditInfo>();

        // The tag must have a config row; the stored tag comes from that row, not from the
        // argument, and the new entry is not added to the team list.
        SelectTeamEditConfigData pConfigData = BaseDataConfig.Instance.GetSelectTeamEditDataByTag(pockmonTag);
        
        pTeamInfo.pockmonTag = pConfigData.PockmonTag;
        pTeamInfo.pockmonHp = hp;
        pTeamInfo.pockmonRank = rank;
        pTeamInfo.cardSkillInfoList = pSkillInfoList;

        return pTeamInfo;
    }

    /// <summary>
    /// 获取是tag的技能数据
    /// </summary>
    public CardSkillEditInfo GetCardSkillEditInfo(List<CardSkillEditInfo> skillInfoList, int skillID)
    {
        CardSkillEditInfo pSkillInfo = null;
        if(skillInfoList != null && skillInfoList.Count > 0)
        {
            // No break, so with duplicate skill tags the last match is returned; null when none
            // matches or the list is empty.
            for(int i = 0, iMax = skillInfoList.Count; i < iMax; i++)
            {
                if(skillInfoList[i].skillTag == skillID)
                {
                    pSkillInfo = skillInfoList[i];
                }
            }
        }
        return pSkillInfo;
    }

    /// <summary>
    /// 获取技能伤害表
    /// </summary>
    public CardDamageInfo GetCardDamageInfo(List<CardDamageInfo> damageInfoList, int dmgType)
    {
        // The fallback is a fresh (0, 0) entry, never null; the last entry with the type wins,
        // e.g. types [1, 2, 1] asked for type 1 return the third.
        CardDamageInfo pDamageInfo = new CardDamageInfo(0, 0);
        if(damageInfoList != null && damageInfoList.Count > 0)
        {
            for(int i = 0, iMax = damageInfoList.Count; i < iMax; i++)
            {
                if(damageInfoList[i].damageType == dmgType)
                {
                    pDamageInfo = damageInfoList[i];
                }
            }
        }
        return pDamageInfo;
    }


    /// <summary>
    /// 更新对应的精灵数据
    /// </summary>
    /// <param name="info"></param>
    /// <param name="hp"></param>
    public void UpdateAllSelectTeamInfo(SelectTeamEditInfo info, int hp)
    {
        // Contains uses reference equality, as SelectTeamEditInfo does not override Equals, so
        // only the same instance held in the list is updated.
        if(this.selectTeamInfos.Contains(info))
        {
            info.pockmonHp = hp;
        }
    }

    /// <summary>
    /// 更新对应的精灵数据
    /// </summary>
    /// <param name="info"></param>
    public void UpdateAllSelectTeamInfo(SelectTeamEditInfo info)
    {
        // 100 is used as the HP when none is given.
        this.UpdateAllSelectTeamInfo(info, 100);
    }

    #region 难点：发送到服务器的数据转换
    /// <summary>
    /// 获取转换后的数据，可能用到List
    /// </summary>
    public List<c2s.pokemon_preset_info> ConvertPresetInfoToServer(List<SelectTeamEditInfo> selectTeamList)
    {
        List<c2s.pokemon_preset_info> pPreResultList = new List<c2s.pokemon_preset_info>();
        
        c2s.pokemon_preset_info pPreResult;
        // The list must not be null; an empty list yields an empty result, and order is kept, one
        // preset per entry.
        foreach (SelectTeamEditInfo v in selectTeamList)
        {
            pPreResult = new c2s.pokemon_preset_info();

            pPreResult.pokemon_tag = v.pockmonTag;
            pPreResult.pokemon_hp = v.pockmonHp;
            pPreResult.pokemon_rank = v.pockmonRank;
            pPreResult.skill_info = this.ConvertSkillInfoToServer(v.cardSkillInfoList);

            pPreResultList.Add(pPreResult);
        }
        return pPreResultList;
    }

    /// <summary>
    /// 转换技能数据
    /// </summary>
    public List<c2s.pokemon_skill_info> ConvertSkillInfoToServer(List<CardSkillEditInfo> cardSkillList)
    {
        List<c2s.pokemon_skill_info> pSkillResultList = new List<c2s.pokemon_skill_info>();
        c2s.pokemon_skill_info pSkillResult;
        // cardSkillList must not be null; entries from GetSelectTeamEditInfo start with an empty
        // list and so send no skills.
        foreach (CardSkillEditInfo v in cardSkillList)
        {
            pSkillResult = new c2s.pokemon_skill_info();

            // Several names differ between the two sides, e.g. energyCost to enery_cost, maxKillHp
            // to kill_hp, armorHpMod to armor_modify; keep these pairs when adding fields.
            pSkillResult.skill_tag = v.skillTag;
            pSkillResult.skill_type = v.skillType;
            pSkillResult.rarity = v.rarity;
            pSkillResult.enery_cost = v.energyCost;
            pSkillResult.sp_cost = v.spCost;
            pSkillResult.heal = v.heal;
            pSkillResult.recover = v.recover;
            pSkillResult.kill_hp = v.maxKillHp;
            pSkillResult.cost_modify = v.costMod;
            pSkillResult.max_hp_modify = v.maxHpMod;
            pSkillResult.heal_modify = v.healMod;
            pSkillResult.armor_modify = v.armorHpMod;
            //以下开始是数据转换部分
            pSkillResult.dmg_list = this.ConvertDamageInfoToServer(v.damageList);
            pSkillResult.sputtering_dmg_list = this.ConvertDamageInfoToServer(v.sputteringDamageList);
            pSkillResult.dmg_modify = this.ConvertDamageInfoToServer(v.damageModList);
            pSkillResult.dmg_extra_list = this.ConvertDamageInfoToServer(v.extraDamageList);
            pSkillResult.dmg_modify_per_status = this.ConvertDamageInfoToServer(v.damagePerStatusModList);
            pSkillResult.random_dmg_max = this.ConvertDamageInfoToServer(v.randomDamageMaxList);
            pSkillResult.random_dmg_min = this.ConvertDamageInfoToServer(v.randomDamageMinList);

            pSkillResultList.Add(pSkillResult);
        }
        return pSkillResultList;
    }

    /// <summary>
    /// 转换damageinfo
    /// </summary>
    public List<c2s.damage_info> ConvertDamageInfoToServer(List<CardDamageInfo> dmgInfoList)
    {
        List<c2s.damage_info> pDmgResultList = new List<c2s.damage_info>();
        c2s.damage_info pDamageResult;
        // Copies type and value per entry in order; dmgInfoList must not be null.
        for(int i = 0; i < dmgInfoList.Count; i++)
        {
            pDamageResult = new c2s.damage_info();
            int dmgType = dmgInfoList[i].damageType;
            int dmg = dmgInfoList[i].damage;
            pDamageResult.damage_type = dmgType;
            pDamageResult.damage = dmg;

            pDmgResultList.Add(pDamageResult);
        }
        return pDmgResultList;
    }
    #endregion
}

/// <summary>
/// One creature entry in a team; built by GetSelectTeamEditInfo and read by
/// ConvertPresetInfoToServer.
/// </summary>
public class SelectTeamEditInfo
{
    public int pockmonTag; //精灵tag
    public int pockmonHp; //精灵HP
    public int pockmonRank;//精灵等级品级
    public List<CardSkillEditInfo> cardSkillInfoList; //技能数据liet
}

/// <summary>
/// Skill data sent per creature; the damage lists are created empty, so conversion meets null only
/// if one is reassigned.
/// </summary>
public class CardSkillEditInfo
{
    public int skillTag; //技能tag
    public int skillType; //技能类型
    public int rarity; //稀有度
    public int energyCost; //成功费用
    public int spCost; //sp消耗
    public int heal; //治疗
    public int recover; //回复费用
    public int maxKillHp; //HP阀值
    public int costMod; //消耗回复 一回合内叠加降低费用（下一张卡生效）
    public int maxHpMod; //下一张卡的生命回复限制提升或降低
    public int healMod; //回复力提升或降低
    public int armorHpMod; //结盾

    public List<CardDamageInfo> damageList = new List<CardDamageInfo>(); //攻击力list
    public List<CardDamageInfo> sputteringDamageList = new List<CardDamageInfo>(); //技能飞散值
    public List<CardDamageInfo> damageModList = new List<CardDamageInfo>(); //伤害提升减免提升或降低比例 千分比表示 100 表示增加或减少10%
    public List<CardDamageInfo> extraDamageList = new List<CardDamageInfo>();  //额外伤害 技能攻击伤害修正 无视所有加强减免 追加固伤
    public List<CardDamageInfo> damagePerStatusModList = new List<CardDamageInfo>();//每身上有N个状态时增加伤害
    public List<CardDamageInfo> randomDamageMaxList = new List<CardDamageInfo>();//随机伤害的上限
    public List<CardDamageInfo> randomDamageMinList = new List<CardDamageInfo>();//随机伤害的下限
}

/// <summary>
/// One (type, value) pair; GetCardDamageInfo uses (0, 0) as its not-found value.
/// </summary>
public class CardDamageInfo
{
    public int damageType; //伤害类型
    public int damage; //伤害值

    public CardDamageInfo(int damageType, int damage)
    {
        this.damageType = damageType;
        this.damage = damage;
    }
}
