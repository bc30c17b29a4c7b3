/*
 * Turns server gameplay messages from the imported s2c namespace into plain battle data objects
 * that the rest of the game reads. Each message-backed class copies what it needs in its
 * constructor, casting numeric fields to int or to GameConst enums and converting lists through
 * Util.ConvertList. The parameterless constructors leave fields at their defaults. ProcessAreaInfo
 * is the one class that keeps state between calls: it holds a BattlePokeInfo per pokemon id and
 * updates those objects in place each time an area update arrives.
 */
using System.Collections.Generic;
using static SprotoType.s2c;

#region 技能卡可使用的目标
/// <summary>
/// Pairs a skill tag with the target ids that skill may be aimed at. BattleActionInfo keeps one per
/// server entry and GetSkillTargetPokes searches them by SkillTag.
/// </summary>
public class TargetForCard {
    public int SkillTag;   // 技能标记
    public List<int> AvailableCardTargetList; // 技能可指定的目标

    public TargetForCard() { }
    public TargetForCard(gameplay_avilable_action.target_for_card info) {
        SkillTag = (int)info.skill_tag;
        AvailableCardTargetList = Util.ConvertList(info.avilable_target, true);
    }
}
#endregion

#region 战斗中 动作目标、方式相关

public class BattleActionInfo {
    public GameConst.BattleAction BattleAction;                      // 动作
    public List<int> AvailableCardList;                              // 当前可用卡肤卡牌的 Key 值集合
    public List<TargetForCard> AvailableCardTargetList;              // 每张卡牌的可用目标

    public BattleActionInfo() { }
    public BattleActionInfo(gameplay_avilable_action action) {
        BattleAction = (GameConst.BattleAction)action.action;
        AvailableCardList = Util.ConvertList(action.avilable_card, true);
        // The capacity is the server list's count when present and 0 otherwise, so this list is
        // never null even when the message has no target entries. The loop below fills it in
        // server order.
        AvailableCardTargetList = new List<TargetForCard>(action.HasAvilable_target_for_card ? action.avilable_target_for_card.Count : 0);
        if (action.HasAvilable_target_for_card) {
            TargetForCard info;
            for (int i = 0; i < action.avilable_target_for_card.Count; i++) {
                info = new TargetForCard(action.avilable_target_for_card[i]);
                AvailableCardTargetList.Add(info);
            }
        }
    }

    /// <summary>
    /// Skills the target pokes.
    /// </summary>
    /// <returns>The target pokes.</returns>
    /// <param name="skillTag">Skill tag.</param>
    public List<int> GetSkillTargetPokes(int skillTag) {
        // This is a linear search in which the first entry with a matching SkillTag wins, so a
        // later entry with the same tag is never returned. The matched entry's own list instance
        // is returned, so changes the caller makes to it alter this object.
        if (AvailableCardTargetList != null && AvailableCardTargetList.Count > 0) {
            for (int i = 0; i < AvailableCardTargetList.Count; i++) {
                if (AvailableCardTargetList[i].SkillTag == skillTag) {
                    return AvailableCardTargetList[i].AvailableCardTargetList;
                }
            }
        }
        // When there are no entries or no match, the method returns a fresh empty list instead of
        // null. For example, skillTag 7 with stored tags {3, 5} returns an empty list.
        return new List<int>();
    }
}

#endregion

#region 技能卡牌
public class BattleCardInfo {
    public int SkillID;       // 技能ID
    public int CardID;        // 卡牌ID
    /// <summary>
    /// Both data constructors set this to false; nothing in this class sets it to true.
    /// </summary>
    public bool IsCardDisPosed;     // 卡牌使用标记

    public BattleCardInfo() { }

    public BattleCardInfo(int cardID,int skillID) {
        CardID = cardID;
        SkillID = skillID;
        IsCardDisPosed = false;
    }

    public BattleCardInfo(gameplay_card_profile info) {
        SkillID = (int)info.skill_id;
        CardID = (int)info.card_id;
        IsCardDisPosed = false;
    }

}
#endregion

#region 战斗游戏结束的信息
public class BattleGameCompleteInfo {
    public GameConst.GameMode CurrentMode;
    /// <summary>
    /// The initializer gives an empty list when the parameterless constructor is used. The message
    /// constructor replaces it with the converted winner_list.
    /// </summary>
    public List<int> WinnerList = new List<int>();

    public BattleGameCompleteInfo() { }
    public BattleGameCompleteInfo(gameplay_game_complete.request info) {
        WinnerList = Util.ConvertList(info.winner_list, true);
        CurrentMode = (GameConst.GameMode)info.game_info.game_mode;
    }
}
#endregion

#region 战斗日志中，一张卡牌使用完毕
public class BattleLogUseFinishInfo {
    public int CardID;
    public int SkillID;

    public BattleLogUseFinishInfo(gameplay_log_use_finish.request req) {
        SkillID = (int)req.channel.skill_id;
        CardID = (int)req.channel.card_id;
    }
}
#endregion

#region 英雄战斗中促成的治疗
public class BattleRecoverInfo {
    public int TargetID;    // 目标ID
    public int SourceID;    // 源ID
    public int Heal;        // 治疗量
    public int TarFinialHP; // 受治疗结束时目标Hp
    public int TarFinialMaxHP;  // 受治疗结束时目标MaxHP

    public BattleRecoverInfo() { }
    /// <summary>
    /// This constructor copies only target, source and heal, so TarFinialHP and TarFinialMaxHP stay
    /// 0 after it runs.
    /// </summary>
    public BattleRecoverInfo(gameplay_log_recover.request req) {
        TargetID = (int)req.target_id;
        SourceID = (int)req.source_id;
        Heal = (int)req.heal;
    }
}
#endregion

#region 英雄战斗中所受的伤害
public class BattleDmgInfo {
    public int TarPokeID;   // 目标ID
    public int SourceID;    // 源ID
    public int Dmg;         // 伤害值
    public int DmgType;     // 受伤类型 
    public int TarFinialHP; // 受伤结束时目标Hp
    public int TarFinialMaxHP;  // 受伤结束时目标MaxHP

    public BattleDmgInfo() { }
    /// <summary>
    /// As with BattleRecoverInfo, only the four message fields are copied here, and TarFinialHP and
    /// TarFinialMaxHP stay 0.
    /// </summary>
    public BattleDmgInfo(gameplay_log_damage.request req) {
        TarPokeID = (int)req.target_id;
        SourceID = (int)req.source_id;
        Dmg = (int)req.damage;
        DmgType = (int)req.damage_type;
    }
}
#endregion

#region 某方使用卡牌
public class BattleUsedCardInfo {
    public int SourcePlayerID;      // 使用者
    public BattleCardInfo Channel;  // 卡牌
    public List<int> TargetList;    // 释放目标列表

    public BattleUsedCardInfo() { }
    public BattleUsedCardInfo(gameplay_log_use_card.request req) {
        SourcePlayerID = (int)req.source_player_id;
        // The channel goes through BattleCardInfo's message constructor, so the card here starts
        // with IsCardDisPosed false.
        Channel = new BattleCardInfo(req.channel);
        TargetList = Util.ConvertList(req.target_list, true);      
    }
}
#endregion

#region 玩家战斗区域
// 用于更新玩家战斗区域
public class ProcessAreaInfo {
    //玩家ID
    public int PlayerID;
    // 英雄列表
    public Dictionary<int,BattlePokeInfo> PokeMonDic= new Dictionary<int, BattlePokeInfo>();

    public ProcessAreaInfo() { }
    /// <summary>
    /// 更新战场信息
    /// </summary>
    public void UpdateArea(gamplay_update_process_area.request.process_area_info info) {
        // PlayerID is overwritten on every call, so one instance reflects the last area info
        // passed in.
        PlayerID = (int)info.player_id;
        // Entries are only added or updated, never removed: a pokemon missing from a later update
        // keeps its earlier BattlePokeInfo.
        if (info.HasPokemon_list) {
            for (int i = 0; i < info.pokemon_list.Count; i++) {
                CheckHasPoekInfo((int)info.pokemon_list[i].pokemon_id,info.pokemon_list[i]);
            }
        }
    }
    /// <summary>
    /// 检测是否有该英雄
    /// </summary>
    private void CheckHasPoekInfo(int id,gameplay_pokemon_profile info) {
        // The entry is created the first time an id is seen and then updated in place, so the same
        // BattlePokeInfo object persists across updates.
        if (!PokeMonDic.ContainsKey(id)) {
            PokeMonDic.Add(id, new BattlePokeInfo());
        }
        PokeMonDic[id].UpdatePokeInfo(info);
    }
}
#endregion

public class StartUpAddtionInfo {
    public string PlayerName;
    public List<AdittonPokeInfo> AddtionPokes;
    /// <summary>
    /// -1 marks an instance built with the parameterless constructor; the message constructor
    /// overwrites it.
    /// </summary>
    public int playerID = -1;

    public StartUpAddtionInfo() { }
    public StartUpAddtionInfo(gameplay_startup.request.startup_addtion_info baseInfo) {
        playerID = (int)baseInfo.player_id;
        PlayerName = baseInfo.player_name;
        // AddtionPokes stays null when the message carries no pokemon_list, so readers must check
        // for null rather than for an empty list.
        if (baseInfo.HasPokemon_list) {
            AddtionPokes = new List<AdittonPokeInfo>();
            AdittonPokeInfo info;
            for (int i = 0; i < baseInfo.pokemon_list.Count; i++) {
                info = new AdittonPokeInfo(baseInfo.pokemon_list[i]);
                AddtionPokes.Add(info);
            }
        }
    }

    public class AdittonPokeInfo {
        public int pokeTag;
        public int PokeRank;
        public int PokeAwake;
        public int PokePower;

        public AdittonPokeInfo(gameplay_startup.request.addtion_pokemon_info info) {
            pokeTag = (int)info.pokemon_tag;
            PokeRank = (int)info.pokemon_rank;
            PokePower = (int)info.pokemon_power;
            PokeAwake = (int)info.pokemon_awake;
        }
    }
}
