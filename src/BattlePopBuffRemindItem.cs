/*
 * Shows a floating buff label over a unit, with an optional up or down arrow, and then removes
 * itself. UpdatePanel stores the display info and buff info, sets the arrows, outline and gradient
 * colours, and writes the name text. UpdatePanelPos turns a world position into canvas coordinates
 * and places the label. PlayAni then picks an Animator trigger from the stored info and schedules
 * DestroyUI after DestroyTime. UpdatePanel has to run before PlayAni, which reads the fields it
 * stores.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buff 气泡显示
/// </summary>
public class BattlePopBuffRemindItem : BaseUI
{
    public GameObject ImageParGO;
    public GameObject ImageArowUpGO;
    public GameObject ImageArowDownGO;
    public Text TextBuffDes;
    public Image ImageArrowUp;
    public Image ImageArrowDown;

    public GameObject AniTrans;

    /// <summary>
    /// Animator taken from AniTrans; it stays null if the lookup fails, and PlayAni then only
    /// schedules the destruction.
    /// </summary>
    private Animator _curAni;

    private Vector2 _cachePos;

    private PokeBuffInfo _cacheBuffInfo;

    private BattleUIRoot.BattleBuffVlaueTextInfo _clientInfo;

    [HeaderAttribute("弹出数值偏移")]
    public Vector2 Offset = Vector2.zero;
    [HeaderAttribute("销毁时间")]
    public float DestroyTime = 1f;

    protected override void InitUI()
    {
        base.InitUI();
        // Any exception from the lookup, such as AniTrans being unassigned, is swallowed so
        // initialisation carries on with _curAni null.
        try
        {
            _curAni = AniTrans.GetComponent<Animator>();
        }
        catch (Exception)
        {
        }
        
    }
    
    public void UpdatePanel(BattleUIRoot.BattleBuffVlaueTextInfo clientInfo,PokeBuffInfo info)
    {
        _cacheBuffInfo = info;
        _clientInfo = clientInfo;

        /// 正负箭头显示
        switch (clientInfo.CurArrowState)
        {
            // With ArrowState.None only the arrow parent is hidden; the two arrow objects keep
            // their previous state.
            case BattleUIRoot.BattleBuffVlaueTextInfo.ArrowState.None:
                ImageParGO.SetActive(false);
                break;
            case BattleUIRoot.BattleBuffVlaueTextInfo.ArrowState.Up:
                ImageParGO.SetActive(true);
                ImageArowUpGO.SetActive(true);
                ImageArowDownGO.SetActive(false);
                break;
            case BattleUIRoot.BattleBuffVlaueTextInfo.ArrowState.Down:
                ImageParGO.SetActive(true);
                ImageArowUpGO.SetActive(false);
                ImageArowDownGO.SetActive(true);
                break;
        }
        //UpdateOutline
        if (this.TextBuffDes == null) return;
        Outline outline = TextBuffDes.gameObject.GetComponent<Outline>();
        if (outline != null)
        {
            outline.effectColor = clientInfo.ColorOutline;
        }
        UnityEngine.UI.Extensions.Gradient gradi = TextBuffDes.gameObject.GetComponent<UnityEngine.UI.Extensions.Gradient>();
        if (gradi != null)
        {
            gradi.SetVertColor(clientInfo.GradiColrVert1, clientInfo.GradiColrVert2);
        }
        // The text comes from the message table under "BattleBuffName", keyed by the buff name.
        TextBuffDes.text = GameMsgManager.GetMsg("BattleBuffName", clientInfo.BuffName);

        // Both arrows get the same sprite; the Up and Down objects set above decide which one is
        // visible.
        ImageArrowUp.sprite = clientInfo.ImageArrow;
        ImageArrowDown.sprite = clientInfo.ImageArrow;
    }

    /// <summary>
    /// 设置当前输入位置的Pos
    /// 决定文本弹出位置
    /// </summary>
    /// <param name="wldPos"></param>
    public void UpdatePanelPos(Vector3 wldPos)
    {
        Vector2 uiPos = BattleUtil.Instance.WorldToUI(BattleManager.Instance.Controller.CanvasUI, wldPos);

        RectTransform trans = this.transform as RectTransform;

        // Centring the pivot and anchors makes the anchored position below measure from the
        // parent's centre.
        trans.pivot = Vector2.one * 0.5f;

        trans.anchorMin = trans.anchorMax = Vector2.one * 0.5f;

        // Offset shifts every label by the same amount from the converted point.
        var finalPos = new Vector2(uiPos.x + Offset.x, uiPos.y + Offset.y);

        trans.anchoredPosition = finalPos;

        _cachePos = finalPos;
    }

    /// <summary>
    /// 取显示动画
    /// </summary>
    public void PlayAni()
    {
        // Any exception in here is swallowed. If it happens before a DestroyUI callback is queued,
        // the label is left in place.
        try
        {
            // Special labels reverse the direction: beneficial buffs move down and others move up.
            // Ordinary labels move beneficial buffs up and others down.
            if (_clientInfo.IsSpecial)
            {
                //根节点方向和自身方向一致的情况下下降
                if (_cacheBuffInfo.Benefit)
                {
                    if (_curAni != null)
                    {
                        _curAni.SetTrigger("move_down");
                    }
                    // Destruction is queued in every branch, whether or not an animator exists.
                    Loom.QueueOnMainThreadWithDely(() =>
                    {
                        DestroyUI();
                    }, DestroyTime);
                }
                else
                {
                    if (_curAni != null)
                    {
                        _curAni.SetTrigger("move_up");
                    }
                    Loom.QueueOnMainThreadWithDely(() =>
                    {
                        DestroyUI();
                    }, DestroyTime);
                }
            }
            else
            {
                /// 增益buff上升，减益buff下降
                if (_cacheBuffInfo.Benefit)
                {
                    if (_curAni != null)
                    {
                        _curAni.SetTrigger("move_up");
                    }
                    Loom.QueueOnMainThreadWithDely(() =>
                    {
                        DestroyUI();
                    }, DestroyTime);
                }
                else
                {
                    if (_curAni != null)
                    {
                        _curAni.SetTrigger("move_down");
                    }
                    Loom.QueueOnMainThreadWithDely(() =>
                    {
                        DestroyUI();
                    }, DestroyTime);
                }
            }
        }
        catch (Exception)
        {
        }
    }
}
