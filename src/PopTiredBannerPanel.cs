/*
 * Fatigue banner that shows a tip chosen by round from inspector-set TiredTips entries, plus a
 * line of text containing the round number.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class TiredTips
{
    public int Tag; //标记，关联回合数
    public string Str; //提示内容
}

public class PopTiredBannerPanel : BaseUI
{
    [Header("面板回合提示")]
    public TiredTips[] PanelTiredTips;
    public Text TextCountDown;
    public Text TextTips;
    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            int round = (int)args[0];
            UpdatePanel(round);
        }
        base.Show(show, args);
    }

    void UpdatePanel(int round)
    {
        TextCountDown.text = GetTipsByRound(round);
        TextTips.text = string.Format("{0}过程中精灵会持续受到伤害，请尽快结束战斗！", round);
    }


    //通过回合数获取显示文本,回合比较大时，显示文本要特殊点
    public string GetTipsByRound(int round)
    {
        string tips = string.Empty;
        if (round < 9)
        {
            round = 9;
        }
        if (round > 12)
        {
            round = 12;
        }
        for (int i = 0; i < PanelTiredTips.Length; i++)
        {
            if (PanelTiredTips[i].Tag == round)
            {
                return PanelTiredTips[i].Str;
            }
        }
        return tips;
    }
}
