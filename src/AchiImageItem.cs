/*
 * Shows one difficulty level's reward as achievement points, e.g. 5 gives "+5pt".
 */
using UnityEngine;
using UnityEngine.UI;

public class AchiImageItem : BaseUI
{
    public Text TextNum;

    public void UpdateItem(AchiConfigData.AchiDifData data)
    {
        TextNum.text = string.Format("+{0}pt", data.RewardAchiScore);
    }
}
