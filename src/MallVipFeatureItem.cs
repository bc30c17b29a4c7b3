using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One privilege of a membership card in MallVipDetailPanel: its icon and its text, which shows
/// the privilege's factor.
/// </summary>
public class MallVipFeatureItem : BaseUI
{
    public Image FeatureIcon;
    public Text FeatureDesc;

    public void UpdateItem(MallVipFeatureInfo info)
    {
        FeatureIcon.sprite = GenericResourceManager.Instance.GetVipFeatureSprite(info.FeatureTag);
        // Feature 2 reads its text from "mall_vip_feature_2", filled with the factor.
        FeatureDesc.text = GameMsgManager.GetMsg("mall", string.Format("mall_vip_feature_{0}", info.FeatureTag), info.Factor);
    }
}
