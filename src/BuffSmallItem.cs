/*
 * Shows one small buff icon with a round count.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// buff时效item
/// buff小图号统一从10000开始
/// </summary>
public class BuffSmallItem : BaseUI
{
    public int BuffTag;
    public Image ImageIcon;
    public Text TextRound;
    public bool IsInInfoList = false;
    public void UpdateItem(int round)
    {
        TextRound.text = round.ToString();
        // Subtracting 10000 from BuffTag gives the number passed to the icon lookup, so 10005
        // becomes 5. A null result keeps the existing sprite.
        var temp = GenericResourceManager.Instance.GetBattleBuffIcon(BuffTag - 10000);
        if (temp != null)
        {
            ImageIcon.sprite = temp;
        }
    }
}
