/*
 * Shows the upgrade popup for one card skill and hands over to the break popup when the skill sits
 * at a break level. UpdatePopUpgratePanel builds the view from a PokemonSkillInfo: either a locked
 * state with its unlock level, or the normal, special or max-level area with next-level costs,
 * plus pooled description rows. Show runs it first and stops early if it closed the panel, and an
 * eUpdatePlayerInfo event reruns it with the cached skill. On success the upgrade button plays a
 * rarity effect before deducting costs locally and upgrading the skill. CardLibrRewardInfo is the
 * item and count pair read by CradUpRewardItem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopCardUpgratePanel : BasePopupPanel
{
    [Header("文本描述预制")]
    public GameObject TextItemPref;
    public Transform  TextItemLayout;
    public Button     BtnClose;

    [Space(5f)]
    public Text       TextCasrdDes;
    public Transform  AvaCardTrans;

    [Space(5f)]
    public GameObject OprNormal;
    public GameObject OprSpecial;
    public GameObject OprMaxLevel;
    public GameObject OprBeenLock;
    public Text       TextLockLv;
    public Text       TextCardLv;

    public Slider     SliderUp;
    public Button     BtnUpgreate;
    public Text       TextGoldNum;
    public Text       TextAnoCostNum;

    public Bezier     CurBezier;
    public Transform  EftTrans;
    #region 拖尾
    [Header("拖尾")]
    public GameObject EftUpStarBlue;
    public GameObject EftUpStarOrange;
    public GameObject EftUpStarPurple;
    public GameObject EftUpStarWhite;
    #endregion
    [Header("升级特效时间")]
    public float CardUpEftTime = 1f;

    [Space(5f)]
    public float EftScale = 120f;
    #region 其他特效

    [Header("其他特效")]
    public GameObject EftBtn;
    public GameObject EftSlider;
    public GameObject BlaclGO;
    public Image      ImageAnoCost;
    #endregion 

    #region 成员变量
    private PokemonSkillInfo _skillInfo;
    private PokemonCardAvater _cacheAvar;

    private List<ItemInfo> _costInfos;

    /// <summary>
    /// Cost entry for the next level. UpdatePopUpgratePanel refreshes it, and the button handler
    /// and its success callback read it again.
    /// </summary>
    private PokemonCardUpCostInfo upInfos;

    private List<PokeTextItem> _cacheTextItems = new List<PokeTextItem>();

    /// <summary>
    /// Set when a refresh hands over to the break panel and hides this one, so Show can skip
    /// showing this panel again.
    /// </summary>
    private bool _closedOnRefresh;
    #endregion

    #region 事件方法

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnClose.onClick.AddListener(OnBtnClose);
        BtnUpgreate.onClick.AddListener(OnBtnUpgreate);

        EventDispatcher.Instance.RegistEvent((int)EventEnum.eUpdatePlayerInfo, OnUpdatePalyerInfo);

    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent((int)EventEnum.eUpdatePlayerInfo, OnUpdatePalyerInfo);
    }

    public override void Show(bool show, params object[] args)
    {
        if (show && args!=null)
        {
            PokemonSkillInfo info = args[0] as PokemonSkillInfo;
            // The flag is cleared before the refresh, so only a handover during this call stops
            // the rest of Show. In that case the scale, the Open event and base.Show(true) are all
            // skipped.
            _closedOnRefresh = false;
            UpdatePopUpgratePanel(info);
            if (_closedOnRefresh)
            {
                return;
            }

            // EftTrans is scaled uniformly by EftScale, which is 120 by default.
            EftTrans.localScale = Vector3.one * EftScale;

            EventDispatcher.Instance.DispatchEvent((int)EventEnum.ePopCardUpgratePanelOpen);
        }
        base.Show(show, args);
        // The layout coroutine starts on hide as well as on show.
        StartCoroutine(BuildLayout());
    }

    IEnumerator  BuildLayout()
    {
        // Waiting until the end of the frame lets rows created or toggled during the refresh exist
        // before the layout is rebuilt and every child UILayer resyncs its sorting layer.
        yield return new WaitForEndOfFrame();
        RectTransform trans = TextItemLayout as RectTransform;
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(trans);

        var allLayers = gameObject.transform.GetComponentsInChildren<UILayer>();
        for (int i = 0; i < allLayers.Length; i++)
        {
            allLayers[i].SyncSortingLayer();
        }
    }

    #endregion

    #region 事件响应
    object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        // Reruns the full refresh with the last shown skill, so costs, labels and the button
        // follow copper and item changes. This refresh can also hand over to the break panel.
        UpdatePopUpgratePanel(_skillInfo);

        return null; 
    }

    #endregion

    #region 业务方法

    private void UpdatePopUpgratePanel(PokemonSkillInfo info)
    {
        _skillInfo = info;

        if (_cacheAvar ==null)
        {
            _cacheAvar = PockmonManager.Ins.PR.CreatePokeAvaterCard(AvaCardTrans, info);
        }
        _cacheAvar.UpdateAvater(info, PockmonManager.Ins.PR.PokeDataConfig);
        _cacheAvar.ShowSliderObj(false);
        _cacheAvar.ShowStrokeObj(false);
        // The avatar's own lock text is hidden by deactivating its parent object.
        _cacheAvar.TextLockDes.gameObject.transform.parent.gameObject.SetActive(false);

        OprBeenLock.SetActive( (info.SkillLevel <0));

        // A negative SkillLevel marks a locked skill. Only the lock area is shown, with the unlock
        // level filled into the localized message.
        if (info.SkillLevel<0)
        {
            OprNormal.SetActive(false);
            OprMaxLevel.SetActive(false);
            OprSpecial.SetActive(false);

            PokeLevRewardInfo pInfo = PockmonLevelRewardConfig.Ins.GetLvInfoBySkillTag(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, info.SkillTag);

            // The unlock level is 1 when no reward entry exists or when the rarity is 5. Otherwise
            // it is the entry's pokeLv, so pokeLv 12 shows 12.
            int unLockedLv = 1;

            if (pInfo !=null)
            {
                var parData = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag).GetSkillParValByTag(info.SkillTag);
       
                if (parData.SkillBaseValueList[0].Rarity==5)
                {
                    unLockedLv = 1;
                }
                else
                {
                    unLockedLv = pInfo.pokeLv;
                }
            }

            TextLockLv.text = string.Format(GameMsgManager.GetMsg("pokemon_library", "pokemon_unlock_notification"),unLockedLv);
        }
        else
        {
            if (PockmonManager.Ins.PR.PokeDataConfig !=null)
            {
                PokemonConfigData.SkillBaseValue data = PockmonManager.Ins.PR.PokeDataConfig.GetSkillValByTagLv(info.SkillTag, info.SkillLevel);
                // SkillType 1 selects the special operation area; every other type selects the
                // normal one.
                bool normal = data.SkillType != 1;

                OprNormal.SetActive(normal);
                OprSpecial.SetActive(!normal);
            }

           

            if (info !=null)
            {
                TextCardLv.text = info.SkillLevel.ToString();
            }

            bool curInteractable = false;

            // Costs are read for the next level, so SkillLevel 9 looks up the level-10 entry.
            // Without an entry the button stays disabled and the cost labels keep their old text.
            upInfos = PokemonUpgrateCostConfig.Instance.GetPokeCardUpCostInfo(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, info.SkillTag, info.SkillLevel + 1);
            if (upInfos != null)
            {
                TextGoldNum.text = string.Format("{0}/{1}", InfoManager.Instance.CurPlayerInfo.Copper, upInfos.GetIconCost().ItemCount);
                if (ImageAnoCost !=null)
                {
                    ImageAnoCost.sprite = GenericResourceManager.Instance.GetSysItemIcon(upInfos.GetIconCost().ItemTag);
                }

                PlayerItemInfo playerItem = InfoManager.Instance.GetPlayerItemByTag(upInfos.GetAnotherCost().ItemTag);
                // A missing item record counts as zero held. For example, 3 held of 6 shows "3/6"
                // and a slider value of 0.5.
                int num = playerItem == null ? 0 : playerItem.ItemNum;
                TextAnoCostNum.text = string.Format("{0}/{1}", num, upInfos.GetAnotherCost().ItemCount);
                SliderUp.value = (1.0f * num) / upInfos.GetAnotherCost().ItemCount;

                curInteractable = (InfoManager.Instance.CurPlayerInfo.Copper >= (upInfos.GetIconCost().ItemCount) && num >= (upInfos.GetAnotherCost().ItemCount));
            }
           

            BtnUpgreate.interactable = curInteractable;

            #region 当前卡牌可以进阶，但玩家还没解锁到该级卡牌
            // When HasAUnlockCard is false, a break entry whose BreakLv equals the current level,
            // with the skill at SkillMaxLv, opens the break panel with that entry's items. If
            // several entries match, the last one wins.
            if (!PockmonManager.Ins.HasAUnlockCard)
            {
                List<PokemonCardBreakCostInfo> infos = PokemonBreakCostConfig.Instance.GetPokeCardBreakInfos(PockmonManager.Ins.CurSltPokeInfo().PokemonTag, info.SkillTag);
                List<ItemInfo> breakCosts = new List<ItemInfo>();
                bool asb = false;
                for (int i = 0; i < infos.Count; i++)
                {
                    if (infos[i].BreakLv == info.SkillLevel && info.SkillLevel ==info.SkillMaxLv)
                    {
                        asb = true;
                        breakCosts = infos[i].BreakCostItems;
                    }
                }

                if (asb)
                {
                    PopCardBreakPanel cardBreakPanel = UIManager.Instance.ShowUI<PopCardBreakPanel>(true, info);
                    cardBreakPanel.SetCostInfos(breakCosts);

                    //关闭自己
                    EventDispatcher.Instance.DispatchEvent((int)EventEnum.ePopCardUpgratePanelClosed);
                    // The flag is set before Show(false) so the Show call that started this
                    // refresh returns early. The rest of this method still runs on the hidden
                    // panel.
                    _closedOnRefresh = true;
                    Show(false);
                }
            }
            #endregion

            OprMaxLevel.SetActive(false);
            // Level 60 replaces the normal and special areas with the max-level area, overriding
            // the choice made above.
            if (info.SkillLevel == 60)
            {
                OprNormal.SetActive(false);
                OprSpecial.SetActive(false);
                OprMaxLevel.SetActive(true);
            }
        }

        List<StrIntObj> skillDess = SkillConfig.Instance.GetSkillConfigDataBySkillTag(info.SkillTag).LongDes;
        UpdateTextItems(skillDess);

       
        // The glow effects follow CanASkillUp, independent of the button's cost check.
        bool canUp = PockmonManager.Ins.CanASkillUp(PockmonManager.Ins.PR.CurPokeInfo,info);

        EftBtn.SetActive(canUp);
        EftSlider.SetActive(canUp);
    }

    /// <summary>
    /// Pools description rows: existing rows are reused, missing ones are created under
    /// TextItemLayout, and extras are hidden but kept. With 3 cached and 5 needed, 2 are created;
    /// with 5 cached and 2 needed, 3 are hidden.
    /// </summary>
    private void UpdateTextItems(List<StrIntObj> skillDes)
    {
        int curItemCount = _cacheTextItems.Count;
        int needItemCount = skillDes.Count;

        int maxItem = Mathf.Max(curItemCount, needItemCount);

        for (int i = 0; i < maxItem; i++)
        {
            PokeTextItem obj = null;
            if (i < curItemCount)
            {
                obj = _cacheTextItems[i];
            }
            else
            {
                obj = UIManager.Instance.CreateUI<PokeTextItem>(TextItemPref, TextItemLayout);
                _cacheTextItems.Add(obj);
            }

            if (i < needItemCount)
            {
                obj.UpdateItem(skillDes[i], _skillInfo);
                obj.gameObject.SetActive(true);
            }
            else
            {
                obj.gameObject.SetActive(false);
            }
        }
    }

    public void SetCostInfos(List<ItemInfo> infos)
    {
        _costInfos = infos;
    }
    #region 升级动画

    public void StartCardUpgrateAni(System.Action onComplete)
    {
        if (CurBezier == null)
        {
            return;
        }

        // Toggling the bezier's parent off and on runs OnDisable and OnEnable on that hierarchy
        // before the new run.
        CurBezier.transform.parent.gameObject.SetActive(false);
        CurBezier.transform.parent.gameObject.SetActive(true);
        BlaclGO.SetActive(true);

        //特效
        var data = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(PockmonManager.Ins.CurSltPokeInfo().PokemonTag);
        PokemonConfigData.SkillBaseParValue curParVal = data.GetSkillParValByTag(_skillInfo.SkillTag);

        // Rarity picks the trail. An unmapped rarity hides the overlay and returns without calling
        // onComplete.
        GameObject starGo = GetEftStartGO(curParVal.SkillBaseValueList[0].Rarity);
        if (starGo ==null)
        {
            BlaclGO.SetActive(false);
            return;
        }

        GameObject eftStar = Util.Instantiate(starGo,transform);

        CurBezier.MoveTarget = eftStar;
        eftStar.transform.position = CurBezier.StartPoint.position;
        // Old listeners are cleared so completions from earlier runs do not fire again. On
        // completion the trail is destroyed and the rarity effect plays; after that the overlay is
        // hidden and onComplete runs.
        CurBezier.OnCompleted.RemoveAllListeners();
        CurBezier.OnCompleted.AddListener(() => {
            Destroy(eftStar);
            PlayCardUpEft(curParVal.SkillBaseValueList[0].Rarity, () => {


                BlaclGO.SetActive(false);

                if (onComplete !=null)
                {
                    onComplete();
                }
            });
        });
        
        CurBezier.StartAction();
    }

    GameObject GetEftStartGO(int rarity)
    {
        // Rarities 1 to 4 map to the white, blue, purple and orange trails; any other value gives
        // null.
        switch (rarity)
        {
            case 1:
              return  EftUpStarWhite;
              
            case 2:
              return  EftUpStarBlue;
              
            case 3:
              return  EftUpStarPurple;
            case 4:
                return EftUpStarOrange;

        }

        return null;
    }

   

    GameObject GetEftUpGO(int rarity)
    {
        

        return null;
    }

    /// <summary>
    /// Any rarity outside 1 to 4 runs the handler at once with no effect.
    /// </summary>
    void PlayCardUpEft(int rarity,System.Action handler)
    {
        GameObject strGo = null;
        

        // Rarities 1 to 4 pick the avatar's white, blue, purple or orange down effect, which is
        // spawned under its EftUpTrans.
        switch (rarity)
        {
            case 1:

                strGo = _cacheAvar.EftDownWhite;
                break;
              

            case 2:
                strGo = _cacheAvar.EftDownBlue;
                break;
               

            case 3:
                strGo = _cacheAvar.EftDownPurple;
                break;


            case 4:
                strGo = _cacheAvar.EftDownOrange;
                break;

            default:
                if (handler != null)
                {
                    handler();
                }
                return;
        }

        BlaclGO.SetActive(true);

        GameObject curEftGo = Util.Instantiate(strGo, _cacheAvar.EftUpTrans);
        var comenet = Util.GetComponent<UIEffectItem>(curEftGo, true);
        var curUILayer = Util.GetComponent<UILayer>(curEftGo, true);
        curUILayer.InheritedLayer     = true;
        curUILayer.SetSortingOrder    = true;
        curUILayer.RelativeSortingOrder = true;
        comenet.AutoActive    = true;
        comenet.AutoUnActive  = true;
        comenet.ShowEffect();

        // The handler runs CardUpEftTime seconds later on the main thread, and the overlay is
        // hidden after it.
        Loom.QueueOnMainThreadWithDely(() => {
            if (handler !=null)
            {
                handler();
            }

            BlaclGO.SetActive(false);
        },CardUpEftTime);
      
    }
    #endregion

    #region 按钮响应
    void OnBtnClose()
    {
        // Closing announces ePopCardUpgratePanelClosed before hiding.
        EventDispatcher.Instance.DispatchEvent((int)EventEnum.ePopCardUpgratePanelClosed);
        Show(false);
    }

    void OnBtnUpgreate()
    {
        if (PockmonManager.Ins.PR.CurPokeInfo == null || _skillInfo == null)
        {
            return;
        }

        if (upInfos != null)
        {
            // Same shortage rule as the break panel: low copper, or an item record that is missing
            // or below the cost, shows the failure tip and sends nothing. With no cost entry the
            // checks are skipped.
            bool checkCopper = InfoManager.Instance.CurPlayerInfo.Copper < upInfos.GetIconCost().ItemCount;
            PlayerItemInfo info = InfoManager.Instance.GetPlayerItemByTag(upInfos.GetAnotherCost().ItemTag);

            bool checkItemNum = true;

            if (info != null)
            {
                checkItemNum = info.ItemNum < upInfos.GetAnotherCost().ItemCount;
            }

            if (checkCopper || checkItemNum)
            {
                Util.ShowDialogTips(GameMsgManager.GetMsg("pokemon_library", "text_failure_general"));
                return;
            }
        }


        // The confirm guide trigger fires before the request is sent.
        GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnConfirmUpgradeCard);
        PockmonManager.Ins.RPCGenerUpgradePokeSkill(PockmonManager.Ins.PR.CurPokeInfo.PokemonTag, _skillInfo.SkillTag, (can) => {

            SprotoType.c2s.general_upgrade_pokemon_skill.response result = can as SprotoType.c2s.general_upgrade_pokemon_skill.response;
            if (result.result == true)
            {
                var config = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(PockmonManager.Ins.CurSltPokeInfo().PokemonTag);
                PokemonConfigData.SkillBaseParValue curParVal = config.GetSkillParValByTag(_skillInfo.SkillTag);

                // Costs are deducted and the skill upgraded locally only when the effect's handler
                // runs, and the panel stays open.
                PlayCardUpEft(curParVal.SkillBaseValueList[0].Rarity, ()=> {
                    InfoManager.Instance.CurPlayerInfo.SetCopper(upInfos.GetIconCost().ItemCount, false, false);
                    InfoManager.Instance.CurPlayerInfo.SetPlayerItem(upInfos.GetAnotherCost().ItemTag, upInfos.GetAnotherCost().ItemCount, false, false);

                    InfoManager.Instance.CurPlayerInfo.UpgrateASkill(PockmonManager.Ins.CurSltPokeInfo().PokemonTag, _skillInfo.SkillTag, false);
                });
                
                // The success guide trigger fires right after the effect starts. That is before
                // the local update, except for a rarity with no effect, whose handler has already
                // run.
                GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnSuccessUpgradeCard);
            }
        });
    }
    #endregion

    #endregion
}

/// <summary>
/// Pairs an item with a count. CradUpRewardItem.UpdateItem shows CurNeedNum over the item's
/// ItemCount and turns its bar green once CurNeedNum reaches that count.
/// </summary>
public class CardLibrRewardInfo
{
    public ItemInfo CurItemInfo;
    public int CurNeedNum;

    public CardLibrRewardInfo()
    {

    }
    public CardLibrRewardInfo(ItemInfo CurItemInfo, int CurNeedNum)
    {
        this.CurItemInfo = CurItemInfo;
        this.CurNeedNum = CurNeedNum;
    }
}
