/*
 * Holds one battle pet's client-side state: ids, HP and SP, skills, buffs, rank, awake level and
 * model id. The server-profile constructor fills every field and builds the skill and buff lists.
 * UpdatePokeInfo applies a partial profile: it touches only fields whose Has flag is set, and it
 * rebuilds the skill or buff list whole when that list is present. HasBuff and GetBuffCount only
 * read the buff list as the server last sent it.
 */
using System.Collections.Generic;
using SprotoType;

/// <summary>
/// IsDeath defaults to true, so an instance built without a death value counts as dead until it is
/// set otherwise.
/// </summary>
public class BattlePokeInfo
{
    /*
     * 宠物编号
     * */
    public int PokeID;
    /*
     * 宠物Tag
     * */
    public int PokeTag;
    /*
     * 宠物的HP
     * */
    public int PokeHp;
    /*
     * 宠物的MaxHP
     * */
    public int PokeMaxHp;
    /*
     * 宠物的Sp
     * */
    public int PokeSp;
    /*
     * 宠物的MaxSp
     * */
    public int PokeMaxSp;
    /*
     *宠物技能信息列表 
     * */
    public List<PokeSkillInfo> PokeSkillInfoList;
    /*
     * 该宠物是否为死亡状态
     * */
    public bool IsDeath = true;

    /*
     * 剔除MaxHp修正值的MaxHp
     * */
    public int PokeOrginMaxHp;

    /*
     * 宠物所属的玩家编号
     * 这个字段从服务器传过来是玩家编号数值
     * 客户端为了与其他编号做对比处理、这个编号需要转换为角色在客户端的编号类型CharacterID枚举类型的数值
     * */
    public int PokeOwner;

    /*
    * 宠物是否要记录死亡状态、空宠物的情况下
    */
    public bool IsLogDeath;

    /*
    * 宠物身上保存的buff信息
    */
    public List<PokeBuffInfo> PokeBuffInfoList;

    /*
     * 宠物品阶
     * */
    public int PokeRank;

    /*
     * 宠物的觉醒状态
     * */
    public int PokeAwake;

    /*
     * 宠物的模型编号、该编号仅仅作为资源读取使用，与游戏逻辑无关
     * */
    public int ModleID;

    /*
    *记录用于计算 是否需要进行血量变化动画 这个值的变化需要后端推送 所以只是作为记录使用 不影响液压
     */
    public int CutMaxModifyHp;


    /// <summary>
    /// Leaves every list null, so HasBuff and GetBuffCount guard for that case.
    /// </summary>
    public BattlePokeInfo()
    {
    }
    /// <summary>
    /// 构造一只空宠物时调用的构造方法
    /// </summary>
    /// <param name="death">宠物死亡状态</param>
    /// <param name="modleID">宠物模型编号</param>
    public BattlePokeInfo(bool death,int modleID)
    {
        // Only the model id and death state are set here, so HP, SP and ids stay 0 and both lists
        // stay null.
        ModleID = modleID;
        IsDeath = death;
    }

    /// <summary>
    /// 构造一只服务器传送的、有皮肤模型的宠物时调用的构造方法
    /// </summary>
    /// <param name="info">服务器的宠物信息</param>
    public BattlePokeInfo(s2c.gameplay_pokemon_profile info)
    {
        PokeID = (int)info.pokemon_id;
        PokeTag = (int)info.pokemon_tag;
        PokeHp = (int)info.pokemon_hp;
        PokeMaxHp = (int)info.pokemon_max_hp;
        PokeSp = (int)info.pokemon_sp;
        PokeMaxSp = (int)info.pokemon_max_sp;
        // The uncorrected max HP starts equal to PokeMaxHp; CutMaxModifyHp is not set by this
        // constructor and stays 0.
        PokeOrginMaxHp = (int)info.pokemon_max_hp;
        PokeOwner = (int)info.pokemon_owner;
        // Capacity is preset to the incoming count, or 0 when the server omits skills, so the list
        // is non-null after this constructor even when it is empty.
        PokeSkillInfoList = new List<PokeSkillInfo>(info.HasPokemon_skill ? info.pokemon_skill.Count : 0);
        if (info.HasPokemon_skill)
        {
            List<s2c.gameplay_pokemon_skill_profile> skillList = info.pokemon_skill;
            for (int i = 0; i < skillList.Count; i++)
            {
                PokeSkillInfo skillInfo = new PokeSkillInfo(skillList[i]);
                PokeSkillInfoList.Add(skillInfo);
            }
        }
        // Death comes from the profile without checking its flag, which replaces the true default.
        IsDeath = info.death;
        PokeBuffInfoList = new List<PokeBuffInfo>(info.HasPokemon_buff ? info.pokemon_buff.Count : 0);
        if (info.HasPokemon_buff)
        {
            List<s2c.gameplay_pokemon_buff_profile> buffList = info.pokemon_buff;
            for (int i = 0; i < buffList.Count; i++)
            {
                PokeBuffInfo buffInfo = new PokeBuffInfo(buffList[i]);
                PokeBuffInfoList.Add(buffInfo);
            }
        }
        PokeRank = (int)info.pokemon_rank;
        // The model id packs tag and rank into one number: tag 12 with rank 3 gives 12 * 10 + 3 =
        // 123.
        ModleID = PokeTag * 10 + PokeRank;
        PokeAwake = (int) info.pokemon_awake;
    }

    public void UpdatePokeInfo(s2c.gameplay_pokemon_profile info)
    {
        // Each field is overwritten only when its Has flag is set; any field the update omits
        // keeps its previous value.
        if (info.HasPokemon_id)
        {
            PokeID = (int)info.pokemon_id;
        }
        if (info.HasPokemon_tag)
        {
            PokeTag = (int)info.pokemon_tag;
        }
        if (info.HasPokemon_hp)
        {
            PokeHp = (int)info.pokemon_hp;
        }
        if (info.HasPokemon_max_hp)
        {
            // A max HP update resets the current max, the uncorrected max and CutMaxModifyHp
            // together, so any earlier correction to max HP is dropped.
            PokeMaxHp = (int)info.pokemon_max_hp;
            PokeOrginMaxHp = (int) info.pokemon_max_hp;
            CutMaxModifyHp = PokeMaxHp;
        }
        if (info.HasPokemon_sp)
        {
            PokeSp = (int)info.pokemon_sp;
        }
        if (info.HasPokemon_max_sp)
        {
            PokeMaxSp = (int)info.pokemon_max_sp;
        }
        if (info.HasPokemon_owner)
        {
            PokeOwner = (int)info.pokemon_owner;
        }
        if (info.HasPokemon_skill)
        {
            // A new list replaces the old one, so the earlier PokeSkillInfo objects are not
            // updated in place.
            PokeSkillInfoList =
                new List<PokeSkillInfo>(info.HasPokemon_skill ? info.pokemon_skill.Count : 0);
            List<s2c.gameplay_pokemon_skill_profile> skillList = info.pokemon_skill;
            for (int i = 0; i < skillList.Count; i++)
            {
                PokeSkillInfo skillInfo = new PokeSkillInfo(skillList[i]);
                PokeSkillInfoList.Add(skillInfo);
            }
        }
        if (info.HasDeath)
        {
            IsDeath = info.death;
        }
        if (info.HasPokemon_buff)
        {
            // A present buff list replaces all current buffs; a present but empty list clears
            // them, while an omitted list keeps them.
            PokeBuffInfoList = new List<PokeBuffInfo>(info.HasPokemon_buff ? info.pokemon_buff.Count : 0);
            List<s2c.gameplay_pokemon_buff_profile> buffList = info.pokemon_buff;
            for (int i = 0; i < buffList.Count; i++)
            {
                PokeBuffInfo buffInfo = new PokeBuffInfo(buffList[i]);
                PokeBuffInfoList.Add(buffInfo);
            }
        }
        if (info.HasPokemon_rank)
        {
            PokeRank = (int) info.pokemon_rank;
            // ModleID is recomputed only when a rank arrives, using PokeTag as already updated
            // earlier in this call; a tag change alone leaves ModleID as it was.
            ModleID = PokeTag * 10 + PokeRank;
        }
        if (info.HasPokemon_awake)
        {
            PokeAwake = (int)info.pokemon_awake;
        }
    }

    /*
    * 由于宠物身上的状态是由服务器推送回来的、前端根据当前的buff状来控制显示
    * 不进行任何运算
    * */
    public bool HasBuff(GameConst.BuffTag buffTag)
    {
        bool hasBuff = false;
        if (PokeBuffInfoList == null)
        {
            return false;
        }
        // Returns on the first matching buff; a null or empty list gives false.
        if (PokeBuffInfoList.Count > 0)
        {
            for (int i = 0; i < PokeBuffInfoList.Count; i++)
            {
                if (PokeBuffInfoList[i].BuffTag == buffTag)
                {
                    hasBuff = true;
                    break;
                }
            }
        }
        return hasBuff;
    }

    /*
     * 获取宠物身上的一个状态的数量
     * 因为有的状态在宠物身上是重叠的、所以数量大于1
     * */
    public int GetBuffCount(GameConst.BuffTag buffTag)
    {
        int count = 0;
        // Counts every entry with the tag, so three stacked copies of one buff return 3; a null or
        // empty list gives 0.
        if (PokeBuffInfoList != null && PokeBuffInfoList.Count > 0)
        {
            for (int i = 0; i < PokeBuffInfoList.Count; i++)
            {
                if (PokeBuffInfoList[i].BuffTag == buffTag)
                {
                    count++;
                }
            }
            return count;
        }
        return count;
    }
}
