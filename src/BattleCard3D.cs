/*
 * Implements a hand card that reacts to player input. LongPressEventTrigger sends click and drag
 * events to this class, which checks the battle state before handing a drag to HandCadCtrPanel.
 * Init must supply the hand area first, because SelectCard and DisposeCard call into it. A click
 * shows the long skill description in a panel created on first use, and the availability effect
 * follows energy, turn and buff checks. Drag begin, update and end each pass through the panel,
 * and begin and end also go through the event dispatcher.
 */
using System.Timers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using LitJson;


using DG.Tweening;

using System;


public class BattleCard3D : BattleBaseCard3D
{
    private BattleHandCradArea3D _handCardArea;
    private CardGenerDesPanel _generCardDesPanel;

    // 有效角度阈值
    [Space(10)]
    [Tooltip("拖拽使用有效角度")]
    public int DragableAngle = 30;

    [Space(10)]
    public Transform GenerDesLayout;
    public GameObject GenerDesPrefab;


    /// <summary>
    /// Both flags start true and change only through SetCanDrag and SetCanClick. _canDrag gates all
    /// three drag handlers; _canClick gates only the click.
    /// </summary>
    private bool _canDrag = true;
    private bool _canClick = true;

    [Header("可使用时特效提示项")]
    public GameObject AcaliableEftGO;

    [Header("出现动画队列")]
    public DOTweenSequence TweenSeq;

    [Space(10)]
    public float CardUpTweenTime = 0.4f;
    public Ease CardEaseType = Ease.Linear;

    public void Init(BattleHandCradArea3D area)
    {
        this._handCardArea = area;
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        // The click and all three drag phases come from the one trigger on this card's GameObject.
        LongPressEventTrigger trigger = LongPressEventTrigger.Get(this.gameObject);
        trigger.IsLongPressIgnorePointExit = true;
        trigger.OnClick += this.OnCardClick;
        trigger.OnDragBegin += this.OnBeginDrag;
        trigger.OnDraging += this.OnDraging;
        trigger.OnDragEnd += this.OnEndDrag;
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public override void UpdateData(BattleCardInfo info)
    {
        base.UpdateData(info);

        // A hand card always shows the plain skill name rather than the stroked one.
        this.CardAvtar.SetIsHandCard(true);
    }

    public void UpdateCardCost()
    {
        // Re-reads only the cost from the stored card info, for when costs change but the rest of
        // the card does not.
        this.CardAvtar.UpdateCardCost(this._cardInfo);
    }

    /// <summary>
    /// 设置卡牌选中状态
    /// </summary>
    /// <param name="isSelect"></param>
    public void SelectCard(bool isSelect)
    {
        this._handCardArea.SelectCard(this, isSelect);
    }

    /// <summary>
    /// IsDisposed is set before the card is removed from the hand area. With release, the card also
    /// detaches from its anchor and its GameObject is destroyed at the end of the frame; without
    /// release it stays alive and keeps its anchor. IsRelease is only ever set to true here.
    /// </summary>
    public void DisposeCard(bool release)
    {
        this.IsDisposed = true;

        if (release)
        {
            this.IsRelease = release;
        }
        
        this._handCardArea.RemoveCard(this);

        if (release)
        {
            if (this.CardPosAnchor != null)
            {
                this.CardPosAnchor.DetachCard();
            }

            if (this.gameObject != null)
            {
                GameObject.Destroy(this.gameObject);
            }
        }
    }

    public void CheckCardAvaliableSta()
    {
        try
        {
            // The card is available only when its shown cost fits within the player's energy and
            // it is this player's round. Example: a cost of 3 with 2 energy gives false even on
            // the player's own turn.
            bool isAvaliable = this.CardAvtar.CurCardCost <= BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.Energy
                                && BattleManager.Instance.CurBattleInfo.CurRoundPlayerID == BattleManager.Instance.BattlePlayer;

            this.UpdateAvaliableSta(isAvaliable);
        }
        catch (System.Exception ex)
        {
        }

    }
    public void UpdateAvaliableSta(bool show)
    {
        // While IsStillInGamePlay is true, the effect is always hidden, whatever show says.
        if(BattleRecordMgr.Instance.IsStillInGamePlay)
        {
            if (this.AcaliableEftGO != null)
            {
                this.AcaliableEftGO.SetActive(false);
            }
            return;
        }

        if (this.AcaliableEftGO != null)
        {
            // If the poke lookup or the buff check throws, pokeLimit stays false and the effect
            // follows show alone.
            bool pokeLimit = false;

            try
            {
                BattlePokeInfo pokeInfo;
                BattleUtil.Instance.TryGetPokeInfoByCardSkillID(this._cardInfo.SkillID, out pokeInfo);
                pokeLimit = BattleManager.Instance.APokeHandCardBuffLimit(pokeInfo);
            }
            catch (System.Exception ex)
            {
                
            }

            this.AcaliableEftGO.SetActive(show && !pokeLimit);
        }
    }

    public void ShowCardLongDes(String desStr, bool isExCard)
    {
        // The panel is created once under GenerDesLayout and reused for every later description.
        if (this._generCardDesPanel == null)
        {
            GameObject originGo = this.GenerDesPrefab;
            
            this._generCardDesPanel = UIManager.Instance.CreateUI<CardGenerDesPanel>(originGo, this.GenerDesLayout);
        }

        this.GenerDesLayout.gameObject.SetActive(true);
        this._generCardDesPanel.UpdateGenerDesPanel(desStr, isExCard, this.CardAvtar, this._cardInfo);
    }

    public void EndDragCard()
    {
        // The panel is told first, and then kOnCardEndDrag is dispatched with this card as its
        // argument.
        BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.EndDragCard();

        EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnCardEndDrag, null, new object[] { this });
    }

    protected virtual void OnCardClick(PointerEventData eventData)
    {
        if (!this._canClick)
        {
            return;
        }

        BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.CheckOtherCardDesSta(this._cardInfo);

        // 展示大卡         
        PokeSkillInfo skillInfo;
        BattleUtil.Instance.TryGetSkillInfoByCardSkillID(this._cardInfo.SkillID, out skillInfo);

        BattlePokeInfo pokeInfo;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(this._cardInfo.SkillID, out pokeInfo);

        bool isNotSpCard = skillInfo.SkillRarity != 5;

        ReleasePanelManager.Instance.SetBattleCard(this);

        // input card des
        SkillConfigData tempSkillConfigData = SkillConfig.Instance.GetSkillConfigDataBySkillTag(skillInfo.SkillTag);
        // The long text depends on the poke's awake level and is corrected with the skill and poke
        // data before display. The panel is always opened with isExCard true.
        string tempLongDes = tempSkillConfigData.GetSkillLongDes(pokeInfo.PokeAwake);
        
        string desStr = GameMsgManager.GetCorrectSkillLongDesc(tempLongDes, skillInfo, pokeInfo);

        this.ShowCardLongDes(desStr, true);
    }

    public virtual void OnBeginDrag(PointerEventData eventData)
    {
        // The early checks run in this order and end the handler without a tip: replay playing,
        // drag disabled, not this player's round, and a skill already playing.
        if(BattleRecordMgr.Instance.IsPlaying)
        {
            return;
        }

        if (!this._canDrag)
        {
            return;
        }

        if (BattleManager.Instance.CurBattleInfo.CurRoundPlayerID != BattleManager.Instance.BattlePlayer)
        {
            return;
        }

        if(BattleUtil.Instance.JudgeHasSkillPlaying(this.CardInfo))
        {
            return;
        }

        // buff限制 - 技能可用，但是卡牌不可拖拽使用
        BattlePokeInfo pokeInfo;
        PokeSkillInfo info;
        bool conn1 = BattleUtil.Instance.TryGetPokeInfoByCardSkillID(this._cardInfo.SkillID, out pokeInfo);
        bool conn2 = BattleUtil.Instance.TryGetSkillInfoByCardSkillID(this._cardInfo.SkillID, out info);

        // The buff and energy checks need the poke info, so they are skipped when that lookup
        // fails. They show a tip on failure, and energy is compared with SkillEnergyCostDamp, the
        // same cost the card displays.
        if (conn1)
        {
            if (pokeInfo.HasBuff(GameConst.BuffTag.kBuffDaze) || pokeInfo.HasBuff(GameConst.BuffTag.kBuffDisabled))
            {
                Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_buff_limit"));
                return;
            }

            if (info.SkillEnergyCostDamp > BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.Energy)
            {
                Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_fee_not_enough"));
                return;
            }
        }


        BattleActionInfo actionInfo;
        bool conn = BattleUtil.Instance.HasBattleAction(GameConst.BattleAction.kIdleUse, out actionInfo);

        // When the idle-use action exists, a drag starts only if this card's CardID is in its
        // AvailableCardList. If the ID is absent, nothing happens and no tip is shown. Starting a
        // drag hides the availability effect, hands the card to the panel and dispatches
        // kOnCardBeginDrag with the card info.
        if (conn)
        {
            for (int i = 0; i < actionInfo.AvailableCardList.Count; i++)
            {
                // 当前卡牌可用
                bool isThisCardAvailable = false;

                if (actionInfo.AvailableCardList[i] == this._cardInfo.CardID)
                {
                    isThisCardAvailable = true;
                }

                if (isThisCardAvailable)
                {
                    this.UpdateAvaliableSta(false);

                    BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.BeginDragCard(this);

                    EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnCardBeginDrag, null, new object[] { this.CardInfo });

                    break;
                }   
            }
        }
        else
        {
            Util.ShowDialogTips(GameMsgManager.GetMsg("battle", "battle_not_avilable_action"));
        }
    }

    public virtual void OnDraging(PointerEventData eventData)
    {
        if (!this._canDrag)
        {
            return;
        }

        // Only the pointer delta since the previous event is passed to the panel.
        BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.DragCardUpdate(eventData.delta);
    }

    public virtual void OnEndDrag(PointerEventData eventData)
    {
        if (!this._canDrag)
        {
            return;
        }

        this.EndDragCard();
    }

    /// <summary>
    /// 设置卡牌可否拖拽
    /// </summary>
    /// <param name="canDrag"></param>
    public void SetCanDrag(bool canDrag)
    {
        this._canDrag = canDrag;
    }

    /// <summary>
    /// 设置卡牌长按可点
    /// </summary>
    /// <param name="canClick"></param>
    public void SetCanClick(bool canClick)
    {
        this._canClick = canClick;
    }

    protected override void Reset()
    {
        base.Reset();
    }
}
