/*
 * Holds data types for skills. SkillAniEftConfigData flattens one
 * BattleEffectAndAniConfig.SkillItem's timings, targets and Vector3 offsets into separate float
 * and int fields. StrIntObj pairs an int threshold with a string. SkillConfigData is the parsed
 * skill definition that SkillConfig fills. It answers queries about damage, heal and behavior
 * targets, buff conditions, and descriptions that depend on level.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 技能动画和特效所需的数据
/// </summary>
public class SkillAniEftConfigData
{
    //技能等级
    public int Lev;
    //技能Tag
    public int SkillTag;
    //是否是特殊技能
    public bool IsSpecial;
    //动画路径
    public string SkillAnimTrigger;
    //技能运行到目标时长
    public float RunTime;
    //技能运行到目标长度
    public float RunToOffset;

    //施放技能特效延迟 
    public float GongjiEffectDelay;
    //施放技能特效延迟 带Des的是技能名称
    public float FashuEffectDelay;
    //施放技能特效的目标 就是大招的运行特效的Target 
    public int FashuTar;
    public int FashuEffectPos;
    public float FashuOftX;
    public float FashuOftY;
    public float FashuOftZ;
    //技能打击效果延迟
    public float ShoujiDelay;
    //技能打击延迟
    public float ShoujiEffectDelay;
    public int ShoujiEffectPos;
    public float ShoujiOftX;
    public float ShoujiOftY;
    public float ShoujiOftZ;
    //技能打击的随机延迟 就是伤害飘字抖动
    public float ShoujiRandomDelay;
    
    //技能路径延迟 就是运行特效
    public float LujingEffectDelay;
    /// <summary>
    /// The 0.3 default holds only for objects made with the parameterless constructor; the
    /// SkillItem constructor overwrites it.
    /// </summary>
    public float LujingEffectTime = 0.3f;
    //目标
    public int LujingTar;
    public int LujingEffsetPos;
    public float LujingFronOftX;
    public float LujingFronOftY;
    public float LujingFronOftZ;
    public float LujingToOftX;
    public float LujingToOftY;
    public float LujingToOftZ;
    //伤害开始延迟
    public float DamageValueDely = 0;
    //动作开始延迟
    public float ActionStartDely = .0f;
    //全局相机动画
    public RuntimeAnimatorController GlobalCameraController = null;

    //是否摇晃镜头镜头
    public bool ShakeCam = true;

    //技能伤害偏移值的时长
    public float DmgDur;

    /// <summary>
    /// Leaves every field at its declared default, so the caller must set values itself.
    /// </summary>
    public SkillAniEftConfigData()
    {
    }

    /// <summary>
    /// Copies every timing and target field from the SkillItem. Each Vector3 offset is split into
    /// its x, y and z floats. Lev is not set here and stays 0.
    /// </summary>
    public SkillAniEftConfigData(BattleEffectAndAniConfig.SkillItem item)
    {
        this.SkillTag = item.SkillTag;
        this.IsSpecial = item.IsSpecial;
        this.SkillAnimTrigger = item.SkillAniTrigger;
        this.RunTime = item.RunTime;
        this.RunToOffset = item.RunToOffset;

        this.GongjiEffectDelay = item.GongjiEffectDelay;

        this.FashuEffectDelay = item.FashuEffectDelay;
        this.FashuTar = item.FashuTar;
        this.FashuEffectPos = item.FashuEffectPos;
        this.FashuOftX = item.FashuOffset.x;
        this.FashuOftY = item.FashuOffset.y;
        this.FashuOftZ = item.FashuOffset.z;

        this.ShoujiDelay = item.ShoujiDelay;
        this.ShoujiEffectDelay = item.ShoujiEffectDelay;
        this.ShoujiEffectPos = item.ShoujiEffectPos;
        this.ShoujiOftX = item.ShoujiOffset.x;
        this.ShoujiOftY = item.ShoujiOffset.y;
        this.ShoujiOftZ = item.ShoujiOffset.z;
        this.ShoujiRandomDelay = item.ShoujiRandomDelay;

        this.LujingEffectDelay = item.LujingEffectDelay;
        this.LujingEffectTime = item.LujingEffectTime;
        this.LujingTar = item.LujingTar;
        this.LujingEffsetPos = item.LujingEffsetPos;
        this.LujingFronOftX = item.LujingFromOffset.x;
        this.LujingFronOftY = item.LujingFromOffset.y;
        this.LujingFronOftZ = item.LujingFromOffset.z;
        this.LujingToOftX = item.LujingToOffset.x;
        this.LujingToOftY = item.LujingToOffset.y;
        this.LujingToOftZ = item.LujingToOffset.z;

        this.DmgDur = item.DmgDur;

        this.DamageValueDely = item.DamageValueDely;
        this.ActionStartDely = item.ActionStartDely;
        this.ShakeCam = item.ShakeCam;
        this.GlobalCameraController = item.GlobalCameraController;
    }
}

/// <summary>
/// In SkillConfigData descriptions, tarInt acts as a minimum level and tarStr as the text or
/// message key shown from that level on.
/// </summary>
public class StrIntObj
{
    public int tarInt;
    public string tarStr;

    public string tarStr2;//读表需要然后加的数值
    public int tarInt2;

    public StrIntObj()
    {
    }

    /// <summary>
    /// Two-argument form used when parsing descriptions; tarInt2 and tarStr2 stay at their
    /// defaults.
    /// </summary>
    public StrIntObj(int lv, string str)
    {
        tarInt = lv;
        tarStr = str;
    }


    public StrIntObj(int lv, string str, int lv2)
    {
        tarInt = lv;
        tarStr = str;
        tarInt2 = lv2;
    }
}


/// <summary>
/// Parsed skill definition, built once per tag by SkillConfig and cached there, so every caller
/// shares the same instance and its lists. All lists start empty rather than null. The lookups
/// below are linear scans that return the first match and ignore each entry's Evolution value.
/// </summary>
public class SkillConfigData
{
    public int SkillTag;
    public string SkillName;
    public string SkillSpriteName;
    /// <summary>
    /// Only the value 1 counts as splash damage in HasSputterDmg; any other value means none.
    /// </summary>
    public int SkillSputteringDmg = 0;

    //技能的简陋 List的原因是Config有可能会有进化的判定
    public List<StrIntObj> ShortDes = new List<StrIntObj>();

    //技能的详细
    public List<StrIntObj> LongDes = new List<StrIntObj>();

    //进化条件 第4星目前
    public int ExtraDmgEvolution = -1;//额外技能伤害进化判定 默认是-1
    //技能影响的List 进化检查在SkillMind
    public List<KeyValueData> TargetTypeList = new List<KeyValueData>();
    //技能回复的List 进化检查在SkillMind
    public List<KeyValueDataHeal> SkillHealTarList = new List<KeyValueDataHeal>();
    //技能影响状态的List
    public List<KeyValueDataBehav> SkillBehaTarList = new List<KeyValueDataBehav>();
    //and condition
    public List<int> AndConditon = new List<int>();
    //or condition
    public List<int> OrCondition = new List<int>();

    /// <summary>
    /// True if a damage or heal entry targets kSltTarge, kFriendExceptTarget or kEmyExceptTarget,
    /// or a behavior entry targets kSltTarge. Behavior entries are checked only for kSltTarge.
    /// </summary>
    public bool IsNeedSltTarget()
    {
        bool findEnemyTar = IsConfigHasTarType(GameConst.DamageTargeAndType.kSltTarge);
        bool findFriendExcaptTar = IsConfigHasTarType(GameConst.DamageTargeAndType.kFriendExceptTarget);
        bool findEnemyExcaptTar = IsConfigHasTarType(GameConst.DamageTargeAndType.kEmyExceptTarget);
        bool healSlt = IsHasHealTar(GameConst.DamageTargeAndType.kSltTarge);
        bool healFreEx = IsHasHealTar(GameConst.DamageTargeAndType.kFriendExceptTarget);
        bool healEmyEx = IsHasHealTar(GameConst.DamageTargeAndType.kEmyExceptTarget);
        bool behaTarSlt = IsHasBehaTar(GameConst.DamageTargeAndType.kSltTarge);

        return findEnemyTar || findFriendExcaptTar || findEnemyExcaptTar || healSlt
            || healFreEx || healEmyEx || behaTarSlt;
    }

    /// <summary>
    /// Returns false for an empty list, otherwise true on the first entry with the same target
    /// type.
    /// </summary>
    public bool IsConfigHasTarType(GameConst.DamageTargeAndType type)
    {
        bool isHas = false;
        if (TargetTypeList.Count > 0)
        {
            for (int i = 0; i < TargetTypeList.Count; i++)
            {
                if (TargetTypeList[i].TarType == type)
                {
                    isHas = true;
                    break;
                }
            }
        }
        return isHas;
    }

    /// <summary>
    /// Returns the raw damage type of the first matching entry, or -1 when none matches or the list
    /// is empty.
    /// </summary>
    public int GetDmgTypeByTarType(GameConst.DamageTargeAndType type)
    {
        if (TargetTypeList.Count > 0)
        {
            for (int i = 0; i < TargetTypeList.Count; i++)
            {
                if (TargetTypeList[i].TarType == type)
                {
                    return TargetTypeList[i].DmgTypeInt;
                }
            }
            return -1;
        }
        else
        {
            return -1;
        }
    }

    public bool IsHasHealTar(GameConst.DamageTargeAndType type)
    {
        bool isHas = false;
        if (SkillHealTarList.Count > 0)
        {
            for (int i = 0; i < SkillHealTarList.Count; i++)
            {
                if (SkillHealTarList[i].TarType == type)
                {
                    isHas = true;
                    break;
                }
            }
        }
        return isHas;
    }

    public bool IsHasBehaTar(GameConst.DamageTargeAndType type)
    {
        bool isHas = false;
        if (SkillBehaTarList.Count > 0)
        {
            for(int i = 0; i < SkillBehaTarList.Count;i++)
            {
                if(SkillBehaTarList[i].TarType == type)
                {
                    isHas = true;
                    break;
                }
            }
        }
        return isHas;
    }

    /// <summary>
    /// Compares the buff enum's int value against the raw ints read from and_condition;
    /// CheckOrCondition does the same for or_condition.
    /// </summary>
    public bool CheckAndCondition(GameConst.BuffTag buffTag)
    {
        return AndConditon.Contains((int)buffTag);
    }

    public bool CheckOrCondition(GameConst.BuffTag buffTag)
    {
        return OrCondition.Contains((int)buffTag);
    }

    public bool HasSputterDmg()
    {
        return SkillSputteringDmg == 1;
    }


    #region 对外获得技能信息
    /// <summary>
    /// Concatenates every entry whose level threshold is at most lv, in list order, without
    /// translation. Entries (1,"A") and (4,"B") give "A" at lv 3 and "AB" at lv 4.
    /// </summary>
    public string GetSkillShortDes(int lv)
    {
        string desStr = string.Empty;
        for (int i = 0; i < ShortDes.Count; i++)
        {
            if (ShortDes[i].tarInt <= lv)
            {
                desStr += ShortDes[i].tarStr;
            }
        }
        return desStr;
    }

    /// <summary>
    /// Returns only the first entry, in list order, whose threshold is at most awakeLv and whose
    /// text is non-empty, translated through GameMsgManager. It returns an empty string if none
    /// qualifies.
    /// </summary>
    public string GetSkillShortSingleDes(int awakeLv)
    {
        string desStr = string.Empty;
        for(int i = 0; i < ShortDes.Count;i++)
        {
            if(ShortDes[i].tarInt <= awakeLv && !string.IsNullOrEmpty(ShortDes[i].tarStr))
            {
                desStr = ShortDes[i].tarStr;
                desStr = GameMsgManager.GetSkillMsg(desStr);
                break;
            }
        }
        return desStr;
    }

    /// <summary>
    /// Like GetSkillShortDes, but each matching entry is translated before being appended.
    /// </summary>
    public string GetSkillLongDes(int lv)
    {
        string desStr = string.Empty;
        for (int i = 0; i < LongDes.Count; i++)
        {
            if (LongDes[i].tarInt <= lv)
            {
                string message = GameMsgManager.GetSkillMsg(LongDes[i].tarStr);
                desStr += message;
            }
        }
        return desStr;
    }

    /// <summary>
    /// Returns the first damage entry with this target type, or null.
    /// </summary>
    public KeyValueData GetDmgTarByType(GameConst.DamageTargeAndType type)
    {
        KeyValueData result = null;
        if (TargetTypeList.Count > 0)
        {
            for (int i = 0; i < TargetTypeList.Count; i++)
            {
                if (TargetTypeList[i].TarType == type)
                {
                    result = TargetTypeList[i];
                    break;
                }
            }
        }
        return result;
    }

    public KeyValueDataHeal GetHealTarByType(GameConst.DamageTargeAndType type)
    {
        KeyValueDataHeal result = null;
        if(SkillHealTarList.Count > 0)
        {
            for(int i = 0;i < SkillHealTarList.Count;i++)
            {
                if(SkillHealTarList[i].TarType == type)
                {
                    result = SkillHealTarList[i];
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Looks up by target type; the overload below matches on behavior type instead, and both
    /// return null if nothing matches.
    /// </summary>
    public KeyValueDataBehav GetBehavTarByTye(GameConst.DamageTargeAndType type)
    {
        KeyValueDataBehav result = null;
        for (int i = 0; i < SkillBehaTarList.Count; i++)
        {
            if (SkillBehaTarList[i].TarType == type)
            {
                result = SkillBehaTarList[i];
                break;
            }
        }
        return result;
    }

    public KeyValueDataBehav GetBehavTarByTye(GameConst.BattleMindBehaType type)
    {
        KeyValueDataBehav result = null;
        for (int i = 0; i < SkillBehaTarList.Count; i++)
        {
            if (SkillBehaTarList[i].TarBehaType == type)
            {
                result = SkillBehaTarList[i];
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// TarTypeInt and DmgTypeInt hold the raw JSON ints; TarType and DmgType are the same values
    /// cast to enums.
    /// </summary>
    public class KeyValueData
    {
        public int TarTypeInt;
        public int DmgTypeInt;
        public GameConst.DamageTargeAndType TarType;
        public GameConst.DamageType DmgType;
        public int Evolution;
    }

    public class KeyValueDataHeal
    {
        public int TarTypeInt;
        public GameConst.DamageTargeAndType TarType;
        public int Evolution;
    }

    public class KeyValueDataBehav
    {
        /// <summary>
        /// Raw is_self_single int from JSON, stored unconverted.
        /// </summary>
        public int isSelf;
        public GameConst.DamageTargeAndType TarType;
        public GameConst.BattleMindBehaType TarBehaType;
        public int Evolution;
    }
    #endregion
}
