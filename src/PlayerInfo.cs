/*
 * Holds the logged-in player's client-side state. The constructor copies one server base-info
 * message into currencies, counters and lists of wrapper objects, and pushes a few values into the
 * RankModel and MallModel singletons. Later server replies and client actions change that state in
 * place through the Set, Add, Update, Remove and Notify methods. Most of these then raise an
 * EventDispatcher event so listeners can refresh. Lists whose field is missing from the login
 * message stay null, while SevenDayTaskInfos starts empty. Pokemon, equipment, quest, achievement
 * and research-slot entries are found by tag or index with linear scans.
 */
using UnityEngine;
using SprotoType;
using System.Collections.Generic;
using System;
/// <summary>
/// Extends PlayerBaseInfo, whose _playerName and _playerID fields the constructor and SetPlayerName
/// write directly.
/// </summary>
public class PlayerInfo : PlayerBaseInfo
{

    /// <summary>
    /// Each private list below stays null when the login message lacks its field, because the
    /// constructor creates a list only inside its Has check. The read-only properties further down
    /// return these same instances.
    /// </summary>
    List<PaymentCountInfo> allPaymentCountInfo;//账号内钻石购买情况
    List<PaymentCountInfo> dayPaymentCountInfo;//每日钻石购买情况
    List<PaymentCountInfo> weekPaymentCountInfo;//每周钻石购买情况
    List<RankProportionInfo> curRankProportionInfo;//当前账号倍率奖励情况、
    List<PokemonInfo> curPokemonInfo;//当前账户内的宠物情况
    AdventureGameInfo curAdventureInfo;//当前可以进行的关卡信息
    List<DailyMissionItemInfo> curDailyMissionInfos;//每日活跃任务信息
    List<DailyActiveRewardInfo> curDailyChestRewards;//每日活跃排行
    List<ItemBuffinfo> _itemBuff;//宝箱相关信息
    List<AnnounceQuestInfo> _boardQuestInfos;//告示板的割草任务
    List<PlayerItemInfo> _playerItemInfo;//玩家当前拥有的物品
    /// <summary>
    /// Created with the field, so it is empty rather than null when the login message has no
    /// active_task_list; the constructor only appends to it.
    /// </summary>
    public List<SevenDayTaskInfo> SevenDayTaskInfos = new List<SevenDayTaskInfo>();//七日任务信息
    public int LastFreeQuestRefrashTime;//**上次免费更新告示板的时间
    public int MaxProcessQuestNum;//最大玩家持有进行中任务数
    public int BuyIncreassQuestNum;//**购买额外格子数量
    public int ResearchDirectEarnCount;//研究室立即完成的次数上限
    public bool IsGameFundOpen;//基金是否开启
    public int GameFundDeathLine;//基金购买最后时间
    List<int> _gameFundEarnedLevels;//已领取的关卡列表
    public bool GuideEnable;
    public bool GuideAllFinished;
    public int GuideIndex;
    public int GuideBattleLv;
    public int PlayerSkinTag;
    /// <summary>
    /// Starts with skin 1, the same value the constructor falls back to when the server sends a
    /// PlayerSkinTag of 0.
    /// </summary>
    public List<int> PlayerSkins = new List<int>() { 1
    };
    List<MissionRecodeInfo> _missionRecodeInfo;//解锁关卡信息
    List<BeginnerRecodeInfo> _beginnerRecodeInfo;//新手任务完成情况
    public List<int> MissionLegueBadge;//刷当前已解锁的徽章列表
    /// <summary>
    /// UnlockLegue appends tags to this list and then raises event 13038.
    /// </summary>
    public List<int> MissionLegueInfo;//已解锁的副本列表
    List<PokeAwakeQuestInfo> _pokeAwakeQuest;//当前持有的宝可梦召唤任务
    List<PockmonEquipItemInfo> _pokeEquipInfos;//针对宝可梦背包里面的装备情况
    public List<int> TrainDoublePoke;//友情培训双倍奖励宝可梦
    public int TrainDoublePokeNum;//双倍宝可梦个数
    public int TrainRemainCount;//训练室剩余次数
    public int TrainMaxRemainCount;//训练室刷新总次数
    public List<int> TrainCompleteTag;//完成的任务列表
    public int TrainLastRefrashTime;//上次训练室刷新时间
    public int TrainPoolTag;//当前持有的卡库标识
    /*训练*/
    public List<int> PracticeComplereCache;//缓存已经完成的残局技巧（用于进入残局任务时缓存，通关展示时判断）
    /// <summary>
    /// AddAchiScore adds to TaslAchievementScore, while SetHasGetAchiScore overwrites
    /// RewardAchievementScore; both raise event 13036 when asked to.
    /// </summary>
    public int TaslAchievementScore;//任务系统奖励缓存
    public int RewardAchievementScore;//任务配置中总成就点数
    /// <summary>
    /// Both lists have private setters and are assigned only in the constructor, so they stay null
    /// when the login data lacks them. AchievementUpdate, CheckHasAchiInfo, RemoveAchiInfo,
    /// UpdateResearchSolt and GetSlotInfoByIndex scan them.
    /// </summary>
    public List<AchievementInfo> TaskAchiList { get; private set; }//存储的玩家目前数据
    public List<ResearchSoltInfo> ResearchSolt { get; private set; }
    public bool EnableResearchQueue;
    public int DailyFirstWinRewardStatus;
    #region 玩家属性

    /// <summary>
    /// Reads the message in a fixed order with one dependency: _itemBuff must be filled before the
    /// week-card end time is computed at the end. Each optional list is built only when its Has
    /// flag is set, so a missing field leaves that list null rather than empty. Constructing a
    /// PlayerInfo also writes into the RankModel and MallModel singletons, so it changes shared
    /// state as a side effect.
    /// </summary>
    public PlayerInfo(s2c.system_notify_player_base_info.request.player_base_info baseInfo)
    {
        _playerName = baseInfo.name;//玩家名字
        _playerID = (int)baseInfo.player_id;//玩家ID
        Copper = (int)baseInfo.copper;
        Gold = (int)baseInfo.gold;
        LastSiginTime = (int)baseInfo.last_sign_time;
        TotalSiginCount = (int)baseInfo.continue_sign_reward;
        // Both of these counters start at 0 here instead of being read from the login message.
        SiginRewardTotalSiginCount = 0;
        AutoRewardBoxStartTime = 0;
        ResearchDirectEarnCount = (int)baseInfo.research_direct_earn_count;
        PlayerEXP = (int)baseInfo.game_exp;
        // The client copy starts equal to the server value. SetExp later moves only PlayerEXP
        // until SetClientExp copies it again, so the two derived levels can differ in between.
        PlayerClientExp = PlayerEXP;

        DailyMissionActive = (int)baseInfo.daily_mission_active;

        VipLevel = (int)baseInfo.vip;//玩家VIP等级
        VipEndTime = (int)baseInfo.vip_end_time;//玩家VIP月卡剩余的结束时间

        AccountCreateTime = (int)baseInfo.profile_create_time;//玩家账号创建时间

        RankSeasonMatchedCount = (int)baseInfo.adventure_season_metched_count;//玩家本赛季匹配次数//MatchmakingSeasonMatchedCount
        RankSeasonMatchWinCount = (int)baseInfo.adventure_season_metched_win_count;//玩家本赛季胜利次数
        RankShopRemainGetTime = (int)baseInfo.daily_remain_shop_num;//当日剩余获得天梯购物积分次数
        RankShopScore = (int)baseInfo.matchmaking_shop_score;//当日通过排位赛获取的积分
        RankWinContinuteTime = (int)baseInfo.matchmaking_continue_win;//玩家当前连胜次数
        RankLoseContinuteTime = (int)baseInfo.matchmaking_continue_lost;//玩家当前连败次数
        RankSeasonTotalScore = (int)baseInfo.matchmaking_total_score;//玩家本赛季天梯总积分
        RankQuadrupleBuyLeftTime = (int)baseInfo.daily_adventure_proportion_remain_buy_count;//每日购买倍率消耗砖石的次数
        RankLastSeasonTotalScore = (int)baseInfo.last_matchmaking_total_score; //玩家上赛季天梯总积分
        RankLastSeasonRewardStat = baseInfo.matchmaking_earn_season_reward;//玩家是否领取过上赛季奖励信息
        // Seeds RankModel with the login-time season and shop scores. UpdateRankProporationInfo
        // does not touch these two, so they keep the login values while the properties in this
        // class move on.
        Singleton<RankModel>.Instance.LastRankTotalScore = RankSeasonTotalScore;
        Singleton<RankModel>.Instance.LastRankShopScore = RankShopScore;
        MallBallRandomTag = (int)baseInfo.shop_pokemon_random_tag;//神秘商店精灵球随机状态
        MallCommonBallBuyCount = (int)baseInfo.shop_pokeball_buy_count;//商店精灵球已经购买的次数
        IsFirstCharge = baseInfo.first_payment;//是否首冲
        FirstRechargePokemonMark = (int)baseInfo.first_payment_pokemon_reward_available;//首冲英雄领取情况

        IsGameFundOpen = baseInfo.game_fund_available;
        GameFundDeathLine = (int)baseInfo.game_fund_buying_deathline;

        // Unlike SevenDayTaskInfos, this list is created only here, so GameFundEarnedLevels is
        // null when the field is missing.
        if (baseInfo.HasGame_fund_earned_list)
        {
            _gameFundEarnedLevels = new List<int>();
            for (int i = 0; i < baseInfo.game_fund_earned_list.Count; i++)
            {
                int level = (int)baseInfo.game_fund_earned_list[i];
                _gameFundEarnedLevels.Add(level);
            }
        }
        if (baseInfo.HasActive_task_list)
        {
            for (int i = 0; i < baseInfo.active_task_list.Count; i++)
            {
                SevenDayTaskInfo info = new SevenDayTaskInfo(baseInfo.active_task_list[i]);
                SevenDayTaskInfos.Add(info);
            }
        }

        if (baseInfo.HasPayment_count)
        {
            allPaymentCountInfo = new List<PaymentCountInfo>();
            for (int i = 0; i < baseInfo.payment_count.Count; i++)
            {
                PaymentCountInfo info = new PaymentCountInfo(baseInfo.payment_count[i]);
                allPaymentCountInfo.Add(info);
            }
        }
        if (baseInfo.HasDaily_payment_count)
        {
            dayPaymentCountInfo = new List<PaymentCountInfo>();
            for (int i = 0; i < baseInfo.daily_payment_count.Count; i++)
            {
                PaymentCountInfo info = new PaymentCountInfo(baseInfo.daily_payment_count[i]);
                dayPaymentCountInfo.Add(info);
            }
        }
        if (baseInfo.HasWeek_payment_count)
        {
            weekPaymentCountInfo = new List<PaymentCountInfo>();
            for (int i = 0; i < baseInfo.week_payment_count.Count; i++)
            {
                PaymentCountInfo info = new PaymentCountInfo(baseInfo.week_payment_count[i]);
                weekPaymentCountInfo.Add(info);
            }
        }
        if (baseInfo.HasDaily_adventure_proportion_list)
        {
            curRankProportionInfo = new List<RankProportionInfo>();
            for (int i = 0; i < baseInfo.daily_adventure_proportion_list.Count; i++)
            {
                // Logs the multiplier and remaining count of every entry as it is read.
                Debug.LogFormat("倍率:{0}/剩余次数:{1}", baseInfo.daily_adventure_proportion_list[i].proportion, baseInfo.daily_adventure_proportion_list[i].remain);
                RankProportionInfo info = new RankProportionInfo(baseInfo.daily_adventure_proportion_list[i]);

                curRankProportionInfo.Add(info);
            }
        }
        if (baseInfo.HasPokemon_list)
        {
            curPokemonInfo = new List<PokemonInfo>();
            for (int i = 0; i < baseInfo.pokemon_list.Count; i++)
            {//已经解锁的精灵个数加载
                PokemonInfo info = new PokemonInfo(baseInfo.pokemon_list[i]);
                curPokemonInfo.Add(info);
            }
        }

        // _playerItemInfo is the list that SetSysItem, SetPlayerItem, GetPlayerItem and
        // PokePlayerItemCost scan and change.
        if (baseInfo.HasItem_box)
        {//背包能够显示的物品列表
            _playerItemInfo = new List<PlayerItemInfo>();
            for (int i = 0; i < baseInfo.item_box.Count; i++)
            {
                PlayerItemInfo info = new PlayerItemInfo(baseInfo.item_box[i]);
                _playerItemInfo.Add(info);
            }
        }
        // Built from the whole message rather than from a sub-list. It is created unconditionally,
        // so CurAdventureInfo is set after construction.
        curAdventureInfo = new AdventureGameInfo(baseInfo);
        if (baseInfo.HasDaily_mission_list)
        {//当前的每日任务
            curDailyMissionInfos = new List<DailyMissionItemInfo>();
            for (int i = 0; i < baseInfo.daily_mission_list.Count; i++)
            {
                DailyMissionItemInfo info = new DailyMissionItemInfo(baseInfo.daily_mission_list[i]);
                curDailyMissionInfos.Add(info);
            }
        }
        if (baseInfo.HasDaily_mission_active_reward)
        {
            curDailyChestRewards = new List<DailyActiveRewardInfo>();
            for (int i = 0; i < baseInfo.daily_mission_active_reward.Count; i++)
            {
                DailyActiveRewardInfo info = new DailyActiveRewardInfo(baseInfo.daily_mission_active_reward[i]);
                curDailyChestRewards.Add(info);
            }
        }
        if (baseInfo.HasItem_buff)
        {//宝箱相关信息（检查数据是否更改 中途退宝箱是否还在）
            _itemBuff = new List<ItemBuffinfo>();
            for (int i = 0; i < baseInfo.item_buff.Count; i++)
            {
                ItemBuffinfo buff = new ItemBuffinfo(baseInfo.item_buff[i]);
                _itemBuff.Add(buff);
            }
        }
        if (baseInfo.HasPokemon_awake_quest)
        {
            _pokeAwakeQuest = new List<PokeAwakeQuestInfo>();
            for (int i = 0; i < baseInfo.pokemon_awake_quest.Count; i++)
            {
                PokeAwakeQuestInfo info = new PokeAwakeQuestInfo(baseInfo.pokemon_awake_quest[i]);
                _pokeAwakeQuest.Add(info);
            }
        }
        if (baseInfo.HasBoard_quest_list)
        {
            _boardQuestInfos = new List<AnnounceQuestInfo>();
            for (int i = 0; i < baseInfo.board_quest_list.Count; i++)
            {//告示板的刷新信息
                AnnounceQuestInfo info = new AnnounceQuestInfo(baseInfo.board_quest_list[i]);
                _boardQuestInfos.Add(info);
            }
        }
        LastFreeQuestRefrashTime = (int)baseInfo.last_free_quest_refrash_time;//**上次免费刷新的时间
        MaxProcessQuestNum = (int)baseInfo.max_process_quest_num;//**当前最大可进行任务数
        BuyIncreassQuestNum = (int)baseInfo.buy_increase_quest_num;//**已购买的额外格子数量

        if (baseInfo.HasEquipment_box)
        {
            _pokeEquipInfos = new List<PockmonEquipItemInfo>();
            for (int i = 0; i < baseInfo.equipment_box.Count; i++)
            {
                PockmonEquipItemInfo info = new PockmonEquipItemInfo(baseInfo.equipment_box[i]);
                // Stacks with a Num of 0 or less are dropped on load, matching MinusBagEquip,
                // which removes a stack when it reaches zero. For example, entries with Num 3 and
                // 0 leave one stack.
                if (info.Num > 0)
                {
                    _pokeEquipInfos.Add(info);
                }
            }
        }
        PlayerSkinTag = (int)baseInfo.player_skin_tag;
        // A server value of 0 is replaced with 1, the same skin PlayerSkins starts with.
        if (PlayerSkinTag == 0)
        {
            PlayerSkinTag = 1;
        }
        if (baseInfo.HasMission_recode)
        {
            _missionRecodeInfo = new List<MissionRecodeInfo>();
            for (int i = 0; i < baseInfo.mission_recode.Count; i++)
            {
                MissionRecodeInfo info = new MissionRecodeInfo(baseInfo.mission_recode[i]);
                _missionRecodeInfo.Add(info);
            }
        }

        if (baseInfo.HasBeginner_level_recode)
        {
            _beginnerRecodeInfo = new List<BeginnerRecodeInfo>();
            for (int i = 0; i < baseInfo.beginner_level_recode.Count; i++)
            {
                var info = new BeginnerRecodeInfo(baseInfo.beginner_level_recode[i]);
                _beginnerRecodeInfo.Add(info);
            }
        }
        // These int lists come from Util.ConvertList and are assigned whether or not the matching
        // Has flag is set.
        MissionLegueBadge = Util.ConvertList(baseInfo.mission_legue_badge);
        MissionLegueInfo = Util.ConvertList(baseInfo.mission_legue_info);

        TrainDoublePoke = Util.ConvertList(baseInfo.train_double_reward_pokemon);
        TrainDoublePokeNum = (int)baseInfo.train_double_reward_pokemon_num;
        TrainRemainCount = (int)baseInfo.train_remain_count;
        TrainMaxRemainCount = (int)baseInfo.train_max_remain_count;
        TrainCompleteTag = Util.ConvertList(baseInfo.train_complete_tag);
        TrainLastRefrashTime = (int)baseInfo.train_last_refrash_time;
        TrainPoolTag = (int)baseInfo.train_pool_tag;

        ResearchBallFrag = (int)baseInfo.pokeball_key_fragment;

        PracticeComplereCache = Util.ConvertList(baseInfo.practice_complete_cache);
        TaslAchievementScore = (int)baseInfo.task_achievement_score;
        RewardAchievementScore = (int)baseInfo.rewarded_achievement_score;
        if (baseInfo.HasTask_achievement_list)
        {
            TaskAchiList = new List<AchievementInfo>();
            for (int i = 0; i < baseInfo.task_achievement_list.Count; i++)
            {
                AchievementInfo info = new AchievementInfo(baseInfo.task_achievement_list[i]);
                TaskAchiList.Add(info);
            }
        }

        // The slots are created only here; UpdateResearchSolt later changes existing slots and
        // never adds new ones.
        if (baseInfo.HasPlayer_research_solt)
        {
            ResearchSolt = new List<ResearchSoltInfo>();
            for (int i = 0; i < baseInfo.player_research_solt.Count; i++)
            {
                ResearchSoltInfo info = new ResearchSoltInfo(baseInfo.player_research_solt[i]);
                ResearchSolt.Add(info);
            }
        }

        EnableResearchQueue = baseInfo.enable_research_queue;

        GuideEnable = baseInfo.guide_enable;
        GuideAllFinished = baseInfo.guide_all_finished;
        GuideIndex = (int)baseInfo.guide_current_index;
        GuideBattleLv = (int)baseInfo.guide_battle_level;
        DailyFirstWinRewardStatus = (int)baseInfo.daily_first_win_reward_status;
        // Copies VipEndTime into MallModel so that both hold the same month-card end time at
        // login.
        Singleton<MallModel>.Instance.VipMonthEndTime = VipEndTime;
        // The week-card end time is taken as the latest OutData among the item buffs. For example,
        // buffs ending at 100 and 250 give 250, and no buffs give 0. When the login data has no
        // item_buff field, _itemBuff is null and the loop is skipped.
        int endTime = 0;
        for (int i = 0; _itemBuff != null && i < _itemBuff.Count; i++)
        {
            if (_itemBuff[i].OutData > endTime)
                endTime = _itemBuff[i].OutData;
        }
        Singleton<MallModel>.Instance.VipWeekEndTime = endTime;
    }

    /// <summary>
    /// Changed after login only through SetCopper, SetGold and SetPokeBallFragment, and each of
    /// these floors the result at 0.
    /// </summary>
    public int Copper { get; private set; }//玩家铜币数量
    public int Gold { get; private set; }//玩家金币数量
    public int ResearchBallFrag { get; private set; }//研究精灵球碎片数量
    public int LastSiginTime { get; private set; }
    public int TotalSiginCount { get; private set; }
    public int SiginRewardTotalSiginCount { get; private set; }
    public int AutoRewardBoxStartTime { get; private set; }
    public int PlayerEXP { get; private set; }//玩家经验值
    /// <summary>
    /// Lagging copy of PlayerEXP read by GetPlayerClientLv; only the constructor and SetClientExp
    /// assign it.
    /// </summary>
    public int PlayerClientExp { get; private set; }
    public int DailyMissionActive { get; set; }//当日的活跃度
    public int VipLevel { get; private set; }//玩家Vip等级
    public int VipEndTime { get; private set; }//终止时间
    public int AccountCreateTime { get; private set; }//账号创建时间
    public int RankSeasonMatchedCount { get; private set; }//获取玩家匹配次数
    public int RankSeasonMatchWinCount { get; private set; }//当前玩家赢的次数
    public int RankShopRemainGetTime { get; private set; }//玩家当日剩余获得天梯购物积分次数
    /// <summary>
    /// Has a public setter, unlike most rank counters here, so code outside this class can
    /// overwrite it without an event.
    /// </summary>
    public int RankShopScore { get; set; }//玩家当日通过排位赛获得的购物积分
    public int RankWinContinuteTime { get; private set; }//玩家当前的连胜次数
    public int RankLoseContinuteTime { get; private set; }//玩家当前的连败次数
    public int RankSeasonTotalScore { get; private set; }//玩家本赛季天梯总积分
    public int RankQuadrupleBuyLeftTime { set; get; }//玩家每日购买倍率消耗砖石的次数
    public int RankLastSeasonTotalScore { set; get; }//玩家上赛季天梯总积分
    public bool RankLastSeasonRewardStat { set; get; }//玩家是否领取过上赛季奖励信息
    public int MallBallRandomTag { private set; get; }
    public int MallCommonBallBuyCount { get; set; }
    public bool IsFirstCharge { get; set; }
    public int FirstRechargePokemonMark { get; set; }

    /// <summary>
    /// These getters return the stored list instances, so a change a caller makes to one shows up
    /// here and raises no event.
    /// </summary>
    public List<PaymentCountInfo> AllPaymentCountInfo { get { return allPaymentCountInfo; } }
    public List<PaymentCountInfo> DayPaymentCountInfo { get { return dayPaymentCountInfo; } }
    public List<PaymentCountInfo> WeekPaymentCountInfo { get { return weekPaymentCountInfo; } }
    public List<RankProportionInfo> CurRankProportionInfo { get { return curRankProportionInfo; } }
    public List<PokemonInfo> CurPokemonInfo { get { return curPokemonInfo; } }
    /// <summary>
    /// Builds a new list on every read. It keeps only entries whose PokeLevel is above -1, the
    /// value UnlockAPoke treats as locked, and that have client config data. For example, entries
    /// at levels -1, 0 and 4, all with config, give the last two.
    /// </summary>
    public List<PokemonInfo> PlayerSelfPokemonInfo
    {
        get
        {
            List<PokemonInfo> list = new List<PokemonInfo>();
            curPokemonInfo.ForEach((info) =>
            {
                var configData = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info.PokemonTag);
                if (info.PokeLevel > -1 && configData != null)
                {
                    list.Add(info);
                }
            });
            return list;
        }
    }
    public AdventureGameInfo CurAdventureInfo { get { return curAdventureInfo; } }
    public List<DailyMissionItemInfo> CurDailyMissionInfos { get { return curDailyMissionInfos; } }
    public List<DailyActiveRewardInfo> CurDailyChestRewards { get { return curDailyChestRewards; } }
    public List<ItemBuffinfo> ItemBuff { get { return _itemBuff; } }
    public List<AnnounceQuestInfo> BoardQuestInfos { get { return _boardQuestInfos; } }
    public List<PlayerItemInfo> PlayerItemInfo { get { return _playerItemInfo; } }//当前玩家持有的物品
    public List<int> GameFundEarnedLevels { get { return _gameFundEarnedLevels; } }
    /// <summary>
    /// 返回玩家证书
    /// </summary>
    /// <returns></returns>
    public List<MissionRecodeInfo> MissionRecodeInfo
    {
        get
        {
            return _missionRecodeInfo;
        }

    }
    /// <summary>
    /// 玩家目前新手任务数据
    /// </summary>
    public List<BeginnerRecodeInfo> BeginnerRecodeInfo
    {
        get
        {
            return _beginnerRecodeInfo;
        }
    }
    public List<PokeAwakeQuestInfo> PokeAwakeQuest { get { return _pokeAwakeQuest; } }
    public List<PockmonEquipItemInfo> PokeEquipInfos { get { return _pokeEquipInfos; } }//针对宝可梦背包里面的装备情况

    /// <summary>
    /// 获取当前玩家详细的等级信息
    /// </summary>
    public int GetPlayerLv()
    {
        // Converts the server experience total into a level through PlayerLevelConfig.
        return PlayerLevelConfig.Instance.GetCurrentPlayerLevel(PlayerEXP);
    }
    /// <summary>
    /// Reads the level from the lagging PlayerClientExp, so between SetExp and SetClientExp it can
    /// be lower than GetPlayerLv.
    /// </summary>
    public int GetPlayerClientLv()
    {
        return PlayerLevelConfig.Instance.GetCurrentPlayerLevel(PlayerClientExp);
    }
    /// <summary>
    /// 更改玩家信息
    /// </summary>
    public void SetPlayerName(string name)
    {
        // Writes the inherited name field and always raises kOnUpdatePlayerInfo.
        _playerName = name;
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
    }

    /// <summary>
    /// 更改玩家的铜钱数值
    /// </summary>
    public void SetCopper(int value, bool isAdd, bool disPatch = true)
    {
        // Adds or subtracts value according to isAdd, then floors the result at 0. For example,
        // Copper 50 with SetCopper(80, false) becomes -30 and is then set to 0. The event fires
        // only when disPatch is true.
        if (isAdd)
        {
            Copper += value;
        }
        else
        {
            Copper -= value;
        }

        if (Copper < 0)
        {
            Copper = 0;
        }

        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
        }
    }
    /// <summary>
    /// 更改玩家当前的金币数值
    /// </summary>
    public void SetGold(int value, bool isAdd, bool disPatch = true)
    {
        // Follows the same rule as SetCopper. For example, Gold 20 with SetGold(5, true) becomes
        // 25, and any result below 0 is set to 0.
        if (isAdd)
        {
            Gold += value;
        }
        else
        {
            Gold -= value;
        }
        if (Gold < 0)
        {
            Gold = 0;
        }

        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
        }
    }
    /// <summary>
    /// 更改玩家持有的精灵球碎片
    /// </summary>
    public void SetPokeBallFragment(int value, bool isAdd, bool disPatch)
    {
        // Uses the same add-or-subtract and floor-at-0 rule as SetCopper, but disPatch has no
        // default here, so every caller must pass it.
        if (isAdd)
        {
            ResearchBallFrag += value;
        }
        else
        {
            ResearchBallFrag -= value;
        }
        if (ResearchBallFrag < 0)
        {
            ResearchBallFrag = 0;
        }
        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
        }
    }

    /// <summary>
    /// 设置Vip等级
    /// </summary>
    public void SetVipLevel(bool disPatch)
    {
        // Assigns 1 rather than adding to the current level, so calling this again leaves VipLevel
        // at 1.
        VipLevel = 1;//增加玩家的Vip等级
        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
        }
    }
    public void SetExp(int value, bool disPatch = true)
    {
        // Only PlayerEXP moves here, by value as given; PlayerClientExp stays behind until
        // SetClientExp is called.
        PlayerEXP += value;
        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
        }
        // The red-point check for GameConst.SysTag.kPratics runs on every call, whether or not
        // disPatch is set.
        USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kPratics);
    }

    public void SetClientExp()
    {
        // Brings the client copy up to the server value, after which GetPlayerClientLv and
        // GetPlayerLv agree.
        PlayerClientExp = PlayerEXP;
    }

    /// <summary>
    /// 玩家改变系统物品（全部增加值）
    /// </summary>
    public void SetSysItem(List<SystemItemInfo> infos, bool disPatch = true)
    {
        // Merges by ItemTag: a matching entry gets Num added, otherwise a new entry with that
        // count is appended. For example, owning tag 5 x2 and receiving tag 5 x3 and tag 9 x1
        // leaves 5 x5 and a new 9 x1. Num is added as given, with no clamp.
        for (int i = 0; i < infos.Count; i++)
        {
            bool isHaveItem = false;
            for (int j = 0; j < _playerItemInfo.Count; j++)
            {
                if (infos[i].ItemTag == _playerItemInfo[j].ItemTag)
                {
                    isHaveItem = true;
                    _playerItemInfo[j].ItemNum += infos[i].Num;
                    break;
                }
            }
            if (!isHaveItem)
            {//检查刷新信息
                _playerItemInfo.Add(new PlayerItemInfo(infos[i].ItemTag, infos[i].Num));
            }
        }
        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
        }

    }
    /// <summary>
    /// 玩家改变系统物品，（在原物品基础上增加个数）
    /// </summary>
    public void SetSysItem(List<ItemInfo> infos, bool disPatch = true)
    {
        // Does the same merge by ItemTag as the SystemItemInfo overload, but reads ItemCount
        // instead of Num.
        for (int i = 0; i < infos.Count; i++)
        {
            // Tags from 1001 to 1999 are skipped and never stored in _playerItemInfo; 1000 and
            // 2000 themselves pass because both bounds are exclusive.
            if (infos[i].ItemTag > 1000 && infos[i].ItemTag < 2000)
                continue;
            bool isHaveItem = false;
            for (int j = 0; j < _playerItemInfo.Count; j++)
            {
                if (infos[i].ItemTag == _playerItemInfo[j].ItemTag)
                {
                    isHaveItem = true;
                    _playerItemInfo[j].ItemNum += infos[i].ItemCount;
                    break;
                }
            }
            if (!isHaveItem)
            {//检查刷新信息
                _playerItemInfo.Add(new PlayerItemInfo(infos[i].ItemTag, infos[i].ItemCount));
            }
        }

        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
        }


    }


    public void SetPlayerItem(int itemTag, int ItemChangeNum, bool isAdd = true, bool disPatch = true)
    {//改变玩家的物品数量 ItemChangeNum变化的数量
        // Works on the first entry with the tag. Adding has no upper limit, while subtracting
        // floors that entry at 0; for example, 3 minus 5 gives 0.
        PlayerItemInfo info = null;
        for (int i = 0; i < _playerItemInfo.Count; i++)
        {
            if (_playerItemInfo[i].ItemTag == itemTag)
            {
                info = _playerItemInfo[i];
                break;
            }
        }
        if (info != null)
        {
            if (isAdd)
            {
                info.ItemNum += ItemChangeNum;
            }
            else
            {
                info.ItemNum -= ItemChangeNum;
                if (info.ItemNum < 0)
                {
                    info.ItemNum = 0;
                }
            }
        }
        else
        {
            info = new PlayerItemInfo(itemTag, ItemChangeNum);
            _playerItemInfo.Add(info);
        }

        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
        }
    }


    public void UnlockAPoke(int pokeTag)
    {//解锁宝可梦（刷新对应的宝可梦信息-》技能信息）
        // Picks only an entry with this tag that is still locked (PokeLevel -1) and sets its level
        // to 4. The skill loop below reads that entry, so callers pass a tag whose pokemon is
        // still locked.
        PokemonInfo pokeInfo = null;
        for (int j = 0; j < curPokemonInfo.Count; j++)
        {
            if (curPokemonInfo[j].PokemonTag == pokeTag && curPokemonInfo[j].PokeLevel == -1)
            {//刷新相关数据
                pokeInfo = curPokemonInfo[j];
                curPokemonInfo[j].PokeLevel = 4;
                break;
            }
        }
        PokeLevRewardInfo rewardInfo;
        // For each skill: when there is no level reward for it, it starts at level 1 with a max of
        // 10. A skill whose first base value has Rarity 5 is set to level 1 regardless. A skill
        // with a reward entry and another rarity keeps its loaded values.
        for (int i = 0; i < pokeInfo.PokemonSkillInfos.Count; i++)
        {
            rewardInfo = PockmonLevelRewardConfig.Ins.GetLvInfoBySkillTag(pokeTag, pokeInfo.PokemonSkillInfos[i].SkillTag);
            if (rewardInfo == null)
            {
                pokeInfo.PokemonSkillInfos[i].SkillLevel = 1;
                pokeInfo.PokemonSkillInfos[i].SkillMaxLv = 10;
            }
            PokemonConfigData.SkillBaseParValue parVal = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(pokeTag).GetSkillParValByTag(pokeInfo.PokemonSkillInfos[i].SkillTag);
            if (parVal.SkillBaseValueList[0].Rarity == 5)
            {
                pokeInfo.PokemonSkillInfos[i].SkillLevel = 1;
            }
        }
        // Raises kOnUpdatePlayerInfoSuccess unconditionally; this method has no disPatch flag.
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }
    public void UpgrateASkill(int pokeTag, int skillTag, bool disPatch)
    {
        PokemonInfo pokeInfo = null;
        // The outer loop does not break, so with duplicate tags pokeInfo ends as the last match. A
        // skill rises by one only when its level is above 0, and is then capped at SkillMaxLv; for
        // example, level 10 with max 10 stays 10.
        for (int i = 0; i < curPokemonInfo.Count; i++)
        {
            if (curPokemonInfo[i].PokemonTag == pokeTag)
            {
                pokeInfo = curPokemonInfo[i];
                PokemonSkillInfo skillInfo = null;
                for (int j = 0; j < pokeInfo.PokemonSkillInfos.Count; j++)
                {//找到对应的技能列表并进行修改
                    if (pokeInfo.PokemonSkillInfos[j].SkillTag == skillTag)
                    {
                        skillInfo = pokeInfo.PokemonSkillInfos[j];
                        if (skillInfo.SkillLevel > 0)
                        {
                            skillInfo.SkillLevel++;
                        }
                        //达到当前技能的上限时
                        if (skillInfo.SkillLevel > skillInfo.SkillMaxLv)
                        {
                            skillInfo.SkillLevel = skillInfo.SkillMaxLv;
                        }
                        break;
                    }
                }
            }
        }
        if (pokeInfo != null)
        {
            // The pokemon level is rebuilt as the sum of its skill levels, skipping negative
            // levels and Rarity 5 skills. For example, skills at 3, 2 and -1 plus a Rarity 5 skill
            // at 1 give 5.
            int level = 0;
            pokeInfo.PokeLevel = 0;
            for (int i = 0; i < pokeInfo.PokemonSkillInfos.Count; i++)
            {
                if (pokeInfo.PokemonSkillInfos[i].SkillLevel < 0)
                {
                    continue;
                }
                PokemonConfigData.SkillBaseParValue parVal = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(pokeTag).GetSkillParValByTag(pokeInfo.PokemonSkillInfos[i].SkillTag);
                if (parVal.SkillBaseValueList[0].Rarity == 5)
                {
                    continue;
                }
                level += pokeInfo.PokemonSkillInfos[i].SkillLevel;
            }
            pokeInfo.PokeLevel = level;
        }
        // Reset before the lookup so that the flag reports only an unlock found by this call.
        PockmonManager.Ins.HasAUnlockCard = false;
        // The new level indexes the level-reward table. A reward with a positive skillTag raises
        // that skill by one if it is Rarity 5. Otherwise, if the skill is still at 0 or below, it
        // is recorded as the pending unlock in PockmonManager.
        PokeLevRewardInfo lvInfo = PockmonLevelRewardConfig.Ins.GetLvInfoByLv(pokeTag, pokeInfo.PokeLevel);
        if (lvInfo != null)
        {
            int unlockSkillTag = lvInfo.skillTag;
            if (unlockSkillTag > 0)
            {
                for (int i = 0; i < pokeInfo.PokemonSkillInfos.Count; i++)
                {
                    var parVal2 = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(pokeTag).GetSkillParValByTag(pokeInfo.PokemonSkillInfos[i].SkillTag);
                    if (pokeInfo.PokemonSkillInfos[i].SkillTag == unlockSkillTag)
                    {
                        if (parVal2.SkillBaseValueList[0].Rarity == 5)
                        {
                            pokeInfo.PokemonSkillInfos[i].SkillLevel++;
                        }
                        else if (pokeInfo.PokemonSkillInfos[i].SkillLevel <= 0)
                        {
                            PockmonManager.Ins.PR.CurUnlockSkillInfo = pokeInfo.PokemonSkillInfos[i];
                            PockmonManager.Ins.HasAUnlockCard = true;
                        }
                    }
                }
            }
        }

        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
        }
        // Fires whenever this call found an unlock, even when disPatch is false.
        if (PockmonManager.Ins.HasAUnlockCard)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kPokeUnlockASkillRspSuccess);
        }
    }
    public void BreakeASkill(int pokeTag, int skillTag, bool disPatch)
    {
        PokemonInfo pokeInfo = null;
        for (int i = 0; i < curPokemonInfo.Count; i++)
        {
            if (curPokemonInfo[i].PokemonTag == pokeTag)
            {
                pokeInfo = curPokemonInfo[i];
                PokemonSkillInfo skillInfo = null;
                for (int j = 0; j < pokeInfo.PokemonSkillInfos.Count; j++)
                {//突破技能上限
                    if (pokeInfo.PokemonSkillInfos[j].SkillTag == skillTag)
                    {
                        skillInfo = pokeInfo.PokemonSkillInfos[j];
                        // Raises only the cap, by 10 each call (for example 10 to 20). SkillLevel
                        // is left as is, so UpgrateASkill can then climb past the old cap.
                        skillInfo.SkillMaxLv += 10;
                        break;
                    }
                }
            }
        }
        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
        }
    }


    public void AddPokeStrenth(int pokeTag)
    {
        for (int i = 0; i < curPokemonInfo.Count; i++)
        {
            if (curPokemonInfo[i].PokemonTag == pokeTag)
            {
                // Strength rises by one per call and stops at 30; only the first entry with the
                // tag changes.
                curPokemonInfo[i].PokemonStrenth++;
                if (curPokemonInfo[i].PokemonStrenth > 30)
                {
                    curPokemonInfo[i].PokemonStrenth = 30;
                }
                break;
            }
        }
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }


    public void PokeAwake(int pokeTag)
    {
        for (int i = 0; i < curPokemonInfo.Count; i++)
        {
            if (curPokemonInfo[i].PokemonTag == pokeTag)
            {
                // Awake rises by one per call and is capped at 6, on the first matching entry
                // only.
                curPokemonInfo[i].PokeAwake++;
                if (curPokemonInfo[i].PokeAwake > 6)
                {
                    curPokemonInfo[i].PokeAwake = 6;
                }
                break;
            }
        }
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }

    public void CompletedPokeQuest(int pokeTag)
    {
        for (int i = 0; i < curPokemonInfo.Count; i++)
        {
            if (curPokemonInfo[i].PokemonTag == pokeTag)
            {
                // The awake score rises by one with no cap, on the first matching entry only.
                curPokemonInfo[i].PokemonAwakeScore++;
                break;
            }
        }
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }

    public void PokeUpgrateRank(int pokeTag)
    {
        for (int i = 0; i < curPokemonInfo.Count; i++)
        {
            if (curPokemonInfo[i].PokemonTag == pokeTag)
            {
                // There is no break here, so every entry with the tag gains one rank, unlike the
                // methods above that stop at the first match.
                curPokemonInfo[i].PokemonRank += 1;
            }
        }
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }


    public void PokePlayerItemCost(int itemTag, int costNum)
    {
        var item = GetPlayerItem(itemTag);
        if (item == null)
        {
            return;
        }
        // Subtracts costNum from the found entry's ItemNum as given and then raises
        // kOnUpdatePlayerInfoSuccess.
        item.ItemNum -= costNum;
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }

    /// <summary>
    /// Never returns null: a missing tag yields a new entry with count 0 that is not added to
    /// _playerItemInfo, so changes made to it are not kept.
    /// </summary>
    public PlayerItemInfo GetPlayerItem(int itemTag)
    {
        for (int i = 0; i < _playerItemInfo.Count; i++)
        {
            if (_playerItemInfo[i].ItemTag == itemTag)
            {
                return _playerItemInfo[i];
            }
        }
        return new PlayerItemInfo(itemTag, 0);
    }

    public void AddPokeAwakeQuest(PokeAwakeQuestInfo info)
    {
        // Appends without checking QuestID; ChangePokeAwakeQuest is the variant that replaces a
        // stored quest.
        _pokeAwakeQuest.Add(info);
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }

    public void ChangePokeAwakeQuest(List<PokeAwakeQuestInfo> infos)
    {
        // Each quest goes through the single-quest overload with its event suppressed, and one
        // kOnUpdatePlayerInfoSuccess is raised at the end.
        for (int i = 0; i < infos.Count; i++)
        {
            ChangePokeAwakeQuest(infos[i], false);
        }
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }
    public void ChangePokeAwakeQuest(PokeAwakeQuestInfo info, bool TriggerEvent = true)
    {
        // A stored quest with the same QuestID is removed before the new one is appended, so an
        // updated quest moves to the end of the list.
        for (int i = 0; i < _pokeAwakeQuest.Count; i++)
        {
            if (info.QuestID == _pokeAwakeQuest[i].QuestID)
            {
                _pokeAwakeQuest.Remove(_pokeAwakeQuest[i]);
            }
        }
        _pokeAwakeQuest.Add(info);
        if (TriggerEvent)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
        }
    }

    public void RemoveQuestByID(int QuestID)
    {
        // Removes quests whose QuestID matches. Any exception, such as one from a null list, is
        // caught and ignored, and no event is raised.
        try
        {
            for (int i = 0; i < _pokeAwakeQuest.Count; i++)
            {
                if (QuestID == _pokeAwakeQuest[i].QuestID)
                {
                    _pokeAwakeQuest.Remove(_pokeAwakeQuest[i]);
                }
            }
        }
        catch (Exception)
        {
        }

    }

    /// <summary>
    /// 直接强化装备
    /// </summary>
    public void UpdatePokeEquipedEquipment(int pokeTag, int index, PockmonEquipItemInfo cost1, PockmonEquipItemInfo cost2)
    {
        // Raises the level of the pokemon's slot with the given Index by one, then takes one of
        // each cost item from the bag stack with the same tag and level.
        for (int i = 0; i < curPokemonInfo.Count; i++)
        {
            if (curPokemonInfo[i].PokemonTag == pokeTag)
            {
                for (int k = 0; k < curPokemonInfo[i].PokemonEquipInfos.Count; k++)
                {
                    PockmonEquipItemInfo info = curPokemonInfo[i].PokemonEquipInfos[k];
                    //如果找到相对应的装备
                    if (info.Index == index)
                    {
                        info.Level += 1;
                        break;
                    }
                }
                break;
            }
        }

        MinusBagEquip(cost1.EquipTag, cost1.Level);
        MinusBagEquip(cost2.EquipTag, cost2.Level);

        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }

    /// <summary>
    /// 改变背包里面为强化装备的强化等级
    /// </summary>
    public void UpdatePokeBagEquipment(int equipTag, int equipLv, PockmonEquipItemInfo cost1, PockmonEquipItemInfo cost2)
    {
        // The bag holds stacks keyed by tag and level. Enhancing removes one from the equipLv
        // stack, spends the two cost items and adds one to the equipLv + 1 stack; for example, tag
        // 7 at level 2 moves one item to the level-3 stack. The target is removed first, so a cost
        // item with the same tag and level comes from the same stack.
        MinusBagEquip(equipTag, equipLv);
        MinusBagEquip(cost1.EquipTag, cost1.Level);
        MinusBagEquip(cost2.EquipTag, cost2.Level);

        AddBagEquip(equipTag, equipLv + 1, 1);

        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }

    /// <summary>
    /// 新增装备
    /// </summary>
    public void AddNewEquip(PockmonEquipItemInfo info)
    {
        // Appended as its own stack without merging, unlike AddBagEquip, which adds to a stack
        // with the same tag and level.
        _pokeEquipInfos.Add(info);
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }
    /// <summary>
    /// 卸载装备
    /// </summary>
    public void RemovePokeEquipment(int pokeTag, int index)
    {
        for (int i = 0; i < curPokemonInfo.Count; i++)
        {
            if (curPokemonInfo[i].PokemonTag == pokeTag)
            {
                // The unequipped item goes back to the bag, joining a stack with the same tag and
                // level or starting one with Num 1. The slot is then cleared to tag 0 and level 0.
                // The inner loop does not break, so every slot with this Index is handled.
                for (int k = 0; k < curPokemonInfo[i].PokemonEquipInfos.Count; k++)
                {
                    PockmonEquipItemInfo info = curPokemonInfo[i].PokemonEquipInfos[k];
                    //如果找到相对应的装备
                    if (info.Index == index)
                    {
                        bool ishave = false;
                        for (int n = 0; n < _pokeEquipInfos.Count; n++)
                        {
                            if (_pokeEquipInfos[n].EquipTag == info.EquipTag && _pokeEquipInfos[n].Level == info.Level)
                            {
                                ishave = true;
                                //将可以用的装备放入背包里面
                                _pokeEquipInfos[n].Num += 1;
                                break;
                            }
                        }
                        if (!ishave)
                        {
                            PockmonEquipItemInfo newInfo = new PockmonEquipItemInfo(info.EquipTag, info.Level, 1);
                            _pokeEquipInfos.Add(newInfo);
                        }
                        //将对应的装备进行卸载
                        info.EquipTag = 0;
                        info.Level = 0;
                    }
                }
                break;
            }
        }
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }
    /// <summary>
    /// 进行装备穿戴
    /// </summary>
    public void EquipPokeEquipment(int equipTag, int lv, int index, int pokeTag)
    {
        // One item is taken from the bag stack first, then the slot with the matching Index
        // receives the tag and level.
        MinusBagEquip(equipTag, lv);
        for (int i = 0; i < curPokemonInfo.Count; i++)
        {
            if (curPokemonInfo[i].PokemonTag == pokeTag)
            {
                for (int k = 0; k < curPokemonInfo[i].PokemonEquipInfos.Count; k++)
                {
                    PockmonEquipItemInfo info = curPokemonInfo[i].PokemonEquipInfos[k];
                    //如果找到相对应的装备
                    if (info.Index == index)
                    {
                        info.EquipTag = equipTag;
                        info.Level = lv;
                    }
                }
                break;
            }
        }
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfoSuccess);
    }

    /// <summary>
    /// 对背包数据修改 -
    /// </summary>
    public void MinusBagEquip(int equipTag, int lv)
    {
        for (int n = 0; n < _pokeEquipInfos.Count; n++)
        {
            // Only the first stack that matches tag and level (with Num above 0) loses one, and it
            // is removed when it reaches zero.
            if (_pokeEquipInfos[n].EquipTag == equipTag && _pokeEquipInfos[n].Level == lv && _pokeEquipInfos[n].Num > 0)
            {
                _pokeEquipInfos[n].Num--;
                if (_pokeEquipInfos[n].Num <= 0)
                {
                    // RemoveAt shifts later stacks down, which has no effect on the search because
                    // the loop breaks at once.
                    _pokeEquipInfos.RemoveAt(n);
                }
                break;
            }
        }
    }

    public void AddBagEquip(int equipTag, int lv, int addCount)
    {
        // Adds addCount to the first stack with the same tag and level, or appends a new stack of
        // that size. For example, adding 2 of tag 7 at level 3 to an existing 7/3 stack of 1 makes
        // 3.
        bool ishave = false;
        for (int n = 0; n < _pokeEquipInfos.Count; n++)
        {
            if (_pokeEquipInfos[n].EquipTag == equipTag && _pokeEquipInfos[n].Level == lv)
            {
                _pokeEquipInfos[n].Num += addCount;
                ishave = true;
                break;
            }
        }
        if (!ishave)
        {
            PockmonEquipItemInfo newInfo = new PockmonEquipItemInfo(equipTag, lv, addCount);
            _pokeEquipInfos.Add(newInfo);
        }
    }

    public void NotifyComoleteRank(int levelTag, int rank)
    {
        // Records the rank on every matching level entry, and then appends the level this one
        // unlocks when no record for it exists yet.
        for (int i = 0; i < _missionRecodeInfo.Count; i++)
        {//完成当前副本
            if (_missionRecodeInfo[i].LevelTag == levelTag)
            {
                _missionRecodeInfo[i].CompleteRank = rank;
            }
        }
        //解锁下一个副本
        var info = SigMMissionConfig.Ins.GetSigMissionInfobyTag(levelTag);
        if (info != null && info.UnlockMission > 0)
        {
            if (!_missionRecodeInfo.Exists(r => r.LevelTag == info.UnlockMission))
            {
                _missionRecodeInfo.Add(new MissionRecodeInfo(info.UnlockMission, 0, false, false));
            }
            //添加解锁的徽章缓存
            int preBadge = SigMLegueConfig.Ins.GetMissionBelongBadge(levelTag);
            int nextBadge = SigMLegueConfig.Ins.GetMissionBelongBadge(info.UnlockMission);
            if (nextBadge != 0 && nextBadge != preBadge)
            {
                SingModeManager.Ins.CacheUnlockBadge = nextBadge;
            }
        }
        // 13038 is the same raw event id that NotifyNewCompleteRank and UnlockLegue raise.
        EventDispatcher.Instance.DispatchEvent(13038);
    }

    public void NotifyNewCompleteRank(int levelTag, int rank)
    {
        bool flag = false;
        // Only the first beginner record with the tag gets the rank; no record is created for
        // levelTag itself if it is missing.
        for (int i = 0; i < _beginnerRecodeInfo.Count; i++)
        {
            if (_beginnerRecodeInfo[i].BeginnerTag == levelTag)
            {
                _beginnerRecodeInfo[i].CompleteRank = rank;
                flag = true;
                break;
            }
        }
        var info = SigNewPlaConfig.Ins.GetSigNewPlayerInfoByTag(levelTag);
        if (info != null)
        {
            if (info.UnlockBeginerTag > 0)
            {
                // The unlock tags are appended only when no record for them exists yet. Unlike
                // NotifyComoleteRank, this caches the badge even when it is the same as the
                // current one or 0.
                if (!_beginnerRecodeInfo.Exists(r => r.BeginnerTag == info.UnlockBeginerTag))
                {
                    // New records start with rank 0, as do the mission records added below.
                    _beginnerRecodeInfo.Add(new BeginnerRecodeInfo(info.UnlockBeginerTag, 0));
                }
            }
            if (info.UnlockMissionTag > 0)
            {
                if (!_missionRecodeInfo.Exists(r => r.LevelTag == info.UnlockMissionTag))
                {
                    _missionRecodeInfo.Add(new MissionRecodeInfo(info.UnlockMissionTag, 0, false, false));
                }
                //添加徽章解锁缓存
                SingModeManager.Ins.CacheUnlockBadge = SigMLegueConfig.Ins.GetMissionBelongBadge(info.UnlockMissionTag);
            }
        }
        EventDispatcher.Instance.DispatchEvent(13038);
    }
    /// <summary>
    /// 解锁新的徽章
    /// </summary>
    public void UnlockLegue(int tag)
    {
        // Appends the tag as given and raises event 13038, the same id as the completion notices.
        MissionLegueInfo.Add(tag);
        EventDispatcher.Instance.DispatchEvent(13038);
    }

    public void AddAchiScore(int score, bool disPatch)
    {
        // Adds to the running score, while SetHasGetAchiScore below replaces its value outright.
        TaslAchievementScore += score;
        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(13036);
        }
    }

    public void SetHasGetAchiScore(int score, bool disPatch)
    {
        RewardAchievementScore = score;
        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(13036);
        }
    }
    public void AchievementUpdate(List<AchievementInfo> infos)
    {
        // Merges by AchiTag: an existing entry takes the incoming CurProcess, Complete and
        // CurDift, while an unknown tag stores the incoming object itself in TaskAchiList.
        for (int i = 0; i < infos.Count; i++)
        {
            AchievementInfo info = null;
            bool checkHas = CheckHasAchiInfo(infos[i].AchiTag, out info);
            if (checkHas)
            {//存在的信息
                info.CurProcess = infos[i].CurProcess;
                info.Complete = infos[i].Complete;
                info.CurDift = infos[i].CurDift;
            }
            else
            {
                TaskAchiList.Add(infos[i]);
            }
        }
        EventDispatcher.Instance.DispatchEvent(13036);
    }
    /// <summary>
    /// out always gets a value: the stored entry when found, otherwise a new AchievementInfo that
    /// is not added to the list.
    /// </summary>
    public bool CheckHasAchiInfo(int tag, out AchievementInfo achiInfo)
    {
        for (int i = 0; i < TaskAchiList.Count; i++)
        {
            if (TaskAchiList[i].AchiTag == tag)
            {
                achiInfo = TaskAchiList[i];
                return true;
            }
        }
        achiInfo = new AchievementInfo();
        return false;
    }

    public void RemoveAchiInfo(int achiTag)
    {
        // Removes entries with the tag and raises event 13036 on every call, even when nothing
        // matched.
        for (int i = 0; i < TaskAchiList.Count; i++)
        {
            if (TaskAchiList[i].AchiTag == achiTag)
            {
                TaskAchiList.Remove(TaskAchiList[i]);
            }
        }
        EventDispatcher.Instance.DispatchEvent(13036);
    }

    public void UseResearchQueue(bool use)
    {
        // Sets the flag from the argument and raises kOnUpdatePlayerInfo.
        EnableResearchQueue = use;
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
    }

    public void UpdateResearchSolt(List<ResearchSoltInfo> infos)
    {
        ResearchSoltInfo curInfo = null;
        // Only slots that already exist are updated, matched by SoltIndex; an unknown index is
        // skipped. Three fields are copied from each incoming slot: ball tag, ball rank and finish
        // time.
        for (int i = 0; i < infos.Count; i++)
        {
            curInfo = GetSlotInfoByIndex(infos[i].SoltIndex);
            if (curInfo == null)
            {
                continue;
            }
            curInfo.PokeBallTag = infos[i].PokeBallTag;
            curInfo.PokeBallRank = infos[i].PokeBallRank;
            curInfo.ResearchFinishTime = infos[i].ResearchFinishTime;
        }
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
    }

    public ResearchSoltInfo GetSlotInfoByIndex(int slotIndex)
    {
        // Returns the first slot with the index, or null when none matches.
        for (int i = 0; i < ResearchSolt.Count; i++)
        {
            if (ResearchSolt[i].SoltIndex == slotIndex)
            {
                return ResearchSolt[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 刷新当前玩家倍率信息
    /// </summary>
    /// <param name="baseInfo"></param>
    public void UpdateRankProporationInfo(s2c.adventure_notify_match_reward.request.update_status_info baseInfo)
    {
        // Overwrites the rank counters with the match result; unlike the constructor, it leaves
        // RankModel's LastRankTotalScore and LastRankShopScore unchanged.
        RankSeasonMatchedCount = (int)baseInfo.adventure_season_metched_count;//匹配次数
        RankSeasonMatchWinCount = (int)baseInfo.adventure_season_metched_win_count;//匹配胜利次数
        RankShopRemainGetTime = (int)baseInfo.remain_shop_num;//剩余的购物积分获得次数
        RankShopScore = (int)baseInfo.total_shop_score;//通过天梯赛获取的购物积分数量
        RankWinContinuteTime = (int)baseInfo.continue_win_num;//当前的连胜次数
        RankLoseContinuteTime = (int)baseInfo.continue_lost_num;//当前的连败次数
        RankSeasonTotalScore = (int)baseInfo.matchmaking_total_score;//当前玩家本赛季天梯赛总积分
        DailyFirstWinRewardStatus = (int)baseInfo.daily_first_win_reward_status;//当日首胜奖励状态
        Singleton<RankModel>.Instance.RankIncreaseExp = (int)baseInfo.reward_exp;//当前天梯赛所能获取的总经验值
        // The server string is parsed with the invariant culture. Malformed text throws before the
        // multiplier list is refreshed.
        Singleton<RankModel>.Instance.RankExtraProportion = float.Parse(baseInfo.target_propertion, System.Globalization.CultureInfo.InvariantCulture);//限时倍率
        // The multiplier list is replaced only when the message carries one; otherwise the earlier
        // list stays.
        if (baseInfo.HasProportion_list)
        {
            curRankProportionInfo = new List<RankProportionInfo>();
            for (int i = 0; i < baseInfo.proportion_list.Count; i++)
            {
                RankProportionInfo info = new RankProportionInfo(baseInfo.proportion_list[i]);
                curRankProportionInfo.Add(info);
            }
        }
    }

    public void SetRankProportionRemain(int proporation, int remainTime, bool add = true)
    {
        // Adds remainTime to each entry whose Proportion matches, and only when add is true. For
        // example, proportion 2 with remain 1 and remainTime 3 becomes 4.
        for (int i = 0; i < curRankProportionInfo.Count; i++)
        {
            if (curRankProportionInfo[i].Proportion == proporation && add)
            {
                curRankProportionInfo[i].RemainTime += remainTime;
            }
        }
    }

    public void MinusTrainReminCount(bool disPatch)
    {
        // Lowers the remaining count by one and floors it at 0. The event raised here is
        // kUpdatePalyerInfo, not the kOnUpdatePlayerInfo that the currency setters raise.
        TrainRemainCount--;
        if (TrainRemainCount < 0)
        {
            TrainRemainCount = 0;
        }
        if (disPatch)
        {
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kUpdatePalyerInfo);
        }
    }
    #endregion
}
