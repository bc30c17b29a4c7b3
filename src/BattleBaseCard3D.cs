/*
 * Holds the behaviour that battle card views share: the card data, a single BaseCardAvtar built
 * from GenerCardItemPref under CardContainer, reparenting, and the link to a position anchor.
 * Awake caches the RectTransform, which the parenting methods need before they can act. The first
 * UpdateData builds the avatar, and later calls only refresh it. Subclasses add input handling and
 * set the IsDisposed and IsRelease flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using LitJson;


using DG.Tweening;



public class BattleBaseCard3D : BaseUI
{

    protected BattleCardInfo _cardInfo;

    public BattleCardInfo CardInfo
    {
        get
        {
            return this._cardInfo;
        }
    }

    public Transform CardContainer;
    public GameObject GenerCardItemPref;


    public RectTransform RectTrans
    {
        get;
        set;
    }

    public BattleCard3DPosAnchor CardPosAnchor
    {
        get;
        set;
    }

    private BaseCardAvtar _baseCardAvtar;

    /// <summary>
    /// 卡牌Avtar
    /// </summary>
    public BaseCardAvtar CardAvtar
    {
        get
        {
            return this._baseCardAvtar;
        }
    }

    public bool DragEnable
    {
        get;
        set;
    }

    public bool IsDisposed
    {
        get;
        set;
    }
    public bool IsRelease
    {
        get;
        set;
    }

    protected override void Awake()
    {
        base.Awake();

        this.InitCard();
    }

    protected virtual void InitCard()
    {
        RectTrans = this.transform as RectTransform;
    }

    /// <summary>
    /// On the first call this clears any children under CardContainer and creates the avatar, which
    /// fills itself inside CreateCard; later calls reuse that avatar. The info is stored only after
    /// the avatar has been updated.
    /// </summary>
    public virtual void UpdateData(BattleCardInfo info)
    {
        if (this._baseCardAvtar != null)
        {
            this._baseCardAvtar.UpdateData(info);
        }
        else
        {
            Util.ClearChild(this.CardContainer);
            this._baseCardAvtar = this.CreateCard(info, this.CardContainer);
        }

        this._cardInfo = info;
    }

    protected BaseCardAvtar CreateCard(BattleCardInfo info, Transform parent)
    {
        GameObject originGo = this.GenerCardItemPref;

        BaseCardAvtar cardAvtar = UIManager.Instance.CreateUI<BaseCardAvtar>(originGo, parent);
        cardAvtar.UpdateData(info);

        return cardAvtar;
    }

    /// <summary>
    /// 更新卡牌父节点
    /// </summary>
    /// <param name="parent"></param>
    public void SetCardParent(Transform parent, bool worldPosStay)
    {
        // This two-argument form always resets the scale to one.
        this.SetCardParent(parent, worldPosStay, true);
    }

    public void UpdateCardPosAnchor(BattleCard3DPosAnchor anchor)
    {
        this.CardPosAnchor = anchor;
    }

    /// <summary>
    /// Does nothing until InitCard has cached RectTrans, or when the transform is not a
    /// RectTransform. With worldPosStay false the card snaps to the parent's origin with no
    /// rotation. With resetScale it gets unit scale whatever the new parent is.
    /// </summary>
    public void SetCardParent(Transform parent, bool worldPosStay, bool resetScale)
    {
        if (this.RectTrans == null)
        {
            return;
        }

        this.RectTrans.SetParent(parent, worldPosStay);

        if (!worldPosStay)
        {
            this.RectTrans.localPosition = Vector3.zero;
            this.RectTrans.localRotation = Quaternion.identity;
        }
        else
        {
            Vector3 ea = this.RectTrans.localEulerAngles;
        }

        if (resetScale)
        {
            Vector3 scale = this.RectTrans.localScale;
            this.RectTrans.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// 将卡牌父节点恢复到指定位置，保证位置正确
    /// </summary>
    /// <param name="resetScale"></param>
    public void ResetParent2Pos(bool resetScale = false)
    {
        // A card that was never given an anchor is left where it is.
        if(null != this.CardPosAnchor)
        {
            CardPosAnchor.UpdateCard(this, true, resetScale);
        }
    }

    /// <summary>
    /// 设置卡牌是否允许拖拽
    /// </summary>
    /// <param name="value"></param>
    public void SetDragEnable(bool value)
    {
        this.DragEnable = value;
    }

}
