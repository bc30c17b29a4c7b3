/*
 * Provides a layout slot that holds at most one card and animates its own size to open or close
 * space. InitUI records the LayoutElement's preferred size; AppearCard later tweens back to that
 * size, and DismissCard tweens it to zero and then runs the callback. UpdateCard links the card
 * and the anchor in both directions.
 */
using UnityEngine;

using UnityEngine.UI;

using DG.Tweening;


/// <summary>
/// 卡片位置锚点
/// </summary>
public class BattleCard3DPosAnchor : BaseUI
{
    public Transform OffsetContainer;

    private BattleBaseCard3D _card;
    private LayoutElement _layoutElement;

    public float AnimcationDuring = 0.5f;

    public AnimationCurve EaseCurve = AnimationCurve.Linear( 0f,0f,1f,1f );

    private bool _keepSyncCardPos = true;

    public bool ContainedCard
    {
        get
        {
            return this._card != null;
        }
    }

    public LayoutElement Layout
    {
        get
        {
            return this._layoutElement;
        }
    }

    private Vector2 _originalPrefectSize = Vector2.zero;
    public Vector2 OriginalPrefectSize
    {
        get
        {
            return this._originalPrefectSize;
        }
    }

    protected override void InitUI()
    {
        base.InitUI();

        this._layoutElement = this.GetComponent<LayoutElement>();
        this._originalPrefectSize = new Vector2(this._layoutElement.preferredWidth, this._layoutElement.preferredHeight);
    }

    /// <summary>
    /// 设置当前卡牌锚点容器包含的卡牌
    /// </summary>
    /// <param name="card"></param>
    public void UpdateCard(BattleBaseCard3D card)
    {
        // Every overload ends in the three-argument form.
        this.UpdateCard(card, true);
    }

    public void UpdateCard(BattleBaseCard3D card, bool resetParent)
    {
        this.UpdateCard(card, resetParent, false);
    }

    public void UpdateCard(BattleBaseCard3D card, bool resetParent, bool resetScale)
    {
        card.UpdateCardPosAnchor(this);

        this._card = card;        
    }

    /// <summary>
    /// detach位置锚点上挂载的卡牌
    /// </summary>
    public void DetachCard()
    {
        // Clearing the card, hiding the anchor and moving it to the last sibling places the empty
        // slot after all the others in its layout.
        this._card = null;

        this.Show(false);
        this.transform.SetAsLastSibling();
    }

    public void DismissCard(TweenCallback onDismiss)
    {
        //缩小当前UI所在的layout，卡牌父节点尺寸也会被改变
        this._layoutElement.DOPreferredSize(new Vector2(0, 0), AnimcationDuring).SetEase(EaseCurve).OnComplete(onDismiss);
    }

    public void AppearCard(TweenCallback onAppear = null)
    {
        // InitUI must have run first; otherwise the target size is zero and the slot stays closed.
        this._layoutElement.DOPreferredSize(_originalPrefectSize, AnimcationDuring).SetEase(EaseCurve).OnComplete(onAppear);
    }
}
