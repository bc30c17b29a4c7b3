/*
 * Holds the client-side state of a card battle, rebuilt from server sproto messages: both players'
 * profiles, the two process-area records, the actions the local player may take, the opening deal
 * data and the last used card. A BattleInfo is built from the startup message and then kept
 * current by message handlers that call UpdatePlayerInfo, UpdateStartRound, EnterIdle and
 * UpdateCurBattleCardUseInfo. Each profile goes to the self or enemy slot by comparing its
 * player_id with BattleManager.Instance.BattlePlayer. BattlePlayerInfo keeps the hand list, the
 * extra-area list and energy values, and on update applies only the fields the message marks as
 * present. PokeBuffInfo copies a buff profile, derives its BuffTag by taking 10000 off the
 * interceptor tag, and reduces a tag to the single number tied to it.
 */
using System;
using System.Collections.Generic;
using SprotoType;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;


/***
     * BattleInfo
     * 需 从服务器还原为客户端数据结构
     *                      功能区                 卡牌区         
     *                ____________________     _________________                       
     *               |                    |   |     HandArea    |      
     *    BattlePlayer|                    |    -----------------
     *                |                    |   |     ExArea      |       
     *                 --------------------     -----------------  
     *               ____________________                                        
     *              |                    |  
     * EnermyPlayer |                    |  
     *              |                    |   
     *               --------------------    
     */
public class BattleInfo
{
    #region 内部数据
    /// <summary>
    /// Copied only from the startup message's in_battle flag; nothing else in this class changes
    /// it.
    /// </summary>
    private bool _isInBattle;
    private int _startGameTimeStamp;

    /// <summary>
    /// 当前所处阶段玩家ID
    /// </summary>
    private int _curIdlePlayerID;
    /// <summary>
    /// Set together with _idleStartTimeStamp by EnterIdle. RoundLeftTime subtracts the time elapsed
    /// on Kernel.Instance.LogicTime from it, so both values are taken to be in LogicTime's unit.
    /// </summary>
    private int _roundTimeout;
    private int _idleStartTimeStamp;


    #region 玩家基础数据
    /// <summary>
    /// 本机玩家基础信息
    /// </summary>
    private BattlePlayerInfo _playerInfoSelf = new BattlePlayerInfo();

    /// <summary>
    /// 敌机玩家基础信息
    /// </summary>
    private BattlePlayerInfo _playerInfoEnemy = new BattlePlayerInfo();
    #endregion 玩家基础数据END


    #region 战术区数据
    /// <summary>
    /// 自己的玩家战术区信息
    /// </summary>
    private ProcessAreaInfo _areaInfoSelf = new ProcessAreaInfo();

    /// <summary>
    /// 敌机玩家战术区信息
    /// </summary>
    private ProcessAreaInfo _areaInfoEnermy = new ProcessAreaInfo();
    #endregion 战术区数据END

    #region 用户操作

    /// <summary>
    /// 当前可用操作列表,最后需要操作 发送行为队列
    /// </summary>
    private List<BattleActionInfo> _availableActionList = new List<BattleActionInfo>();

    /// <summary>
    /// 当前发牌事件牌组数据
    /// </summary>
    private List<StartUpAddtionInfo> _curStartUpAddtionInfo = new List<StartUpAddtionInfo>();

    /// <summary>
    /// Null until the first use-card log arrives. After that, each later log replaces it with a new
    /// record.
    /// </summary>
    private BattleUsedCardInfo _curBattleCardUseInfo;
    #endregion 用户操作END

    #endregion 内部数据END

    #region 外部属性
    public BattleInfo()
    {

    }

    /// <summary>
    /// Builds the state from the startup message in three steps: the deal data, then the profiles,
    /// then the battle flag, start time and mode. Profiles are split by
    /// BattleManager.Instance.BattlePlayer, so that value has to be set before this runs, or both
    /// profiles land in the enemy slot.
    /// </summary>
    public BattleInfo(SprotoType.s2c.gameplay_startup.request baseInfo)
    {
        for (int i = 0; i < baseInfo.addtion_info.Count; i++)
        {
            // One StartUpAddtionInfo per entry, kept in server order. GetStartAdInfo later
            // searches this list by player ID.
            StartUpAddtionInfo addInfo = new StartUpAddtionInfo(baseInfo.addtion_info[i]);
            _curStartUpAddtionInfo.Add(addInfo);

        }
        UpdatePlayerInfo(baseInfo.profile_list);
        _isInBattle = baseInfo.in_battle;
        _startGameTimeStamp = (int)baseInfo.start_time;
        // The server value is cast to int before the enum cast, so the wire number must equal the
        // GameConst.GameMode value.
        _gameMode = (GameConst.GameMode)((int)baseInfo.game_mode);
    }

    public BattlePlayerInfo PlayerInfoSelf
    {
        get { return _playerInfoSelf; }
    }


    public BattlePlayerInfo PlayerInfoEnemy
    {
        get { return _playerInfoEnemy; }
    }

    public ProcessAreaInfo AreaInfoSelf
    {
        get { return _areaInfoSelf; }
    }

    public ProcessAreaInfo AreaInfoEnermy
    {
        get { return _areaInfoEnermy; }
    }

    /// <summary>
    /// 当前可用操作列表,最后需要操作 发送行为队列
    /// </summary>
    public List<BattleActionInfo> AvailableActionList
    {
        get { return _availableActionList; }
    }

    public bool IsInBattle
    {
        get { return _isInBattle; }
    }

    /// <summary>
    /// 当前额外补牌数据
    /// </summary>
    public List<StartUpAddtionInfo> CutStartUpAddtionInfo
    {
        get { return _curStartUpAddtionInfo; }
    }


    /// <summary>
    /// 开始游戏时间戳
    /// </summary>
    public int StartGameTimeStamp
    {
        get { return _startGameTimeStamp; }
    }

    private GameConst.GameMode _gameMode;

    public GameConst.GameMode CurGameMode
    {
        get { return _gameMode; }
    }


    /// <summary>
    /// 当前阶段所处玩家ID
    /// </summary>
    public int CurRoundPlayerID
    {
        get { return _curIdlePlayerID; }
    }

    /// <summary>
    /// 可操作阶段时长
    /// </summary>
    public int RoundTimeout
    {
        get { return _roundTimeout; }
    }

    /// <summary>
    /// 当前可操作阶段剩余时长
    /// </summary>
    public int RoundLeftTime
    {
        get
        {
            // Remaining time is the timeout minus the time elapsed since idle started. Example:
            // timeout 30, start 100, LogicTime 120 gives 30-(120-100)=10. At LogicTime 135 it
            // gives -5, which is clamped to 0 below.
            int left = _roundTimeout - (Kernel.Instance.LogicTime - _idleStartTimeStamp);
            if(left< 0 )
            {
                left = 0;
            }
            return left;
        }
    }

    public BattleUsedCardInfo CurBattleCardUseInfo
    {
        get { return _curBattleCardUseInfo; }
    }

    #endregion


    #region 数据更改功能

    /// <summary>
    /// Unwraps the profile-update message and sends its profile list through the same routing as
    /// the startup constructor.
    /// </summary>
    public void UpdatePlayerInfo(SprotoType.s2c.gameplay_update_profile.request info)
    {
        UpdatePlayerInfo(info.profile);
    }

    /// <summary>
    /// Routes each profile by ID. A matching ID updates self, and every other ID updates the enemy.
    /// If the list holds two non-self profiles, both write into the enemy object, so the later one
    /// overwrites the fields it carries.
    /// </summary>
    public void UpdatePlayerInfo(List<SprotoType.s2c.gameplay_player_profile> baseInfo)
    {
        for (int i = 0; i < baseInfo.Count; i++)
        {
            //self
            if ((int)baseInfo[i].player_id == BattleManager.Instance.BattlePlayer)
            {
                _playerInfoSelf.UpdatePlayerInfo(baseInfo[i]);
            }
            else
            {
                _playerInfoEnemy.UpdatePlayerInfo(baseInfo[i]);
                //enemy
            }
        }
    }

    /// <summary>
    /// 更新动作执行阶段的玩家ID
    /// </summary> 
    public void UpdateStartRound(SprotoType.s2c.gameplay_log_startround.request info)
    {
        // Only the active player ID changes here; the timeout and action list stay as the last
        // EnterIdle left them.
        _curIdlePlayerID = (int)info.player_id;
    }


    /// <summary>
    /// 进入行动阶段
    /// </summary>
    public void EnterIdle(SprotoType.s2c.gameplay_enter_idle.request info)
    {
        // EnterIdle sets the timeout and start stamp together, so RoundLeftTime restarts its
        // countdown from this message.
        _roundTimeout = (int)info.timeout;
        _idleStartTimeStamp = (int)info.start_click;
        _curIdlePlayerID = (int)info.player_id;
        // The action list is rebuilt on every EnterIdle, so actions from an earlier idle phase
        // never carry over.
        UpdateBattleAction(info.avilable_action);
    }

    /// <summary>
    /// 更新可用操作队列
    /// </summary>
    public void UpdateBattleAction(List<SprotoType.s2c.gameplay_avilable_action> actions)
    {
        // The list is cleared before the null check, so a null action list leaves no actions
        // available rather than keeping the old ones.
        _availableActionList.Clear();
        if (actions != null)
        {
            actions.ForEach((SprotoType.s2c.gameplay_avilable_action action) =>
            {
                _availableActionList.Add(new BattleActionInfo(action));
            }
            );
        }
    }

    /// <summary>
    /// 记录当前使用卡牌数据
    /// </summary>
    public void UpdateCurBattleCardUseInfo(SprotoType.s2c.gameplay_log_use_card.request info)
    {
        if (_curBattleCardUseInfo != null)
        {
            _curBattleCardUseInfo = null;
        }
        // The previous record is dropped. Callers holding the old instance keep the earlier card
        // data while this property returns the new one.
        _curBattleCardUseInfo = new BattleUsedCardInfo(info);
    }

    /// <summary>
    /// Matches self first, then enemy. An unknown ID gets a new, unstored BattlePlayerInfo with
    /// PlayerID 0 and an empty hand, so changes to it are lost. A request for ID 0 also returns
    /// self while self's PlayerID is still the default 0.
    /// </summary>
    public BattlePlayerInfo GetPlayerInfo(int playerID)
    {
        if (playerID == _playerInfoSelf.PlayerID)
        {
            return _playerInfoSelf;
        }
        else if (playerID == _playerInfoEnemy.PlayerID)
        {
            return _playerInfoEnemy;
        }
        return new BattlePlayerInfo();
    }

    /// <summary>
    /// Looks up the deal data by the stored player's ID; the first matching entry wins. With no
    /// match it returns a new, unstored default StartUpAddtionInfo instead of null.
    /// </summary>
    public StartUpAddtionInfo GetStartAdInfo(bool isSelf)
    {
        int playerId = isSelf ? _playerInfoSelf.PlayerID : _playerInfoEnemy.PlayerID;
        for (int i = 0; i < _curStartUpAddtionInfo.Count; i++)
        {
            if (_curStartUpAddtionInfo[i].playerID == playerId)
            {
                return _curStartUpAddtionInfo[i];
            }
        }

        return new StartUpAddtionInfo();
    }

    /// <summary>
    /// 根据ID获取玩家战术区精灵
    /// </summary>
    public List<BattlePokeInfo> GetPorAreaPokeInfoByID(int playerID)
    {
        // A new list is returned each call, so callers may change it without touching the area
        // dictionaries. The items themselves are the same objects held in PokeMonDic.
        List<BattlePokeInfo> pokeInfos = new List<BattlePokeInfo>();
        if (playerID == _areaInfoSelf.PlayerID)
        {
            foreach (BattlePokeInfo item in _areaInfoSelf.PokeMonDic.Values)
            {
                pokeInfos.Add(item);
            }
        }
        // A separate if rather than else-if: when both areas hold the same PlayerID, the list gets
        // self's entries followed by the enemy's.
        if (playerID == _areaInfoEnermy.PlayerID)
        {
            foreach (BattlePokeInfo item in _areaInfoEnermy.PokeMonDic.Values)
            {
                pokeInfos.Add(item);
            }
        }
        return pokeInfos;
    }

    /// <summary>
    /// 清理战斗数据
    /// </summary>
    public void ClearBattleInfo()
    {
        // Only card lists and actions are emptied. Player IDs, energy, the deal data, area data
        // and the last used card stay as they were.
        _playerInfoSelf.ClearCardData();
        _playerInfoEnemy.ClearCardData();
        _availableActionList.Clear();
    }
    #endregion

}


/// <summary>
/// 角色基础信息
/// </summary>
public class BattlePlayerInfo
{
    #region 外部属性
    /// <summary>
    /// Filled from gameplay_player_profile. Besides UpdatePlayerInfo, RemoveCard and ClearCardData
    /// change the card lists.
    /// </summary>
    public int PlayerID;
    public List<BattleCardInfo> HandCardInfoList = new List<BattleCardInfo>();
    /// <summary>
    /// Stays null until a profile with ex_card arrives, which is why ClearCardData checks it for
    /// null.
    /// </summary>
    public List<BattleCardInfo> ExCardInfoList;
    public int Energy;
    public int MaxEnergy;
    public int MaxResetEnergy;
    #endregion

    public BattlePlayerInfo()
    {

    }

    /// <summary>
    /// Builds a player from a full profile. Fields the message lacks keep their defaults: an empty
    /// hand list, a null extra-area list and zero energy values.
    /// </summary>
    public BattlePlayerInfo(SprotoType.s2c.gameplay_player_profile baseInfo)
    {

        PlayerID = (int)baseInfo.player_id;
        // The list is sized up front to the hand count, or 0 when the message has no hand.
        HandCardInfoList = new List<BattleCardInfo>(baseInfo.HasHand ? baseInfo.hand.Count : 0);
        BattleCardInfo cardInfo;
        List<SprotoType.s2c.gameplay_card_profile> cardList;
        if (baseInfo.HasHand)
        {
            cardList = baseInfo.hand;
            for (int i = 0, maxCount = cardList.Count; i < maxCount; i++)
            {
                cardInfo = new BattleCardInfo(cardList[i]);
                HandCardInfoList.Add(cardInfo);
            }
        }

        if (baseInfo.HasEx_card)
        {
            // Inside this branch HasEx_card is already true, so the capacity is always
            // ex_card.Count.
            ExCardInfoList = new List<BattleCardInfo>(baseInfo.HasEx_card ? baseInfo.ex_card.Count : 0);
            cardList = baseInfo.ex_card;
            for (int i = 0, maxCount = cardList.Count; i < maxCount; i++)
            {
                cardInfo = new BattleCardInfo(cardList[i]);
                ExCardInfoList.Add(cardInfo);
            }
        }


        if (baseInfo.HasEnery)
        {
            Energy = (int)baseInfo.enery;
        }

        if (baseInfo.HasMax_enery)
        {
            MaxEnergy = (int)baseInfo.max_enery;
        }

        if (baseInfo.HasMax_reset_enery)
        {
            MaxResetEnergy = (int)baseInfo.max_reset_enery;
        }
    }


    /// <summary>
    /// Applies a partial profile. A present hand is cleared and refilled in the same list instance,
    /// so outside references see the new cards. A present ex_card replaces ExCardInfoList with a
    /// new list, so references to the old one keep stale cards. Missing fields are left as they
    /// were.
    /// </summary>
    public void UpdatePlayerInfo(SprotoType.s2c.gameplay_player_profile baseInfo)
    {
        // PlayerID is taken from every update without a has-check.
        PlayerID = (int)baseInfo.player_id;

        BattleCardInfo cardInfo;
        List<SprotoType.s2c.gameplay_card_profile> cardList;
        if (baseInfo.HasHand)
        {
            HandCardInfoList.Clear();
            cardList = baseInfo.hand;
            for (int i = 0, maxCount = cardList.Count; i < maxCount; i++)
            {
                cardInfo = new BattleCardInfo(cardList[i]);
                HandCardInfoList.Add(cardInfo);
            }
        }

        if (baseInfo.HasEx_card)
        {
            ExCardInfoList = new List<BattleCardInfo>(baseInfo.HasEx_card ? baseInfo.ex_card.Count : 0);
            cardList = baseInfo.ex_card;
            for (int i = 0, maxCount = cardList.Count; i < maxCount; i++)
            {
                cardInfo = new BattleCardInfo(cardList[i]);
                ExCardInfoList.Add(cardInfo);
            }
        }

        if (baseInfo.HasEnery)
        {
            Energy = (int)baseInfo.enery;
        }

        if (baseInfo.HasMax_enery)
        {
            MaxEnergy = (int)baseInfo.max_enery;
        }

        if (baseInfo.HasMax_reset_enery)
        {
            MaxResetEnergy = (int)baseInfo.max_reset_enery;
        }
    }

    public void ClearCardData()
    {
        if (HandCardInfoList != null)
        {
            HandCardInfoList.Clear();
        }

        if (ExCardInfoList != null)
        {
            ExCardInfoList.Clear();
        }
    }
    
    #region 内部功能函数


    /// <summary>
    /// Searches the hand only, never the extra area, and removes just the first card whose CardID
    /// matches. An ID that is absent leaves the hand unchanged.
    /// </summary>
    public void RemoveCard(int cardId)
    {
        for (int i = 0; i < HandCardInfoList.Count; i++)
        {
            if (HandCardInfoList[i].CardID == cardId)
            {
                HandCardInfoList.RemoveAt(i);
                break;
            }
        }
    }
    
    #endregion

}


/// <summary>
/// Damage entry of a skill profile. The constructor copies both fields as they come, while
/// UpdateDmgInfo applies only the fields flagged present.
/// </summary>
public class SkillDamageInfo
{
    public int DamageType;
    public int Damage;

    public SkillDamageInfo()
    {

    }

    /// <summary>
    /// Reads both fields without has-checks, so it relies on the message's values for fields the
    /// server left out.
    /// </summary>
    public SkillDamageInfo(SprotoType.s2c.gameplay_pokemon_skill_profile.skill_damage_info info)
    {
        DamageType = (int)info.damage_type;
        Damage = (int)info.damage;
    }


    /// <summary>
    /// Partial update: any field not flagged present keeps its earlier value.
    /// </summary>
    public void UpdateDmgInfo(SprotoType.s2c.gameplay_pokemon_skill_profile.skill_damage_info info)
    {
        if (info.HasDamage_type)
        {
            DamageType = (int)info.damage_type;
        }

        if (info.HasDamage)
        {
            Damage = (int)info.damage;
        }
    }

}


/// <summary>
/// BUFF信息
/// </summary>
public class PokeBuffInfo
{
    #region 外部属性
    /// <summary>
    /// BuffID is taken from the interceptor_id field.
    /// </summary>
    public int BuffID;
    public int InterCeptorTag;
    public GameConst.BuffTag BuffTag;
    public int duration;
    public bool Benefit;
    public int Damage;
    public int DamageType;
    public int Heal;
    public List<BuffDamageInfo> DmgModifyList;
    public int CostModify;
    public int MaxHpIncrease;
    public int HealIncrease;
    public int HealDecrease;
    public List<BuffDamageInfo> ArmorModifyList;

    #endregion
    public PokeBuffInfo()
    {

    }

    public PokeBuffInfo(SprotoType.s2c.gameplay_pokemon_buff_profile buffInfo)
    {
        BuffID = (int)buffInfo.interceptor_id;
        InterCeptorTag = (int)buffInfo.interceptor_tag;
        // The buff tag is the interceptor tag minus 10000. For example, interceptor_tag 10003
        // gives the BuffTag whose numeric value is 3.
        BuffTag = (GameConst.BuffTag)(InterCeptorTag - 10000);
        duration = (int)buffInfo.duration;
        Benefit = (bool)buffInfo.benefit;
        Damage = (int)buffInfo.damage;
        DamageType = (int)buffInfo.damage_type;
        Heal = (int)buffInfo.heal;
        // Always created, and left empty when the message has no damage-modify list, so
        // GetSingleBuffSkillModify can read Count without a null check.
        DmgModifyList = new List<BuffDamageInfo>(buffInfo.HasDmg_modify_list ? buffInfo.dmg_modify_list.Count : 0);
        BuffDamageInfo dmgModifyInfo;
        List<SprotoType.s2c.gameplay_pokemon_buff_profile.buff_damage_info> dmgList;
        if (buffInfo.HasDmg_modify_list)
        {
            dmgList = buffInfo.dmg_modify_list;
            for (int i = 0; i < dmgList.Count; i++)
            {
                dmgModifyInfo = new BuffDamageInfo(dmgList[i]);
                DmgModifyList.Add(dmgModifyInfo);
            }
        }
        CostModify = (int)buffInfo.cost_modify;
        MaxHpIncrease = (int)buffInfo.maxhp_increase;
        HealIncrease = (int)buffInfo.heal_increase;
        HealDecrease = (int)buffInfo.heal_decrease;
        // Built the same way as DmgModifyList, from armor_modify_list.
        ArmorModifyList = new List<BuffDamageInfo>(buffInfo.HasArmor_modify_list ? buffInfo.armor_modify_list.Count : 0);
        if (buffInfo.HasArmor_modify_list)
        {
            dmgList = buffInfo.armor_modify_list;
            for (int i = 0; i < dmgList.Count; i++)
            {
                dmgModifyInfo = new BuffDamageInfo(dmgList[i]);
                ArmorModifyList.Add(dmgModifyInfo);
            }
        }
    }


    /// <summary>
    /// Scalar fields change only when flagged present, but both modify lists are recreated on every
    /// call. A message without a list leaves that list empty rather than keeping the previous
    /// entries.
    /// </summary>
    public void UpdateBuffInfo(SprotoType.s2c.gameplay_pokemon_buff_profile buffInfo)
    {
        if (buffInfo.HasInterceptor_id)
        {
            BuffID = (int)buffInfo.interceptor_id;
        }

        if (buffInfo.HasInterceptor_tag)
        {
            InterCeptorTag = (int)buffInfo.interceptor_tag;
        }

        // BuffTag is recomputed from the tag just stored, keeping the same 10000 offset the
        // constructor uses.
        if (buffInfo.HasInterceptor_tag)
        {
            BuffTag = (GameConst.BuffTag)(InterCeptorTag - 10000);
        }

        if (buffInfo.HasDuration)
        {
            duration = (int)buffInfo.duration;
        }

        if (buffInfo.HasBenefit)
        {
            Benefit = (bool)buffInfo.benefit;
        }

        if (buffInfo.HasDamage)
        {
            Damage = (int)buffInfo.damage;
        }

        if (buffInfo.HasDamage_type)
        {
            DamageType = (int)buffInfo.damage_type;
        }

        if (buffInfo.HasHeal)
        {
            Heal = (int)buffInfo.heal;
        }

        // Recreated empty here, so every entry in the loop below goes through the add branch.
        DmgModifyList = new List<BuffDamageInfo>(buffInfo.HasDmg_modify_list ? buffInfo.dmg_modify_list.Count : 0);

        List<SprotoType.s2c.gameplay_pokemon_buff_profile.buff_damage_info> modifyInfos;
        if (buffInfo.HasDmg_modify_list)
        {
            modifyInfos = buffInfo.dmg_modify_list;
            for (int i = 0; i < modifyInfos.Count; i++)
            {
                // Since the list starts empty, each index first gets a new BuffDamageInfo, which
                // is then filled by UpdateBufDmgInfo. A source entry without a damage value
                // therefore gets 0 rather than an earlier value.
                if (DmgModifyList.Count <= i)
                {
                    DmgModifyList.Add(new BuffDamageInfo());
                }


                DmgModifyList[i].UpdateBufDmgInfo(modifyInfos[i]);
            }
        }

        if (buffInfo.HasCost_modify)
        {
            CostModify = (int)buffInfo.cost_modify;
        }

        if (buffInfo.HasMaxhp_increase)
        {
            MaxHpIncrease = (int)buffInfo.maxhp_increase;
        }

        if (buffInfo.HasHeal_increase)
        {
            HealIncrease = (int)buffInfo.heal_increase;
        }

        if (buffInfo.HasHeal_decrease)
        {
            HealDecrease = (int)buffInfo.heal_decrease;
        }

        // Same rebuild as DmgModifyList, applied to armor entries.
        ArmorModifyList = new List<BuffDamageInfo>(buffInfo.HasArmor_modify_list ? buffInfo.armor_modify_list.Count : 0);

        if (buffInfo.HasArmor_modify_list)
        {
            modifyInfos = buffInfo.armor_modify_list;
            for (int i = 0; i < modifyInfos.Count; i++)
            {
                if (ArmorModifyList.Count <= i)
                {
                    ArmorModifyList.Add(new BuffDamageInfo());
                }


                ArmorModifyList[i].UpdateBufDmgInfo(modifyInfos[i]);
            }
        }
    }


    /// <summary>
    /// 计算单个BUFF属性加成
    /// </summary>
    public int GetSingleBuffSkillModify(GameConst.BuffTag buffTag)
    {
        int curBuffModify = 0;

        switch (buffTag)
        {
            case GameConst.BuffTag.kBuffPosion:                    //毒 
            case GameConst.BuffTag.kBuffFrightfulPersence:         //威压
            case GameConst.BuffTag.kBuffReflectDamage:             //促进反伤
            case GameConst.BuffTag.kBuffInviolability:             //无暇  
            case GameConst.BuffTag.kBuffCurse:                     //诅咒 
                curBuffModify = Damage;
                break;
            case GameConst.BuffTag.kBuffArmorDown:
            case GameConst.BuffTag.kBuffArmorUp:                  //强化装甲/装备损坏
                // An empty list returns 0. Entries after the first are ignored.
                if (ArmorModifyList.Count > 0)
                {
                    curBuffModify = ArmorModifyList[0].BuffDamage;
                }
                break;
            case GameConst.BuffTag.kBuffPowerUp:                    //赐福/诅咒
            case GameConst.BuffTag.kBuffPowerDown:
                if (DmgModifyList.Count > 0)
                {
                    curBuffModify = DmgModifyList[0].BuffDamage;
                }
                break;
            case GameConst.BuffTag.kBuffCostUp:                    //节能模式/能源危机
            case GameConst.BuffTag.kBuffCostDown:
                curBuffModify = CostModify;
                break;
            case GameConst.BuffTag.kBuffRecover:                   //恢复
                curBuffModify = Heal;
                break;
            case GameConst.BuffTag.kBuffMaxHpUp:                   //固有堡垒
                curBuffModify = MaxHpIncrease;
                break;
            case GameConst.BuffTag.kBuffShiled:
            case GameConst.BuffTag.kBuffDaze:
            case GameConst.BuffTag.kBuffTaunt:
            case GameConst.BuffTag.kBuffInvincicle:
            case GameConst.BuffTag.kBuffImmune:
            case GameConst.BuffTag.kBuffDisabled:
            case GameConst.BuffTag.kBuffStealth:
            case GameConst.BuffTag.kBuffSilence:
                curBuffModify = 0;
                break;
            case GameConst.BuffTag.kBuffHealUp:                    //回复能力强化
                curBuffModify = HealIncrease;
                break;
            case GameConst.BuffTag.kBuffHealDown:                  //重伤
                curBuffModify = HealDecrease;
                break;
        }
        return curBuffModify;
    }

    /// <summary>
    /// A single typed damage amount inside a buff's modify lists. BuffDamage holds the server's
    /// damage field.
    /// </summary>
    public class BuffDamageInfo
    {
        public int DamageType;
        public int BuffDamage;

        public BuffDamageInfo()
        {

        }

        public BuffDamageInfo(SprotoType.s2c.gameplay_pokemon_buff_profile.buff_damage_info info)
        {
            DamageType = (int)info.damage_type;
            BuffDamage = (int)info.damage;
        }


        /// <summary>
        /// Partial update: a missing damage type or damage keeps the current value, which is 0 for
        /// an entry that was just added.
        /// </summary>
        public void UpdateBufDmgInfo(SprotoType.s2c.gameplay_pokemon_buff_profile.buff_damage_info info)
        {
            if (info.HasDamage_type)
            {
                DamageType = (int)info.damage_type;
            }

            if (info.HasDamage)
            {
                BuffDamage = (int)info.damage;
            }
        }
    }
}
