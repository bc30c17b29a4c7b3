/*
 * Keeps the 3D hand card display in step with a list of card infos. Cards are stored by card id in
 * a dictionary, and each one sits in a position anchor taken from a cached pool, which the layout
 * group and scroll rect arrange. UpdateCards removes cards whose ids are no longer listed and adds
 * or refreshes up to six. Each added card starts a short period of per-frame scroll updates. Drag
 * calls and drag in/out events track one dragged card at a time, and UpdateCardsFeiCost adjusts
 * skill costs from a pokemon's cost buffs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.Events;

public class BattleHandCradArea3D : BaseUI
{
	public Transform CardContainer;

	[Space(5)]
	public DYScrollRect AreaScrollRect;

	public DYDirectionLayoutGroup LayoutGroupWidget;

	public float DelaySyncCardPosSec = 0.2f;

	public float UpdateAreaScrollDuration = 2f;

	public BattleUIRoot CurBattleGame;

	/// <summary>
	/// Maps card id to displayed card. GetCard treats an entry whose object was destroyed as
	/// missing.
	/// </summary>
	protected Dictionary<int, BattleCard3D> _cardDic = new Dictionary<int, BattleCard3D>();

	private BattleCard3D _showingDescCard;

	private BattleCard3D _dragingCard;

	/// <summary>
	/// Seconds left for per-frame scroll updates; BeginUpdateAreaScroll sets it and Update counts
	/// it down.
	/// </summary>
	private float _updateAreaScrollTime;

	private List<BattleCard3DPosAnchor> _cachedCardPosAnchorList = new List<BattleCard3DPosAnchor>();

	/// <summary>
	/// Counts cards newly created by AddCard. UpdateCards resets it to 0 once the round count is
	/// above 1.
	/// </summary>
	private int _newCardUpIndex;

	[HeaderAttribute("手牌上升动画间隔时间")]
	public float _cardUpTweenDelayPara = 0.4f;

	/// <summary>
	/// Anchors whose tween is still running; callers add and remove them, and
	/// GetCacheTweeningPosCount reports how many there are.
	/// </summary>
	private List<BattleCard3DPosAnchor> _cacheTweeningPosAnchor = new List<BattleCard3DPosAnchor>();

	#region Get Method

	public bool IsShowingDescCard
	{
		get { return null != _showingDescCard; }
	}

	public BattleCard3D ShowingDescCard
	{
		get { return _showingDescCard; }
	}

	public bool IsDragingCard
	{
		get { return null != _dragingCard; }
	}

	public BattleCard3D DragingCard
	{
		get { return _dragingCard; }
	}
	#endregion

	protected override void InitUI()
	{
		base.InitUI();
	}

	protected override void InitEvent()
	{
		base.InitEvent();
		LayoutGroupWidget.SpringController.OnDOTweenStepComplete.AddListener(OnLayoutTweenCallback);
		EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCardDragOutHandArea, OnCardDragOutOfArea);
		EventDispatcher.Instance.RegistEvent(GameEventConst.kOnCardDragInHandArea, OnCardDragInArea);

	}

	protected override void RemoveEvent()
	{
		base.RemoveEvent();
		LayoutGroupWidget.SpringController.OnDOTweenStepComplete.RemoveListener(OnLayoutTweenCallback);
		EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCardDragOutHandArea, OnCardDragOutOfArea);
		EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnCardDragInHandArea, OnCardDragInArea);
	}

	public void UpdateCards(List<BattleCardInfo> cardInfoList)
	{
		if (null == cardInfoList)
		{
			return;
		}

		BattleCard3D card;
		bool hasSame = false;
		// The values are copied first because RemoveCard deletes dictionary entries, which would
		// break a live enumeration over Values.
		BattleCard3D[] holdCards = new BattleCard3D[_cardDic.Count];
		_cardDic.Values.CopyTo(holdCards, 0);
		for (int i = 0, count = holdCards.Length; i < count; i++)
		{
			hasSame = false;
			card = holdCards[i];
			for (int j = cardInfoList.Count - 1; j >= 0; j--)
			{
				if (card.CardInfo.CardID == cardInfoList[j].CardID)
				{
					hasSame = true;
					break;
				}
			}
			if(!hasSame)
			{
				RemoveCard(card.CardInfo.CardID);
			}

		}

		if (CurBattleGame.TotalRountCount > 1)
		{
			_newCardUpIndex = 0;
		}
		
		for (int i = 0, count = cardInfoList.Count; i < count; i++)
		{
			// Only the first six infos get cards. A held card whose id appears only at index six
			// or later is neither removed nor refreshed.
			if (i>=6)
			{
				break;
			}
			AddCard(cardInfoList[i], i);
		}
	}

	/// <summary>
	/// Runs the same removal and add steps as UpdateCards.
	/// </summary>
	public void UpdateCardsModify(List<BattleCardInfo> cardInfoList)
	{
		if (null == cardInfoList)
		{
			return;
		}

		BattleCard3D card;
		bool hasSame = false;
		BattleCard3D[] holdCards = new BattleCard3D[_cardDic.Count];
		_cardDic.Values.CopyTo(holdCards, 0);
		for (int i = 0, count = holdCards.Length; i < count; i++)
		{
			hasSame = false;
			card = holdCards[i];
			for (int j = cardInfoList.Count - 1; j >= 0; j--)
			{
				if (card.CardInfo.CardID == cardInfoList[j].CardID)
				{
					hasSame = true;
					break;
				}
			}
			if (!hasSame)
			{
				RemoveCard(card.CardInfo.CardID);
			}

		}

		if (CurBattleGame.TotalRountCount > 1)
		{
			_newCardUpIndex = 0;
		}

		for (int i = 0, count = cardInfoList.Count; i < count; i++)
		{
			if (i >= 6)
			{
				break;
			}
			AddCard(cardInfoList[i], i);
		}
	}

	/// <summary>
	/// Sums the modifiers of cost-up and cost-down buffs that still have a nonzero duration. A
	/// nonzero total is applied to the skill of every hand card owned by this pokemon. If no such
	/// buff is active, or the sums cancel (for example 2 and -2), every hand card's skill cost
	/// modifier is reset, whichever pokemon owns it.
	/// </summary>
	public void UpdateCardsFeiCost(BattlePokeInfo pokInfo)
	{
		int Up = 0;
		int Down = 0;
		if (pokInfo.PokeBuffInfoList.Count > 0)
		{
			for(int i = 0;i < pokInfo.PokeBuffInfoList.Count; i++)
			{
				if (pokInfo.PokeBuffInfoList[i].BuffTag == GameConst.BuffTag.kBuffCostUp && pokInfo.PokeBuffInfoList[i].duration != 0)
				{
					Up += pokInfo.PokeBuffInfoList[i].GetSingleBuffSkillModify(GameConst.BuffTag.kBuffCostUp);
				}
				else if (pokInfo.PokeBuffInfoList[i].BuffTag == GameConst.BuffTag.kBuffCostDown && pokInfo.PokeBuffInfoList[i].duration != 0)
				{
					Down += pokInfo.PokeBuffInfoList[i].GetSingleBuffSkillModify(GameConst.BuffTag.kBuffCostDown);

				}
			}
		}
		int NetValue = Up + Down;
		List<BattleCardInfo> pokeInfoList = BattleManager.Instance.CurBattleInfo.PlayerInfoSelf.HandCardInfoList;
		if (NetValue != 0)
		{

			for (int i = 0; i < pokeInfoList.Count; ++i)
			{
				BattlePokeInfo pok;
				BattleUtil.Instance.TryGetPokeInfoByCardSkillID(pokeInfoList[i].SkillID, out pok);
				PokeSkillInfo info;
				BattleUtil.Instance.TryGetSkillInfoByCardSkillID(pokeInfoList[i].SkillID, out info);
				if (pok.PokeID == pokInfo.PokeID)
					info.CostModify(NetValue);
			}
		}
		else
		{
			for (int i = 0; i < pokeInfoList.Count; ++i)
			{
				PokeSkillInfo info;
				BattleUtil.Instance.TryGetSkillInfoByCardSkillID(pokeInfoList[i].SkillID, out info);
				info.ResetCostModify();
			}
		}

	}

	/// <summary>
	/// The new card is created with the anchor's offset container, given its data and bound to this
	/// area before the anchor takes it.
	/// </summary>
	public BattleCard3D CreateCard(BattleCardInfo cardInfo, BattleCard3DPosAnchor anchor)
	{
		BattleCard3D card = CurBattleGame.CreateCard(cardInfo, anchor.OffsetContainer);
		card.UpdateData(cardInfo);
		card.Init(this);
		anchor.UpdateCard(card, true, true);

		return card;
	}

	/// <summary>
	/// True only when the id is stored and both the card and its object still exist, so a destroyed
	/// card reads as absent.
	/// </summary>
	public bool GetCard(int cardID, out BattleCard3D card)
	{
		bool result = _cardDic.TryGetValue(cardID, out card);
		if (result)
		{
			result = (null != card) && (card.gameObject != null);
		}

		return result;
	}

	/// <summary>
	/// A known card keeps its anchor, or gets an empty one if it has none, and is refreshed in
	/// place. An unknown card gets a new anchor and a new card. Either way, the scroll rect
	/// re-caches its children and updates them for the next UpdateAreaScrollDuration seconds.
	/// </summary>
	public BattleCard3D GetBattleCard(BattleCardInfo cardInfo)
	{
		BattleCard3D card;
		BattleCard3DPosAnchor anchor;
		if (!GetCard(cardInfo.CardID, out card))
		{
			anchor = CurBattleGame.GetEmptyCardPosAnchor(true, _cachedCardPosAnchorList, CardContainer, LayoutGroupWidget);
			card = CreateCard(cardInfo, anchor);
		}
		else
		{
			if (card.CardPosAnchor == null)
			{
				anchor = CurBattleGame.GetEmptyCardPosAnchor(true, _cachedCardPosAnchorList, CardContainer, LayoutGroupWidget);
			}
			else
			{
				anchor = card.CardPosAnchor;
			}

			card.UpdateData(cardInfo);
			card.Init(this);
			anchor.UpdateCard(card, false);
		}

		BeginUpdateAreaScroll();
		return card;
	}

	/// <summary>
	/// A stored card is only refreshed. Otherwise GetBattleCard supplies the card, and it is stored
	/// under its id, overwriting any entry whose object was destroyed.
	/// </summary>
	public BattleCard3D AddCard(BattleCardInfo cardInfo, int index)
	{
		BattleCard3D card;
		BattleCard3DPosAnchor anchor = null;
		if (GetCard(cardInfo.CardID, out card))
		{
			card.UpdateData(cardInfo);
			card.Init(this);
		    anchor = card.CardPosAnchor;
		}
		else
		{
			card = GetBattleCard(cardInfo);
			anchor = card.CardPosAnchor;
			_newCardUpIndex++;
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


	public bool RemoveCard(BattleCard3D card)
	{
		bool result = false;
		if(null != card)
		{
			result = RemoveCard(card.CardInfo.CardID);
		}
		
		return result;
	}

	/// <summary>
	/// Removes the entry and destroys the card's anchor object; returns false for an unknown id.
	/// </summary>
	public bool RemoveCard(int cardID)
	{
		bool result = false;
		BattleCard3D card = null;
		if(_cardDic.TryGetValue(cardID, out card))
		{
			_cardDic.Remove(cardID);
			GameObject.Destroy(card.CardPosAnchor.gameObject);
			result = true;
		}
		return result;
	}

	public void SelectCard(BattleCard3D card, bool isSelect)
	{
	}

	public void FocusCard(BattleCard3D card)
	{
	}

	public virtual void UnSelectAllCard()
	{
		foreach (BattleCard3D card in _cardDic.Values)
		{
			card.SelectCard(false);
		}
		if (IsDragingCard)
		{
			DragingCard.EndDragCard();
		}
	}

	/// <summary>
	/// Disposes every non-null card from a snapshot of the values, then empties the dictionary.
	/// </summary>
	public void ClearBattleData()
	{
		BattleCard3D[] cards = new BattleCard3D[_cardDic.Count];
		_cardDic.Values.CopyTo(cards, 0);
		BattleCard3D card;
		for (int i = cards.Length - 1; i >= 0; i--)
		{
			card = cards[i];
			if (null == card)
			{
				continue;
			}
			card.DisposeCard(true);
		}
		_cardDic.Clear();
	}

	/// <summary>
	/// Reuses the first cached anchor that holds no card, or creates one and adds it to the cache,
	/// so anchors are recycled rather than rebuilt. Showing an anchor recalculates the horizontal
	/// layout so the slot takes space at once.
	/// </summary>
	public BattleCard3DPosAnchor GetEmptyCardPosAnchor(bool show)
	{
		BattleCard3DPosAnchor anchor = null;
		for (int i = 0; i < _cachedCardPosAnchorList.Count; i++)
		{
			if (!_cachedCardPosAnchorList[i].ContainedCard)
			{
				anchor = _cachedCardPosAnchorList[i];
				break;
			}
		}

		if (null == anchor)
		{
			anchor = CurBattleGame.CreateCardPosAnchor(CardContainer);
			_cachedCardPosAnchorList.Add(anchor);
		}
		anchor.Show(show);
		if(show)
		LayoutGroupWidget.CalculateLayoutInputHorizontal();
		return anchor;
	}

	/// <summary>
	/// Hides the description layout of every other card, so only the given card's description can
	/// stay open.
	/// </summary>
	public void CheckOtherCardDesSta(BattleCardInfo cardInfo)
	{
		foreach(BattleCard3D child in _cardDic.Values)
		{
			if(child.CardInfo.CardID != cardInfo.CardID)
			{
				child.GenerDesLayout.gameObject.SetActive(false);
			}
		}
	}

	public void AddCacheTweeningPosAnchor(BattleCard3DPosAnchor anchor)
	{
		_cacheTweeningPosAnchor.Add(anchor);
	}

	public void RemoveCacheTweeningPisAnchor(BattleCard3DPosAnchor anchor)
	{
		_cacheTweeningPosAnchor.Remove(anchor);
	}

	public int GetCacheTweeningPosCount()
	{
		return _cacheTweeningPosAnchor.Count;
	}

	private void BeginUpdateAreaScroll()
	{
		AreaScrollRect.CachedChildItem();
		_updateAreaScrollTime = UpdateAreaScrollDuration;
	}

	/// <summary>
	/// Runs each frame while time remains; with the default 2 seconds at 60 frames per second, that
	/// is about 120 updates.
	/// </summary>
	private void UpdateAreaScroll()
	{
		if (_updateAreaScrollTime > 0)
		{
			_updateAreaScrollTime -= Time.deltaTime;
			AreaScrollRect.UpdateChildTransform();
		}
	}

	private void Update()
	{
		UpdateAreaScroll();
	}

	#region Drag area methd
	/// <summary>
	/// A different card that is still being dragged is ended first, so only one card is dragged at
	/// a time.
	/// </summary>
	public void BeginDragCard(BattleCard3D card)
	{
		if (IsDragingCard && DragingCard != card)
		{
			DragingCard.EndDragCard();
		}
		CurBattleGame.Controller.AnimateController.BeginDragCard(card);
		_dragingCard = card;
	}

	public virtual void DragCardUpdate(Vector2 delta)
	{
		if (!IsDragingCard)
		{
			return;
		}
		CurBattleGame.Controller.AnimateController.DragCard(delta);
	}

	/// <summary>
	/// The animate controller is told only when a drag was active; the dragged card is cleared
	/// either way.
	/// </summary>
	public void EndDragCard()
	{
		if(IsDragingCard)
		{
			CurBattleGame.Controller.AnimateController.EndDragCard(DragingCard);
		}
		_dragingCard = null;
	}


	#endregion

	private void OnLayoutTweenCallback()
	{

	}

    #region Event handler
	private object OnNotifySyncCardPos(string eventName, params object[] args)
	{
		CurBattleGame.SyncCardPosToAnchor(_cachedCardPosAnchorList);

		return null;
	}

	//卡牌拖出手牌区域
	private object OnCardDragOutOfArea(string eventName,params object[] args)
	{
		// Scaling to zero hides the dragged card while it is outside the hand area; dragging back
		// in restores unit scale.
		if(DragingCard != null)
		DragingCard.transform.localScale = Vector3.zero;
		return null;
	}

	//卡牌拖入手牌区域
	private object OnCardDragInArea(string eventName, params object[] args)
	{
		if (DragingCard != null)
			DragingCard.transform.localScale = Vector3.one;
		return null;
	}
	#endregion
}
