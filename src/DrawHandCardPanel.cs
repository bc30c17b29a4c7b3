/*
 * Rebuilds a row of 3D card views from a list of card infos, ordered to match where the
 * corresponding cards sit in the hand-card panel, and reveals them one after another. Views are
 * tracked in a dictionary keyed by card ID. AddCard reuses a live entry or builds a new card under
 * a fresh position anchor parented to CardLayout. RemoveCard drops the entry and destroys that
 * card's anchor object. UpdatePanel clears the layout children and the dictionary first, so each
 * call starts from an empty row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Sproto;

//抽牌界面
public class DrawHandCardPanel : BaseUI
{
    public Transform CardLayout;
    [Header("卡牌出现间隔")]
    public float CardAppearDelay = 0.2f;
    [Header("卡牌整体出现滞后时间")]
    public float CardAllShowDelay = 0.5f;
    //管理牌
    protected Dictionary<int, BattleCard3D> _cardDic = new Dictionary<int, BattleCard3D>();
    public Dictionary<int, BattleCard3D> CardDic { get { return _cardDic; } }

    /// <summary>
    /// Sorts the caller's list in place. Card i is hidden, then shown after CardAppearDelay * i
    /// seconds; with 0.2 s the third card (i = 2) appears at 0.4 s and the first at once.
    /// </summary>
    public void UpdatePanel(List<BattleCardInfo> cardInfo)
    {
        // Clearing children and dictionary together keeps them in step; since the dictionary is
        // then empty, every card in the list is created fresh by AddCard.
        Util.ClearChild(CardLayout);
        _cardDic.Clear();
        //重新排序CardInfo
        cardInfo.Sort(SortFunc);
        for (int i = 0; i < cardInfo.Count; i++)
        {
            var card = AddCard(cardInfo[i]);
            //出现动画延迟
            card.Show(false);
            // card is declared inside the loop, so each delayed closure shows its own card rather
            // than the last one.
            Loom.QueueOnMainThreadWithDely(() =>
            {
                card.Show(true);
            }, CardAppearDelay * i);
        }
    }

    /// <summary>
    /// Orders two card infos by the Index of the hand-card item whose poke owns each card's skill,
    /// so the drawn row follows hand order.
    /// </summary>
    public int SortFunc(BattleCardInfo cardinfo1, BattleCardInfo cardinfo2)
    {
        BattlePokeInfo pokeInfo1;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(cardinfo1.SkillID, out pokeInfo1);
        var cardItem1 = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.GetHandCardItemByPokeID(pokeInfo1.PokeID);
        BattlePokeInfo pokeInfo2;
        BattleUtil.Instance.TryGetPokeInfoByCardSkillID(cardinfo2.SkillID, out pokeInfo2);
        var cardItem2 = BattleManager.Instance.Controller.BattleUIRoot.HandCadCtrPanel.GetHandCardItemByPokeID(pokeInfo2.PokeID);
        return cardItem1.Index.CompareTo(cardItem2.Index);
    }

    public BattleCard3D AddCard(BattleCardInfo cardInfo)
    {
        BattleCard3D battleCard;
        BattleCard3DPosAnchor posAnchor = null;
        // A live existing view is refreshed in place instead of being recreated.
        if (GetCard(cardInfo.CardID, out battleCard))
        {
            battleCard.UpdateData(cardInfo);
            posAnchor = battleCard.CardPosAnchor;
        }
        else
        {
            battleCard = CreateBattleHandCard(cardInfo);
            posAnchor = battleCard.CardPosAnchor;
            // The key can still exist when GetCard failed because its stored view was null or
            // destroyed; overwriting that stale entry avoids Add throwing on a duplicate key.
            if (_cardDic.ContainsKey(cardInfo.CardID))
            {
                _cardDic[cardInfo.CardID] = battleCard;
            }
            else
            {
                _cardDic.Add(cardInfo.CardID, battleCard);
            }
        }
        return battleCard;
    }

    /// <summary>
    /// True only when the ID is present and both the stored view and its GameObject are non-null;
    /// card is still set to whatever the dictionary held.
    /// </summary>
    public bool GetCard(int cardID, out BattleCard3D card)
    {
        bool ret = _cardDic.TryGetValue(cardID, out card);
        if (ret)
        {
            ret = null != card && card.gameObject != null;
        }
        return ret;
    }

    /// <summary>
    /// Creates a position anchor under CardLayout, instantiates the card prefab into its
    /// OffsetContainer, enables the scale tween, fills in data, then hands the card to the anchor
    /// for layout. It does not register the card; AddCard does that.
    /// </summary>
    public BattleCard3D CreateBattleHandCard(BattleCardInfo cardInfo)
    {
        var cardPosAnchor = BattleManager.Instance.Controller.BattleUIRoot.CreateCardPosAnchor(CardLayout);
        var cardObj = Util.Instantiate<BattleCard3D>(BattleManager.Instance.Controller.BattleUIRoot.CardPrefab, cardPosAnchor.OffsetContainer);
        cardObj.GetComponent<DOTweenScale>().enabled = true;
        cardObj.UpdateData(cardInfo);
        cardPosAnchor.UpdateCard(cardObj, true, true);//设置Layout
        return cardObj;
    }

    /// <summary>
    /// A null card returns false; otherwise removal goes by the card's own CardID.
    /// </summary>
    public bool RemoveCard(BattleCard3D card)
    {
        bool ret = false;
        if (card != null)
        {
            ret = RemoveCard(card.CardInfo.CardID);
        }
        return ret;
    }

    /// <summary>
    /// Returns false when the ID is absent; otherwise it destroys the card's position anchor
    /// GameObject rather than the card object itself.
    /// </summary>
    public bool RemoveCard(int cardID)
    {
        bool ret = false;
        BattleCard3D findCard = null;
        if (_cardDic.TryGetValue(cardID, out findCard))
        {
            _cardDic.Remove(cardID);
            UnityEngine.Object.Destroy(findCard.CardPosAnchor.gameObject);
            ret = true;
        }
        return ret;
    }
}
