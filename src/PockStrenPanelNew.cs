/*
 * Drives a Unity panel that compares a creature's current strength level with the next one, lists
 * the stat bonuses at each level and the two costs of the next upgrade, and sends the upgrade
 * request to the server. UpdatePanel is the one refresh path. It runs on Show(true) and on every
 * UpdatePlayerInfo event, stores the cost for strength+1 in costInfo, and branches on the strength
 * level to decide which comparison side, buttons and reminders are visible. The strength button
 * checks that same costInfo, sends the RPC, and on success plays an effect whose callback applies
 * the costs and raises the strength locally. Bonus and cost widgets are pooled in list fields and
 * reused across refreshes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// InitEvent and RemoveEvent pair the button listeners with the UpdatePlayerInfo subscription, so
/// the panel refreshes only while its events are registered.
/// </summary>
public class PockStrenPanelNew : BaseUI
{

    [Header("加成描述相关")]
    public Text TextLeftLv;
    public Text TextRightLv;
    [Space(10)]
    public GameObject StrenDesItemPref;
    public Transform StrenDesLayout_left;
    public Transform StrenDesLayout_right;

    public GameObject NeedToAwakeRemindGO;
    public Text TextToAwakeRemind;
    public GameObject RightTransParGO;
    [Header("消耗块")]
    public GameObject RewardItempref;
    public Transform RewardLayout;
    [Header("Btns")]
    public Button BtnStrenth;
    public Button BtnGOAwake;

    [Space(10)]
    [Header("到上限提示")]
    public GameObject MaxStrenGO;
    public GameObject UnLockSysGO;
    public Text TextUnlockLv;
    [Header("Efftct")]
    public GameObject EftStrenthGO;
    public Transform EftTrans;
    /// <summary>
    /// Each UpdatePanel call sets this field. It is null when the config has no entry for the next
    /// level; then canClick stays false and the click handler skips its own affordability check.
    /// </summary>
    PokemonStrenCostInfo costInfo;
    /// <summary>
    /// Widgets in these pools are created on demand and never destroyed here. Entries beyond the
    /// current need are hidden, not removed.
    /// </summary>
    List<CradUpRewardItem> _cacheUpReward = new List<CradUpRewardItem>();
    List<StrenthDesItem> _cacheLeftStrenDesItems = new List<StrenthDesItem>();
    List<StrenthDesItem> _cacheRightStrenDesItems = new List<StrenthDesItem>();
    protected override void InitEvent()
    {
        base.InitEvent();
        BtnStrenth.onClick.AddListener(delegate ()
        {
            // With no creature selected the click does nothing and no request is sent.
            if (PockmonManager.Ins.PR.CurPokeInfo == null)
                return;

            if(costInfo != null)
            {
                bool IsCoinNotEnougn = InfoManager.Instance.CurPlayerInfo.Copper < costInfo.GetIconCost().ItemCount;

                var playeritem = InfoManager.Instance.GetPlayerItemByTag(costInfo.GetAnotherCost().ItemTag);
                // This defaults to not enough, so owning none of the material (the lookup returns
                // null) blocks the upgrade.
                bool IsMatNotEnongh = true;
                if(playeritem != null)
                {
                    IsMatNotEnongh = playeritem.ItemNum < costInfo.GetAnotherCost().ItemCount;
                }

                if(IsCoinNotEnougn || IsMatNotEnongh)
                {
                    // The player sees the general failure tip, and the method returns before any
                    // request is sent.
                    Util.ShowDialogTips(GameMsgManager.GetMsg("pokemon_library", "text_failure_general"));
                    return;
                }

            }
            
            var sentTag = PockmonManager.Ins.PR.CurPokeInfo.PokemonTag;
            var sentCost = costInfo;
            PockmonManager.Ins.RPCGenerUpgradePokemonStrength(sentTag, new RpcRspHandler(delegate (Sproto.SprotoTypeBase arg)
            { 
                var res = arg as SprotoType.c2s.general_upgrade_pokemon_strength.response;

                // A failed response changes nothing on the panel.
                if (res.result)
                {
                    // The button stays disabled during the effect, until a later UpdatePanel sets
                    // it from canClick again.
                    BtnStrenth.interactable = false;
                    PlayStrenthEft(delegate() {
                        // These reads use the cost and creature taken when the request was sent,
                        // so a refresh in between does not change the amounts applied.
                        InfoManager.Instance.CurPlayerInfo.SetCopper(sentCost.GetIconCost().ItemCount,false,false);
                        InfoManager.Instance.CurPlayerInfo.SetPlayerItem(sentCost.GetAnotherCost().ItemTag,sentCost.GetAnotherCost().ItemCount, false, true);

                        // The strength increase is applied after both cost updates, inside the
                        // same callback.
                        InfoManager.Instance.CurPlayerInfo.AddPokeStrenth(sentTag);
                    });
                }
            }));

        });

        // Jumps to the awakening tab: every toggle except the awakening one is turned off and the
        // right panel switches to EvoltState.
        BtnGOAwake.onClick.AddListener(delegate ()
        {
            PockmonManager.Ins.PR.TglCardUpdate.isOn = false;
            PockmonManager.Ins.PR.TglPokeStrengh.isOn = false;
            PockmonManager.Ins.PR.TglPokeStuff.isOn = false;
            PockmonManager.Ins.PR.TglPokeAwake.isOn = true;
            PockmonManager.Ins.PR.TglPokeEvolve.isOn = false;
            PockmonManager.Ins.PR.LayoutGOActive((int)PockmonRightPanelState.EvoltState);
        });

        // Each player info update triggers a full UpdatePanel. RemoveEvent drops this registration
        // again.
        EventDispatcher.Instance.RegistEvent((int)LocalEvent.UpdatePlayerInfo,OnUpdatePalyerInfo);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent((int)LocalEvent.UpdatePlayerInfo, OnUpdatePalyerInfo);
    }
    public override void Show(bool show)
    {
        // Refreshing before base.Show means the content is current by the time the panel becomes
        // visible.
        if (show)
            UpdatePanel();

        base.Show(show);

    }

    /// <summary>
    /// 更新UI面板
    /// </summary>
    public void UpdatePanel()
    {
        var CurPokeInfo = PockmonManager.Ins.PR.CurPokeInfo;
        int sysUnlockLevel = PockmonManager.Ins.PR.PokeClientData.StrenSysUnlockLv;

        // The system unlocks once level ≥ unlock level, so level 10 with unlock level 10 counts as
        // unlocked. The rest of the refresh runs whether or not it is locked.
        bool isUnlock = CurPokeInfo.PokeLevel >= sysUnlockLevel;

        if(UnLockSysGO != null)
        {
            UnLockSysGO.SetActive(!isUnlock);
        }

        if(TextUnlockLv != null)
        {
            TextUnlockLv.text = string.Format( GameMsgManager.GetMsg("pokemon_library", "text_unlock_strength"),sysUnlockLevel );
        }
        
        // The layout is made visible again on every refresh because the awakening and cap branches
        // below hide it.
        RewardLayout.gameObject.SetActive(true);

  
        //花费代表
        List<CardLibrRewardInfo> rewardItemInfos = new List<CardLibrRewardInfo>();
        //按钮强化是否可点击
        bool canClick = false;

        // The cost is looked up for the next level: at strength 4 this reads the cost of level 5.
        costInfo = PokemonStrenthCostConfig.Ins.GetPokeStrenCostInfo(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag,PockmonManager.Ins.PR.CurPokeInfo.PokemonStrenth+1);

        if(costInfo != null)
        {
            // Each entry pairs a cost with the amount the player owns. Coin goes first and the
            // material second, which fixes the order of the cost widgets.
            CardLibrRewardInfo coinCostInfo = new CardLibrRewardInfo(costInfo.GetIconCost(), InfoManager.Instance.CurPlayerInfo.Copper);

            //另一种道具 需要获得当前道具 再走下面的初始化
            var anotherItem = InfoManager.Instance.GetPlayerItemByTag(costInfo.GetAnotherCost().ItemTag);
            CardLibrRewardInfo anotherCostInfo = new CardLibrRewardInfo(costInfo.GetAnotherCost(), anotherItem == null ? 0 : anotherItem.ItemNum);


            rewardItemInfos.Add(coinCostInfo);

            rewardItemInfos.Add(anotherCostInfo);

            UpdateRewardItems(rewardItemInfos);

            
            //道具是否足够
            bool IsCoinCostEnougn = InfoManager.Instance.CurPlayerInfo.Copper >= costInfo.GetIconCost().ItemCount;

            var playeritem = InfoManager.Instance.CurPlayerInfo.GetPlayerItem(costInfo.GetAnotherCost().ItemTag);

            // A missing item counts as zero owned.
            int ownedItemNum = playeritem == null ? 0 : playeritem.ItemNum;

            bool IsMatCostEnough = ownedItemNum >= costInfo.GetAnotherCost().ItemCount;

            // Both costs must be met: 500 copper against a cost of 300 with 2 of 3 materials gives
            // false.
            canClick = IsCoinCostEnougn && IsMatCostEnough;
        }

        BtnStrenth.interactable = canClick;

        // This is hidden by default; only the awakening-gate and level-30 branches show it again.
        MaxStrenGO.SetActive(false);

        int needStrenth = CurPokeInfo.PokemonStrenth;

        TextLeftLv.text = string.Format("Lv.{0}",needStrenth);

        TextRightLv.text = string.Format("Lv.{0}", needStrenth  + 1);

        // Clears the stored awaken-needed flag for the selected creature on every refresh; only
        // the awakening-gate branch sets it back to true.
        Util.SetBool(string.Format("PokeLibry_isNeedToAwake_{0}", PockmonManager.Ins.CurSltPokeInfo().PokemonTag), false);

        //当前强化还能继续
        if (needStrenth == 0)
        {
            // At strength 0 the panel compares level 0 with level 1.
            CreateOriginItems(0, _cacheLeftStrenDesItems, StrenDesLayout_left);

            CreateOriginItems(1, _cacheRightStrenDesItems, StrenDesLayout_right);

            RightTransParGO.SetActive(true);
            NeedToAwakeRemindGO.SetActive(false);
            BtnStrenth.gameObject.SetActive(true);
            BtnGOAwake.gameObject.SetActive(false);
        }
        //1级到29吧
        else if (needStrenth > 0 &&  needStrenth <= 29)
        {
            // Every fifth level (5, 10, 15, 20, 25) is an awakening gate.
            if(needStrenth % 5 == 0)
            {
                // This is the number of awakenings the gate requires: strength 15 gives 3, so a
                // creature with 2 awakenings is blocked.
                int curNum = (CurPokeInfo.PokemonStrenth / 5);

                if(CurPokeInfo.PokeAwake < curNum)
                {
                    // Only the left side is filled. The reminder and the awaken button take the
                    // place of the next-level column and the costs.
                    CreateOriginItems(needStrenth, _cacheLeftStrenDesItems, StrenDesLayout_left);

                    RightTransParGO.SetActive(false);
                    NeedToAwakeRemindGO.SetActive(true);
                    TextToAwakeRemind.text = GameMsgManager.GetMsg("pokemon_library", "text_juexing");
                    BtnStrenth.gameObject.SetActive(false);
                    BtnGOAwake.gameObject.SetActive(true);
                    MaxStrenGO.SetActive(true);
                    RewardLayout.gameObject.SetActive(false);
                    Util.SetBool(string.Format("PokeLibry_isNeedToAwake_{0}", PockmonManager.Ins.CurSltPokeInfo().PokemonTag), true);

                }
                else
                {
                    // The awakening requirement is met, so this is a normal current-versus-next
                    // comparison.
                    CreateOriginItems(needStrenth, _cacheLeftStrenDesItems, StrenDesLayout_left);

                    CreateOriginItems(needStrenth + 1, _cacheRightStrenDesItems, StrenDesLayout_right);

                    RightTransParGO.SetActive(true);
                    NeedToAwakeRemindGO.SetActive(false);
                    BtnStrenth.gameObject.SetActive(true);
                    BtnGOAwake.gameObject.SetActive(false);
                    RewardLayout.gameObject.SetActive(true);
                }

            }
            else
            {
                CreateOriginItems(needStrenth, _cacheLeftStrenDesItems, StrenDesLayout_left);

                CreateOriginItems(needStrenth + 1, _cacheRightStrenDesItems, StrenDesLayout_right);

                RightTransParGO.SetActive(true);
                NeedToAwakeRemindGO.SetActive(false);
                BtnStrenth.gameObject.SetActive(true);
                BtnGOAwake.gameObject.SetActive(false);
                RewardLayout.gameObject.SetActive(true);
            }
            
  
        }
        //30级了
        else if(needStrenth == 30)
        {
            CreateOriginItems(needStrenth, _cacheLeftStrenDesItems, StrenDesLayout_left);

            RightTransParGO.SetActive(false);
            NeedToAwakeRemindGO.SetActive(true);
            // An awakening count of exactly 6 is treated as fully awakened, which removes the
            // awaken button as well.
            bool IsMaxAwake = PockmonManager.Ins.CurSltPokeInfo().PokeAwake == 6;
            if (IsMaxAwake)
            {
                TextToAwakeRemind.text = GameMsgManager.GetMsg("pokemon_library", "text_max");
                BtnStrenth.gameObject.SetActive(false);
                BtnGOAwake.gameObject.SetActive(false);
                RewardLayout.gameObject.SetActive(false);
            }
            else
            {
                TextToAwakeRemind.text = GameMsgManager.GetMsg("pokemon_library", "text_juexing");
                BtnStrenth.gameObject.SetActive(false);
                BtnGOAwake.gameObject.SetActive(true);
                RewardLayout.gameObject.SetActive(false);
            }
  
            MaxStrenGO.SetActive(true);
        }
    }

    /// <summary>
    /// Builds the bonus rows for one strength level and binds them to pooled widgets under the
    /// given layout. Which rows appear is decided by the last SkillPowerValues entry, and their
    /// values come from strenLv's data. A stat that is nonzero at the last entry therefore gets a
    /// row at every level, even where its value is 0, and the left and right columns line up row
    /// for row.
    /// </summary>
    void CreateOriginItems(int strenLv, List<StrenthDesItem> cacheItems, Transform itemLayout)
    {
        PokemonConfigData config = PockmonManager.Ins.PR.PokeDataConfig;

        // Indexing Count - 1 requires SkillPowerValues to hold at least one entry.
        PokemonConfigData.StrengParValue maxStrenData = config.SkillPowerValues[config.SkillPowerValues.Count - 1];

        PokemonConfigData.SkillBaseValue maxBaseData = maxStrenData.CurValue;

        //把数据值上面的强化加上
        PokemonConfigData.StrengParValue curStrenData = config.GetStrenthDataWithStrength(strenLv);

        PokemonConfigData.SkillBaseValue curStrenBaseData = curStrenData.CurValue;

        List<StrenDesItemData> CurItemDatas = new List<StrenDesItemData>();

        //生命
        CurItemDatas.Add(new StrenDesItemData(GameConst.PokeLibIType.LifeIncrease, config.GetStrenthHpData(strenLv)));
        // Each damage type 1 to 8 listed in the last entry adds one row, with the value read from
        // the current level. Any other type adds nothing.
        for (int i = 0; i < maxBaseData.DmgListValues.Count; i++)
        {
            switch (maxBaseData.DmgListValues[i].dmgType)
            {
                case 1:
                    CurItemDatas.Add(new StrenDesItemData(GameConst.PokeLibIType.NormalDmg, config.GetDmgByType(curStrenBaseData, 1)));
                    break;
                case 2:
                    CurItemDatas.Add(new StrenDesItemData(GameConst.PokeLibIType.PosionDmg, config.GetDmgByType(curStrenBaseData, 2)));
                    break;
                case 3:
                    CurItemDatas.Add(new StrenDesItemData(GameConst.PokeLibIType.CurseDmg, config.GetDmgByType(curStrenBaseData, 3)));
                    break;
                case 4:
                    CurItemDatas.Add(new StrenDesItemData(GameConst.PokeLibIType.FrightFuPressDmg, config.GetDmgByType(curStrenBaseData, 4)));
                    break;
                case 5:
                    CurItemDatas.Add(new StrenDesItemData(GameConst.PokeLibIType.FatigueDmg, config.GetDmgByType(curStrenBaseData, 5)));
                    break;
                case 6:
                    CurItemDatas.Add(new StrenDesItemData(GameConst.PokeLibIType.ReflectDmg, config.GetDmgByType(curStrenBaseData, 6)));
                    break;
                case 7:
                    CurItemDatas.Add(new StrenDesItemData(GameConst.PokeLibIType.KillDmg, config.GetDmgByType(curStrenBaseData, 7)));
                    break;
                case 8:
                    CurItemDatas.Add(new StrenDesItemData(GameConst.PokeLibIType.InviolabilityDmg, config.GetDmgByType(curStrenBaseData, 8)));
                    break;
            }
        }
        for (int i = 0; i < maxBaseData.DmgModifyValus.Count; i++)
        {
            // Only type-1 modifiers make a row. The sign picks the row type and the magnitude is
            // shown: -15 becomes PowerDown 15, and 0 keeps type None with value 0.
            if (maxBaseData.DmgModifyValus[i].dmgType > 0
                && config.GetDmgModifyByType(maxBaseData, maxBaseData.DmgModifyValus[i].dmgType) != 0)
            {
                int type = maxBaseData.DmgModifyValus[i].dmgType;

                if(type != 1)
                {
                    continue;
                }

                int price = config.GetDmgModifyByType(curStrenBaseData, 1);

                GameConst.PokeLibIType curType = GameConst.PokeLibIType.None;

                int value = 0;

                if(price > 0)
                {
                    curType = GameConst.PokeLibIType.PowerUp;
                    value = price;
                }
                else if(price < 0)
                {
                    curType = GameConst.PokeLibIType.PowerDown;
                    value = -price;
                }
                
                CurItemDatas.Add(
                    new StrenDesItemData(curType, value));
            }
        }

        // Like the three loops after it, this adds one row for each entry of the last level that
        // is nonzero, and the value is always read for type 1 at the current level.
        for (int i = 0; i < maxBaseData.ExDmgListValues.Count; i++)
        {
            if (maxBaseData.ExDmgListValues[i].dmgType > 0
                && config.GetExDmgByType(maxBaseData, maxBaseData.ExDmgListValues[i].dmgType) != 0)
            {

                CurItemDatas.Add(
                   new StrenDesItemData(GameConst.PokeLibIType.ExDmg, config.GetExDmgByType(curStrenBaseData, 1)));
            }
        }

        for (int i = 0; i < maxBaseData.DmgModifyPerStatueValus.Count; i++)
        {
            if (maxBaseData.DmgModifyPerStatueValus[i].dmgType > 0
                && config.GetPerSatausByType(maxBaseData, maxBaseData.DmgModifyPerStatueValus[i].dmgType) != 0)
            {

                CurItemDatas.Add(
                   new StrenDesItemData(GameConst.PokeLibIType.ExPerStatueDmg, config.GetPerSatausByType(curStrenBaseData, 1)));
            }
        }

        for (int i = 0; i < maxBaseData.SputteringDmgListValus.Count; i++)
        {
            if (maxBaseData.SputteringDmgListValus[i].dmgType > 0
                && config.GetSputDmgByType(maxBaseData, maxBaseData.SputteringDmgListValus[i].dmgType) != 0)
            {

                CurItemDatas.Add(
                   new StrenDesItemData(GameConst.PokeLibIType.ExSputterDmg, config.GetSputDmgByType(curStrenBaseData, 1)));
            }
        }

        for (int i = 0; i < maxBaseData.RandomDmgMaxValus.Count; i++)
        {
            if (maxBaseData.RandomDmgMaxValus[i].dmgType > 0
                && config.GetMaxDmgByType(maxBaseData, maxBaseData.RandomDmgMaxValus[i].dmgType) != 0)
            {

                CurItemDatas.Add(
                   new StrenDesItemData(GameConst.PokeLibIType.RandomMaxDmg, config.GetMaxDmgByType(curStrenBaseData, 1)));
            }
        }

        for (int i = 0; i < maxBaseData.RankdomDmgMinValus.Count; i++)
        {
            if (maxBaseData.RankdomDmgMinValus[i].dmgType > 0
                && config.GetMinDmgByType(maxBaseData, maxBaseData.RankdomDmgMinValus[i].dmgType) != 0)
            {

                CurItemDatas.Add(
                   new StrenDesItemData(GameConst.PokeLibIType.RandomMinDmg, config.GetMinDmgByType(curStrenBaseData, 1)));
            }
        }


        // The sign of the last level's armor value picks up or down; for down, the current value
        // is negated, so a current -8 is shown as 8.
        if(maxBaseData.ArmorMidify > 0)
        {
            CurItemDatas.Add(
                new StrenDesItemData(GameConst.PokeLibIType.ArmorUp, curStrenBaseData.ArmorMidify));
        }
        else if( maxBaseData.ArmorMidify <0)
        {
            CurItemDatas.Add(
                new StrenDesItemData(GameConst.PokeLibIType.ArmorDown, -curStrenBaseData.ArmorMidify));
        }

        // Heal, max-HP, kill-line and recover rows appear only when the last level's value is
        // positive.
        if (maxBaseData.Heal > 0)
        {
            CurItemDatas.Add(
                new StrenDesItemData(GameConst.PokeLibIType.Heal, curStrenBaseData.Heal));
        }

        if (maxBaseData.HealModify > 0)
        {
            CurItemDatas.Add(
                new StrenDesItemData(GameConst.PokeLibIType.HealUp, curStrenBaseData.HealModify));
        }
        else if (maxBaseData.HealModify < 0)
        {
            CurItemDatas.Add(
                new StrenDesItemData(GameConst.PokeLibIType.HealDown, -curStrenBaseData.HealModify));
        }

        if (maxBaseData.CostModify > 0)
        {
            CurItemDatas.Add(
                new StrenDesItemData(GameConst.PokeLibIType.CostUp, curStrenBaseData.CostModify));
        }
        else if (maxBaseData.CostModify < 0)
        {
            CurItemDatas.Add(
                new StrenDesItemData(GameConst.PokeLibIType.CostDown, -curStrenBaseData.CostModify));
        }
        if (maxBaseData.MaxHpmodify > 0)
        {
            CurItemDatas.Add(
                new StrenDesItemData(GameConst.PokeLibIType.MaxHpModify, curStrenBaseData.MaxHpmodify));
        }
        if (maxBaseData.KillHp > 0)
        {
            CurItemDatas.Add(
                new StrenDesItemData(GameConst.PokeLibIType.KillLine, curStrenBaseData.KillHp));
        }
        if (maxBaseData.Recover > 0)
        {
            CurItemDatas.Add(
                new StrenDesItemData(GameConst.PokeLibIType.Recover, curStrenBaseData.Recover));
        }

        // Count is the larger of pool size and rows needed. With 10 cached and 7 needed, 7 are
        // reused and 3 hidden; with 4 cached and 7 needed, 4 are reused and 3 created.
        int needcreateNum = cacheItems.Count;
        int needNum = CurItemDatas.Count;

        for (int i = 0 , Count = Mathf.Max(needcreateNum, needNum); i < Count; i++)
        {
            StrenthDesItem item;
            if (i < needcreateNum)
            {
                item = cacheItems[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<StrenthDesItem>(StrenDesItemPref, itemLayout);

                cacheItems.Add(item);
            }

            if (i < needNum)
            {
                item.UpdateItem(CurItemDatas[i]);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Uses the same pooling scheme as CreateOriginItems for the cost widgets. UsePanel is set
    /// before UpdateItem on every reused or new card.
    /// </summary>
    private void UpdateRewardItems(List<CardLibrRewardInfo> infos)
    {
        int needcreateNum = _cacheUpReward.Count;
        int needNum = infos.Count;

        for (int i = 0, Count = Mathf.Max(needcreateNum, needNum) ; i < Count; i++)
        {
            CradUpRewardItem card;
            if (i < needcreateNum)
            {
               card  = _cacheUpReward[i];

            }
            else
            {
                card = UIManager.Instance.CreateUI<CradUpRewardItem>(RewardItempref, RewardLayout);

                _cacheUpReward.Add(card);
            }

            if (i < needNum)
            {
                card.UsePanel = ItemUsePlace.kStrenthPanel;
                card.UpdateItem(infos[i]);
                card.gameObject.SetActive(true);
            }
            else
            {
                card.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Instantiates a fresh copy of the effect under EftTrans on each call. The handler runs from
    /// the effect's before-finish event, so the cost and strength updates come as the animation
    /// nears its end.
    /// </summary>
    public void PlayStrenthEft(Action handler)
    {
        var go = Util.Instantiate(EftStrenthGO, EftTrans);

        var effItem = Util.GetComponent<UIEffectItem>(go, true);

        effItem.AutoActive = true;
        effItem.AutoUnActive = true;

        effItem.ShowEffect();


        // The trigger time is set after ShowEffect has already started.
        effItem.BeforeFinsihEventTriggerTime = 0.1f;
        effItem.BeforeFinsihEvent.AddListener(delegate (EffectElement arg) { 

            if(handler != null)
            {
                handler();
            }

        });
    }
    /// <summary>
    /// 接受金币更新后的事件
    /// </summary>
    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        // Ignores msg and args and always runs a full refresh.
        UpdatePanel();
        return null;
    }



    /// <summary>
    /// Holds one bonus row. CurType selects the icon, text and colors in StrenthDesItem, and Result
    /// is the number displayed.
    /// </summary>
    public class StrenDesItemData
    {
        public GameConst.PokeLibIType CurType;
        public int Result;

        public StrenDesItemData(GameConst.PokeLibIType CurType, int Result)
        {
            this.CurType = CurType;
            this.Result = Result;
        }
    }
}
