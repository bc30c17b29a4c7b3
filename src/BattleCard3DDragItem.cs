/*
 * Ties a drag item to one card, either a hand card or a stroke card depending on which Init
 * overload is called. Init records the card's world position at that moment as OriginPos and makes
 * the card's transform the drag target. Each overload sets only its own card field.
 */
using UnityEngine;

using UnityEngine.EventSystems;

public class BattleCard3DDragItem : DYDragItem
{
    private BattleCard3D _card;
    public BattleCard3D Card
    {
        get
        {
            return this._card;
        }
    }

    private BattleStrokeCard3D _strokeCard;
    public BattleStrokeCard3D StrokeCard
    {
        get
        {
            return this._strokeCard;
        }
    }


    // 拖动前的位置
    private Vector3 _originPos = Vector3.zero;
    public Vector3 OriginPos
    {
        get
        {
            return this._originPos;
        }
    }


    public void Init(BattleCard3D card)
    {
        this._card = card;
        this._originPos = card.transform.position;
        // 设置拖动目标对象
        this.SetDragTarget(card.transform);
    }

    public void Init(BattleStrokeCard3D card)
    {
        this._strokeCard = card;
        this._originPos = card.transform.position;
        // 设置拖动目标对象
        this.SetDragTarget(card.transform);
    }
}
