/*
 * Fills one row of an awakening quest list for the currently selected pokemon. It writes a
 * localized requirement sentence into TextContent and a "current/required" count into
 * TextProgress. UpdateItem is the only entry point, and it branches on the quest item's
 * ProgrsTagType. Each branch reads its current value from a different place: the awakeInfo
 * progress list for type 1, the player's skill info for type 2, the selected pokemon's rank or
 * strength for types 3 and 4, and the player's gold, copper or item stock for type 5. Every
 * sentence comes from GameMsgManager.GetMsg with the "text_awake_mission" table and a key picked
 * by the branch, so the arguments must follow that key's placeholder order.
 */
using UnityEngine;
using UnityEngine.UI;

public class PockmonQueTextItem : BaseUI
{
    public Text TextContent;//item文字
    public Text TextProgress;//item上的进度文字
    public Image ImageIcon;//所要求皮肤
    public GameObject HasDoneGO;//已完成对钩

    private int _curIndex = 0;

    /// <summary>
    /// Rebuilds both texts on every call, so one row object can be refilled for a different quest
    /// item. curIndex must be a valid index into awakeInfo.QuestItemProgress when ProgrsTagType is
    /// 1; the other types do not read curIndex or awakeInfo. A ProgrsTagType outside 1 to 5 matches
    /// no case, so neither text is written and the row keeps what it showed before.
    /// </summary>
    public void UpdateItem(PokeAwakeConfigData.QuestItemData data, int curIndex, PokeAwakeQuestInfo awakeInfo) {
        string contentStr = string.Empty;
        // Hidden at the start of every update; nothing later in this method shows it again.
        HasDoneGO.SetActive(false);

        // Name of the selected pokemon at its current rank, localized through the pockmon_name
        // table. The train and practice checkers of type 1, and types 3 and 4, put this localized
        // name into their sentences.
        string mainPokeName = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(PockmonManager.Ins.CurSltPokeInfo().PokemonTag).GetNameByRank(PockmonManager.Ins.CurSltPokeInfo().PokemonRank);
        string mainPokeNikeName = GameMsgManager.GetMsg("pockmon_name", mainPokeName);
        PokemonInfo curPokeInfo = PockmonManager.Ins.CurSltPokeInfo();
        switch (data.ProgrsTagType) {
            case 1://多种tag对进度起作用
                // Current count is read from the progress list by position, while the target comes
                // from config; e.g. progress 3 with MaxProgress 5 ends up as "3/5".
                int curProgress = awakeInfo.QuestItemProgress[curIndex];
                int maxProgress = data.MaxProgress;

                string pokeName1 = string.Empty;
                string pokeName1Nike = string.Empty;
                string pokeName2 = string.Empty;
                string pokeName2Nike = string.Empty;

                // Carried pokemon names always use rank 0. With no carried pokemon, or with more
                // than two, all four name strings stay empty and the sentence gets empty names.
                if(data.CarryPokes.Count == 1) {
                    pokeName1 = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(data.CarryPokes[0]).GetNameByRank(0);
                    pokeName1Nike = GameMsgManager.GetMsg("pockmon_name", pokeName1);
                }else if (data.CarryPokes.Count == 2) {
                    pokeName1 = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(data.CarryPokes[0]).GetNameByRank(0);
                    pokeName1Nike = GameMsgManager.GetMsg("pockmon_name", pokeName1);
                    pokeName2 = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(data.CarryPokes[1]).GetNameByRank(0);
                    pokeName2Nike = GameMsgManager.GetMsg("pockmon_name", pokeName2);
                }

                // Only complete_battle and win_battle pick a one-name or two-name message key from
                // the carry count, and with any other count they leave contentStr empty. The
                // remaining checkers pass only the first carried name or the main pokemon's name.
                switch (data.checker) {
                    case "complete_battle":
                        if(data.CarryPokes.Count == 1) {
                            contentStr = GameMsgManager.GetMsg("text_awake_mission", "progress_1_complete_battle", pokeName1Nike, maxProgress);//完成"+pokeName1+"的战斗"
                        }else if (data.CarryPokes.Count == 2) {
                            contentStr = GameMsgManager.GetMsg("text_awake_mission", "progress_1_complete_battle_2", pokeName1Nike, pokeName2Nike, maxProgress);//完成"+pokeName1+"或"+pokeName2+"的战斗
                        }
                        break;
                    case "win_battle":
                        if (data.CarryPokes.Count == 1) {
                            contentStr = GameMsgManager.GetMsg("text_awake_mission", "progress_1_win_battle", pokeName1Nike, maxProgress);//"+pokeName1+"的战斗达成胜利
                        } else if (data.CarryPokes.Count == 2) {
                            contentStr = GameMsgManager.GetMsg("text_awake_mission", "progress_1_win_battle_2", pokeName1Nike, pokeName2Nike, maxProgress);//"+pokeName1+"或"+pokeName2+"战斗胜利
                        }
                        break;
                    case "win_battle_and_alive":
                        // The first carried name fills two arguments of this key, one before and
                        // one after the count.
                        contentStr = GameMsgManager.GetMsg("text_awake_mission", "progress_1_win_battle_and_alive", pokeName1Nike, maxProgress, pokeName1Nike);//使"+pokeName1+"的胜利并活下来
                        break;
                    case "pokemon_defeat":
                        contentStr = GameMsgManager.GetMsg("text_awake_mission", "progress_1_pokemon_defeat", pokeName1Nike, maxProgress);//击败"+pokeName1+"
                        break;
                    case "self_alive":
                        contentStr = GameMsgManager.GetMsg("text_awake_mission", "progress_1_self_alive", pokeName1Nike, maxProgress);//使"+pokeName1+"不濒死
                        break;
                    case "complete_victory":
                        contentStr = GameMsgManager.GetMsg("text_awake_mission", "progress_1_complete_victory", pokeName1Nike, maxProgress);//使"+pokeName1+"完全胜利
                        break;
                    case "complete_mission":
                        // No count is passed for this checker; the mission's level tag is passed
                        // twice, followed by its rank.
                        contentStr = GameMsgManager.GetMsg("text_awake_mission", "progress_1_complete_mission", pokeName1Nike, data.MissionLevelTag, data.MissionLevelTag, data.MissionLevelRank);
                        break;
                    case "complete_train":
                        string pokeTrainName = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(data.TrainPokeTag).GetNameByRank(0);
                        // The sentence names the selected pokemon rather than a carried one,
                        // followed by the required run count and the difficulty tag.
                        contentStr = GameMsgManager.GetMsg("text_awake_mission", "progress_1_complete_train", mainPokeNikeName, maxProgress, data.TrainPokeDifTag);//"+mainPokeNikeName+"进行"+maxProgress+"次训练-难度为"+data.
                        break;
                    case "complete_practice":
                        contentStr = GameMsgManager.GetMsg("text_awake_mission", "progress_1_complete_practice", mainPokeNikeName, data.PractrTagTag);//"+mainPokeNikeName+"达成"+data.PractrTagTag+"练习
                        break;
                }
                // An unrecognized checker leaves the content empty, but the progress count below
                // is still written.
                TextContent.text = contentStr;
                TextProgress.text = string.Format("{0}/{1}", curProgress, maxProgress);
                break;
            case 2://技能等级进度更新
                // Only the first LimitSkill entry is read: tarInt is the skill tag and tarInt2 is
                // the required level.
                string skillName = SkillConfig.Instance.GetSkillConfigDataBySkillTag(data.LimitSkill[0].tarInt).SkillName;
                contentStr = GameMsgManager.GetMsg("text_awake_mission", "skill_2", skillName, data.LimitSkill[0].tarInt2);//编入技能"+skillName+"达到"+data.LimitSkill[0].tarInt2+"级"
                TextContent.text = contentStr;
                PokemonSkillInfo skillInfo = PockmonManager.Ins.GetPokeSkillInfoByTag(data.LimitSkill[0].tarInt);
                int skillCurLevel = 0;
                // A skill the player lacks (null info) or one at level 0 or below counts as level
                // 0. For example, a skill held at level 4 with tarInt2 of 5 gives "4/5".
                if (skillInfo != null) {
                    if (skillInfo.SkillLevel > 0) {
                        skillCurLevel = skillInfo.SkillLevel;
                    } else {
                        skillCurLevel = 0;
                    }
                }
                TextProgress.text = string.Format("{0}/{1}", skillCurLevel, data.LimitSkill[0].tarInt2);
                break;
            case 3:
                contentStr = GameMsgManager.GetMsg("text_awake_mission", "rank_3", mainPokeNikeName, data.LimitRank);//"+mainPokeName的等级达到"+data.LimitRank
                TextContent.text = contentStr;
                // Current rank against LimitRank; e.g. rank 7 with LimitRank 10 gives "7/10".
                TextProgress.text = string.Format("{0}/{1}", (curPokeInfo == null? 0 : curPokeInfo.PokemonRank), data.LimitRank);
                break;
            case 4:
                contentStr = GameMsgManager.GetMsg("text_awake_mission", "strenth_4", mainPokeNikeName, data.LimitStrenth);//"+mainPokeNikeName+"的力量达到"+data.LimitStrenth
                TextContent.text = contentStr;
                // Same pattern as the rank case, comparing the selected pokemon's strength with
                // LimitStrenth.
                TextProgress.text = string.Format("{0}/{1}", (curPokeInfo == null ? 0 : curPokeInfo.PokemonStrenth), data.LimitStrenth);
                break;
            // Handles up to four cost items, each with its own have, need and name slots. The four
            // branches repeat the same per-item lookup for indices 0 to 3.
            case 5:
                int curHave1 = 0;
                int curNeed1 = 0;
                string name1;
                int curHave2 = 0;
                int curNeed2 = 0;
                string name2;
                int curHave3 = 0;
                int curNeed3 = 0;
                string name3;
                int curHave4 = 0;
                int curNeed4 = 0;

                if (data.CostItems.Count == 1) {
                    // ItemTag 2 reads the player's Gold and ItemTag 1 reads Copper. Any other tag
                    // reads the stack count of that item from the player's items.
                    if(data.CostItems[0].ItemTag == 2) {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.Gold;
                    } else if (data.CostItems[0].ItemTag == 1) {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.Copper;
                    } else {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(data.CostItems[0].ItemTag).ItemNum;
                    }
                    curNeed1 = data.CostItems[0].ItemCount;
                    name1 = BaseDataConfig.Instance.GetSysItemConfigDataByID(data.CostItems[0].ItemTag).ItemName;
                    // The single-item key receives only the needed amount and the name, not how
                    // many the player holds.
                    contentStr = GameMsgManager.GetMsg("text_awake_mission", "cost_5_1", curNeed1, name1);//"拥有"+curNeed1+"个"+name1
                }else if (data.CostItems.Count == 2) {
                    if (data.CostItems[0].ItemTag == 2) {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.Gold;
                    } else if (data.CostItems[0].ItemTag == 1) {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.Copper;
                    } else {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(data.CostItems[0].ItemTag).ItemNum;
                    }
                    curNeed1 = data.CostItems[0].ItemCount;
                    name1 = BaseDataConfig.Instance.GetSysItemConfigDataByID(data.CostItems[0].ItemTag).ItemName;

                    if (data.CostItems[1].ItemTag == 2) {
                        curHave2 = InfoManager.Instance.CurPlayerInfo.Gold;
                    } else if (data.CostItems[1].ItemTag == 1) {
                        curHave2 = InfoManager.Instance.CurPlayerInfo.Copper;
                    } else {
                        curHave2 = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(data.CostItems[1].ItemTag).ItemNum;
                    }
                    curNeed2 = data.CostItems[1].ItemCount;
                    name2 = BaseDataConfig.Instance.GetSysItemConfigDataByID(data.CostItems[1].ItemTag).ItemName;
                    // From two items on, each item passes have, need and name as a triple in item
                    // order. That makes cost_5_2, cost_5_3 and cost_5_4 take 6, 9 and 12 arguments
                    // after the key.
                    contentStr = GameMsgManager.GetMsg("text_awake_mission", "cost_5_2", curHave1, curNeed1, name1, curHave2, curNeed2, name2);//"拥有"+curNeed1+"个"+name1+"和-你剧有"+curHave2+"/"+curNeed2+"个"+name2
                }else if (data.CostItems.Count == 3) {
                    if (data.CostItems[0].ItemTag == 2) {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.Gold;
                    } else if (data.CostItems[0].ItemTag == 1) {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.Copper;
                    } else {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(data.CostItems[0].ItemTag).ItemNum;
                    }
                    curNeed1 = data.CostItems[0].ItemCount;
                    name1 = BaseDataConfig.Instance.GetSysItemConfigDataByID(data.CostItems[0].ItemTag).ItemName;

                    if (data.CostItems[1].ItemTag == 2) {
                        curHave2 = InfoManager.Instance.CurPlayerInfo.Gold;
                    } else if (data.CostItems[1].ItemTag == 1) {
                        curHave2 = InfoManager.Instance.CurPlayerInfo.Copper;
                    } else {
                        curHave2 = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(data.CostItems[1].ItemTag).ItemNum;
                    }
                    curNeed2 = data.CostItems[1].ItemCount;
                    name2 = BaseDataConfig.Instance.GetSysItemConfigDataByID(data.CostItems[1].ItemTag).ItemName;

                    if (data.CostItems[2].ItemTag == 2) {
                        curHave3 = InfoManager.Instance.CurPlayerInfo.Gold;
                    } else if (data.CostItems[2].ItemTag == 1) {
                        curHave3 = InfoManager.Instance.CurPlayerInfo.Copper;
                    } else {
                        curHave3 = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(data.CostItems[2].ItemTag).ItemNum;
                    }
                    curNeed3 = data.CostItems[2].ItemCount;
                    name3 = BaseDataConfig.Instance.GetSysItemConfigDataByID(data.CostItems[2].ItemTag).ItemName;
                    contentStr = GameMsgManager.GetMsg("text_awake_mission", "cost_5_3", curHave1, curNeed1, name1, curHave2, curNeed2, name2, curHave3, curNeed3, name3);//"拥有"+curNeed1+"个"+name1+"和-你剧有"+curHave2+"/"+curNeed2+"个"+name2+"和"+curNeed3+"个"+name3
                }else if (data.CostItems.Count == 4) {
                    if (data.CostItems[0].ItemTag == 2) {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.Gold;
                    } else if (data.CostItems[0].ItemTag == 1) {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.Copper;
                    } else {
                        curHave1 = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(data.CostItems[0].ItemTag).ItemNum;
                    }
                    curNeed1 = data.CostItems[0].ItemCount;
                    name1 = BaseDataConfig.Instance.GetSysItemConfigDataByID(data.CostItems[0].ItemTag).ItemName;

                    if (data.CostItems[1].ItemTag == 2) {
                        curHave2 = InfoManager.Instance.CurPlayerInfo.Gold;
                    } else if (data.CostItems[1].ItemTag == 1) {
                        curHave2 = InfoManager.Instance.CurPlayerInfo.Copper;
                    } else {
                        curHave2 = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(data.CostItems[1].ItemTag).ItemNum;
                    }
                    curNeed2 = data.CostItems[1].ItemCount;
                    name2 = BaseDataConfig.Instance.GetSysItemConfigDataByID(data.CostItems[1].ItemTag).ItemName;

                    if (data.CostItems[2].ItemTag == 2) {
                        curHave3 = InfoManager.Instance.CurPlayerInfo.Gold;
                    } else if (data.CostItems[2].ItemTag == 1) {
                        curHave3 = InfoManager.Instance.CurPlayerInfo.Copper;
                    } else {
                        curHave3 = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(data.CostItems[2].ItemTag).ItemNum;
                    }
                    curNeed3 = data.CostItems[2].ItemCount;
                    name3 = BaseDataConfig.Instance.GetSysItemConfigDataByID(data.CostItems[2].ItemTag).ItemName;

                    if (data.CostItems[3].ItemTag == 2) {
                        curHave4 = InfoManager.Instance.CurPlayerInfo.Gold;
                    } else if (data.CostItems[3].ItemTag == 1) {
                        curHave4 = InfoManager.Instance.CurPlayerInfo.Copper;
                    } else {
                        curHave4 = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(data.CostItems[3].ItemTag).ItemNum;
                    }
                    curNeed4 = data.CostItems[3].ItemCount;
                    string nameA = BaseDataConfig.Instance.GetSysItemConfigDataByID(data.CostItems[3].ItemTag).ItemName;
                    contentStr = GameMsgManager.GetMsg("text_awake_mission", "cost_5_4", curHave1, curNeed1, name1, curHave2, curNeed2, name2, curHave3, curNeed3, name3, curHave4, curNeed4, nameA);//"拥有"+curNeed1+"个"+name1+"和-你剧有"+curHave2+"/"+curNeed2+"个"+name2+"和"+curNeed3+"个"+name3+"和"+curNeed4+"个"+nameA
                }
                TextContent.text = contentStr;
                // The progress count shows only the first cost item; e.g. 120 gold held against
                // 100 needed gives "120/100", and later items are not counted here. With no cost
                // items or more than four, no branch runs, the content is empty and the progress
                // reads "0/0".
                TextProgress.text = string.Format("{0}/{1}", curHave1, curNeed1);
                break;
        }
    }
}
