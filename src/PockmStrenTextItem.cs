/*
 * Builds one rich-text line for a strengthening entry, with the value in its own highlight colour.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 技能增幅项
/// </summary>
public class PockmStrenTextItem : BaseUI
{
    public Text TextContent;
    public Color ColorNormal = Color.blue;
    public Color ColorHiglight = Color.green;       //高亮的颜色

    public void UpdateItem(StrIntObj obj)
    {
        // The value gets its own nested color tag, so it shows in the highlight colour inside the
        // outer normal-colour tag. Both hex strings are lower-cased before they are inserted.
        var tarInt = string.Format("<color=#{0}>{1}</color>", Util.RGBColorToHex(ColorHiglight).ToLower(), obj.tarInt);
        string content = string.Format("<color=#{0}>{1}{2}{3}{4}</color>", Util.RGBColorToHex(ColorNormal).ToLower(), obj.tarStr, PockmonManager.Ins.addText, tarInt, PockmonManager.Ins.pointText);
        TextContent.text = content;
    }
}
