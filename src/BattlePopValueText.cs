/*
 * Shows a floating number for damage or healing, or a buff name. Callers set the text through
 * UpdatePanel or UpdatePanelWithBuff and the position through UpdatePanelPos. Show(true) then
 * starts a DOTween scale and a rise of TweenMoveDis from the cached position. The object is
 * destroyed when the move completes. DmgInfo, RecoverInfo and ShakeCam are exposed so other code
 * can read them after the text is created.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 伤害数值弹出
/// </summary>
public class BattlePopValueText : BaseUI
{
    public Text TextValue;
    [HeaderAttribute("弹出数值偏移")]
    public Vector2 Offset = Vector2.zero;

    [HeaderAttribute("上升动画距离")]
    public float TweenMoveDis = 30f;

    public float TweenScaleFactor = 0.3f;

    public float TweenDuring = 0.5f;

    public AnimationCurve ScaleEase = AnimationCurve.Linear(0,0,1,1);

    public AnimationCurve MoveEase = AnimationCurve.Linear(0, 0, 1, 1);

    /// <summary>
    /// Anchored position stored by UpdatePanelPos. Show uses its y as the base of the rise, so
    /// UpdatePanelPos must run before Show(true).
    /// </summary>
    private Vector2 _cachePos;

    private BattleDmgInfo _curDmgInfo;

    private BattleRecoverInfo _curRecoverInfo;

    /// <summary>
    /// 对应的伤害信息
    /// </summary>
    public BattleDmgInfo DmgInfo
    {
        get
        {
            return _curDmgInfo;
        }
    }

    /// <summary>
    /// 对应的回复信息
    /// </summary>
    public BattleRecoverInfo RecoverInfo
    {
        get
        {
            return _curRecoverInfo;
        }
    }

    private bool _shakeCam = true;

    /// <summary>
    /// 技能是否晃动摄像机
    /// </summary>
    public bool ShakeCam
    {
        get
        {
            return _shakeCam;
        }

        set
        {
            _shakeCam = value;
        }
    }

    public override void Show(bool show)
    {
        if(show)
        {
            // Scales from the current scale toward TweenScaleFactor over TweenDuring.
            this.transform.DOScale(this.TweenScaleFactor, this.TweenDuring).SetEase(ScaleEase);

            // The move lasts 0.01 longer than the scale, for example 0.51 against 0.5. This lets
            // the scale finish before the completion callback destroys the object.
            this.transform.DOLocalMoveY(_cachePos.y + TweenMoveDis, TweenDuring+0.01f).SetEase(MoveEase).OnComplete(() =>
            {
                DestroyUI();
            });
        }
        
        base.Show(show);
    }

    protected override void InitEvent()
    {
        base.InitEvent();
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public void UpdatePanel(BattleDmgInfo dmgInfo, BattleRecoverInfo recvInfo)
    {
        _curDmgInfo = dmgInfo;

        _curRecoverInfo = recvInfo;

        // A heal takes precedence: when recvInfo is set, dmgInfo is never read.
        if (recvInfo != null)
        {
            TextValue.text = "+" + recvInfo.Heal;
        }
        else
        {
            // Fatigue damage gets a localized prefix; for example, Dmg 3 shows the prefix text
            // followed by "-3".
            if (dmgInfo.DmgType == (int)GameConst.DamageType.kDamageTypeTire)
            {
                string tempStr = GameMsgManager.GetMsg("battle", "battle_round_tires_text");
                TextValue.text = tempStr + "-" + dmgInfo.Dmg;
            }
            else
            {
                TextValue.text = "-" + dmgInfo.Dmg;
            }
        }
    }

    /// <summary>
    /// Replaces the number with a localized buff name and applies the outline and gradient colours
    /// from info. Does nothing when TextValue is unassigned.
    /// </summary>
    public void UpdatePanelWithBuff(BattleUIRoot.BattleBuffVlaueTextInfo info)
    {
        if (this.TextValue == null) return;
        Outline outline = TextValue.gameObject.GetComponent<Outline>();
        if(outline != null)
        {
            outline.effectColor = info.ColorOutline;
        }
        UnityEngine.UI.Extensions.Gradient gradi = TextValue.gameObject.GetComponent<UnityEngine.UI.Extensions.Gradient>();
        if(gradi != null)
        {
            gradi.SetVertColor(info.GradiColrVert1, info.GradiColrVert2);
        }
        TextValue.text = GameMsgManager.GetMsg("BattleBuffName", info.BuffName);
    }

    public void UpdatePanelPos(Vector3 wldPos)
    {
        Vector2 uiPos = BattleUtil.Instance.WorldToUI(BattleManager.Instance.Controller.CanvasUI, wldPos);

        RectTransform trans = this.transform as RectTransform;

        trans.pivot = Vector2.one * 0.5f;

        trans.anchorMin = trans.anchorMax = Vector2.one * 0.5f;

        var finalPos = new Vector2(uiPos.x+Offset.x, uiPos.y+Offset.y);

        trans.anchoredPosition = finalPos;

        _cachePos = finalPos;
    }
}
