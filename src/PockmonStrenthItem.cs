/*
 * Holds one pet strengthening entry's position and its config value. The detail button hands this
 * item to the strengthening panel's OnSliderItemSlt, which can then read CurIndex and CurStrenVal
 * from it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using LitJson;
using Sproto;
using SprotoType;

/// <summary>
/// 宠物强化项
/// </summary>
public class PockmonStrenthItem : BaseUI
{
    public GameObject GreenGO;          	//绿色变化
    public GameObject RedGO;                //红色变化
    public GameObject CheckImageGO;         //当前是否有变更
    public Text TextDetailShow;             //显示明细值
    public Button BtnShowDetail;            //显示详情

    public int CurIndex { get; private set; }     //当前项
    public PokemonConfigData.StrengParValue CurStrenVal { get; private set; }     //当前项描述的强化文本

    protected override void InitEvent()
    {
        base.InitEvent();
        // The lambda captures this instance, so each item reports itself rather than an index.
        BtnShowDetail.onClick.AddListener(() =>
        {
            PockmonManager.Ins.PR.PockStrengthPanel.OnSliderItemSlt(this);
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    /// <summary>
    /// 设置当前项
    /// </summary>
    /// <param name="index"></param>
    public void SetIndex(int index)
    {
        // Index and value are set by separate calls. Until SetIndex runs, CurIndex stays 0, and
        // until SetStrenParVal runs, CurStrenVal holds its default.
        CurIndex = index;
    }

    public void SetStrenParVal(PokemonConfigData.StrengParValue val)
    {
        CurStrenVal = val;
    }
}
