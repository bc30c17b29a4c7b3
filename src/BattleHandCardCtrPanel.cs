/*
 * Manages the battle hand area by grouping the player's stroke and hand cards by the poke each
 * card's skill belongs to, and storing those groups in a cached list of ClientHandCardInfo. The
 * first three groups are then shown through the BattleHandCardItem views. SortCardsInfo fills that
 * cache and UpdatePanel only redraws from it, so SortCardsInfo has to run first. The panel also
 * tracks one dragged normal card and one dragged stroke card, passing drag begin, update and end
 * to the animate controller. Drag-out and drag-in events for the hand area shrink or restore the
 * card and toggle the process card and energy cost preview. Showing and hiding the layout are
 * queued on the battle animation queue with a delay.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public class BattleHandCardCtrPanel : BaseUI
{
    public GameObject CardPrefab;
    public GameObject CardStrokePrefab;
    public GameObject CardPosAnchorPrefab;

    [Header("大招卡整体缩放")]
    public float StrokeCardScale = 1.1f;
    [Header("手牌区动画延时")]
    public float HideCardLayoutDely = 0.8f;
    public float ShowCardLayoutDely = 0.8f;
    [Header("单个精灵手牌布局预设")]
    public GameObject BattleHandCardItemPref;

    /// <summary>
    /// The normal card currently being dragged, or null when none is; IsDragingCard, the drag
    /// updates and the drag-area handlers all check it.
    /// </summary>
    private BattleCard3D _dragingCard;
    private BattleStrokeCard3D _dragingStrokeCard;

    private BattleCardInfo _lastDragStrokeCardInfo;
    /// <summary>
    /// UpdateCardItemShow pairs these item views by index with the groups in _cacheHandCardInfos,
    /// so this list must hold at least as many items as there are groups shown, up to three.
    /// </summary>
    public List<BattleHandCardItem> _cacheHandCardItem = new List<BattleHandCardItem>();
    //缓存手牌分类信息
    private List<ClientHandCardInfo> _cacheHandCardInfos = new List<ClientHandCardInfo>();

    private Transform _lastDragCardTrans;
    
    /// <summary>
    /// Holds the stroke card most recently built by CreateStrokeCard and exposed as
    /// TempCreateStrokeCard; each call replaces the reference.
    /// </summary>
    private BattleStrokeCard3D _createStrokeCard;

    private Animator _cardLayoutAnimator;
    /// <summary>
    /// This starts as true, so the first ShowCardLayout call queues a show. The flag changes only
    /// when the queued action runs, not when Show or Hide is called.
    /// </summary>
    private bool _cardLayoutHidden = true;

    public bool IsDragingCard
    {
        get
        {
            return null != _dragingCard;
        }
    }
    public BattleCard3D DragingCard
    {
        get
        {
            return _dragingCard;
        }
    }
    public bool IsDragingStrokeCard
    {
        get
        {
            return null != _dragingStrokeCard;
        }
    }
    public BattleStrokeCard3D DragingStrokeCard
    {
        get
        {
            return _dragingStrokeCard;
        }
    }
    public BattleStrokeCard3D TempCreateStrokeCard
    {
        get
        {
            return _createStrokeCard;
        }
    }
    public bool CardLayoutHidden
    {
        get { return _cardLayoutHidden; }
    }
    protected override void Start()
    {
        base.Start();
        // The queued actions in ShowCardLayout and HideCardLayout use this animator, so they must
        // not run before Start.
        _cardLayoutAnimator = gameObject.GetComponent<Animator>();
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        // RemoveEvent unregisters these same four handlers, so any handler added here must also be
        // removed there.
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCardDragOutHandArea, OnCardDragOutOfArea);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCardDragInHandArea, OnCardDragInArea);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnStrokeCardDragOutHandArea, OnStrokeCardDragOutOfArea);
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnStrokeCardDragInHandArea, OnStrokeCardDragInArea);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCardDragOutHandArea, OnCardDragOutOfArea);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCardDragInHandArea, OnCardDragInArea);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnStrokeCardDragOutHandArea, OnStrokeCardDragOutOfArea);
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnStrokeCardDragInHandArea, OnStrokeCardDragInArea);
    }
    
    public void ShowCardLayout()
    {
        if (_cardLayoutHidden)
        {
            // The show is placed on the battle animation queue with ShowCardLayoutDely, so it
            // plays in turn with other battle animations rather than at once.
            BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
            {
                // The opposite trigger is reset first so that a pending Hide trigger cannot fire
                // straight after Show.
                _cardLayoutAnimator.ResetTrigger("Hide");
                _cardLayoutAnimator.SetTrigger("Show");
                _cardLayoutHidden = false;

                //UI能量区动画——第一次播放
                BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.TweenPos.enabled = false;
                BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.TweenPos.enabled = true;
                BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.TweenPos.Play();
                //UI能量区动画——第二次播放状态(6.114配动效新增2次动画)
                BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.TweenPos.OnDOTweenComplete.RemoveListener(OnEneCostPanelShowTweenComplete);
                BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.TweenPos.OnDOTweenComplete.AddListener(OnEneCostPanelShowTweenComplete);
            }, ShowCardLayoutDely));

        }
    }

    public void HideCardLayout()
    {
        if (!_cardLayoutHidden)
        {

            BattleManager.Instance.Controller.AnimateController.BattleAnimEnQueue(new FunctionQueueble(() =>
            {
                _cardLayoutAnimator.ResetTrigger("Show");
                _cardLayoutAnimator.SetTrigger("Hide");
                _cardLayoutHidden = true;

                //UI能量区动画——第一次播放
                BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.TweenPos.enabled = false;
                BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.TweenPos.enabled = true;
                // Hide removes the completion listener so that finishing the hide tween does not
                // call OnEneCostPanelShowTweenComplete.
                BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.TweenPos.OnDOTweenComplete.RemoveListener(OnEneCostPanelShowTweenComplete);
                BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.TweenPos.Play(false);

                // Once the layout is hidden, every item's cards are forced to the unavailable
                // state.
                foreach (var cardItem in _cacheHandCardItem)
                {
                    cardItem.SetCardAvailable(false);
                }
            }, HideCardLayoutDely));
        }
    }

    private void OnEneCostPanelShowTweenComplete()
    {
        BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.PlayMyTurnAni();
    }

    /// <summary>
    /// Each item recomputes its own cards' availability here, whereas SetAllCardAvailable forces
    /// one value on all of them.
    /// </summary>
    public void CheckAllCardAvailable()
    {

        foreach (var cardItem in _cacheHandCardItem)
        {
            cardItem.CheckCardAvailableStatus();
        }

    }
    public void SetAllCardAvailable(bool available)
    {
        foreach (var cardItem in _cacheHandCardItem)
        {
            cardItem.SetCardAvailable(available);
        }
    }

    /// <summary>
    /// Redraws from the cache that SortCardsInfo fills rather than from info, so the cache must
    /// already be current.
    /// </summary>
    public void UpdatePanel(BattlePlayerInfo info)
    {
        UpdateCardItemShow(_cacheHandCardInfos);
    }

    /// <summary>
    /// The break leaves only the inner loop. Each group loses at most one card with this id, but a
    /// card id that appears in several groups is removed from each of them.
    /// </summary>
    public void RemoveCardId(int cardId)
    {
        for (int i = 0; i < _cacheHandCardInfos.Count; i++)
        {
            for (int j = 0; j < _cacheHandCardInfos[i].HandCandInfos.Count; j++)
            {
                if (_cacheHandCardInfos[i].HandCandInfos[j].CardID == cardId)
                {
                    _cacheHandCardInfos[i].HandCandInfos.RemoveAt(j);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Stroke cards are assigned first, then hand cards; the hand step clears every group's hand
    /// list before refilling it. The round-button state is checked last, on the finished groups.
    /// Both steps create a group for a poke not yet cached.
    /// </summary>
    public void SortCardsInfo(BattlePlayerInfo info)
    {
        AddStrokeCardToClienInfo(info.ExCardInfoList);
        AddHandCardToClientInfo(info.HandCardInfoList);
        CheckRoundBtnState(_cacheHandCardInfos);
    }

    /// <summary>
    /// Example: with four cached groups, items 0 to 2 are updated from groups 0 to 2 and the fourth
    /// group is never shown.
    /// </summary>
    private void UpdateCardItemShow(List<ClientHandCardInfo> infos)
    {
        for (int i = 0; i < infos.Count; i++)
        {
            //设置最多显示手牌数目
            if (i >= 3)
                break;
            var pokeInfo = BattleUtil.Instance.GetProAreaPokeInfo(infos[i].PokeID);
            // PokeID is assigned before the skip test, so GetHandCardItemByPokeID still finds a
            // skipped item. A group is skipped when its poke is missing from the area, or when the
            // poke is dead and its item has never been hidden.
            _cacheHandCardItem[i].PokeID = infos[i].PokeID;
            if (null == pokeInfo || (pokeInfo.IsDeath && !_cacheHandCardItem[i].HasVisble))
                continue;
            _cacheHandCardItem[i].UpdateItem(infos[i]);
        }
    }

	/// <summary>
	/// Hides the description layout of every stroke and hand card in all items, except any card
	/// whose CardID matches cardInfo.
	/// </summary>
	public void CheckOtherCardDesSta (BattleCardInfo cardInfo)
	{
		foreach (BattleHandCardItem item in _cacheHandCardItem) {
			item.CheckOtherCardDesSta (cardInfo);
		}
	}
	/// <summary>
	/// Returns the first item whose PokeID matches, or null if none does.
	/// </summary>
	public BattleHandCardItem GetHandCardItemByPokeID(int pokeID)
	{
		for (int i = 0; i < _cacheHandCardItem.Count; i++)
		{
			if (_cacheHandCardItem[i].PokeID == pokeID)
			{
				return _cacheHandCardItem[i];
			}
		}
		return null;
	}
	/// <summary>
	/// Searches only the hand-card dictionaries, not stroke cards, and returns the first card with
	/// the CardID or null.
	/// </summary>
	public BattleCard3D GetHandCardByCardID(int cardID)
	{
		for (int i = 0; i < _cacheHandCardItem.Count; i++)
		{
			foreach (var item in _cacheHandCardItem[i].CardDic.Values)
			{
				if (item.CardInfo.CardID == cardID)
				{
					return item;
				}
			}
		}
		return null;
	}
	/// <summary>
	/// The owning poke is found from the card's SkillID. A later stroke card for the same poke
	/// overwrites an earlier one, so each group keeps a single stroke card.
	/// </summary>
	public void AddStrokeCardToClienInfo(List<BattleCardInfo> cardInfo)
	{
		for (int i = 0; i < cardInfo.Count; i++)
		{
			BattlePokeInfo pokInfo;
			BattleUtil.Instance.TryGetPokeInfoByCardSkillID(cardInfo[i].SkillID, out pokInfo);
			var cValue = CheckHasClientInfo(pokInfo.PokeID);
			cValue.StrokeCardInfo = cardInfo[i];
		}
	}

	/// <summary>
	/// Groups cached from earlier calls stay in the list even when their poke has no cards now;
	/// only their hand lists are emptied.
	/// </summary>
	public void AddHandCardToClientInfo(List<BattleCardInfo> cardInfo)
	{
		//先清空所有AOE手牌，再计算
		for (int i = 0; i < _cacheHandCardInfos.Count; i++)
		{
			_cacheHandCardInfos[i].HandCandInfos.Clear();
		}
		for (int i = 0; i < cardInfo.Count; i++)
		{
			BattlePokeInfo pokInfo;
			BattleUtil.Instance.TryGetPokeInfoByCardSkillID(cardInfo[i].SkillID, out pokInfo);
			var cValue = CheckHasClientInfo(pokInfo.PokeID);
			cValue.HandCandInfos.Add(cardInfo[i]);
		}
	}

	/// <summary>
	/// Always returns a group: the existing one for pokeID, or a new empty group that is appended
	/// to the cache.
	/// </summary>
	private ClientHandCardInfo CheckHasClientInfo(int pokeID)
	{
		bool has = false;
		for (int i = 0; i < _cacheHandCardInfos.Count; i++)
		{
			if (_cacheHandCardInfos[i].PokeID == pokeID)
			{
				has = true;
				return _cacheHandCardInfos[i];
			}
		}
		ClientHandCardInfo val = new ClientHandCardInfo();
		val.PokeID = pokeID;
		_cacheHandCardInfos.Add(val);
		return val;
	}
	/// <summary>
	/// Returns the cached list itself, so changes made by the caller alter the cache. Returns null
	/// when no group has this pokeID.
	/// </summary>
	public List<BattleCardInfo> GetHandCardInfos(int pokeID)
	{
		List<BattleCardInfo> handCards = null;
		var len = _cacheHandCardInfos.Count;
		for (int i = 0; i < len; i++)
		{
			if (pokeID == _cacheHandCardInfos[i].PokeID)
			{
				return _cacheHandCardInfos[i].HandCandInfos;
			}
		}
		return handCards;
	}
	/// <summary>
	/// Counts hand cards across all cached groups, including groups the panel does not show; stroke
	/// cards are not counted.
	/// </summary>
	public int GetHandCardNum()
	{
		int num = 0;
		var len = _cacheHandCardInfos.Count;
		for (int i = 0; i < len; i++)
		{
			num += _cacheHandCardInfos[i].HandCandInfos.Count;
		}
		return num;
	}
	/// <summary>
	/// Drops the cached group for pokeID so that later redraws, counts and round checks ignore it.
	/// </summary>
	public void RemoveAPokeInfo(int pokeID)
	{
		for (int i = 0; i < _cacheHandCardInfos.Count; i++)
		{
			if (_cacheHandCardInfos[i].PokeID == pokeID)
			{
				_cacheHandCardInfos.RemoveAt(i);
			}
		}
	}
	/// <summary>
	/// Because alpha is an int, only whole values such as 0 or 1 can be set. Only active hand cards
	/// change; stroke cards are left alone.
	/// </summary>
	public void HideOrShowAllHandCard(int alpha)
	{
		for (var j = 0; j < _cacheHandCardItem.Count; j++)
		{
			foreach (var item in _cacheHandCardItem[j].CardDic.Values)
			{
				if (item.gameObject.activeSelf)
				{
					var canvasGroup = Util.GetComponent<CanvasGroup>(item.gameObject, true);
					canvasGroup.alpha = alpha;
				}
			}
		}
	}

    /// <summary>
    /// A different card that is already being dragged is ended first, so only one normal card is in
    /// drag. Player blood-info updates stay paused until EndDragCard resumes them.
    /// </summary>
    public void BeginDragCard(BattleCard3D card)
    {
        if (IsDragingCard && DragingCard != card)
        {
            DragingCard.EndDragCard();
        }
        BattleUtil.Instance.SetPlayerBloodInfoContinueUpdate(false);
        BattleManager.Instance.Controller.AnimateController.BeginDragCard(card);
        _dragingCard = card;

        //重置手牌区的能量动画状态
        BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.ResetAllAni();
    }

    public virtual void DragCardUpdate(Vector2 delta)
    {
        if (!IsDragingCard)
        {
            return;
        }
        BattleManager.Instance.Controller.AnimateController.DragCard(delta);
    }

    /// <summary>
    /// This always clears the drag and resumes blood-info updates, even when no card was being
    /// dragged.
    /// </summary>
    public void EndDragCard()
    {
        if (IsDragingCard)
        {
            BattleManager.Instance.Controller.AnimateController.EndDragCard(DragingCard);
        }
        _dragingCard = null;
        BattleUtil.Instance.SetPlayerBloodInfoContinueUpdate(true);
    }

    /// <summary>
    /// Works like BeginDragCard for stroke cards: it ends any other dragged stroke card, pauses
    /// blood-info updates and records the new card.
    /// </summary>
    public void BeginDragStrokeCard(BattleStrokeCard3D card)
    {
        if (IsDragingStrokeCard && _dragingStrokeCard != card)
        {
            _dragingStrokeCard.EndDragCard();
        }
        BattleUtil.Instance.SetPlayerBloodInfoContinueUpdate(false);
        BattleManager.Instance.Controller.AnimateController.BeginDragStrokeCard(card);
        _dragingStrokeCard = card;


        BattlePokeInfo pokInfo;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(_dragingStrokeCard.CardInfo.SkillID, out pokInfo);
        PokeSkillInfo skillInfo;
        // Only when the card's skill is found is its config, looked up by skill tag, passed with
        // the skill to JudgeSkillPerformance.
        bool isActive = BattleUtil.Instance.TryGetSkillInfoByCardSkillID(_dragingStrokeCard.CardInfo.SkillID, out skillInfo);
        if (isActive)
        {
            var config = SkillConfig.Instance.GetSkillConfigDataBySkillTag(skillInfo.SkillTag);
            BattleBlodPanelMgr.Instance.JudgeSkillPerformance(config, skillInfo);
        }
        
        //重置手牌区的能量动画状态
        BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.ResetAllAni();
    }

    public virtual void DragStrokeCardUpdate(Vector2 delta)
    {
        if (!IsDragingStrokeCard)
        {
            return;
        }
        BattleManager.Instance.Controller.AnimateController.DragStrokeCard(delta);
    }

    public void EndDragStrokeCard()
    {
        if (IsDragingStrokeCard)
        {
            BattleManager.Instance.Controller.AnimateController.EndDragStrokeCard(DragingStrokeCard);
        }
        _dragingStrokeCard = null;
        BattleUtil.Instance.SetPlayerBloodInfoContinueUpdate(true);
    }
    

    /// <summary>
    /// Builds a new stroke card from CardStrokePrefab under formTrans and fills it from info. The
    /// previous card is only dereferenced here, not destroyed.
    /// </summary>
    public void CreateStrokeCard(BattleCardInfo info, Transform formTrans)
    {
        if (_createStrokeCard != null)
        {
            _createStrokeCard = null;
        }
        _createStrokeCard = UIManager.Instance.CreateUI<BattleStrokeCard3D>(CardStrokePrefab, formTrans);
        _createStrokeCard.UpdateData(info);
    }

    /// <summary>
    /// Runs when the dragged normal card leaves the hand area. A skill that needs a target shows an
    /// effect and the selection arrow; any other skill shows the process card. In both cases the
    /// card is hidden and the energy panel previews the skill's cost.
    /// </summary>
    private object OnCardDragOutOfArea(string eventName, params object[] args)
    {
        if (DragingCard != null)
        {
            PokeSkillInfo skillInfo;
            BattleUtil.Instance.TryGetSkillInfoByCardSkillID(DragingCard.CardInfo.SkillID, out skillInfo);
            var config = BattleUtil.Instance.GetSkillConfigDataBySkillTag(skillInfo.SkillTag);
            if (config.IsNeedSltTarget())
            {
                BattleManager.Instance.Controller.EffectController.ShowOtherEffect(102, DragingCard.RectTrans.position, null);
                EventDispatcher.Instance.DispatchEvent(GameEventConst.kShowSelectableArrow);
            }
            // Zero scale hides the card while it stays the dragged card; OnCardDragInArea puts it
            // back at scale 1.
            DragingCard.transform.localScale = new Vector3(0, 0, 0);
            if (!config.IsNeedSltTarget())
            {
                BattleManager.Instance.Controller.BattleUIRoot.ShowProcessCard(_dragingCard.CardInfo);
            }
            BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.UpdateDragCostPanel(skillInfo.SkillEnergyCostDamp, true);
           
        }
        return null;
    }

    /// <summary>
    /// Everything after the null check runs even when nothing is being dragged: it hides the
    /// process card, resets the energy panel display and hides the selection arrow.
    /// </summary>
    private object OnCardDragInArea(string eventName, params object[] args)
    {
        if (DragingCard != null)
        {
            DragingCard.transform.localScale = new Vector3(1, 1, 1);
        }
        BattleManager.Instance.Controller.BattleUIRoot.HideProcessCard();
        BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.DirecShow();

        EventDispatcher.Instance.DispatchEvent(GameEventConst.kHideSelectableArrow);
        return null;
    }

    /// <summary>
    /// Stroke cards always show the process card and never raise the target arrow, whatever their
    /// skill config.
    /// </summary>
    private object OnStrokeCardDragOutOfArea(string eventName, params object[] args)
    {
        if (DragingStrokeCard != null)
        {
            PokeSkillInfo skillInfo;
            BattleUtil.Instance.TryGetSkillInfoByCardSkillID(_dragingStrokeCard.CardInfo.SkillID, out skillInfo);
            var config = BattleUtil.Instance.GetSkillConfigDataBySkillTag(skillInfo.SkillTag);
            DragingStrokeCard.transform.localScale = new Vector3(0, 0, 0);
            BattleManager.Instance.Controller.BattleUIRoot.ShowProcessCard(_dragingStrokeCard.CardInfo);
            BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.UpdateDragCostPanel(skillInfo.SkillEnergyCostDamp, true);
        }
        return null;
    }

    private object OnStrokeCardDragInArea(string eventName, params object[] args)
    {
        if (DragingStrokeCard != null)
        {
            // The card goes back to StrokeCardScale rather than 1, so with the default 1.1 it
            // returns slightly larger than a normal card.
            DragingStrokeCard.transform.localScale = new Vector3(1, 1, 1) * StrokeCardScale;
        }
        BattleManager.Instance.Controller.BattleUIRoot.HideProcessCard();
        return null;
    }
    /// <summary>
    /// Only items whose PokeID matches the given poke refresh their card costs.
    /// </summary>
    public void UpdateCardsFeiCost(BattlePokeInfo pokInfo)
	{
		foreach (var cardItem in _cacheHandCardItem)
		{
			if (cardItem.PokeID == pokInfo.PokeID)
			{
				cardItem.UpdateCardCost();
			}
		}
    }
    /// <summary>
    /// 更新一个宠物身上的所有技能的能量消耗值
    /// </summary>
    public void UpdateAllSkillCost(BattlePokeInfo pokInfo)
    {
        int addVal = 0;
        int descVal = 0;
        // With a null buff list the method returns without resetting any skill modifiers, so
        // earlier modifiers stay in place.
        if (pokInfo.PokeBuffInfoList == null) { return; }
        if (pokInfo.PokeBuffInfoList.Count > 0)
        {
            // Only cost-up and cost-down buffs with a nonzero duration count. Example: two active
            // cost-up buffs whose modifiers are 2 and 1, with no cost-down buff, give val 3.
            for (int i = 0; i < pokInfo.PokeBuffInfoList.Count; i++)
            {
                if (pokInfo.PokeBuffInfoList[i].BuffTag == GameConst.BuffTag.kBuffCostUp && pokInfo.PokeBuffInfoList[i].duration != 0)
                {
                    addVal += pokInfo.PokeBuffInfoList[i].GetSingleBuffSkillModify(GameConst.BuffTag.kBuffCostUp);
                }
                else if (pokInfo.PokeBuffInfoList[i].BuffTag == GameConst.BuffTag.kBuffCostDown && pokInfo.PokeBuffInfoList[i].duration != 0)
                {
                    descVal += pokInfo.PokeBuffInfoList[i].GetSingleBuffSkillModify(GameConst.BuffTag.kBuffCostDown);
                }
            }
        }
        int val = addVal + descVal;
        // Every skill's modifier is reset before the summed value is applied, so repeated calls do
        // not stack. A zero sum just leaves every skill reset.
        if (val != 0)
        {
            for (var i = 0; i < pokInfo.PokeSkillInfoList.Count; i++)
            {
                var info = pokInfo.PokeSkillInfoList[i];
                info.ResetCostModify();
                info.CostModify(val);
            }
        }
        else
        {
            for (var i = 0; i < pokInfo.PokeSkillInfoList.Count; i++)
            {
                var info = pokInfo.PokeSkillInfoList[i];
                info.ResetCostModify();
            }
        }
    }
    /// <summary>
    /// Works out whether any shown poke can still act, then sets the round-end text and effect on
    /// the energy panel. A dead poke, or one missing from the area, is skipped without adding an
    /// entry.
    /// </summary>
    private void CheckRoundBtnState(List<ClientHandCardInfo> infos)
    {
        bool has = false;
        List<bool> count = new List<bool>();
        for (int i = 0; i < infos.Count; i++)
        {
            bool noHas = false;
            var pokInfo = BattleUtil.Instance.GetProAreaPokeInfo(infos[i].PokeID);
            if (null == pokInfo || pokInfo.IsDeath)
                continue;
            // A poke with a daze, disabled or silence buff is recorded as unable to act, without
            // any card check.
            bool isBad = pokInfo.HasBuff(GameConst.BuffTag.kBuffDaze)
                      || pokInfo.HasBuff(GameConst.BuffTag.kBuffDisabled)
                      || pokInfo.HasBuff(GameConst.BuffTag.kBuffSilence);
            if (!isBad)
            {
                // A poke counts as able to act if PokeSp is at least 4, or if any of its hand
                // cards costs no more than the player's current energy.
                bool isCanUseStroke = pokInfo.PokeSp >= 4;
                bool isHasNone = false;
                if (infos[i].HandCandInfos.Count > 0)
                {
                    for (int j = 0; j < infos[i].HandCandInfos.Count; j++)
                    {
                        PokeSkillInfo skillInfo;
                        BattleUtil.Instance.TryGetSkillInfoByCardSkillID(infos[i].HandCandInfos[j].SkillID, out skillInfo);
                        if (skillInfo.SkillEnergyCostDamp <= BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.Energy)
                        {
                            isHasNone = true;
                            break;
                        }
                    }
                }
                noHas = isCanUseStroke || isHasNone;
            }
            count.Add(noHas);
        }
        // Only the first three entries count, matching the three shown groups. Example: [false,
        // false, true, true] gives true, while [false, false, false, true] gives false.
        if (count.Count == 0)
        {
            has = false;
        }
        else if (count.Count == 1)
        {
            has = count[0];
        }
        else if (count.Count == 2)
        {
            has = count[0] || count[1];
        }
        else if (count.Count >= 3)
        {
            has = count[0] || count[1] || count[2];
        }
        var textObj = BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.TextRoundRemind;
        var effGo = BattleManager.Instance.Controller.BattleUIRoot.EneCostPanelNew.RoundRemindEftGO;
        if (has)//有牌可用
        {
            if (null != textObj)
                textObj.text = GameMsgManager.GetMsg("battle", "battle_turn_end_1");
            if (null != effGo)
                effGo.SetActive(false);
        }
        else
        {
            if (null != textObj)
                textObj.text = GameMsgManager.GetMsg("battle", "battle_turn_end_2");
            if (null != effGo)
                effGo.SetActive(true);

            //手牌都不可用
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kHasNoCardCanUse);
        }
    }
}
