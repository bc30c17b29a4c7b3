/*
 * A view for one poke's group of cards, holding one stroke card and a dictionary of normal cards
 * keyed by CardID. Each card sits under its own position anchor, which the battle UI root creates
 * as a child of this item. UpdateItem matches the dictionary against a ClientHandCardInfo from the
 * panel: it destroys cards that are missing from the new data or still marked disposed, then adds
 * or refreshes up to six cards. Availability, cost and description calls are passed on to every
 * card. HasVisble records that the item has been hidden at least once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class BattleHandCardItem : BaseUI
{
	public int Index;
	/// <summary>
	/// Keyed by CardID. AddCard and AddDrawCard insert entries, and RemoveCard destroys the card
	/// and its anchor before removing the entry.
	/// </summary>
	protected Dictionary<int, BattleCard3D> _cardDic = new Dictionary<int, BattleCard3D>();
	private BattleStrokeCard3D _cacheStrokeCard;
	private BattleHandCardCtrPanel _ctr;
	/// <summary>
	/// This becomes true the first time Show(false) is called and nothing here sets it back; the
	/// panel reads it when deciding whether to update a dead poke's item.
	/// </summary>
	private bool _hasVisble = false;

	public LayoutElement CardGroupLayoutElement;
	public HorizontalLayoutGroup CardGroupLayoutGroup;
	public AnimationCurve EaseCurve = AnimationCurve.Linear(0, 0, 1, 1);
	public float DismissDurring = 0.5f;

	public int PokeID { get; set; }
	public BattleStrokeCard3D CacheStrokeCard { get { return _cacheStrokeCard; } }
	public Dictionary<int, BattleCard3D> CardDic { get { return _cardDic; } }
	public bool HasVisble { get { return _hasVisble; } }

	public void Init(BattleHandCardCtrPanel ctr)
	{
		_ctr = ctr;
	}
    public override void Show(bool show)
    {
        if (!show && !_hasVisble)
        {
            _hasVisble = true;
        }
        base.Show(show);
    }
    protected override void InitEvent()
	{
		base.InitEvent();
		EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_update_profile>(OnNotifyUpdate);
		EventDispatcher.Instance.RegistEvent(GameEventConst.kUseCardSuccessful, OnUseCardSuccess);
	}
	protected override void RemoveEvent()
	{
		base.RemoveEvent();
		EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_update_profile>(OnNotifyUpdate);
		EventDispatcher.Instance.RemoveEvent(GameEventConst.kUseCardSuccessful, OnUseCardSuccess);
	}

	/// <summary>
	/// The current size is fixed into the layout element and the horizontal layout is turned off,
	/// so the children can be destroyed without the box collapsing at once. Unity defers Destroy to
	/// the end of the frame, so looping by childCount still visits every child. The preferred size
	/// then tweens to zero over DismissDurring, and the item is hidden when the tween completes.
	/// </summary>
	public void DismissHandCardItem()
	{
		CardGroupLayoutElement.enabled = true;
		RectTransform temp = transform as RectTransform;
		CardGroupLayoutElement.preferredWidth = temp.sizeDelta.x;
		CardGroupLayoutElement.preferredHeight = temp.sizeDelta.y;
		CardGroupLayoutGroup.enabled = false;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			GameObject.Destroy(child.gameObject);
		}
		CardGroupLayoutElement.DOPreferredSize(new Vector2(0, 0), DismissDurring).SetEase(EaseCurve).OnComplete( ()=> {
			Show(false);
		} );
	}

	public void UpdateItem(ClientHandCardInfo info)
	{
		if (_cacheStrokeCard == null)
		{
			CreateStrokeCard(info.StrokeCardInfo);
		}
		else
		{
			_cacheStrokeCard.UpdateData(info.StrokeCardInfo);
		}

		// The values are copied to an array because RemoveCard changes _cardDic inside the loop,
		// and changing a dictionary while enumerating it throws.
		var cards = new BattleCard3D[_cardDic.Count];
		
		_cardDic.Values.CopyTo(cards, 0);
		bool has = false;
		foreach (BattleCard3D card in cards)
		{
			has = false;
			//当前手牌组，对服务器这次发送的数据进行匹配，不为空为0，不为0移除
			foreach (BattleCardInfo hcInfo in info.HandCandInfos)
			{
				if(card.CardInfo.CardID == hcInfo.CardID)
				{
					//如果被攻击后，手牌数据丢失，但严格来说不是一张新卡片，而是被更替的卡片，所以应先标记部分属性重置!
					card.CardInfo.IsCardDisPosed = false;
					has = true;
					break;
				}
			}
			if (!has)
			{
				RemoveCard(card.CardInfo.CardID);
			}
			// A card already removed for being absent can reach this check; RemoveCard on a
			// missing id only returns false.
			if (card.CardInfo.IsCardDisPosed)
			{
				RemoveCard(card.CardInfo.CardID);
			}
		}
		
		//添加手牌
		for (int i = 0; i < info.HandCandInfos.Count; i++)
		{
			// At most the first six entries are added or refreshed. A card beyond six that already
			// exists was matched above and stays.
			if (i >= 6)
				break;
			AddCard(info.HandCandInfos[i]);
		}
	}

	public void CheckOtherCardDesSta(BattleCardInfo cardInfo)
	{
		//大招
		if (_cacheStrokeCard != null && _cacheStrokeCard.CardInfo.CardID != cardInfo.CardID)
		{
			_cacheStrokeCard.GenerDesLayout.gameObject.SetActive(false);
		}
		//手牌
		foreach (BattleCard3D card in _cardDic.Values)
		{
			if (card.CardInfo.CardID != cardInfo.CardID)
			{
				card.GenerDesLayout.gameObject.SetActive(false);
			}
		}
	}

	public void SetCardAvailable(bool available)
	{
		if (_cacheStrokeCard != null)
		{
			_cacheStrokeCard.UpdateAvaliableSta(available);
		}
		foreach (BattleCard3D card in _cardDic.Values)
		{
			card.UpdateAvaliableSta(available);
		}
	}

	public void UpdateCardCost()
	{
		foreach (BattleCard3D card in _cardDic.Values)
		{
			card.UpdateCardCost();
		}
	}

	public void CheckCardAvailableStatus()
	{
		if (_cacheStrokeCard != null)
		{
			_cacheStrokeCard.CheckCardAvaliableSta();
		}
		foreach (BattleCard3D card in _cardDic.Values)
		{
			card.CheckCardAvaliableSta();
		}
	}

	/// <summary>
	/// 创建大招
	/// </summary>
	/// <param name="cardInfo"></param>
	/// <returns></returns>
	public BattleStrokeCard3D CreateStrokeCard(BattleCardInfo cardInfo)
	{
		// A new anchor and stroke card are created on every call; UpdateItem only calls this while
		// _cacheStrokeCard is null.
		BattleCard3DPosAnchor anchor = BattleManager.Instance.Controller.BattleUIRoot.CreateCardPosAnchor(transform);
		BattleStrokeCard3D strokeCard = Util.Instantiate<BattleStrokeCard3D>(BattleManager.Instance.Controller.BattleUIRoot.CardStrokePrefab, anchor.OffsetContainer);
		strokeCard.UpdateData(cardInfo);
		anchor.UpdateCard(strokeCard, true, true);
		_cacheStrokeCard = strokeCard;
		return strokeCard;
	}
	/// <summary>
	/// 添加手牌
	/// </summary>
	/// <param name="cardInfo"></param>
	/// <returns></returns>
	public BattleCard3D AddCard(BattleCardInfo cardInfo)
	{
		BattleCard3D card;
		// A known CardID refreshes the existing card and its anchor in place, while a new CardID
		// creates a card with its own anchor.
		if (_cardDic.ContainsKey(cardInfo.CardID))
		{
			card = _cardDic[cardInfo.CardID];
			card.UpdateData(cardInfo);
			card.CardPosAnchor.UpdateCard (card);
		}
		else
		{
			card = CreateBattleHandCard(cardInfo);
			_cardDic.Add(cardInfo.CardID, card);
		}
		return card;
	}

	public bool GetCard(int cardID, out BattleCard3D card)
	{
		// Returns true only when the entry exists and holds a card whose gameObject is still
		// there.
		bool suc = _cardDic.TryGetValue(cardID, out card);
		if (suc)
		{
			suc = (null != card && card.gameObject != null);
		}
		return suc;
	}

	/// <summary>
	/// 创建手牌
	/// </summary>
	/// <param name="cardInfo"></param>
	/// <returns></returns>
	public BattleCard3D CreateBattleHandCard(BattleCardInfo cardInfo)
	{
		BattleCard3DPosAnchor anchor = BattleManager.Instance.Controller.BattleUIRoot.CreateCardPosAnchor(transform);
		BattleCard3D card = Util.Instantiate<BattleCard3D>(BattleManager.Instance.Controller.BattleUIRoot.CardPrefab, anchor.OffsetContainer);
		card.UpdateData(cardInfo);
		anchor.UpdateCard(card, true, true);
		return card;
	}
	//移牌
	public bool RemoveCard(BattleCard3D card)
	{
		bool ret = false;
		if (null != card)
		{
			ret = RemoveCard(card.CardInfo.CardID);
		}
		return ret;
	}
	//移牌
	public bool RemoveCard(int cardID)
	{
		bool success = false;
		BattleCard3D card = null;
		// Exceptions from destroying the card or its anchor are swallowed, so a present entry is
		// always removed and true is returned.
		if (_cardDic.TryGetValue(cardID, out card))
		{
			try
			{
				if(card.gameObject != null)
				{
					GameObject.Destroy(card.gameObject);
				}
				
			}
			catch (Exception)
			{
			}
			try
			{
				if(card.CardPosAnchor.gameObject != null)
				{
					GameObject.Destroy(card.CardPosAnchor.gameObject);
				}
				
			}
			catch (Exception)
			{
			}
			_cardDic.Remove(cardID);
			success = true;
		}
		return success;
	}
	//添加抽到的牌
	public void AddDrawCard(BattleCard3D card)
	{
		// Takes a card that was built elsewhere and gives it a new anchor, placed last, that
		// starts at zero preferred width. Dictionary.Add throws if the CardID is already present.
		BattleCard3DPosAnchor anchor = BattleManager.Instance.Controller.BattleUIRoot.CreateCardPosAnchor(transform);
		anchor.transform.SetAsLastSibling();
		card.UpdateCardPosAnchor(anchor);
		anchor.Layout.preferredWidth = 0;
		_cardDic.Add(card.CardInfo.CardID, card);
	}

	/// <summary>
	/// 服务器有弃牌会发送该信息
	/// </summary>
	/// <param name="args"></param>
	/// <returns></returns>
	private object OnNotifyUpdate(string eventName, params object[] args)
	{
		return null;
	}

	private object OnUseCardSuccess(string eventName, params object[] args)
	{
		return null;
	}
}
