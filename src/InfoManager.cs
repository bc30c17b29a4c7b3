/*
 * Holds the current player's state on the client and the requests that change it. It is a lazily
 * created singleton that registers handlers for three server pushes. The base info push replaces
 * the whole PlayerInfo and forwards its pokemon and items to PokeRTModel and ExploreModel. The
 * payment push rebuilds and sorts the purchasable list, and the achievement push feeds updates
 * into the current PlayerInfo. Most members read CurPlayerInfo, so they need the base info push to
 * have arrived first. The file also computes a pokemon's power score from config tables, finds
 * item counts needed for progress sliders, and defines the mission and beginner record types built
 * from the same push.
 */
using UnityEngine;
using System.Collections.Generic;
using static SprotoType.s2c;
using System;
using System.Linq;
using Facebook.Unity;

public class InfoManager : Manager
{
    private static InfoManager _instance;
    /// <summary>
    /// Assigned only by RPCSystemNotifyPlayerBaseInfo, which replaces the whole object on every
    /// push; null until then.
    /// </summary>
    PlayerInfo _playerInfo;
    public List<ItemInfo> CacheItemInfos;
    /// <summary>
    /// No access modifier makes this constructor private, so Instance is the only way to create the
    /// manager.
    /// </summary>
    InfoManager()
    {
    }
    public static InfoManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new InfoManager();
            }
            return _instance;
        }
    }


    /// <summary>
    /// Each handler casts its argument to the matching s2c request type.
    /// </summary>
    protected override void InitEvent()
    {
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.system_notify_player_base_info>(RPCSystemNotifyPlayerBaseInfo);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.task_notify_achievement_update>(RPCTaskAchiUpdate);
        NetworkManager.Instance.AddRpcHandler<Protocol.s2c.system_notify_player_avilable_payment>(RPCSystemNotifyPlayerAvilablePayment);
    }

    public override void Reset()
    {
    }
    /// <summary>
    /// Both ID properties read CurPlayerInfo, so they throw a NullReferenceException before the
    /// base info push has arrived.
    /// </summary>
    public int PlayerID { get { return OriginPlayerID; } }
    public int OriginPlayerID { get { return CurPlayerInfo.PlayerID; } }
    public GameConst.GameMode BeginGameMode { get; private set; }
    public PlayerInfoPanel CurPlayerInfoPanel { get; set; }
    public SysUnlockPanel CurSysUnlockPanel { get; set; }
    public MainSceneController CurMainScCtr { get; set; }

    public PlayerInfo CurPlayerInfo
    {
        get { return _playerInfo; }
    }
    /// <summary>
    /// Null until the first payment push. After that it is never null, because an absent payment
    /// field produces an empty list.
    /// </summary>
    public List<PaymentInfo> PlayerAvilablePaymentList { get; private set; }
    /// <summary>
    /// Stat updates that arrive before the base info push are dropped, not queued.
    /// </summary>
    public void UpdatePlayerStat(string stat, int statStartTime)
    {
            if (_playerInfo == null)
            {
                return;
            }
            _playerInfo.UpdateStat(stat, statStartTime);
    }
    public void SetBeginGameMode(GameConst.GameMode gameMode)
    {
        BeginGameMode = gameMode;
    }
    /// <summary>
    /// Linear search that returns the first entry with a matching payment_id, or null when the list
    /// is missing or has no match.
    /// </summary>
    public PaymentInfo GetPaymentInfoData(int paymentId)
    {
        PaymentInfo info = null;
        if (PlayerAvilablePaymentList != null)
        {
            for (int i = 0; i < PlayerAvilablePaymentList.Count; i++)
            {
                if (PlayerAvilablePaymentList[i].payment_id == paymentId)
                {
                    info = PlayerAvilablePaymentList[i];
                    break;
                }
            }
        }
        return info;
    }


    /// <summary>
    /// These requests carry no body (null); the server reply is passed to onResponse.
    /// </summary>
    public void RPCSystemEarnSignReward(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.system_earn_sign_reward>(null, onResponse);
    }

    public void RPCSystemEarnTotalSignReward(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.system_earn_total_sign_reward>(null, onResponse);
    }

    public void RPCSystemEarnAutoChest(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.system_earn_auto_reward_box>(null, onResponse);
    }

    public void RPCPaymentStart(string paymentChannel, string paymentPlatform,int paymentId, RpcRspHandler onResponse)
    {
        SprotoType.c2s.payment_request_start.request request = new SprotoType.c2s.payment_request_start.request();
        request.payment_channel = paymentChannel;
        request.payment_platform = paymentPlatform;
        request.payment_id = paymentId;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.payment_request_start>(request, onResponse);
    }

    public void RPCFetchPaymentStatus(string payment_no,RpcRspHandler onResponse)
    {
        SprotoType.c2s.fetch_payment_request_status.request request = new SprotoType.c2s.fetch_payment_request_status.request();
        request.payment_no = payment_no;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.fetch_payment_request_status>(request, onResponse);
    }


    public void RPCClientCompleteOrder(string payment_no, string infomation, RpcRspHandler onResponse)
    {
        SprotoType.c2s.client_complete_order.request request = new SprotoType.c2s.client_complete_order.request();
        request.payment_no = payment_no;
        request.information = infomation;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.client_complete_order>(request, onResponse);
    }



    /// <summary>
    /// Converts the edited team presets through SelectTeamEditModel and sends them in a
    /// matchmaking_normal_begin_match request.
    /// </summary>
    public void RPCSystemPokemonPresetation(List<SelectTeamEditInfo> selectTeamList, RpcRspHandler onResponse)
    {
        List<SprotoType.c2s.pokemon_preset_info> infos = Singleton<SelectTeamEditModel>.Instance.ConvertPresetInfoToServer(selectTeamList);
        SprotoType.c2s.matchmaking_normal_begin_match.request request = new SprotoType.c2s.matchmaking_normal_begin_match.request(){
            pokemon_preset = infos,
        };
           NetworkManager.Instance.SendRpcMsg<Protocol.c2s.matchmaking_normal_begin_match>(request, onResponse);
    }


    public void RPCSystemUpdatePlayerName(string name,RpcRspHandler onResponse)
    {
        SprotoType.c2s.system_update_player_name.request request = new SprotoType.c2s.system_update_player_name.request();
        request.player_name = name;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.system_update_player_name>(request, onResponse);
    }

    public void RPCSystemFetchPlayerOvervInfo(int playerID,RpcRspHandler onResponse)
    {
        SprotoType.c2s.system_fetch_player_overview_info.request request = new SprotoType.c2s.system_fetch_player_overview_info.request();
        request.player_id = playerID;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.system_fetch_player_overview_info>(request, onResponse);
    }


    /// <summary>
    /// Starts a solo game for the first beginner record, so BeginnerRecodeInfo must hold at least
    /// one entry. The battle scene name is set before the request is sent and stays set even when
    /// the response reports failure. The single-mode fields are written only when rsp.result is
    /// true.
    /// </summary>
    public void SetFirstPlayerLevel()
    {
        List<BeginnerRecodeInfo> curBeginRecordInfo = CurPlayerInfo.BeginnerRecodeInfo;
        BattleManager.Instance.LocalBattleScenenName = "BattleScene3DCave";
        SingModeManager.Ins.RPCBeginnerStartSoloGame(curBeginRecordInfo[0].BeginnerTag, (arg) =>
        {
            var rsp = arg as SprotoType.c2s.beginner_start_solo_game.response;
            if (rsp.result)
            {
                SingModeManager.Ins.SingleModeActive = true;
                SingModeManager.Ins.BattleLegueTag = 101;
                SingModeManager.Ins.BattleBadgesTag = -1;
                SingModeManager.Ins.BattleLevelTag = curBeginRecordInfo[0].BeginnerTag;
            }
        });
    }


    /// <summary>
    /// A push replaces all player data at once. A mapID above -1 marks an adventure in progress,
    /// and IsNotExploreMode is always its negation. Example: mapID -1 gives IsReconnected false and
    /// IsNotExploreMode true.
    /// </summary>
    void RPCSystemNotifyPlayerBaseInfo(Sproto.SprotoTypeBase args)
    {
        system_notify_player_base_info.request request = args as system_notify_player_base_info.request;
        _playerInfo = new PlayerInfo(request.base_info);
        Singleton<ExploreModel>.Instance.IsReconnected = _playerInfo.CurAdventureInfo.mapID > -1;
        Singleton<ExploreModel>.Instance.IsNotExploreMode = !Singleton<ExploreModel>.Instance.IsReconnected;
        PokeRTModel.Ins.SetCurPokeInfos(_playerInfo.CurPokemonInfo);
        PokeRTModel.Ins.SetCurPlayerItemInfos(_playerInfo.PlayerItemInfo);
    }
    /// <summary>
    /// Each push discards the previous list and rebuilds it from the message.
    /// </summary>
    void RPCSystemNotifyPlayerAvilablePayment(Sproto.SprotoTypeBase args)
    {
        system_notify_player_avilable_payment.request request = args as system_notify_player_avilable_payment.request;
        if (request.HasAvailable_payment)
        {
            PlayerAvilablePaymentList = new List<PaymentInfo>(request.available_payment.Count);
            for (int i = 0; i < request.available_payment.Count; i++)
            {
                PaymentInfo info = new PaymentInfo(request.available_payment[i]);
                PlayerAvilablePaymentList.Add(info);
            }
        }
        else
        {
            PlayerAvilablePaymentList = new List<PaymentInfo>(0);
        }
        // Favour entries move to the end and the remaining entries sort by ascending payment_type.
        // Example: types 3, Favour, 1 become 1, 3, Favour. List.Sort is not stable, so entries
        // with the same type can change their relative order.
        PlayerAvilablePaymentList.Sort((x, y) =>
        {
            if (x.payment_type == y.payment_type)
            { return 0; }
            if (x.payment_type == GameConst.PaymentType.Favour)
            {
                return 1;
            }
            else if (y.payment_type == GameConst.PaymentType.Favour)
            {
                return -1;
            }
            return x.payment_type.CompareTo(y.payment_type);
        });

    }
    /// <summary>
    /// Wraps every server entry in an AchievementInfo and hands the full batch to CurPlayerInfo. It
    /// needs the base info push to have arrived first.
    /// </summary>
    void RPCTaskAchiUpdate(Sproto.SprotoTypeBase args)
    {
        task_notify_achievement_update.request request = args as task_notify_achievement_update.request;
        List<AchievementInfo> achievementInfos = new List<AchievementInfo>();
        for (int i = 0; i < request.achievement_list.Count; i++)
        {
            AchievementInfo mInfo = new AchievementInfo(request.achievement_list[i]);
            achievementInfos.Add(mInfo);
        }
        CurPlayerInfo.AchievementUpdate(achievementInfos);
    }
    /// <summary>
    /// A null ItemBuff yields 0, which means no bonus; an empty list also sums to 0.
    /// </summary>
    public float GetPlayerFactorByItemTag(int tag)
    {
        if (CurPlayerInfo.ItemBuff == null) return 0f;
        return GetFactorByItemTag(tag, CurPlayerInfo.ItemBuff);
    }
    /// <summary>
    /// 获取玩家道具Buff
    /// </summary>
    /// <param name="itemType"></param>
    /// <returns></returns>
    public float GetPlayerFactorByItemType(int itemType)
    {
        if (CurPlayerInfo.ItemBuff == null) return 0f;
        return GetFactorByItemType(itemType, CurPlayerInfo.ItemBuff);
    }
    /// <summary>
    /// 计算Item加成
    /// </summary>
    /// <param name="ItemTag"></param>
    /// <param name="buffInfos"></param>
    /// <returns></returns>
    public float GetFactorByItemTag(int ItemTag, List<ItemBuffinfo> buffInfos)
    {
        float result = 0;
        int tempType = -1;
        for (int i = 0; i < buffInfos.Count; i++)
        {
            if (buffInfos[i].ItemTag == ItemTag && tempType == -1)
            {
                tempType = buffInfos[i].ItemType;
                result += float.Parse(buffInfos[i].Factor, System.Globalization.CultureInfo.InvariantCulture) - 1;
            }
            else if (buffInfos[i].ItemTag == ItemTag && buffInfos[i].ItemType == tempType)
            {
                result += float.Parse(buffInfos[i].Factor, System.Globalization.CultureInfo.InvariantCulture) - 1;
            }
        }
        return result;
    }
    /// <summary>
    /// Sums factor minus 1 over every entry of the type. Example: "1.5" and "0.8" give 0.5 - 0.2 =
    /// 0.3. Factors below 1 reduce the total.
    /// </summary>
    public float GetFactorByItemType(int itemType, List<ItemBuffinfo> buffInfos)
    {
        float result = 0;
        for (int i = 0; i < buffInfos.Count; i++)
        {
            if (buffInfos[i].ItemType == itemType)
            {
                result += float.Parse(buffInfos[i].Factor, System.Globalization.CultureInfo.InvariantCulture) - 1;
            }
        }
        return result;
    }
    /// <summary>
    /// For an item the player does not own, returns a new PlayerItemInfo with count 0 that is not
    /// added to the player's list, so changes to it are not kept.
    /// </summary>
    public PlayerItemInfo GetPlayerItemByTag(int tag)
    {
        PlayerItemInfo result = null;
        for (int i = 0; i < CurPlayerInfo.PlayerItemInfo.Count; i++)
        {
            if (CurPlayerInfo.PlayerItemInfo[i].ItemTag == tag)
            {
                result = CurPlayerInfo.PlayerItemInfo[i];
                return result;
            }
        }
        return new PlayerItemInfo(tag, 0);
    }
    /// <summary>
    /// Item tags in this set are skipped by the strength and skill cost checks below, but not by
    /// the unlock check.
    /// </summary>
    static Dictionary<int, bool> ignoreDict = new Dictionary<int, bool>()
    {
        { 2,true},
        {1,true },
    };


    /// <summary>
    /// 根据物品数量获取Slider进度
    /// </summary>
    /// <param name="itemTag"></param>
    /// <returns></returns>
    public int GetRewardItemSliderMaxValue(int itemTag)
    {

        if (itemTag == 201)
        {
            return 0;
        }
        // 按着宝可梦扫描
        foreach (var pokeInfo in CurPlayerInfo.CurPokemonInfo)
        {
            // 遍历宝可梦解锁需求道具
            if (pokeInfo.PokeLevel <= 0)
            {
                var upGrate = PokemonUnlockCostConfig.Ins.GetPokeUnlockItemInfo(pokeInfo.PokemonTag);
                if (upGrate != null && upGrate.ItemTag == itemTag)
                {
                    return upGrate.ItemCount;
                }
            }
            {
                // 遍历宝可梦升级需求道具
                var upGrate = PokemonStrenthCostConfig.Ins.GetPokeStrenCostInfo(pokeInfo.PokemonTag, pokeInfo.PokemonStrenth + 1);
                if (upGrate != null)
                {
                    foreach (var info in upGrate.CostItem)
                    {
                        if (info.ItemTag == itemTag &&! ignoreDict.ContainsKey(itemTag))
                        {
                            return info.ItemCount;
                        }
                    }

                }
                else
                {
                    var current = PokemonStrenthCostConfig.Ins.GetPokeStrenCostInfo(pokeInfo.PokemonTag, pokeInfo.PokemonStrenth);
                    if (current != null)
                    {
                        foreach (var info in current.CostItem)
                        {
                            if (info.ItemTag == itemTag && !ignoreDict.ContainsKey(itemTag))
                            {
                                return -1;
                            }
                        }
                    }

                }
            }
            // 遍历宝可梦技能学习需求道具
            foreach (var skill in pokeInfo.PokemonSkillInfos)
            {
                // A skill at level 0 looks up its level 1 cost, and a skill at level 3 looks up
                // level 4.
                int getLv = skill.SkillLevel > 0 ? skill.SkillLevel + 1 : 1;
                var upGrate = PokemonUpgrateCostConfig.Instance.GetPokeCardUpCostInfo(
                    pokeInfo.PokemonTag, skill.SkillTag, getLv);
                if (upGrate != null)
                {
                    foreach (var info in upGrate.BreakCostItems)
                    {
                        if (info.ItemTag == itemTag && !ignoreDict.ContainsKey(itemTag))
                        {
                            return info.ItemCount;
                        }
                    }
                }
                else
                {
                    // Falls back to the current level, with level 0 treated as 1, to tell a maxed
                    // skill that uses the item (-1) from one that does not.
                    int curLv = skill.SkillLevel > 0 ? skill.SkillLevel : 1;
                    var curup = PokemonUpgrateCostConfig.Instance.GetPokeCardUpCostInfo(
                  pokeInfo.PokemonTag, skill.SkillTag, curLv);
                    if (curup != null)
                    {
                        foreach (var info in curup.BreakCostItems)
                        {
                            if (info.ItemTag == itemTag && !ignoreDict.ContainsKey(itemTag))
                            {
                                return -1;
                            }
                        }
                    }

                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Returns either 0 or the number of skills with SkillLevel above 0. It is the count when the
    /// first entry of dmageType in modify has a nonzero dmg. Example: skills at levels 2, 0 and 1
    /// with a type 1 entry of 5 give 2. Any exception is caught and the count reached so far is
    /// returned.
    /// </summary>
    private static int CalculateAffectSkill(PokemonInfo pokemonInfo, string modifyKey,
        List<EquipmentConfigData.DmgListValue> modify, int dmageType)
    {
        int affectCount = 0;
        try
        {
            var poke = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(pokemonInfo.PokemonTag);

            foreach (var card in pokemonInfo.PokemonSkillInfos)
            {
                bool isAffect = false;
                // 宝可梦技能影响
                if (card.SkillLevel > 0)
                {
                    int tempdmg = 0;
                    foreach (var dmg in modify)
                    {
                        if (dmg.dmgType == dmageType)
                        {
                            tempdmg = dmg.dmg;
                            break;
                        }
                    }
                    if (tempdmg != 0)
                    {
                        isAffect = true;
                    }
                }

                if (isAffect)
                {
                    affectCount += 1;
                }
            }

        }
        catch (Exception)
        {

        }
        return affectCount;
    }
    /// <summary>
    /// Same counting as the equipment overload, over the pokemon config list type. An exception
    /// inside a single skill's check only skips that skill.
    /// </summary>
    private static int CalculateAffectSkill(PokemonInfo pokemonInfo, string modifyKey,
        List<PokemonConfigData.DmgListValue> modify, int dmageType)
    {
        int affectCount = 0;
        try
        {
            var poke = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag
                (pokemonInfo.PokemonTag);

            foreach (var card in pokemonInfo.PokemonSkillInfos)
            {
                bool isAffect = false;
                // 宝可梦技能影响
                if (card.SkillLevel > 0)
                {
                    try
                    {
                        int tempdmg = 0;
                        foreach (var dmg in modify)
                        {
                            if (dmg.dmgType == dmageType)
                            {
                                tempdmg = dmg.dmg;
                                break;
                            }
                        }
                        if (tempdmg != 0)
                        {
                            isAffect = true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                if (isAffect)
                {
                    affectCount += 1;
                }
            }

        }
        catch (Exception)
        {
        }
        return affectCount;
    }

    /// <summary>
    /// Counts learned skills (SkillLevel above 0) when modify is nonzero, and returns 0 otherwise.
    /// </summary>
    private static int CalculateAffectSkill(PokemonInfo pokemonInfo,
        string modifyKey, int modify)
    {
        int affectCount = 0;
        try
        {
            var poke = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag
                (pokemonInfo.PokemonTag);
            foreach (var card in pokemonInfo.PokemonSkillInfos)
            {
                bool isAffect = false;
                // 宝可梦技能影响
                if (card.SkillLevel > 0)
                {
                    try
                    {
                        if (modify != 0)
                        {
                            isAffect = true;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                if (isAffect)
                {
                    affectCount += 1;
                }
            }
        }
        catch (Exception)
        {
        }
        return affectCount;
    }
    /// <summary>
    /// Adds up a power score as a float and floors it at the end. The parts are base HP for the
    /// level, the values of each learned skill, awake HP, strength HP, then strength and equipment
    /// bonuses multiplied by the number of learned skills they affect. Any exception stops the
    /// summing, and the partial total is returned.
    /// </summary>
    public static int CalculatePokemonPower(PokemonInfo pokemonInfo)
    {
        float lastPower = 0;
        // 基础数值，只有技能加成
        try
        {
            var poke = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag
                (pokemonInfo.PokemonTag);
            // 通过等级获取基础血量
            lastPower += poke.GetPokeHpByLv(pokemonInfo.PokeLevel);
            foreach (var card in pokemonInfo.PokemonSkillInfos)
            {
                if (card.SkillLevel > 0)
                {
                    // Only skills with SkillLevel above 0 contribute; the values are taken at the
                    // skill's own level.
                    PokemonConfigData.SkillBaseValue curSkill
                  = poke.GetSkillValByTagLv(card.SkillTag, card.SkillLevel);
                    // 伤害
                    foreach (var item in curSkill.DmgListValues)
                    {
                        lastPower += item.dmg;
                    }
                    // 溅射
                    foreach (var item in curSkill.SputteringDmgListValus)
                    {
                        lastPower += item.dmg;
                    }
                    // 额外伤害
                    foreach (var item in curSkill.ExDmgListValues)
                    {
                        lastPower += item.dmg;
                    }
                    // 随机伤害
                    if (curSkill.RandomDmgMaxValus.Count > 0 && curSkill.RankdomDmgMinValus.Count > 0)
                    {
                        Dictionary<int, float> avgDmgDict = new Dictionary<int, float>();
                        foreach (var item in curSkill.RandomDmgMaxValus)
                        {
                            if (!avgDmgDict.ContainsKey(item.dmgType))
                            {
                                avgDmgDict.Add(item.dmgType, 0);
                            }
                            avgDmgDict[item.dmgType] = item.dmg;
                            PokemonConfigData.DmgListValue fIt = null;
                            foreach (var minItem in curSkill.RankdomDmgMinValus)
                            {
                                if (minItem.dmgType == item.dmgType)
                                {
                                    fIt = minItem;
                                    break;
                                }
                            }
                            if (fIt != null)
                            {
                                avgDmgDict[item.dmgType] += fIt.dmg;
                            }
                            avgDmgDict[item.dmgType] /= 2.0f;
                        }

                        foreach (var value in avgDmgDict.Values)
                        {
                            lastPower += value;
                        }



                    }
                    // 修正
                    foreach (var item in curSkill.DmgModifyValus)
                    {
                        // Modify values, armor and heal modify are added as magnitudes, while Heal
                        // and Recover are added with their sign.
                        lastPower += Mathf.Abs(item.dmg);
                    }
                    // 护甲值
                    lastPower += Mathf.Abs(curSkill.ArmorMidify);
                    // 技能HP修正值
                    lastPower += Mathf.Abs(curSkill.HealModify);
                    // 治疗力
                    lastPower += curSkill.Heal;
                    // 恢复力
                    lastPower += curSkill.Recover;
                }
            }
            // A missing awake entry adds nothing.
            var awakeValue = poke.GetAwakeValue(pokemonInfo.PokeAwake);
            if (awakeValue != null)
            {
                lastPower += awakeValue.hpValue;
            }
            // 通过强化等级获取HP值
            lastPower += poke.GetStrenthHpData(pokemonInfo.PokemonStrenth);
            // 通过强化等级，获知技能增幅度
            var curStrenthData = poke.GetStrenthDataWithStrength(pokemonInfo.PokemonStrenth);
            if (curStrenthData != null)
            {
                foreach (var item in curStrenthData.CurValue.DmgListValues)
                {
                    // CalculateAffectSkill looks up item.dmgType in this same list, so a type
                    // whose first entry has dmg 0 adds nothing for all of its entries.
                    lastPower += item.dmg * CalculateAffectSkill(pokemonInfo,
                        "dmg_list", curStrenthData.CurValue.DmgListValues, item.dmgType);
                }
                foreach (var item in curStrenthData.CurValue.SputteringDmgListValus)
                {
                    lastPower += item.dmg * CalculateAffectSkill(pokemonInfo,
                        "sputtering_dmg_list", curStrenthData.CurValue.SputteringDmgListValus, item.dmgType);
                }
                foreach (var item in curStrenthData.CurValue.ExDmgListValues)
                {
                    lastPower += item.dmg * CalculateAffectSkill(pokemonInfo,
                        "dmg_extra_list", curStrenthData.CurValue.ExDmgListValues, item.dmgType);
                }
                if (curStrenthData.CurValue.RandomDmgMaxValus.Count > 0 && curStrenthData.CurValue.RankdomDmgMinValus.Count > 0)
                {
                    Dictionary<int, float> avgDmgDict = new Dictionary<int, float>();
                    foreach (var item in curStrenthData.CurValue.RandomDmgMaxValus)
                    {
                        if (!avgDmgDict.ContainsKey(item.dmgType))
                        {
                            avgDmgDict.Add(item.dmgType, 0);
                        }
                        avgDmgDict[item.dmgType] = item.dmg;
                        PokemonConfigData.DmgListValue fIt = null;
                        foreach (var minItem in curStrenthData.CurValue.RankdomDmgMinValus)
                        {
                            if (minItem.dmgType == item.dmgType)
                            {
                                fIt = minItem;
                                break;
                            }
                        }
                        if (fIt != null)
                        {
                            avgDmgDict[item.dmgType] += fIt.dmg;
                        }
                        avgDmgDict[item.dmgType]
                            /= 2.0f;
                    }
                    foreach (int key in avgDmgDict.Keys)
                    {
                        // The averaged value is multiplied by the learned-skill count that the max
                        // list gives for that type.
                        lastPower += avgDmgDict[key] * CalculateAffectSkill
                          (pokemonInfo, "random_dmg_max",
                          curStrenthData.CurValue.RandomDmgMaxValus, key);
                    }
                }

                // 修正
                foreach (var item in curStrenthData.CurValue.DmgModifyValus)
                {
                    lastPower += item.dmg * CalculateAffectSkill(pokemonInfo,
                        "dmg_modify", curStrenthData.CurValue.DmgModifyValus, item.dmgType);
                }
                // 护甲值
                lastPower += Mathf.Abs(curStrenthData.CurValue.ArmorMidify)
                    * CalculateAffectSkill(pokemonInfo, "armor_modify", curStrenthData.CurValue.ArmorMidify);
                // 技能HP修正值
                lastPower += Mathf.Abs(curStrenthData.CurValue.HealModify) *
                    CalculateAffectSkill(pokemonInfo, "heal_modify", curStrenthData.CurValue.HealModify);
                // 治疗力
                lastPower += Mathf.Abs(curStrenthData.CurValue.Heal) *
                    CalculateAffectSkill(pokemonInfo, "heal", curStrenthData.CurValue.Heal);
                // 恢复力
                lastPower += Mathf.Abs(curStrenthData.CurValue.Recover) *
                    CalculateAffectSkill(pokemonInfo, "recover", curStrenthData.CurValue.Recover);

            }
            // Equipment follows the same rules as the strength bonus. An equipment entry with no
            // config for its tag and level, or with no SkillModify, is skipped.
            foreach (var equip in pokemonInfo.PokemonEquipInfos)
            {
                var equipData = EquipmentDataConfig.Ins.GetEquipConfigByTagLv(equip.EquipTag, equip.Level);
                if (equipData != null && equipData.SkillModify != null)
                {
                    foreach (var item in equipData.SkillModify.DmgListValues)
                    {
                        lastPower += item.dmg * CalculateAffectSkill(pokemonInfo,
                            "dmg_list", equipData.SkillModify.DmgListValues, item.dmgType);
                    }
                    foreach (var item in equipData.SkillModify.SputteringDmgListValus)
                    {
                        lastPower += item.dmg * CalculateAffectSkill(pokemonInfo,
                            "sputtering_dmg_list", equipData.SkillModify.SputteringDmgListValus, item.dmgType);
                    }
                    foreach (var item in equipData.SkillModify.ExDmgListValues)
                    {
                        lastPower += item.dmg * CalculateAffectSkill(pokemonInfo,
                            "dmg_extra_list", equipData.SkillModify.ExDmgListValues, item.dmgType);
                    }
                    if (equipData.SkillModify.RandomDmgMaxValus.Count > 0
                        && equipData.SkillModify.RankdomDmgMinValus.Count > 0)
                    {
                        Dictionary<int, float> avgDmgDict = new Dictionary<int, float>();
                        foreach (var item in equipData.SkillModify.RandomDmgMaxValus)
                        {
                            if (!avgDmgDict.ContainsKey(item.dmgType))
                            {
                                avgDmgDict.Add(item.dmgType, 0);
                            }
                            avgDmgDict[item.dmgType] = item.dmg;
                            EquipmentConfigData.DmgListValue fIt = null;
                            foreach (var minItem in
equipData.SkillModify.RankdomDmgMinValus)
                            {
                                if (minItem.dmgType == item.dmgType)
                                {
                                    fIt = minItem;
                                    break;
                                }
                            }
                            if (fIt != null)
                            {
                                avgDmgDict[item.dmgType] += fIt.dmg;
                            }
                            avgDmgDict[item.dmgType]
                                /= 2.0f;
                        }
                        foreach (int key in avgDmgDict.Keys)
                        {
                            lastPower += avgDmgDict[key] * CalculateAffectSkill(pokemonInfo, "random_dmg_max",
                                equipData.SkillModify.RandomDmgMaxValus, key);
                        }
                    }
                    foreach (var item in equipData.SkillModify.DmgModifyValus)
                    {
                        lastPower += item.dmg * CalculateAffectSkill(pokemonInfo,
                            "dmg_modify", equipData.SkillModify.DmgModifyValus, item.dmgType);
                    }
                    lastPower += Mathf.Abs(equipData.SkillModify.ArmorMidify)
                        * CalculateAffectSkill(pokemonInfo, "armor_modify", equipData.SkillModify.ArmorMidify);
                    // 技能HP修正值
                    lastPower += Mathf.Abs(equipData.SkillModify.HealModify) *
                        CalculateAffectSkill(pokemonInfo, "heal_modify", equipData.SkillModify.HealModify);
                    // 治疗力
                    lastPower += Mathf.Abs(equipData.SkillModify.Heal) *
                        CalculateAffectSkill(pokemonInfo, "heal", equipData.SkillModify.Heal);
                    // 恢复力
                    lastPower += Mathf.Abs(equipData.SkillModify.Recover) *
                        CalculateAffectSkill(pokemonInfo, "recover", equipData.SkillModify.Recover);
                }
            }
        }
        catch (Exception)
        {
        }
       // Flooring drops the fraction left by the averages, so 12.5 becomes 12.
       return Mathf.FloorToInt(lastPower);
    }

    /// <summary>
    /// Shows SysUnlockPanel with the GetPlayerClientLv value and the higher GetPlayerLv value. This
    /// happens only when GetPlayerLv is higher and a main scene controller is registered. Otherwise
    /// nothing happens.
    /// </summary>
    public void CheckSysUnlockState()
    {
        int clientLv = CurPlayerInfo.GetPlayerLv();
        int curServerLv = Instance.CurPlayerInfo.GetPlayerClientLv();
        if (clientLv > curServerLv && CurMainScCtr != null)
        {
            UIManager.Instance.ShowUI<SysUnlockPanel>(true, curServerLv, clientLv);
        }
    }

    /// <summary>
    /// Only dispatches an event; the listeners decide what to show or hide.
    /// </summary>
    public void SetMSPrimaryGO(bool show)
    {
        if (show)
        {
            EventDispatcher.Instance.DispatchEvent((uint)EventEnum.GMSSetPrimaryView);
        }
        else
        {
            EventDispatcher.Instance.DispatchEvent((uint)EventEnum.GMSHidePrimaryView);
        }
    }
    public void RecoverDataOnSceneChange()
    {
        PockmonManager.Ins.ResetEquipInUpState();
    }
}
/// <summary>
/// Record of one mission level's rank and reward flags.
/// </summary>
public class MissionRecodeInfo
{
    public int LevelTag;
    public int CompleteRank;
    public bool EarnClearReward;
    public bool EarnNormalReward;
    public bool EarnPerfectReward;
    /// <summary>
    /// This constructor leaves EarnNormalReward at its default of false.
    /// </summary>
    public MissionRecodeInfo(int level, int completeRank, bool earnClearStatus, bool earnPrefectReward)
    {
        LevelTag = level;
        CompleteRank = completeRank;
        EarnClearReward = earnClearStatus;
        EarnPerfectReward = earnPrefectReward;
    }
    public MissionRecodeInfo(system_notify_player_base_info.request.mission_recode_info info)
    {
        LevelTag = (int)info.level_tag;
        CompleteRank = (int)info.complete_rank;
        EarnClearReward = info.earn_clear_reward;
        EarnNormalReward = info.earn_normal_reward;
        EarnPerfectReward = info.earn_perfect_reward;
    }
}
/// <summary>
/// Record of one beginner level; the local constructor marks its clear reward as not yet earned.
/// </summary>
public class BeginnerRecodeInfo
{
    public int BeginnerTag;
    public int CompleteRank;
    public bool EardClearReward;
    public BeginnerRecodeInfo(int tag, int rank)
    {
        BeginnerTag = tag;
        CompleteRank = rank;
        EardClearReward = false;
    }
    public BeginnerRecodeInfo(system_notify_player_base_info.request.beginner_recode_info info)
    {
        BeginnerTag = (int)info.beginner_tag;
        CompleteRank = (int)info.complete_rank;
        EardClearReward = info.earn_clear_reward;
    }

}
