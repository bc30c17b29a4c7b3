/*
 * Gathers client-side rules, lookups and server calls for the player's pokemon screens behind the
 * lazily created singleton Ins. Checks such as CanASkillUpOrBreak, CanAPokeStrenth, CanAPokeAwake,
 * CanAPokeHasEquip and CanAPokeEvo compare InfoManager player data with cost and unlock tables,
 * and JudgeRedPointState chains them into one red-point answer. GetPokePropDes and
 * GetPokePropDesDou fill the bracketed tokens in equipment descriptions with table values. PR must
 * be set through SetPokePanelRefrensh, SortPokes filled before paging, and CurDonePracticeTag set
 * before a practice reward push. The RPC methods only send requests, and the handlers registered
 * in InitEvent apply server pushes to player data and cached rewards.
 */
using System.Text.RegularExpressions;
using static Protocol.c2s;
using static Protocol.s2c;
using SprotoType;
using UnityEngine;
using System.Collections.Generic;

public class PockmonManager : Manager
{
    // 精灵管理器单例
    private static PockmonManager _ins;

    // 精灵搜索或排序数据
    public List<PokemonInfo> SortPokes;

    // 当前打开的练习场训练界面
    public TrainPanel CurTrainPanel;

    /// <summary>
    /// 当前完成 tag
    /// </summary>
    public int CurTrainCompletedPokeTag;

    /// <summary>
    /// 战队训练师模式激活状态
    /// </summary>
    private bool _trainModeActive;

    /// <summary>
    /// 当前活动的训练模式 panel
    /// </summary>
    public TrainGroundPanel CurTrainGrPanel;

    /// <summary>
    /// 所有实训数据
    /// </summary>
    private List<PracticeConfigData> _allPractiInfos = null;

    /// <summary>
    /// 当前做过的 tag
    /// </summary>
    public int CurDonePracticeTag = 0;

    /// <summary>
    /// 实训模式激活状态
    /// </summary>
    private bool _trainGroundModeActive;

    /// <summary>
    /// 宝可梦单例
    /// </summary>
    public static PockmonManager Ins
    {
        get
        {
            // The instance is built on the first read of Ins, and every later read returns that
            // same object. The public text fields further down are initialised at that moment, so
            // their GameMsgManager lookups run once, when the singleton is created.
            if (_ins == null)
            {
                _ins = new PockmonManager();
            }
            return _ins;
        }
    }

    /// <summary>
    /// 宝可梦界面
    /// </summary>
    public PokemonUpgreatePanel PR { get; private set; }

    /// <summary>
    /// 设置宝可梦界面
    /// </summary>
    /// <param name="_pr"></param>
    public void SetPokePanelRefrensh(PokemonUpgreatePanel _pr)
    {
        // PR is kept exactly as passed. CurSltPokeInfo, CurClientSltPokeInfo, CurSltAwakeInfo,
        // IsNeedToAwake, GetPokeSkillInfoByTag and GetCurSltPokeAwakeQuestInfo all read through
        // it, so this must be called with a live panel before any of them is used.
        PR = _pr;
    }

    /// <summary>
    /// 当前所有觉醒任务
    /// </summary>
    private List<PokeAwakeQuestInfo> _curAllQuest = new List<PokeAwakeQuestInfo>();

    /// <summary>
    /// 当前所有觉醒任务
    /// </summary>
    public List<PokeAwakeQuestInfo> CurAllQuest
    {
        // Returns the manager's own list object. RPCGerNotifyUpdateQuest clears and refills this
        // same list on each update push, so a caller holding the reference sees the newest content
        // rather than a snapshot.
        get { return _curAllQuest; }
    }

    /// <summary>
    /// 图鉴是否有解锁的图鉴
    /// </summary>
    public bool HasAUnlockCard { get; set; }

    /// <summary>
    /// 图鉴中精灵是否可以觉醒
    /// </summary>
    public bool IsNeedToAwake
    {
        get
        {
            // The stored flag is keyed per pokemon tag of the currently selected pokemon. For tag
            // 25 the key is "PokeLibry_isNeedToAwake_25", and a key that was never written reads
            // as false. This depends on PR being set, because the tag comes from CurSltPokeInfo.
            return Util.GetBool(string.Format("PokeLibry_isNeedToAwake_{0}", Ins.CurSltPokeInfo().PokemonTag), false);
        }
    }

    /// <summary>
    /// 战队训练师模式动画激活状态
    /// </summary>
    public bool TrainModeActive
    {
        get { return _trainModeActive; }
        set { _trainModeActive = value; }
    }

    /// <summary>
    /// 获取所有实训模式数据
    /// </summary>
    public List<PracticeConfigData> AllPractiInfos
    {
        // The practice table is fetched from PracticeConfig on the first read and then reused for
        // the manager's lifetime. If GetAllPractiConfigs returns null, the field stays null and
        // the next read asks again. GetPractiAllClass walks this list once per call.
        get { if (_allPractiInfos == null) _allPractiInfos = PracticeConfig.Ins.GetAllPractiConfigs(); return _allPractiInfos; }
    }

    /// <summary>
    /// 实训模式动态激活状态
    /// </summary>
    public bool TrainGroundModeActive
    {
        get { return _trainGroundModeActive; }
        set { _trainGroundModeActive = value; }
    }
    protected override void InitEvent()
    {
        // The base registration runs first. Each server push type is then bound to one private
        // handler here. The quest handlers update the awake quest data in InfoManager, and the two
        // reward handlers replace InfoManager.Instance.CacheItemInfos when the push carries items.
        base.InitEvent();
        NetworkManager.Instance.AddRpcHandler<general_notify_new_quest>(RPCGerNotifyNewQuest);
        NetworkManager.Instance.AddRpcHandler<general_notify_update_quest>(RPCGerNotifyUpdateQuest);
        //战队训练师房间自动同步奖励
        NetworkManager.Instance.AddRpcHandler<train_notify_complete_reward>(OnTrainNotifyRewards);
        //实训自动同步奖励
        NetworkManager.Instance.AddRpcHandler<practice_notify_complete_reward>(OnPracticeNotifyRewards);
    }
    /// <summary>
    /// 当前宝可梦
    /// </summary>
    public PokemonInfo CurSltPokeInfo()
    {
        // Reads straight from the panel stored by SetPokePanelRefrensh, so the result follows
        // whatever pokemon the panel currently shows.
        return PR.CurPokeInfo;
    }

    /// <summary>
    /// 当前宝可梦客户端数据
    /// </summary>
    /// <returns></returns>
    public ClientPokeConfigData CurClientSltPokeInfo()
    {
        return PR.PokeClientData;
    }


    /// <summary>
    /// 当前宝可梦觉醒数据
    /// </summary>
    public PokeAwakeConfigData CurSltAwakeInfo()
    {
        return PR.CurAwakeConfigData;
    }

    /// <summary>
    /// 获取所有宝可梦数据
    /// </summary>
    public List<PokemonInfo> GetAllPokeInfos()
    {
        // Every roster-wide scan in this class, such as GetPokeInfoByTag and
        // GetAllPokeInfosLimtByClient, goes through this list of the current player's pokemon.
        return InfoManager.Instance.CurPlayerInfo.CurPokemonInfo;
    }

    /// <summary>
    /// 根据客户端数据获取到的精灵
    /// </summary>
    /// <returns></returns>
    public List<PokemonInfo> GetAllPokeInfosLimtByClient()
    {
        // Only pokemon whose tag also appears among the client data keys are kept, in roster
        // order. For example, with roster tags [1, 4, 7] and keys [7, 1], the result is the
        // pokemon tagged 1 then 7. The inner loop does not stop at a match, so a tag repeated in
        // the key list would add the same pokemon again.
        List<PokemonInfo> Pokes = new List<PokemonInfo>();
        List<PokemonInfo> OriginPokes = GetAllPokeInfos();
        List<int> temp = ClientPokeDataConfig.Ins.GetAllDataKeys();
        for (int i = 0; i < OriginPokes.Count; i++)
        {
            for (int j = 0; j < temp.Count; j++)
            {
                if (OriginPokes[i].PokemonTag == temp[j])
                {
                    Pokes.Add(OriginPokes[i]);
                }
            }
        }
        return Pokes;
    }

    /// <summary>
    /// 获取上一张或者下一张宝可梦数据
    /// </summary>
    /// <param name="curTag"></param>
    /// <param name="isNext"></param>
    public PokemonInfo GetPrefOrNextPokeInfos(int curTag, bool isNext)
    {
        // SortPokes must already hold the searched or sorted list and must not be empty, because
        // the final index is used without a bounds check. If curTag is not found, index stays 0,
        // so next returns the second entry and previous returns the last.
        List<PokemonInfo> CurPlayerPokes = SortPokes;
        int index = 0;
        for (var i = 0; i < CurPlayerPokes.Count; i++)
        {
            if (CurPlayerPokes[i].PokemonTag == curTag)
            {
                index = i;
                break;
            }
        }
        // The index wraps at both ends. With three entries and the current one at index 2, next
        // gives 3, which is reset to 0. From index 0, previous gives -1, which becomes 2.
        if (isNext)
        {
            index += 1;
            if (index >= CurPlayerPokes.Count)
            {
                index = 0;
            }
        }
        else
        {
            index -= 1;
            if (index < 0)
            {
                index = CurPlayerPokes.Count - 1;
            }
        }
        return CurPlayerPokes[index];
    }

    /// <summary>
    /// 通过精灵标签Tag获取当前精灵数据
    /// </summary>
    /// <param name="pokeTag"></param>
    public PokemonInfo GetPokeInfoByTag(int pokeTag)
    {
        List<PokemonInfo> CurPlayerPokes = GetAllPokeInfos();
        for (var i = 0; i < CurPlayerPokes.Count; i++)
        {
            if (CurPlayerPokes[i].PokemonTag == pokeTag)
            {
                return CurPlayerPokes[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取战力最强的宝可梦
    /// </summary>
    public PokemonInfo GetTheBestPokeInfo()
    {
        // Only pokemon that pass the client filter are compared. An empty filtered list returns
        // null.
        PokemonInfo power = null;
        List<PokemonInfo> CurPlayerPokes = GetAllPokeInfosLimtByClient();
        for (var i = 0; i < CurPlayerPokes.Count; i++)
        {
            if (power == null)
            {
                // power is null only on the first pass, where i is 0, so this seeds the search
                // with the first pokemon.
                power = CurPlayerPokes[0];
            }
            else
            {
                // Both powers are recomputed on every pass. Because the test is strictly greater,
                // a later pokemon with equal power does not replace the earlier one, so ties keep
                // the first in list order.
                int beforeTemp = InfoManager.CalculatePokemonPower(power);
                int nextemp = InfoManager.CalculatePokemonPower(CurPlayerPokes[i]);
                if (nextemp > beforeTemp)
                {
                    power = CurPlayerPokes[i];
                }
            }
        }
        return power;
    }

    /// <summary>
    /// 指定宝可梦技能数据
    /// </summary>
    /// <param name="skillTag"></param>
    /// <returns></returns>
    public PokemonSkillInfo GetPokeSkillInfoByTag(int skillTag)
    {
        // Searches the skills of the pokemon shown on PR, not an arbitrary pokemon. It returns
        // null when that pokemon has no skill with this tag.
        PokemonInfo info = CurSltPokeInfo();
        for (int i = 0; i < info.PokemonSkillInfos.Count; i++)
        {
            if (info.PokemonSkillInfos[i].SkillTag == skillTag)
            {
                return info.PokemonSkillInfos[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 判断当前宝可梦是否可以进行技能突破或者技能提升
    /// </summary>
    /// <returns></returns>
    public bool CanASkillUpOrBreak(PokemonInfo poekInfo, PokemonSkillInfo info)
    {
        bool enable = false;
        // Pokemon at level 0 or lower and skills at level 0 or lower are never offered an upgrade
        // or a break.
        if (poekInfo.PokeLevel <= 0) return false;
        if (info.SkillLevel <= 0) return false;
        // A skill is at a break level only when its level is a multiple of 10 and equals its
        // current cap. Level 20 with SkillMaxLv 20 goes to CanASkillBreak, level 20 with cap 30
        // goes to CanASkillUp, and level 15 with cap 15 also goes to CanASkillUp.
        bool isBreakLv = ((info.SkillLevel % 10 == 0) && (info.SkillLevel == info.SkillMaxLv));
        if (isBreakLv)
        {
            enable = CanASkillBreak(poekInfo, info);
        }
        else
        {
            enable = CanASkillUp(poekInfo, info);
        }
        return enable;
    }

    /// <summary>
    /// 判断当前宝可梦特定技能是否可以升级
    /// </summary>
    /// <returns></returns>
    public bool CanASkillUp(PokemonInfo poekInfo, PokemonSkillInfo info)
    {

        bool enable = false;
        // The cost row is looked up for the level the skill would reach, SkillLevel + 1. If the
        // table has no row for that level, enable stays false and the upgrade is refused.
        PokemonCardUpCostInfo costlist = PokemonUpgrateCostConfig.Instance.GetPokeCardUpCostInfo(poekInfo.PokemonTag, info.SkillTag, info.SkillLevel + 1);
        if (costlist != null)
        {
            // The second cost is checked against the player's bag by item tag. When the bag has no
            // entry for that tag, the held amount counts as 0, so any positive requirement fails.
            PlayerItemInfo anoitemInfo = InfoManager.Instance.GetPlayerItemByTag(costlist.GetAnotherCost().ItemTag);
            int anoNum = anoitemInfo == null ? 0 : anoitemInfo.ItemNum;
            bool isAnoM = anoNum >= costlist.GetAnotherCost().ItemCount;
            bool isMonEnable = false;
            // Item tag 1 is compared against Copper and item tag 2 against Gold. For any other
            // tag, isMonEnable stays false and the upgrade is refused.
            if (costlist.GetIconCost().ItemTag == 1)
            {
                isMonEnable = InfoManager.Instance.CurPlayerInfo.Copper >= costlist.GetIconCost().ItemCount;
            }
            else if (costlist.GetIconCost().ItemTag == 2)
            {
                isMonEnable = InfoManager.Instance.CurPlayerInfo.Gold >= costlist.GetIconCost().ItemCount;
            }
            // Besides both costs, the skill must stay below the player's level and below 60. For
            // example, a level 59 skill with a level 70 player passes, while a level 60 skill is
            // refused no matter what the player owns.
            enable = isAnoM && isMonEnable && info.SkillLevel < InfoManager.Instance.CurPlayerInfo.GetPlayerLv() && info.SkillLevel < 60;
        }
        return enable;
    }

    /// <summary>
    /// 判断当前宝可梦特定技能是否可以突破
    /// </summary>
    /// <returns></returns>
    public bool CanASkillBreak(PokemonInfo poekInfo, PokemonSkillInfo info)
    {
        bool enable = false;
        // Unlike the upgrade check, the break cost row is keyed at the skill's current level,
        // because breaking happens at the cap itself. A missing row refuses the break.
        PokemonCardBreakCostInfo costlist = PokemonBreakCostConfig.Instance.GetPokeCardBreakInfo(poekInfo.PokemonTag, info.SkillTag, info.SkillLevel);
        if (costlist != null)
        {
            PlayerItemInfo anoitemInfo = InfoManager.Instance.GetPlayerItemByTag(costlist.GetAnotherCost().ItemTag);
            int anoNum = anoitemInfo == null ? 0 : anoitemInfo.ItemNum;
            bool isAnoM = anoNum >= costlist.GetAnotherCost().ItemCount;
            bool isMonEnable = false;
            // Currency is chosen the same way as in CanASkillUp. Tag 1 is compared with Copper and
            // tag 2 with Gold, and any other tag leaves isMonEnable false.
            if (costlist.GetIconCost().ItemTag == 1)
            {
                isMonEnable = InfoManager.Instance.CurPlayerInfo.Copper >= costlist.GetIconCost().ItemCount;
            }
            else if (costlist.GetIconCost().ItemTag == 2)
            {
                isMonEnable = InfoManager.Instance.CurPlayerInfo.Gold >= costlist.GetIconCost().ItemCount;
            }
            // No player-level limit is applied here, so only the two costs and the level-60
            // ceiling decide a break.
            enable = isAnoM && isMonEnable && info.SkillLevel < 60;
        }
        return enable;
    }

    /// <summary>
    /// 判断当前宝可梦是否可以强化
    /// </summary>
    /// <returns></returns>
    public bool CanAPokeStrenth(PokemonInfo info)
    {
        bool enable = false;
        if (info.PokeLevel <= 0) return false;
        // Costs are read for the next strength step, PokemonStrenth + 1. A missing row leaves
        // enable false, but the unlock-level lookup below still runs.
        PokemonStrenCostInfo costlist = PokemonStrenthCostConfig.Ins.GetPokeStrenCostInfo(info.PokemonTag, info.PokemonStrenth + 1);
        if (costlist != null)
        {
            PlayerItemInfo anoitemInfo = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(costlist.GetAnotherCost().ItemTag);
            int anoNum = anoitemInfo == null ? 0 : anoitemInfo.ItemNum;
            // Here the icon cost is always compared with Copper, whatever its item tag. The
            // negated comparison on the second item is the same as requiring anoNum to be at least
            // the needed count, with a missing bag entry counting as 0.
            enable = InfoManager.Instance.CurPlayerInfo.Copper >= costlist.GetIconCost().ItemCount && !(anoNum < costlist.GetAnotherCost().ItemCount);
        }
        // 强化系统解锁级别验证
        ClientPokeConfigData poekConfigdata = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info.PokemonTag);
        bool isCanQianghua = info.PokeLevel >= poekConfigdata.StrenSysUnlockLv;
        // Strengthening is offered only when costs are met, the pokemon has reached the config's
        // StrenSysUnlockLv, and strength is below 30. At strength 30 the result is false even if a
        // cost row exists.
        return enable && isCanQianghua && info.PokemonStrenth < 30;
    }

    /// <summary>
    /// 判断当前宝可梦是否可以进行觉醒
    /// </summary>
    /// <param name="info"></param>
    public bool CanAPokeAwake(PokemonInfo info)
    {
        bool enable = false;
        if (info.PokeLevel <= 0) return false;
        // Awake level 6 or higher is treated as finished, so no further awakening is offered.
        if (info.PokeAwake >= 6) return false;
        // 觉醒系统解锁级别验证
        ClientPokeConfigData poekConfigdata = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info.PokemonTag);
        bool isCanAwake = info.PokeLevel >= poekConfigdata.AwakeSysUnLockLv;
        if (!isCanAwake) return false;
        // curScore is the score tied to the pokemon's present awake level. Awakening by score is
        // possible when the pokemon's own score is non-zero, appears in the configured score list,
        // and differs from curScore. For example, with configured scores [100, 200, 300], awake
        // level 1 mapped to 100, and PokemonAwakeScore 200, the loop returns true.
        List<int> scores = PockmonAwakeScoreConfig.Ins.GetAllScores();
        int curScore = PockmonAwakeScoreConfig.Ins.GetAwakeScoreByAwakeLv(info.PokeAwake);
        for (int i = 0; i < scores.Count; i++)
        {
            if (info.PokemonAwakeScore != 0 && info.PokemonAwakeScore == scores[i] && curScore != info.PokemonAwakeScore)
            {
                enable = true;
                break;
            }
        }
        // If no score qualifies, the pokemon can still be flagged when its current awake quest is
        // completable.
        return enable || CanAPokeAwakeTaskCanDone(info);
    }

    /// <summary>
    /// 判断当前宝可梦的觉醒任务是否可以完成
    /// </summary>
    /// <param name="info"></param>
    public bool CanAPokeAwakeTaskCanDone(PokemonInfo info)
    {
        bool enable = false;
        PokeAwakeQuestInfo curClientDisQuestInfo = null; // 当前会话数据中可以使用的觉醒卡
        // With no awake config for this tag, no quest is matched and the method returns false.
        PokeAwakeConfigData pokeAwake = PockmonAwakeConfig.Ins.GetConfgByTag(info.PokemonTag);
        if (pokeAwake != null)
        {
            List<PokeAwakeQuestInfo> infos = InfoManager.Instance.CurPlayerInfo.PokeAwakeQuest;
            // Every awake mark is checked against the player's quest list. The break only leaves
            // the inner loop, so when several marks have a matching quest, the match for the last
            // such mark is kept.
            for (int i = 0; i < pokeAwake.MarkDatas.Count; i++)
            {
                for (int j = 0; j < infos.Count; j++)
                {
                    if (infos[j].QuesetTag == pokeAwake.MarkDatas[i].QuestTag)
                    {
                        curClientDisQuestInfo = infos[j];
                        break;
                    }
                }
            }
        }
        if (curClientDisQuestInfo != null)
        {
            // pokeAwake cannot be null here, because a quest is only matched when the config was
            // found above. The mark for the matched quest tag supplies the requirements checked
            // next.
            PokeAwakeConfigData.AwakeMarkData awakeMark = pokeAwake.GetDataByQuestTag(curClientDisQuestInfo.QuesetTag);
            if (CurQuestCompleted(curClientDisQuestInfo, awakeMark, info))
            {
                return true;
            }
        }
        return enable;
    }

    /// <summary>
    /// 觉醒任务已经完成
    /// </summary>
    /// <param name="data"></param>
    /// <param name="pokeInfo"></param>
    /// <returns></returns>
    public bool CurQuestCompleted(PokeAwakeQuestInfo info, PokeAwakeConfigData.AwakeMarkData data, PokemonInfo pokeInfo)
    {
        // The quest counts as complete until one requirement fails. An empty QuestItems list
        // therefore counts as complete. A ProgrsTagType outside 1 to 5 leaves its item marked
        // complete.
        bool isComplete = true;
        for (int i = 0; i < data.QuestItems.Count; i++)
        {
            bool isQItemComp = true;
            PokeAwakeConfigData.QuestItemData qItemData = data.QuestItems[i];
            switch (qItemData.ProgrsTagType)
            {
                case 1:
                    // QuestItemProgress is read at the same index as QuestItems, so the server
                    // progress list and the configured items must line up one to one.
                    int curProgrss = info.QuestItemProgress[i];
                    int maxprogress = qItemData.MaxProgress;
                    isQItemComp = curProgrss >= maxprogress;
                    break;
                case 2:
                    // The skill level is looked up on pokeInfo. A skill it lacks counts as level 0.
                    int skillLv = 0;
                    for (int k = 0; k < pokeInfo.PokemonSkillInfos.Count; k++)
                    {
                        // In LimitSkill[0], tarInt holds the skill tag to look for and tarInt2
                        // holds the level that skill must reach.
                        if (pokeInfo.PokemonSkillInfos[k].SkillTag == qItemData.LimitSkill[0].tarInt)
                        {
                            skillLv = pokeInfo.PokemonSkillInfos[k].SkillLevel;
                            break;
                        }
                    }
                    isQItemComp = skillLv >= qItemData.LimitSkill[0].tarInt2;
                    break;
                case 3:
                    // Types 3 and 4 compare the pokemon's rank or strength directly against the
                    // item's configured minimum.
                    isQItemComp = pokeInfo.PokemonRank >= qItemData.LimitRank;
                    break;
                case 4:
                    isQItemComp = pokeInfo.PokemonStrenth >= qItemData.LimitStrenth;
                    break;
                case 5:
                    {
                        // Every listed cost must be affordable. Checking stops at the first
                        // shortfall, and an empty cost list passes.
                        bool enableCost = true;
                        for (int j = 0; j < qItemData.CostItems.Count; j++)
                        {
                            int tempNum = 0;
                            // Cost tag 2 is read from Gold and tag 1 from Copper. Any other tag is
                            // read from the bag, and a missing item counts as zero.
                            if (qItemData.CostItems[j].ItemTag == 2)
                            {
                                tempNum = InfoManager.Instance.CurPlayerInfo.Gold;
                            }
                            else if (qItemData.CostItems[j].ItemTag == 1)
                            {
                                tempNum = InfoManager.Instance.CurPlayerInfo.Copper;
                            }
                            else
                            {
                                PlayerItemInfo costItem = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(qItemData.CostItems[j].ItemTag);
                                tempNum = costItem == null ? 0 : costItem.ItemNum;
                            }
                            enableCost = tempNum >= qItemData.CostItems[j].ItemCount;
                            if (!enableCost)
                            {
                                break;
                            }
                        }
                        isQItemComp = enableCost;
                    }
                    break;
            }
            // The first failing requirement ends the scan, so later items are not evaluated.
            if (!isQItemComp)
            {
                isComplete = false;
                break;
            }
        }
        return isComplete;
    }

    /// <summary>
    /// 判断当前宝可梦是否可以进化
    /// </summary>
    /// <param name="info"></param>
    public bool CanAPokeEvo(PokemonInfo info)
    {
        if (info.PokeLevel <= 0) return false;
        // The requirement row is for the rank the pokemon would reach. A pokemon at rank 2 is
        // checked against the row for rank 3.
        int awakeNeedRank = info.PokemonRank + 1;
        PokeRankLimitInfo rankInfo = PokemonRankLimitConfig.Ins.GetPokeRankLimit(info.PokemonTag, awakeNeedRank);
        bool isConfigOk = false;
        // Without a row for the next rank, isConfigOk stays false and evolution is refused. This
        // also covers a pokemon already at the highest configured rank.
        if (rankInfo != null)
        {
            bool isLv = info.PokeLevel >= rankInfo.PokeLv;
            bool isStr = info.PokemonStrenth >= rankInfo.PokeStrength;
            bool isAwa = info.PokeAwake >= rankInfo.PokeAwake;
            // All three thresholds must be met. For example, a row needing level 30, strength 5
            // and awake 1 refuses a pokemon at level 30, strength 5, awake 0.
            isConfigOk = isLv && isStr && isAwa;
        }
        // 进化系统解锁级别验证
        ClientPokeConfigData poekConfigdata = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info.PokemonTag);
        bool isCanEvo = info.PokeLevel >= poekConfigdata.EvoSysUnLcokLv;
        return isConfigOk && isCanEvo;
    }

    /// <summary>
    /// 判断当前宝可梦是否可以装备
    /// </summary>
    /// <param name="info"></param>
    public bool CanAPokeHasEquip(PokemonInfo info)
    {
        bool enable = false;
        if (info.PokeLevel <= 0) return false;
        PockmonEquipItemInfo useInfo = null;
        // An equip slot whose EquipTag is 0 or less is treated as empty. The check passes when at
        // least one slot is empty and the player owns at least one piece of equipment of any kind.
        for (int i = 0; i < info.PokemonEquipInfos.Count; i++)
        {
            useInfo = info.PokemonEquipInfos[i];
            if (useInfo.EquipTag <= 0 && InfoManager.Instance.CurPlayerInfo.PokeEquipInfos.Count > 0)
            {
                enable = true;
                break;
            }
        }
        // 道具系统解锁级别验证
        ClientPokeConfigData poekConfigdata = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info.PokemonTag);
        bool isCanEquip = info.PokeLevel >= poekConfigdata.ItemSysUnLockLv;
        // Even with an empty slot and owned equipment, nothing is flagged until the pokemon
        // reaches the config's ItemSysUnLockLv.
        return enable && isCanEquip;
    }

    /// <summary>
    /// 判断当前宝可梦是否需要显示红点
    /// </summary>
    /// <param name="info"></param>
    public bool JudgeRedPointState(PokemonInfo info)
    {
        bool isShowRedPoint = false;
        if (info.PokeLevel <= 0) return false;
        // Checks run in a fixed order and stop at the first hit: every skill, then strengthening,
        // awakening, equipment and evolution. A pokemon at level 0 or lower never shows the point.
        for (int i = 0; i < info.PokemonSkillInfos.Count; i++)
        {
            if (CanASkillUpOrBreak(info, info.PokemonSkillInfos[i]))
            {
                return true;
            }
        }
        if (CanAPokeStrenth(info)) return true;
        if (CanAPokeAwake(info) && info.PokeLevel > 0) return true;
        if (CanAPokeHasEquip(info)) return true;
        if (CanAPokeEvo(info)) return true;
        return isShowRedPoint;
    }

    /// <summary>
    /// 获得当前宝可梦觉醒的任务数据
    /// </summary>
    public PokeAwakeQuestInfo GetCurSltPokeAwakeQuestInfo()
    {
        PokeAwakeQuestInfo curClientDisQuestInfo = null; // 当前会话数据中可以使用的觉醒卡
        // This performs the same quest match as CanAPokeAwakeTaskCanDone, but it uses the awake
        // config held by PR instead of a lookup by tag. When several marks match, the quest for
        // the last matching mark is returned, and null is returned when no config or no quest is
        // found.
        PokeAwakeConfigData pokeAwake = PR.CurAwakeConfigData;
        if (pokeAwake != null)
        {
            List<PokeAwakeQuestInfo> infos = InfoManager.Instance.CurPlayerInfo.PokeAwakeQuest;
            for (int i = 0; i < pokeAwake.MarkDatas.Count; i++)
            {
                for (int j = 0; j < infos.Count; j++)
                {
                    if (infos[j].QuesetTag == pokeAwake.MarkDatas[i].QuestTag)
                    {
                        curClientDisQuestInfo = infos[j];
                        break;
                    }
                }
            }
        }
        return curClientDisQuestInfo;
    }

    /// <summary>
    /// 获取玩家道具事项
    /// </summary>
    /// <param name="tag"></param>
    public PlayerItemInfo GetPlayerItemInfoByTag(int tag)
    {
        // This is a linear scan of the player's item list. It returns the first entry with the
        // tag, or null when none exists.
        for (int i = 0; i < InfoManager.Instance.CurPlayerInfo.PlayerItemInfo.Count; i++)
        {
            if (InfoManager.Instance.CurPlayerInfo.PlayerItemInfo[i].ItemTag == tag)
            {
                return InfoManager.Instance.CurPlayerInfo.PlayerItemInfo[i];
            }
        }
        return null;
    }

    public string GetPokePropDes(PockmonEquipItemInfo info)
    {
        try
        {
            // Every step of the template fill runs inside the try block, so any exception is
            // caught. For example, a description or data row missing from the tables is logged
            // with the equip tag, and the method returns null instead of a string.
            EquipClientConfigData temClientData = EquipmentClientConfig.Ins.GetEquipClientData(info.EquipTag);
            string des = temClientData.EquipDes;
            // The pattern captures the text between a pair of square brackets. That text is a
            // word, then optional card-type suffixes, then optional adjustment suffixes. Because
            // of the lookarounds, item.Value excludes the brackets. For "[Damage_Type:N]" the
            // value is "Damage_Type:N".
            Regex reg = new Regex(@"(?<=\[)(?<key>\w+(:N)?(:P)?(:C)?(:F)?(:T)?(:R)?(:K)?(:I)?(:H)?(:G)?(:Null)?)(:HU)?(:HD)?(:AU)?(:AD)?(:CU)?(:CD)?(?=\])");
            MatchCollection matches = reg.Matches(des);
            foreach (Match item in matches)
            {
                string str = item.Value;
                string key = item.Value;
                // The part before the first colon selects the value to show. The first segment
                // after it selects the card type, and any further segments are dropped.
                // "Damage_Type:N:AU" gives str "Damage_Type" and key "N". A token without a colon
                // keeps its whole text as key, and that falls to the default CardType.Null.
                int index = item.Value.IndexOf(':');
                CardType enumCardType = CardType.Null;
                string ajust = string.Empty;
                //带升或者带降参数
                if (index != -1)
                {
                    str = str.Substring(0, index);
                    key = key.Substring(index + 1);
                    int suffixIndex = key.IndexOf(':');
                    if (suffixIndex != -1)
                    {
                        key = key.Substring(0, suffixIndex);
                    }
                }
                switch (key)
                {
                    case "N":
                        enumCardType = CardType.N;
                        break;
                    case "P":
                        enumCardType = CardType.P;
                        break;
                    case "C":
                        enumCardType = CardType.C;
                        break;
                    case "F":
                        enumCardType = CardType.F;
                        break;
                    case "T":
                        enumCardType = CardType.T;
                        break;
                    case "R":
                        enumCardType = CardType.R;
                        break;
                    case "K":
                        enumCardType = CardType.K;
                        break;
                    case "I":
                        enumCardType = CardType.I;
                        break;
                    default:
                        enumCardType = CardType.Null;
                        break;
                    case "AU":
                        ajust = "AU";
                        break;
                    case "AD":
                        ajust = "AD";
                        break;
                    case "HU":
                        ajust = "HU";
                        break;
                    case "HD":
                        ajust = "HD";
                        break;
                    case "CU":
                        ajust = "CU";
                        break;
                    case "CD":
                        ajust = "CD";
                        break;
                }
                // The equipment row for the item's tag and level is fetched again for every token
                // in the description.
                EquipmentConfigData temData = EquipmentDataConfig.Ins.GetEquipConfigByTagLv(info.EquipTag, info.Level);
                string temValue = string.Empty;
                // str names the stat to print. A name not listed below leaves temValue empty, so
                // its token is replaced with nothing.
                switch (str)
                {
                    case "Damage_Type":
                        {
                            int dmg = temData.GetDmgByType(temData.SkillModify, enumCardType);
                            // The printed number is the magnitude only, so -12 and 12 both show as
                            // 12.
                            temValue = Mathf.Abs(dmg).ToString();
                        }
                        break;
                    case "Damage_Mod":
                        {
                            int dmgM = temData.GetDmgModifyByType(temData.SkillModify, enumCardType);
                            temValue = Mathf.Abs(dmgM).ToString();
                        }
                        break;
                    case "Damage_Extra":
                        {
                            int exDmg = temData.GetExDmgByType(temData.SkillModify, enumCardType);
                            temValue = Mathf.Abs(exDmg).ToString();
                        }
                        break;
                    case "Damage_Sput":
                        {
                            int spudDmg = temData.GetSputDmgByType(temData.SkillModify, enumCardType);
                            temValue = Mathf.Abs(spudDmg).ToString();
                        }
                        break;

                    case "Heal":
                        {
                            int heal = temData.SkillModify.Heal;
                            temValue = Mathf.Abs(heal).ToString();
                        }
                        break;

                    case "Recover":
                        {
                            int recober = temData.SkillModify.Recover;
                            temValue = Mathf.Abs(recober).ToString();
                        }
                        break;

                    case "Armor_Mod":
                        {
                            int armorM = temData.SkillModify.ArmorMidify;
                            temValue = Mathf.Abs(armorM).ToString();
                        }
                        break;

                    case "Heal_Mod":
                        {
                            int healM = temData.SkillModify.HealModify;
                            temValue = Mathf.Abs(healM).ToString();
                        }
                        break;

                    case "Max_Hp_Mod":
                        {
                            int maxHpMod = temData.SkillModify.MaxHpmodify;
                            temValue = Mathf.Abs(maxHpMod).ToString();
                        }
                        break;

                    case "Cost_Mod":
                        {
                            int costMod = temData.SkillModify.CostModify;
                            temValue = Mathf.Abs(costMod).ToString();
                        }
                        break;

                    case "Kull_Up":
                        {
                            int killUp = temData.SkillModify.KillHp;
                            temValue = Mathf.Abs(killUp).ToString();
                        }
                        break;

                    case "Random_Dmg_Max":
                        {
                            int nMaxDmg = temData.GetMaxDmgByType(temData.SkillModify, enumCardType);
                            temValue = Mathf.Abs(nMaxDmg).ToString();
                        }
                        break;

                    case "Random_Dmg_Min":
                        {
                            int nMinDmg = temData.GetMinDmgByType(temData.SkillModify, enumCardType);
                            temValue = Mathf.Abs(nMinDmg).ToString();
                        }
                        break;

                    case "Dmg_Mod_Perstatus":
                        {
                            int nPerStatus = temData.GetPerSatausByType(temData.SkillModify, enumCardType);
                            // This case prints the signed value, so a negative per-status modifier
                            // keeps its minus sign.
                            temValue = nPerStatus.ToString();
                        }
                        break;

                    case "Poke_Hp":
                        {
                            int hp = temData.Hp;
                            temValue = Mathf.Abs(hp).ToString();
                        }
                        break;
                }
                // Replace swaps every occurrence of the bracketed token. A token repeated in the
                // text is therefore filled on its first match, and the later matches find nothing
                // left to change.
                des = des.Replace(string.Format("[{0}]", item.Value), temValue);
            }
            return des;
        }
        catch (System.Exception)
        {
            // The log names the equip tag so the bad table row can be found. Callers receive null
            // after this.
            Debug.LogError(string.Format("道具数值加成配置有误，请检查对应道具数值配置信息，道具 tag is: {0}", info.EquipTag));
        }
        return null;
    }

    /// <summary>
    /// This fills the same tokens as GetPokePropDes, but it shows current and next-level values
    /// side by side. Unlike that method, it has no try block, so a missing description or data row
    /// raises an exception to the caller.
    /// </summary>
    public string GetPokePropDesDou(PockmonEquipItemInfo info, bool isMaxLv)
    {
        // The template text comes from the client equipment config, and the numbers come from the
        // level rows fetched inside the loop.
        EquipClientConfigData temClientData = EquipmentClientConfig.Ins.GetEquipClientData(info.EquipTag);
        string des = temClientData.EquipDes;
        Regex reg = new Regex(@"(?<=\[)(?<key>\w+(:N)?(:P)?(:C)?(:F)?(:T)?(:R)?(:K)?(:I)?(:H)?(:G)?(:Null)?)(:HU)?(:HD)?(:AU)?(:AD)?(:CU)?(:CD)?(?=\])");
        MatchCollection matches = reg.Matches(des);
        foreach (Match item in matches)
        {
            string str = item.Value;
            string key = item.Value;
            int index = item.Value.IndexOf(':');
            CardType enumCardType = CardType.Null;
            string ajust = string.Empty;
            //带升或者带降参数
            if (index != -1)
            {
                str = str.Substring(0, index);
                key = key.Substring(index + 1);
                int suffixIndex = key.IndexOf(':');
                if (suffixIndex != -1)
                {
                    key = key.Substring(0, suffixIndex);
                }
            }
            switch (key)
            {
                case "N":
                    enumCardType = CardType.N;
                    break;
                case "P":
                    enumCardType = CardType.P;
                    break;
                case "C":
                    enumCardType = CardType.C;
                    break;
                case "F":
                    enumCardType = CardType.F;
                    break;
                case "T":
                    enumCardType = CardType.T;
                    break;
                case "R":
                    enumCardType = CardType.R;
                    break;
                case "K":
                    enumCardType = CardType.K;
                    break;
                case "I":
                    enumCardType = CardType.I;
                    break;
                default:
                    enumCardType = CardType.Null;
                    break;
                case "AU":
                    ajust = "AU";
                    break;
                case "AD":
                    ajust = "AD";
                    break;
                case "HU":
                    ajust = "HU";
                    break;
                case "HD":
                    ajust = "HD";
                    break;
                case "CU":
                    ajust = "CU";
                    break;
                case "CD":
                    ajust = "CD";
                    break;
            }

            EquipmentConfigData temData = EquipmentDataConfig.Ins.GetEquipConfigByTagLv(info.EquipTag, info.Level);
            // At max level the current row stands in for the next-level row, and the formatting
            // below skips its values.
            EquipmentConfigData nextData = isMaxLv ? temData : EquipmentDataConfig.Ins.GetEquipConfigByTagLv(info.EquipTag, info.Level + 1);

            string temValue = string.Empty;
            switch (str)
            {
                case "Damage_Type":
                    {
                        int crtDmg = temData.GetDmgByType(temData.SkillModify, enumCardType);
                        int nextDmg = nextData.GetDmgByType(nextData.SkillModify, enumCardType);
                        // Below max level, the two values are joined with ">" as magnitudes. A
                        // current damage of -12 and a next-level damage of -15 print as "12>15",
                        // while at max level only "12" is printed.
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtDmg));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtDmg), Mathf.Abs(nextDmg));
                        }
                    }
                    break;
                case "Damage_Mod":
                    {
                        int crtDmgM = temData.GetDmgModifyByType(temData.SkillModify, enumCardType);
                        int nextdmgM = nextData.GetDmgModifyByType(nextData.SkillModify, enumCardType);
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtDmgM));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtDmgM), Mathf.Abs(nextdmgM));
                        }
                    }
                    break;
                case "Damage_Extra":
                    {
                        int crtExDmg = temData.GetExDmgByType(temData.SkillModify, enumCardType);
                        int nextexDmg = nextData.GetExDmgByType(nextData.SkillModify, enumCardType);
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtExDmg));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtExDmg), Mathf.Abs(nextexDmg));
                        }
                    }
                    break;
                case "Damage_Sput":
                    {
                        int crtSpudDmg = temData.GetSputDmgByType(temData.SkillModify, enumCardType);
                        int nextSpudmg = nextData.GetSputDmgByType(nextData.SkillModify, enumCardType);
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtSpudDmg));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtSpudDmg), Mathf.Abs(nextSpudmg));
                        }
                    }
                    break;

                case "Heal":
                    {
                        int crtheal = temData.SkillModify.Heal;
                        int nextheal = nextData.SkillModify.Heal;
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtheal));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtheal), Mathf.Abs(nextheal));
                        }
                    }
                    break;

                case "Recover":
                    {
                        int crtrecober = temData.SkillModify.Recover;
                        int nextrecober = nextData.SkillModify.Recover;
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtrecober));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtrecober), Mathf.Abs(nextrecober));
                        }
                    }
                    break;

                case "Armor_Mod":
                    {
                        int crtarmorM = temData.SkillModify.ArmorMidify;
                        int nextarmorM = nextData.SkillModify.ArmorMidify;
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtarmorM));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtarmorM), Mathf.Abs(nextarmorM));
                        }
                    }
                    break;

                case "Heal_Mod":
                    {
                        int crthealM = temData.SkillModify.HealModify;
                        int nextheald = nextData.SkillModify.HealModify;
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crthealM));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crthealM), Mathf.Abs(nextheald));
                        }
                    }
                    break;

                case "Max_Hp_Mod":
                    {
                        int crtmaxHpMod = temData.SkillModify.MaxHpmodify;
                        int nextmaxHpMod = nextData.SkillModify.MaxHpmodify;
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtmaxHpMod));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtmaxHpMod), Mathf.Abs(nextmaxHpMod));
                        }
                    }
                    break;

                case "Cost_Mod":
                    {
                        int crtcostMod = temData.SkillModify.CostModify;
                        int nextcostMod = nextData.SkillModify.CostModify;
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtcostMod));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtcostMod), Mathf.Abs(nextcostMod));
                        }
                    }
                    break;

                case "Kull_Up":
                    {
                        int crtkillUp = temData.SkillModify.KillHp;
                        int nextkillUp = nextData.SkillModify.KillHp;
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtkillUp));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtkillUp), Mathf.Abs(nextkillUp));
                        }
                    }
                    break;

                case "Random_Dmg_Max":
                    {
                        int crtnMaxDmg = temData.GetMaxDmgByType(temData.SkillModify, enumCardType);
                        int nextnMaxDmg = nextData.GetMaxDmgByType(nextData.SkillModify, enumCardType);
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtnMaxDmg));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtnMaxDmg), Mathf.Abs(nextnMaxDmg));
                        }
                    }
                    break;

                case "Random_Dmg_Min":
                    {
                        int crtnMinDmg = temData.GetMinDmgByType(temData.SkillModify, enumCardType);
                        int nextnMinDmg = nextData.GetMinDmgByType(nextData.SkillModify, enumCardType);
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtnMinDmg));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtnMinDmg), Mathf.Abs(nextnMinDmg));
                        }
                    }
                    break;

                case "Dmg_Mod_Perstatus":
                    {
                        // Unlike GetPokePropDes, this case also prints magnitudes, so the sign of
                        // the per-status modifier is dropped in both halves.
                        int nPerStatus = temData.GetPerSatausByType(temData.SkillModify, enumCardType);
                        int nextnPerStatus = nextData.GetPerSatausByType(nextData.SkillModify, enumCardType);
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(nPerStatus));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(nPerStatus), Mathf.Abs(nextnPerStatus));
                        }
                    }
                    break;

                case "Poke_Hp":
                    {
                        int crtnMaxHp = temData.Hp;
                        int nextnMaxHp = nextData.Hp;
                        if (isMaxLv)
                        {
                            temValue = string.Format("{0}", Mathf.Abs(crtnMaxHp));
                        }
                        else
                        {
                            temValue = string.Format("{0}>{1}", Mathf.Abs(crtnMaxHp), Mathf.Abs(nextnMaxHp));
                        }
                    }
                    break;
            }
            // As in GetPokePropDes, every occurrence of the token text is swapped for the
            // formatted value.
            des = des.Replace(string.Format("[{0}]", item.Value), temValue);
        }
        return des;
    }

    /// <summary>
    /// 用户预装备列表
    /// </summary>
    public List<PockmonEquipItemInfo> _curSltUpgrEqCache = new List<PockmonEquipItemInfo>();

    /// <summary>
    /// These texts are loaded once, when the singleton is created, from the "strenth" message
    /// group. They keep whatever GameMsgManager returned at that time.
    /// </summary>
    public string addText = GameMsgManager.GetMsg("strenth", "text_add");
    public string pointText = GameMsgManager.GetMsg("strenth", "text_point");
    public string dmgText_1 = GameMsgManager.GetMsg("strenth", "text_dmg_list_1");
    public string dmgText_2 = GameMsgManager.GetMsg("strenth", "text_dmg_list_2");
    public string dmgText_3 = GameMsgManager.GetMsg("strenth", "text_dmg_list_3");
    public string dmgText_4 = GameMsgManager.GetMsg("strenth", "text_dmg_list_4");
    public string dmgText_5 = GameMsgManager.GetMsg("strenth", "text_dmg_list_5");
    public string dmgText_6 = GameMsgManager.GetMsg("strenth", "text_dmg_list_6");
    public string dmgText_7 = GameMsgManager.GetMsg("strenth", "text_dmg_list_7");
    public string dmgText_8 = GameMsgManager.GetMsg("strenth", "text_dmg_list_8");
    public string dmgModifyText_add = GameMsgManager.GetMsg("strenth", "text_dmg_modify_1_add");
    public string dmgModifyText_redu = GameMsgManager.GetMsg("strenth", "text_dmg_modify_1_reduce");
    public string dmgExtText_1 = GameMsgManager.GetMsg("strenth", "text_dmg_extra_list_1");
    public string sputdmgText_1 = GameMsgManager.GetMsg("strenth", "text_sputtering_dmg_list_1");
    public string dmgPerStrusText_1 = GameMsgManager.GetMsg("strenth", "text_dmg_modify_per_status_1");
    public string healText = GameMsgManager.GetMsg("strenth", "text_heal");
    public string recovText = GameMsgManager.GetMsg("strenth", "text_recover");
    public string healModify_ad = GameMsgManager.GetMsg("strenth", "text_heal_modify_add");
    public string healModify_redu = GameMsgManager.GetMsg("strenth", "text_heal_modify_reduce");
    public string costModifyText_add = GameMsgManager.GetMsg("strenth", "text_cost_modify_add");
    public string costModifyText_reduce = GameMsgManager.GetMsg("strenth", "text_cost_modify_reduce");
    public string maxHpText = GameMsgManager.GetMsg("strenth", "text_max_hp_modify");
    public string killupText = GameMsgManager.GetMsg("strenth", "text_kill_hp");
    public string armorModify_add = GameMsgManager.GetMsg("strenth", "text_armor_modify_add");
    public string armorModify_redu = GameMsgManager.GetMsg("strenth", "text_armor_modify_reduce");
    public string randomDmgMax_1 = GameMsgManager.GetMsg("strenth", "text_random_dmg_max_1");
    public string randomDmgMin_1 = GameMsgManager.GetMsg("strenth", "text_random_dmg_min_1");
    public string lifeText = GameMsgManager.GetMsg("strenth", "text_life");

    /// <summary>
    /// 预装备列表中添加装备
    /// </summary>
    public void AddEquipInUpState(PockmonEquipItemInfo info)
    {
        // The cache keeps one entry per equip tag and level pair, with a running count. Adding a
        // pair already present raises its Num by one instead of adding a row.
        bool isAdd = false;
        for (int i = 0; i < _curSltUpgrEqCache.Count; i++)
        {
            if (_curSltUpgrEqCache[i].EquipTag == info.EquipTag && _curSltUpgrEqCache[i].Level == info.Level)
            {
                _curSltUpgrEqCache[i].Num++;
                isAdd = true;
                break;
            }
        }
        if (!isAdd)
        {
            // A new pair always starts at Num 1, whatever Num the passed info carries, so each
            // call accounts for exactly one piece.
            _curSltUpgrEqCache.Add(new PockmonEquipItemInfo(info.EquipTag, info.Level, 1));
        }
    }

    /// <summary>
    /// 预装备列表中装备数量减少
    /// </summary>
    /// <param name="equipTag"></param>
    /// <param name="level"></param>
    public void MinusEquipInUpState(int equipTag, int level)
    {
        for (int i = 0; i < _curSltUpgrEqCache.Count; i++)
        {
            // The count of the matching pair drops by one, and the entry leaves the cache once its
            // Num reaches 0 or less.
            if (_curSltUpgrEqCache[i].EquipTag == equipTag && _curSltUpgrEqCache[i].Level == level)
            {
                _curSltUpgrEqCache[i].Num--;
                if (_curSltUpgrEqCache[i].Num <= 0)
                {
                    _curSltUpgrEqCache.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// 清除装备已经操作的状态
    /// </summary>
    public void ResetEquipInUpState()
    {
        // Each cached pair is passed to AddBagEquip with its tag, level and count. Clear then
        // empties the cache, so calling this twice in a row hands nothing over the second time.
        if (_curSltUpgrEqCache.Count > 0)
        {
            for (int i = 0; i < _curSltUpgrEqCache.Count; i++)
            {
                InfoManager.Instance.CurPlayerInfo.AddBagEquip(_curSltUpgrEqCache[i].EquipTag, _curSltUpgrEqCache[i].Level, _curSltUpgrEqCache[i].Num);
            }
        }
        _curSltUpgrEqCache.Clear();
    }
    /// <summary>
    /// 根据tag和level获取当前背包中装备的数量
    /// </summary>
    /// <returns>The equip number in bag.</returns>
    /// <param name="tag">Tag.</param>
    /// <param name="level">Level.</param>
    public int GetEquipNumInBag(int tag, int level)
    {
        // Returns the Num of the first bag entry matching both tag and level. When no entry
        // matches, the result is 0.
        int num = 0;
        List<PockmonEquipItemInfo> all = InfoManager.Instance.CurPlayerInfo.PokeEquipInfos;
        for (int i = 0; i < all.Count; i++)
        {
            if (all[i].EquipTag == tag && all[i].Level == level)
            {
                return all[i].Num;
            }
        }
        return num;
    }

    /// <summary>
    /// 根据Miss tag判断当前区域是否已经解锁
    /// </summary>
    /// <param name="missTag"></param>
    /// <returns></returns>
    public bool GetBadgeLvHasUnlock(int missTag)
    {
        bool hasUnlock = false;
        // A mission counts as unlocked as soon as any mission record carries its level tag.
        for (int i = 0; i < InfoManager.Instance.CurPlayerInfo.MissionRecodeInfo.Count; i++)
        {
            if (InfoManager.Instance.CurPlayerInfo.MissionRecodeInfo[i].LevelTag == missTag)
            {
                hasUnlock = true;
                break;
            }
        }
        return hasUnlock;
    }

    /// <summary>
    /// 根据初心者发放的奖励的tag，判断当前tag关联的奖励是否已经发放
    /// </summary>
    /// <param name="newTag"></param>
    /// <returns></returns>
    public bool GetNewPlayerHasUnlock(int newTag)
    {
        bool hasUnlock = false;
        // A beginner reward counts as given when any beginner record carries this tag.
        for (int i = 0; i < InfoManager.Instance.CurPlayerInfo.BeginnerRecodeInfo.Count; i++)
        {
            if (InfoManager.Instance.CurPlayerInfo.BeginnerRecodeInfo[i].BeginnerTag == newTag)
            {
                hasUnlock = true;
                break;
            }
        }
        return hasUnlock;
    }

    /// <summary>
    /// 判断当前指定精灵可否 double 训练
    /// </summary>
    /// <param name="pokeTag"></param>
    /// <returns></returns>
    public bool IsDoubleTrainPoke(int pokeTag)
    {
        bool isHasDoubleFlag = false;
        // This only checks whether the tag is present in the player's TrainDoublePoke list.
        for (int i = 0; i < InfoManager.Instance.CurPlayerInfo.TrainDoublePoke.Count; i++)
        {
            if (InfoManager.Instance.CurPlayerInfo.TrainDoublePoke[i] == pokeTag)
            {
                isHasDoubleFlag = true;
                break;
            }
        }
        return isHasDoubleFlag;
    }

    /// <summary>
    /// 指定的宝可梦已经训练过
    /// </summary>
    public bool IsTrainedPoke(int pokeTag)
    {
        bool isTrained = false;
        // A pokemon counts as trained when its tag is present in TrainCompleteTag.
        for (int i = 0; i < InfoManager.Instance.CurPlayerInfo.TrainCompleteTag.Count; i++)
        {
            if (InfoManager.Instance.CurPlayerInfo.TrainCompleteTag[i] == pokeTag)
            {
                isTrained = true;
                break;
            }
        }
        return isTrained;
    }

    /// <summary>
    /// 指定的练习已经完成
    /// </summary>
    /// <param name="praTag"></param>
    public bool PraticeHasDone(int praTag)
    {
        // PracticeComplereCache gains entries in OnPracticeNotifyRewards, so a practice shows as
        // done once its reward push has been handled.
        return InfoManager.Instance.CurPlayerInfo.PracticeComplereCache.Contains(praTag);
    }

    /// <summary>
    /// 获取解锁实训数量
    /// </summary>
    /// <param name="pokeTag"></param>
    /// <returns></returns>
    public int GetPractiHasLockClass(int pokeTag)
    {
        int lockNum = 0;
        // Of this pokemon's practices, the method counts those whose tag is in the
        // completed-practice cache. A pokemon with no practices gives 0.
        List<PracticeConfigData> temList = GetPractiAllClass(pokeTag);
        for (int i = 0; i < temList.Count; i++)
        {
            if (InfoManager.Instance.CurPlayerInfo.PracticeComplereCache.Contains(temList[i].PracticeTag))
            {
                lockNum++;
            }
        }
        return lockNum;
    }

    /// <summary>
    /// 获取指定宝可梦所有的课程列表
    /// </summary>
    public List<PracticeConfigData> GetPractiAllClass(int pokeTag)
    {
        // Filters the lazily loaded AllPractiInfos by pokemon tag, keeping table order.
        List<PracticeConfigData> temList = new List<PracticeConfigData>();
        for (int i = 0; i < AllPractiInfos.Count; i++)
        {
            if (AllPractiInfos[i].PracticePokeTag == pokeTag)
            {
                temList.Add(AllPractiInfos[i]);
            }
        }
        return temList;
    }

    /// <summary>
    /// 判断当前实训是否需要添加红点提示
    /// </summary>
    /// <returns><c>true</c>, if practice red point state was judged, <c>false</c> otherwise.</returns>
    /// <param name="info">Info.</param>
    public bool JudgePracticeRedPointState(PokemonInfo info)
    {
        bool isshow = false;
        List<PracticeConfigData> temList = Ins.GetPractiAllClass(info.PokemonTag);
        if (temList.Count > 0)
        {
            for (int i = 0; i < temList.Count; i++)
            {
                bool hasDone = Ins.PraticeHasDone(temList[i].PracticeTag);
                // LowerGameExp is converted to a player level through PlayerLevelConfig. A
                // practice counts as available when the player's level is at least that level and
                // it is not yet done, and one such practice is enough to show the point.
                bool enableDo = InfoManager.Instance.CurPlayerInfo.GetPlayerLv() >= PlayerLevelConfig.Instance.GetCurrentPlayerLevel(temList[i].LowerGameExp);
                if (enableDo && !hasDone)
                {
                    isshow = true;
                    break;
                }
            }
        }
        return isshow;
    }

    /// <summary>
    /// 合并当前配置宝可梦中所有的技能描述
    /// </summary>
    /// <returns>The all skill des.</returns>
    /// <param name="data">Data.</param>
    public List<StrIntObj> GetAllSkillDes(PokemonConfigData data)
    {
        // Descriptions from all of the pokemon's skills are merged into one entry per awake
        // number. For a given number, a later skill with a non-empty text overwrites the stored
        // text and skill tag, while an empty text leaves the earlier entry alone. For example, if
        // skill 10 gives (1, "a") and skill 20 gives (1, "b") and (2, ""), the result is (1, "b",
        // 20) and (2, "", 20).
        List<StrIntObj> result = new List<StrIntObj>();
        for (int i = 0; i < data.SkillBaseParValues.Count; i++)
        {
            int skillTag = data.SkillBaseParValues[i].SkillTag;
            SkillConfigData skillData = SkillConfig.Instance.GetSkillConfigDataBySkillTag(skillTag);
            for (int j = 0; j < skillData.LongDes.Count; j++) // 当前技能的描述
            {
                int awakeNum = skillData.LongDes[j].tarInt;
                string des = skillData.LongDes[j].tarStr;
                bool hasRegist = false;
                for (int m = 0; m < result.Count; m++)
                {
                    if (result[m].tarInt == awakeNum)
                    {
                        if (des != null && des.Length > 0)
                        {
                            result[m].tarStr = des;
                            result[m].tarInt2 = skillTag;
                        }
                        hasRegist = true;
                    }
                }
                if (!hasRegist)
                {
                    // The first time an awake number appears it is always added, even with an
                    // empty or null description.
                    result.Add(new StrIntObj(awakeNum, des, skillTag));
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 获取当前宝可梦指定觉醒对应的技能配置
    /// </summary>
    /// <returns>The skill config data by awake number.</returns>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="awakeLv">Awake lv.</param>
    public SkillConfigData GetSkillConfigDataByAwakeNum(int pokeTag, int awakeLv)
    {
        PokemonConfigData pokeConfig = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(pokeTag);
        List<int> skls = pokeConfig.GetSkillTags();
        SkillConfigData resultData = null;
        for (int i = 0; i < skls.Count; i++)
        {
            // Skills are tried in the order GetSkillTags gives. The first skill with a non-empty
            // description at this awake level is returned.
            resultData = SkillConfig.Instance.GetSkillConfigDataBySkillTag(skls[i]);
            for (int j = 0; j < resultData.LongDes.Count; j++)
            {
                if (resultData.LongDes[j].tarInt == awakeLv && !string.IsNullOrEmpty(resultData.LongDes[j].tarStr))
                {
                    return resultData;
                }
            }
        }
        // When no skill matches, the config of the last skill examined is returned. When the
        // pokemon has no skills, the result is null.
        return resultData;
    }
    /// <summary>
    /// 重置当前玩家皮肤状态
    /// </summary>
    /// <param name="onResponse">On response.</param>
    public void RPCGenerResetPlayerSkin(RpcRspHandler onResponse)
    {
        // Requests without fields are sent with a null message, and the server's reply goes to
        // onResponse.
        NetworkManager.Instance.SendRpcMsg<general_reset_player_skin>(null, onResponse);
    }

    /// <summary>
    /// 测试 - 解锁宝可梦
    /// </summary>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCGenerUnlockPoke(int pokeTag, RpcRspHandler onResponse)
    {
        // Each send method below fills a protocol request from its arguments and passes it to
        // NetworkManager. None of them changes local state, which is left to onResponse or to a
        // later push.
        SprotoType.c2s.general_unlock_pokemon.request msg = new SprotoType.c2s.general_unlock_pokemon.request();
        msg.pokemon_tag = pokeTag;
        NetworkManager.Instance.SendRpcMsg<general_unlock_pokemon>(msg, onResponse);
    }

    /// <summary>
    /// 进行技能升级
    /// </summary>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="skillTag">Skill tag.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCGenerUpgradePokeSkill(int pokeTag, int skillTag, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_upgrade_pokemon_skill.request msg = new SprotoType.c2s.general_upgrade_pokemon_skill.request();
        msg.pokemon_tag = pokeTag;
        msg.skill_tag = skillTag;
        NetworkManager.Instance.SendRpcMsg<general_upgrade_pokemon_skill>(msg, onResponse);
    }


    /// <summary>
    /// 进行技能突破
    /// </summary>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="skillTag">Skill tag.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCGenerBreakPokeSkill(int pokeTag, int skillTag, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_break_pokemon_skill.request msg = new SprotoType.c2s.general_break_pokemon_skill.request();
        msg.pokemon_tag = pokeTag;
        msg.skill_tag = skillTag;
        NetworkManager.Instance.SendRpcMsg<general_break_pokemon_skill>(msg, onResponse);
    }

    /// <summary>
    /// 强化当前宝可梦
    /// </summary>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCGenerUpgradePokemonStrength(int pokeTag, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_upgrade_pokemon_strength.request msg = new SprotoType.c2s.general_upgrade_pokemon_strength.request();
        msg.pokemon_tag = pokeTag;
        NetworkManager.Instance.SendRpcMsg<general_upgrade_pokemon_strength>(msg, onResponse);
    }

    /// <summary>
    /// Ress the GE R equip pokemon equipment.在当前位置装备装备
    /// </summary>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="index">Index.</param>
    /// <param name="eqipTag">Eqip tag.</param>
    /// <param name="lv">Lv.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCGerEquipPokeEquipment(int pokeTag, int index, int eqipTag, int lv, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_equip_pokemon_equipment.request msg = new SprotoType.c2s.general_equip_pokemon_equipment.request();
        msg.pokemon_tag = pokeTag;
        msg.index = index;
        msg.equip_tag = eqipTag;
        msg.level = lv;
        NetworkManager.Instance.SendRpcMsg<general_equip_pokemon_equipment>(msg, onResponse);
    }

    /// <summary>
    /// Ress the GE R remove poek equipment. 移除
    /// </summary>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="index">Index.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCGerRemovePoekEquipment(int pokeTag, int index, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_remove_pokemon_equipment.request msg = new SprotoType.c2s.general_remove_pokemon_equipment.request();
        msg.pokemon_tag = pokeTag;
        msg.index = index;
        NetworkManager.Instance.SendRpcMsg<general_remove_pokemon_equipment>(msg, onResponse);
    }


    /// <summary>
    /// 进化装备
    /// </summary>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="index">Index.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCGerUpgratePokemonEquipment(int pokeTag, int index, List<int> equipList, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_upgrade_pokemon_equipment.request msg = new SprotoType.c2s.general_upgrade_pokemon_equipment.request();
        msg.pokemon_tag = pokeTag;
        msg.index = index;
        // The equipment list is converted with Util.ConvertList before it is assigned to the
        // request field.
        msg.equipment_list = Util.ConvertList(equipList, true);
        NetworkManager.Instance.SendRpcMsg<general_upgrade_pokemon_equipment>(msg, onResponse);
    }

    /// <summary>
    /// Ress the GE R upgrate pokemon back pake equipment. 背包中道具升级
    /// </summary>
    /// <param name="equipTag">Equip tag.</param>
    /// <param name="equipLv">Equip lv.</param>
    /// <param name="equipList">Equip list.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCGerUpgratePokemonBackPakeEquipment(int equipTag, int equipLv, List<int> equipList, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_upgrade_equipment_item.request msg = new SprotoType.c2s.general_upgrade_equipment_item.request();
        msg.equip_tag = equipTag;
        msg.equip_level = equipLv;
        msg.equipment_list = Util.ConvertList(equipList, true);
        NetworkManager.Instance.SendRpcMsg<general_upgrade_equipment_item>(msg, onResponse);
    }

    /// <summary>
    /// 完成宝可梦觉醒任务
    /// </summary>
    public void RPCGerFinishPokemonAwakeQuest(int quesetID, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_finish_pokemon_awake_quest.request msg = new SprotoType.c2s.general_finish_pokemon_awake_quest.request();
        // The server identifies the awake quest by this id, not by pokemon tag.
        msg.quest_id = quesetID;
        NetworkManager.Instance.SendRpcMsg<general_finish_pokemon_awake_quest>(msg, onResponse);
    }

    /// <summary>
    /// 宝可梦觉醒
    /// </summary>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCGerAwakePokemon(int pokeTag, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_awake_pokemon.request msg = new SprotoType.c2s.general_awake_pokemon.request();
        msg.pokemon_tag = pokeTag;
        NetworkManager.Instance.SendRpcMsg<general_awake_pokemon>(msg, onResponse);
    }

    /// <summary>
    /// 宝可梦进阶
    /// </summary>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCGerIncreasePokemonRank(int pokeTag, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_increase_pokemon_rank.request msg = new SprotoType.c2s.general_increase_pokemon_rank.request();
        msg.pokemon_tag = pokeTag;
        NetworkManager.Instance.SendRpcMsg<general_increase_pokemon_rank>(msg, onResponse);
    }

    /// <summary>
    /// 调试专用 - 宝可梦进阶
    /// </summary>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="onResponse">On response.</param>
    public void DebugRPCGerIncreasePokeRank(int pokeTag, RpcRspHandler onResponse)
    {
        SprotoType.c2s.debug_increase_pokemon_rank.request msg = new SprotoType.c2s.debug_increase_pokemon_rank.request();
        msg.pokemon_tag = pokeTag;
        NetworkManager.Instance.SendRpcMsg<debug_increase_pokemon_rank>(msg, onResponse);
    }

    /// <summary>
    /// 刷新当前玩家任务
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCGenerRefrashPlayerQuest(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<general_refrash_player_quest>(null, onResponse);
    }

    /// <summary>
    /// 添加新分配任务
    /// </summary>
    /// <param name="questID"></param>
    /// <param name="pokeTaglist"></param>
    /// <param name="onResponse"></param>
    public void RPCGenerProcessNewQuest(int questID, List<int> pokeTaglist, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_process_new_quest.request msg = new SprotoType.c2s.general_process_new_quest.request();
        msg.quest_id = questID;
        // The pokemon tags sent with the quest are converted the same way as the equipment lists
        // above.
        msg.pokemon_tag_list = Util.ConvertList(pokeTaglist, true);
        NetworkManager.Instance.SendRpcMsg<general_process_new_quest>(msg, onResponse);
    }

    /// <summary>
    /// 任务取消
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCGenerCancelQuest(int questID, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_cancel_quest.request msg = new SprotoType.c2s.general_cancel_quest.request();
        msg.quest_id = questID;
        NetworkManager.Instance.SendRpcMsg<general_cancel_quest>(msg, onResponse);
    }

    /// <summary>
    /// 领取任务奖励
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCGenerEarnQuestReward(int questID, RpcRspHandler onResponse)
    {
        SprotoType.c2s.general_earn_quest_reward.request msg = new SprotoType.c2s.general_earn_quest_reward.request();
        msg.quest_id = questID;
        NetworkManager.Instance.SendRpcMsg<general_earn_quest_reward>(msg, onResponse);
    }

    /// <summary>
    /// 购买增加的任务额度
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCGenerBuyQuestMaxNum(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<general_buy_quest_max_num>(null, onResponse);
    }

    /// <summary>
    /// 服务器消息推送
    /// </summary>
    private void RPCGerNotifyNewQuest(Sproto.SprotoTypeBase args)
    {
        SprotoType.s2c.general_notify_new_quest.request temArgs = args as SprotoType.s2c.general_notify_new_quest.request;
        // Each new-quest push wraps the single quest it carries and appends it through
        // AddPokeAwakeQuest.
        PokeAwakeQuestInfo quest = new PokeAwakeQuestInfo(temArgs.quest);
        InfoManager.Instance.CurPlayerInfo.AddPokeAwakeQuest(quest);
    }

    /// <summary>
    /// 服务器消息推送
    /// </summary>
    private void RPCGerNotifyUpdateQuest(Sproto.SprotoTypeBase args)
    {
        SprotoType.s2c.general_notify_update_quest.request temArgs = args as SprotoType.s2c.general_notify_update_quest.request;
        // Only a push that carries quest_list replaces the quests. The manager's list is cleared
        // and rebuilt in push order, then handed to ChangePokeAwakeQuest, and a push without the
        // list changes nothing.
        if (temArgs.HasQuest_list)
        {
            _curAllQuest.Clear();
            for (int i = 0; i < temArgs.quest_list.Count; i++)
            {
                PokeAwakeQuestInfo quest = new PokeAwakeQuestInfo(temArgs.quest_list[i]);
                _curAllQuest.Add(quest);
            }
            InfoManager.Instance.CurPlayerInfo.ChangePokeAwakeQuest(_curAllQuest);
        }
    }

    /// <summary>
    /// 开始从放pve任务
    /// </summary>
    /// <param name="pokeTag">Poke tag.</param>
    /// <param name="diffTag">Diff tag.</param>
    /// <param name="onResponse"></param>
    public void RPCTrainStartSoloGame(int pokeTag, int diffTag, bool doubleEnable, List<int> SltPokes, RpcRspHandler onResponse)
    {
        SprotoType.c2s.train_start_solo_game.request msg = new SprotoType.c2s.train_start_solo_game.request();
        msg.pokemon_tag = pokeTag;
        msg.difficulty_tag = diffTag;
        msg.double_enable = doubleEnable;
        // The selected team list is converted like the other tag lists, while double_enable is
        // sent exactly as given.
        msg.pokemon_list = Util.ConvertList(SltPokes, true);
        NetworkManager.Instance.SendRpcMsg<train_start_solo_game>(msg, onResponse);
    }

    /// <summary>
    /// 购买奖励翻倍
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCTrainbyDoubleReward(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<train_buy_train_double_reward>(null, onResponse);
    }

    /// <summary>
    /// 战队训练师奖励自动推送
    /// </summary>
    /// <param name="args">Arguments.</param>
    void OnTrainNotifyRewards(Sproto.SprotoTypeBase args)
    {
        SprotoType.s2c.train_notify_complete_reward.request temArgs = args as SprotoType.s2c.train_notify_complete_reward.request;
        // A reward push without an item list leaves CacheItemInfos as it was. With a list, the
        // cache is replaced by a new list holding one ItemInfo per reward, in push order.
        if (temArgs.HasReward_item_list)
        {
            InfoManager.Instance.CacheItemInfos = new List<ItemInfo>();
            ItemInfo temInfo;
            for (int i = 0; i < temArgs.reward_item_list.Count; i++)
            {
                temInfo = new ItemInfo(temArgs.reward_item_list[i]);
                InfoManager.Instance.CacheItemInfos.Add(temInfo);
            }
        }
    }

    /// <summary>
    /// 开始实训打底
    /// </summary>
    /// <param name="praticeTag">Pratice tag.</param>
    /// <param name="onResponse">On response.</param>
    public void RPCPracticeStartSoloGame(int praticeTag, RpcRspHandler onResponse)
    {
        SprotoType.c2s.practice_start_solo_game.request msg = new SprotoType.c2s.practice_start_solo_game.request();
        msg.practice_tag = praticeTag;
        NetworkManager.Instance.SendRpcMsg<practice_start_solo_game>(msg, onResponse);
    }

    void OnPracticeNotifyRewards(Sproto.SprotoTypeBase args)
    {
        // The practice recorded in CurDonePracticeTag is added to the completion cache before the
        // rewards are read, and 0 means no practice is pending. Resetting it to 0 afterwards means
        // a second push will not record the same practice again.
        if (Ins.CurDonePracticeTag != 0)
        {
            InfoManager.Instance.CurPlayerInfo.PracticeComplereCache.Add(Ins.CurDonePracticeTag);
        }
        Ins.CurDonePracticeTag = 0;
        SprotoType.s2c.practice_notify_complete_reward.request temArgs = args as SprotoType.s2c.practice_notify_complete_reward.request;
        // The reward items are cached the same way as in OnTrainNotifyRewards, replacing
        // CacheItemInfos only when the push carries items.
        if (temArgs.HasReward_item_list)
        {
            InfoManager.Instance.CacheItemInfos = new List<ItemInfo>();
            ItemInfo temInfo;
            for (int i = 0; i < temArgs.reward_item_list.Count; i++)
            {
                temInfo = new ItemInfo(temArgs.reward_item_list[i]);
                InfoManager.Instance.CacheItemInfos.Add(temInfo);
            }
        }
    }

    public override void Reset()
    {
        // After the base reset, both training mode flags are cleared. The panels, caches and
        // SortPokes are left as they are.
        base.Reset();
        TrainGroundModeActive = false;
        TrainModeActive = false;
    }
}
