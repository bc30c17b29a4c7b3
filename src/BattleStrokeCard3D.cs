/*
 * Implements a hand card that spends a creature's anger points (PokeSp) to release a stroke skill.
 * InitEvent routes long-press clicks and drags to this card, and UpdateData refreshes the anger
 * pips and may queue an availability check behind battle animations. A drag must pass a chain of
 * checks before the hand panel takes the card and kOnCardBeginDrag is sent. Ending a drag notifies
 * the panel and sends kOnCardEndDrag, which BattleArrowController answers by clearing the arrow
 * and selections. Init must supply the owning area before SelectCard or DisposeCard, both of which
 * delegate to it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 卡片怒气机制
/// </summary>
public class BattleStrokeCard3D : BattleBaseCard3D
{
    public Transform GenerDesLayout;

    public GameObject GenerDesPrefab;

    [Space(10)]
    public GameObject[] SpItems;

    [Space(10)]
    private BattleStrokeCardArea3D _strokeCardArea;

    private CardGenerDesPanel _generCardDesPanel;

    [Header("可使用时特效提示项")]
    public GameObject AcaliableEftGO;

    public GameObject KillActiveEftGO;

    [Header("当前最大怒气值")]
    public int CurMaxAngerPoint = 4;

    public Transform OriginLocalPos
    {
        get;
        private set;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="area"></param>
    public void Init(BattleStrokeCardArea3D area)
    {
        _strokeCardArea = area;
    }

    #region 初始化/重置
    protected override void InitEvent()
    {
        base.InitEvent();

        var longPressEvent = LongPressEventTrigger.Get(gameObject);
        longPressEvent.IsLongPressIgnorePointExit = true;
        longPressEvent.OnClick += OnCardClick;
        longPressEvent.OnDragBegin += OnBeginDrag;
        longPressEvent.OnDraging += OnDraging;
        longPressEvent.OnDragEnd += OnEndDrag;
    }

    public override void UpdateData(BattleCardInfo info)
    {
        base.UpdateData(info);

        BattlePokeInfo pokeInfo;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(info.SkillID, out pokeInfo);

        // The pips show the anger of the creature found through this card's skill ID.
        UpdateSpShow(pokeInfo.PokeSp);

        // Stores a reference to the live Transform, not a snapshot, so it always reports where the
        // card is now.
        OriginLocalPos = transform;

        BattleBloodInfoPanel panel;
        BattleUtil.Instance.TryGetBloodInfoPanelByPokeID(pokeInfo.PokeID, out panel);

        StrokeCardAniInfo aniInfo = BattleBlodPanelMgr.Instance.GetStrokeAniInfo(pokeInfo.PokeID);

        // The availability check is queued only when the panel's animation info exists, a move
        // animation is playing and anger is full.
        if (aniInfo != null && aniInfo.IsPlayMoveAni && aniInfo.IsAngerFull)
        {
            UpdateAvaEft();
        }

        CardAvtar.SetIsHandCard(false);
    }

    public void UpdateAvaEft()
    {
        // Wraps CheckCardAvaliableSta in a queue item so it runs in turn with battle animations
        // rather than immediately. The item is set with SetBlockQueue(false) before it is
        // enqueued.
        FunctionQueueble revival = new FunctionQueueble(() =>
        {
            CheckCardAvaliableSta();
        }, 0);
        revival.SetBlockQueue(false);
        BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(revival);
    }
    #endregion

    /// <summary>
    /// 选择
    /// </summary>
    /// <param name="isSelect"></param>
    public void SelectCard(bool isSelect)
    {
        _strokeCardArea.SelectCard(this, isSelect);
    }

    /// <summary>
    /// 销毁卡片
    /// </summary>
    public void DisposeCard(bool release)
    {
        // The card is removed from the area in every case. Only a release call also detaches it
        // from its anchor and destroys its GameObject, and IsRelease is only ever set to true
        // here.
        IsDisposed = true;
        if (release)
        {
            IsRelease = release;
        }
        _strokeCardArea.RemoveCard(this);

        if (release)
        {
            if (CardPosAnchor != null)
            {
                CardPosAnchor.DetachCard();
            }
            if (gameObject != null)
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// 检查卡片可用状态
    /// </summary>
    public void CheckCardAvaliableSta()
    {
        bool isSelfRound = BattleUtil.Instance.IselfRound();
        BattlePokeInfo info;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(CardInfo.SkillID, out info);
        // The threshold of 4 is a literal here and in OnBeginDrag and UpdateSpShow. For example,
        // PokeSp 3 fails, so the card shows as unavailable even on the player's own round.
        bool isEnoughSp = info.PokeSp >= 4;
        bool isLimitType = false;
        // Any exception from the buff-limit lookup is swallowed and leaves isLimitType false, so
        // that failure alone does not hide the availability effect.
        try
        {
            BattlePokeInfo tInfo;
            BattleUtil.Instance.TryGetPokeInfoByCardSkillID(CardInfo.SkillID, out tInfo);
            isLimitType = BattleManager.Instance.APokeStrokeCardBuffLimit(tInfo);
        }
        catch (System.Exception)
        {

        }
        UpdateAvaliableSta(isSelfRound && isEnoughSp && !isLimitType);
    }

    /// <summary>
    /// 更新怒气展示
    /// </summary>
    /// <param name="curSp"></param>
    public void UpdateSpShow(int curSp)
    {
        // Values outside 0..4 leave the pips as they were. For example, curSp 2 with four items
        // turns on items 0 and 1 and turns off items 2 and 3.
        if (curSp < 0 || curSp > 4)
        {
            return;
        }

        for (int i = 0; i < SpItems.Length; i++)
        {
            if (i < curSp)
            {
                SpItems[i].SetActive(true);
            }
            else
            {
                SpItems[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 更新可用状态
    /// </summary>
    public void UpdateAvaliableSta(bool show)
    {
        // During replayed gameplay the effect is forced off and the guide event is not sent.
        if(BattleRecordMgr.Instance.IsStillInGamePlay)
        {
            AcaliableEftGO.SetActive(false);
            return;
        }

        if (AcaliableEftGO != null)
        {
            AcaliableEftGO.SetActive(show);
        }
        if (show)
        {
            // The guide trigger fires on every call that shows the effect, not only the first.
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kCanStrokeCardUse);
        }
    }

    public void ShowCardLongDes(string desStr, bool isExCard)
    {
        // The panel is created once under GenerDesLayout and reused on later clicks.
        if (_generCardDesPanel == null)
        {
            _generCardDesPanel = UIManager.Instance.CreateUI<CardGenerDesPanel>(GenerDesPrefab, GenerDesLayout);
        }
        GenerDesLayout.gameObject.SetActive(true);
        _generCardDesPanel.UpdateGenerDesPanel(desStr, isExCard, CardAvtar, CardInfo);
    }

    public void EndDragCard()
    {
        BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.EndDragStrokeCard();
        // Sent with this card as its argument, after the hand panel has been told the drag ended.
        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnCardEndDrag, null, this);
    }

    #region 卡牌相关回调
    /// <summary>
    /// 卡牌点击事件
    /// </summary>
    /// <param name="eventData"></param>
    protected virtual void OnCardClick(PointerEventData eventData)
    {
        // Passes this card's info to the hand panel first, then registers the card with
        // ReleasePanelManager before building the text.
        BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.CheckOtherCardDesSta(CardInfo);

        PokeSkillInfo skillInfo;
        BattleUtil.Instance.TryGetSkillInfoByCardSkillID(CardInfo.SkillID, out skillInfo);
        BattlePokeInfo poke;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(CardInfo.SkillID, out poke);

        ReleasePanelManager.Instance.SetEXBattleCard(this);

        SkillConfigData csd = SkillConfig.Instance.GetSkillConfigDataBySkillTag(skillInfo.SkillTag);
        // The long description is chosen by the creature's awake level and then adjusted with
        // skill and creature data. Passing true to ShowCardLongDes selects the left-arrow layout
        // in the panel.
        string desStr = csd.GetSkillLongDes(poke.PokeAwake);

        string tarDesStr = GameMsgManager.GetCorrectSkillLongDesc(desStr, skillInfo, poke);
       
        ShowCardLongDes(tarDesStr, true);
    }

    /// <summary>
    /// 卡牌开始拖动
    /// </summary>
    /// <param name="eventData"></param>
    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        // Checks run in order and each failure returns. A replay in progress or a skill already
        // playing fails silently, while the wrong round, fewer than 4 anger points, or a silence,
        // daze or disabled buff shows a tip.
        if(BattleRecordMgr.Instance.IsPlaying)
        {
            return;
        }

        if (BattleManager.Instance.CurBattleInfo.CurRoundPlayerID != BattleManager.Instance.BattlePlayer)
        {
            Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_card_use_roud_fail_text"));
            return;
        }

        if (BattleUtil.Instance.JudgeHasSkillPlaying(CardInfo))
        {
            return;
        }

        BattlePokeInfo pokeInfo;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(CardInfo.SkillID, out pokeInfo);

        if (pokeInfo.PokeSp < 4)
        {
            Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_sp_not_enough"));
            return;
        }

        if(pokeInfo.HasBuff(GameConst.BuffTag.kBuffSilence) || pokeInfo.HasBuff(GameConst.BuffTag.kBuffDaze) || pokeInfo.HasBuff(GameConst.BuffTag.kBuffDisabled))
        {
            Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_buff_limit"));
            return;
        }

        BattleActionInfo actionInfo;
        bool hasAction = BattleUtil.Instance.HasBattleAction(GameConst.BattleAction.kIdleUse, out actionInfo);

        // The drag only starts if the idle-use action lists this card's ID. If the ID is absent,
        // the loop ends with no tip and nothing changes.
        if (hasAction)
        {
            for (int i = 0; i < actionInfo.AvailableCardList.Count; i++)
            {
                var isCanUse = false;
                if (actionInfo.AvailableCardList[i] == CardInfo.CardID)
                {
                    isCanUse = true;
                }

                if (isCanUse)
                {
                    // Hides the usable effect, hands the card to the hand panel and announces the
                    // drag with CardInfo.
                    UpdateAvaliableSta(false);
                    BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.BeginDragStrokeCard(this);
                    EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnCardBeginDrag, null, CardInfo);
                    break;
                }
            }
        }
        else
        {
            Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_not_avilable_action"));
        }
    }

    /// <summary>
    /// 卡牌拖拽中
    /// </summary>
    /// <param name="eventData"></param>
    public virtual void OnDraging(PointerEventData eventData)
    {
        // Only the pointer delta is forwarded; the hand panel does the moving.
        BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.DragStrokeCardUpdate(eventData.delta);
    }

    /// <summary>
    /// 卡牌拖动结束
    /// </summary>
    /// <param name="eventData"></param>
    public virtual void OnEndDrag(PointerEventData eventData)
    {
        EndDragCard();
    }

    protected override void Reset()
    {
        base.Reset();
    }
    #endregion
}
