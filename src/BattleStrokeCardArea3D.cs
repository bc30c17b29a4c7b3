/*
 * Manages up to three ultimate cards in a 3D battle UI. It creates or reuses card objects keyed by
 * card ID, places them in anchor containers, and runs the drag-to-use flow that sends a use-card
 * request. Both update methods pass list entries to AddCard, which reuses a live card from
 * _cardDic or builds one through GetBattleCard and CreateCard. BeginDragCard stores the dragged
 * card and, when its checks pass, scales it to zero. EndDragCard reads that scale to decide
 * whether to send the request, so BeginDragCard must run first for the same card.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0108

/// <summary>
/// 战斗卡牌UI初始化
/// </summary>
public class BattleStrokeCardArea3D : BaseUI
{

    #region 外部属性 

    [Header("大招卡预设")]
    public GameObject StrokeCardPref;

    [Header("当前对应定位容器")]
    public Transform[] CurStrokeAnchor; 

    public BattleUIRoot CurBattleUIRoot;

    #region 拖拽底层变量数据

    private BattleCard3D _showingDescCard;
    private BattleStrokeCard3D _dragingCard;

    #endregion

    /// <summary>
    /// Maps CardID to its card; GetCard treats an entry whose object has been destroyed as missing.
    /// </summary>
    protected Dictionary<int, BattleStrokeCard3D> _cardDic = new Dictionary<int, BattleStrokeCard3D>();

    /// <summary>
    /// Handed to CurBattleUIRoot.GetEmptyCardPosAnchor on every new placement.
    /// </summary>
    private List<BattleCard3DPosAnchor> _cachedCardPosAnchorList = new List<BattleCard3DPosAnchor>();

    #endregion

    #region 对外属性

    public BattleCard3D ShowingDescCard
    {
        get
        {
            return _showingDescCard;
        }
    }
    public bool IsDragingCard
    {
        get
        {
            // Dragging state is only whether a card is stored; EndDragCard clears it only on the
            // paths that reach its last line.
            return _dragingCard != null;
        }
    }

    public BattleStrokeCard3D DragingCard
    {
        get
        {
            return _dragingCard;
        }
    }

    #endregion

    #region 初始化

    protected override void InitEvent()
    {
        base.InitEvent();

    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    #endregion 初始化

    #region 加载、显示 大招卡牌

    /// <summary>
    /// 刷新大招区域
    /// </summary>
    /// <param name="cardInfoList">卡牌数组</param>
    public void UpdateStroleCardArea(List<BattleCardInfo> cardInfoList)
    {
        if(cardInfoList == null)
        {
            return;
        }

        //没三则卡室将刷新至初始数量
        for (int i = 0; i < cardInfoList.Count; i++)
        {
            // Only indices 0 to 2 are processed: a list of five cards adds the first three and
            // ignores the other two.
            if(i > 2)
            {
                break;
            }
            AddCard(cardInfoList[i], i);
        }

    }

    /// <summary>
    /// 更新大招牌数据
    /// </summary>
    /// <param name="cardInfoList"></param>
    public void UpdateStrokeCardModify(List<BattleCardInfo> cardInfoList)
    {
        if (cardInfoList == null)
        {
            return;
        }

        for (int i = 0; i < cardInfoList.Count; i++)
        {
            if (i > 2)
            {
                break;
            }

            AddCard(cardInfoList[i], i);
        }
    }

    /// <summary>
    /// 重置拖拽属性
    /// </summary>
    void ReactiveDrag()
    {
        // Requires _dragingCard to be set and its CardID to be in _cardDic, or the indexer throws;
        // resetting scale to one undoes the zero scale set in BeginDragCard.
        BattleStrokeCard3D card = _cardDic[_dragingCard.CardInfo.CardID];
        card.gameObject.transform.localScale = Vector3.one;
        card.CheckCardAvaliableSta();
    }

    public BattleStrokeCard3D CreateCard(BattleCardInfo cardInfo, BattleCard3DPosAnchor anchor)
    {
        // The card is parented under the anchor's OffsetContainer, and Init receives this area so
        // the card can call back into it.
        BattleStrokeCard3D card = Util.Instantiate<BattleStrokeCard3D>(StrokeCardPref, anchor.OffsetContainer);
        card.UpdateData(cardInfo);
        card.Init(this);
        anchor.UpdateCard(card, true, true);

        return card;
    }

    public BattleStrokeCard3D AddCard(BattleCardInfo cardInfo, int index)
    {
        BattleStrokeCard3D card = null;
        BattleCard3DPosAnchor anchor = null;
        //管理对象中存在单卡
        if (GetCard(cardInfo.CardID, out card))
        {
            // An existing card keeps its current anchor, so the index is ignored and a card stays
            // in its slot even if its list position changed.
            card.UpdateData(cardInfo);
            card.Init(this);
            anchor = card.CardPosAnchor;
        }
        //不存在新建对象追加进容器
        else
        {
            // GetCard has just returned false, so GetBattleCard takes its creation branch and
            // fills the slot at CurStrokeAnchor[index].
            card = GetBattleCard(cardInfo, CurStrokeAnchor[index]);
            anchor = card.CardPosAnchor;

            // An entry can still exist here when its object was destroyed; overwriting it avoids
            // Add throwing on a duplicate key.
            if (_cardDic.ContainsKey(cardInfo.CardID))
            {
                _cardDic[cardInfo.CardID] = card;
            }
            else
            {
                _cardDic.Add(cardInfo.CardID, card);
            }
        }

        return card;
    }

    public bool GetCard(int cardID, out BattleStrokeCard3D card)
    {
        bool isRes = _cardDic.TryGetValue(cardID, out card);

        if (isRes)
        {
            // Unity's overloaded equality makes a destroyed object compare equal to null, so stale
            // cards fail this check.
            isRes = card != null && card.gameObject != null;
        }

        return isRes;
    }

    /// <summary>
    /// 获取战斗卡牌
    /// </summary>
    /// <param name="cardInfo"></param>
    /// <param name="container"></param>
    /// <returns></returns>
    public BattleStrokeCard3D GetBattleCard(BattleCardInfo cardInfo, Transform container)
    {
        BattleStrokeCard3D card;
        BattleCard3DPosAnchor anchor;

        if (!GetCard(cardInfo.CardID, out card))
        {
            anchor = CurBattleUIRoot.GetEmptyCardPosAnchor(true, _cachedCardPosAnchorList, container, null);
            card = CreateCard(cardInfo, anchor);
        }
        else
        {
            // A reused card without an anchor is given a fresh empty anchor in the container.
            if(card.CardPosAnchor == null)
            {
                anchor = CurBattleUIRoot.GetEmptyCardPosAnchor(true, _cachedCardPosAnchorList, container, null);
            }
            else
            {
                anchor = card.CardPosAnchor;
            }

            card.UpdateData(cardInfo);
            card.Init(this);
            // Reuse passes false, where a newly created card passes true, true.
            anchor.UpdateCard(card, false);
        }

        return card;
    }

    /// <summary>
    /// 选中卡牌
    /// </summary>
    /// <param name="card"></param>
    public void SelectCard(BattleStrokeCard3D card, bool isSelect)
    {
    }

    /// <summary>
    /// 移除卡牌
    /// </summary>
    /// <param name="card"></param>
    public bool RemoveCard(BattleStrokeCard3D card)
    {
        bool isRemove = false;
        if (card != null)
        {
            isRemove = RemoveCard(card.CardInfo.CardID);
        }

        return isRemove;
    }

    /// <summary>
    /// 移除大招牌
    /// </summary>
    /// <param name="cardID"></param>
    public bool RemoveCard(int cardID)
    {
        bool isRemove = false;
        BattleStrokeCard3D card = null;
        if (_cardDic.TryGetValue(cardID, out card))
        {
            // Only the dictionary entry is dropped; the card's object stays under its anchor until
            // ClearBattleData clears the containers.
            _cardDic.Remove(cardID);
            isRemove = true;
        }

        return isRemove;
    }

    /// <summary>
    /// 清除战斗数据
    /// </summary>
    public void ClearBattleData()
    {
        if (CurStrokeAnchor.Length > 0)
        {
            for (int i = 0; i < CurStrokeAnchor.Length; i++)
            {
                // Clears every anchor container first, then empties the dictionary so that GetCard
                // finds nothing afterwards.
                Util.ClearChild(CurStrokeAnchor[i]);
            }
        }
        _cardDic.Clear(); 
    }

    /// <summary>
    /// 查验其他单牌是否需要隐藏描述
    /// </summary>
    /// <param name="cardInfo"></param>
    public void CheckOtherCardDesSta(BattleCardInfo cardInfo)
    {
        foreach (BattleStrokeCard3D card in _cardDic.Values)
        {
            // Hides the description layout on every card except the one with the given ID.
            if (card.CardInfo.CardID != cardInfo.CardID)
            {
                card.GenerDesLayout.gameObject.SetActive(false);
            }
        }
    }

    public void CheckAreaSltSta()
    {
        foreach (var card in _cardDic.Values)
        {
            card.CheckCardAvaliableSta();
        }
    }

    #endregion

    #region 拖拽  

    /// <summary>
    /// 开始拖拽
    /// </summary>
    public void BeginDragCard(BattleStrokeCard3D card)
    {
        //异常判断相关状态未改变
        if (this.IsDragingCard && _dragingCard != card)
        {
            _dragingCard = null;
        }

        // The card is stored before the turn check, so a drag rejected off-turn still counts as
        // dragging.
        _dragingCard = card;

        //拖拽时间非玩家回合，拖拽失败
        if (BattleManager.Instance.CurBattleInfo.CurRoundPlayerID !=
            BattleManager.Instance.BattlePlayer)
        {
            return;
        }

        BattlePokeInfo pokeInfo;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(_dragingCard.CardInfo.SkillID, out pokeInfo);

        PokeSkillInfo skillInfo;
        bool isSkill = BattleUtil.Instance.TryGetSkillInfoByCardSkillID(_dragingCard.CardInfo.SkillID, out skillInfo);

        // Below 4 the tip is shown and the card keeps its scale, so EndDragCard sends no request
        // for it.
        if(pokeInfo.PokeSp < 4)
        {
            Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_sp_not_enough"));
            return;
        }

        if (BattleUtil.Instance.JudgeHasSkillPlaying(_dragingCard.CardInfo))
        {
            Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_wait_poke_action_ready"));
            return;
        }

        card.UpdateAvaliableSta(false);
        // Zero scale hides the card and is the marker EndDragCard checks before sending the use
        // request.
        this._dragingCard.transform.localScale = Vector3.zero;

        try
        {
            // Failures here are only logged, so the drag still goes on to the skill animation.
            CurBattleUIRoot.ShowProcessCard(card.CardInfo);
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }

        //能量足够直接显示动画
        if (isSkill)
        {
            // The skill config is looked up by the skill's tag and passed with the skill info to
            // the blood panel manager.
            SkillConfigData skillConfigData = SkillConfig.Instance.GetSkillConfigDataBySkillTag(skillInfo.SkillTag);
            BattleBlodPanelMgr.Instance.JudgeSkillPerformance(skillConfigData, skillInfo);
        }
    }

    /// <summary>
    /// 拖拽状态更新
    /// </summary>
    /// <param name="delta"></param>
    public virtual void DragCardUpdate(Vector2 delta)
    {
        // Beyond the guard this does nothing; it is virtual so a subclass can add drag behaviour.
        if (!this.IsDragingCard)
        {
            return;
        }
    }

    /// <summary>
    /// 拖拽结束
    /// </summary>
    public void EndDragCard()
    {
        // The lambda runs later, after _dragingCard is set to null at the end of this method, so
        // it restores the card it captured instead of reading the field.
        if(BattleManager.Instance.CurBattleInfo == null)
        {
            // With no battle info the card is restored straight away and left as the dragged card.
            ReactiveDrag();
            return;
        }

        //拖拽结束非玩家回合
        if (BattleManager.Instance.CurBattleInfo.CurRoundPlayerID !=
            BattleManager.Instance.BattlePlayer)
        {
            // This return and the ones below it leave _dragingCard set, so IsDragingCard stays
            // true until another BeginDragCard replaces it.
            return;
        }

        try
        {
            CurBattleUIRoot.HideProcessCard();
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
        }

        BattlePokeInfo pokeInfo;
        bool isPokeID = BattleUtil.Instance.TryGetPokeInfoByCardSkillID(_dragingCard.CardInfo.SkillID, out pokeInfo);

        // Same threshold as BeginDragCard; with too little energy nothing is restored here.
        if (pokeInfo.PokeSp < 4)
        {
            return;
        }

        // BeginDragCard hides an accepted card by scaling it to zero; any other scale means the
        // drag was rejected there, so no request is sent.
        if (_dragingCard.transform.localScale != Vector3.zero)
        {
            return;
        }

        //检查是否有可以使用的fav操作
        if (isPokeID)
        {
            BattleActionInfo skillActionInfo;
            // The request is sent only if an idle-use action is available; otherwise the card is
            // restored with a tip.
            bool hasSkillAction = BattleUtil.Instance.HasBattleAction(GameConst.BattleAction.kIdleUse, out skillActionInfo);

            if(hasSkillAction)
            {
                BattleStrokeCard3D usedCard = _dragingCard;
                //播放技能动画
                BattleManager.Instance.RPCGameplayUseCardReq(
                    _dragingCard.CardInfo.CardID
                    ,(r) =>
                    {
                        SprotoType.c2s.gameplay_use_card.response useCard = r as SprotoType.c2s.gameplay_use_card.response;

                        //使用牌失败状态回退
                        if (!useCard.result)
                        {
                            Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_handcard_use_fail"));
                            usedCard.transform.localScale = Vector3.one;
                            usedCard.CheckCardAvaliableSta();
                        }
                    }
                );
            }
            else
            {
                Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_spenouth_but_not_avilable_action"));
                ReactiveDrag();
            }

        }
        else
        {
            ReactiveDrag();
        }

        // Resets poke selection state for both true and false before the blood bars are
        // repositioned.
        BattleUtil.Instance.ResetAllPokeSltSta(true);
        BattleUtil.Instance.ResetAllPokeSltSta(false);
        //重置血条位置
        BattleManager.Instance.Controller.BattleUIRoot.ResetAllBloodInfoPos();

        // Cleared only on paths that get this far; the early returns above keep the stored card.
        _dragingCard = null;
    }

    

    #endregion
}
