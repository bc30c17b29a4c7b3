/*
 * Fills a two-column comparison of pet props: column 1 shows the prop now held and column 2 the
 * one selected to replace it. For each side the frame sprite comes from the item config's power
 * rank and the icon from the equip tag. The name and description come from the client equip
 * config. The panel keeps no state of its own, and every call overwrites all eight widgets.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary> 宠物卡牌道具升级 弹出道具对比界面 </summary>
public class PockmonPropComparePanel : BaseUI
{
    public Image ImageFrame1;
    public Image ImagePropSprite1;
    public Text TextName1;//装备名字
    public Text TextDes1;//装备描述

    public Image ImageFrame2;
    public Image ImagePropSprite2;
    public Text TextName2;
    public Text TextDes2;



    [Header("箭头位置")]
    public GameObject[] ArrowObjs;


    /// <summary>
    /// originInfo fills the column-1 widgets and sltInfo fills column 2, so swapping the arguments
    /// swaps the columns. Both arguments must be non-null, since their EquipTag is read at once.
    /// </summary>
    public void UpdateComparePanel(PockmonEquipItemInfo originInfo,PockmonEquipItemInfo sltInfo)
    {
        //origin
        SysItemConfigData originData = BaseDataConfig.Instance.GetSysItemConfigDataByID(originInfo.EquipTag);
        if (originData != null)
        {
            this.ImageFrame1.sprite = GenericResourceManager.Instance.GetPropFrameIcon((int)originData.ItemPowerRank);
        }
        else
        {
            Debug.LogError("请保证道具配置正确!!! baseDataConfig !!! EquipTag is:" + originInfo.EquipTag.ToString());
            // Clearing the frame stops a sprite from an earlier call from showing beside a prop
            // that has no item config.
            this.ImageFrame1.sprite = null;
        }

        this.ImagePropSprite1.sprite = GenericResourceManager.Instance.GetPropIcon(originInfo.EquipTag);
        EquipClientConfigData originClientData = EquipmentClientConfig.Ins.GetEquipClientData(originInfo.EquipTag);
        this.TextName1.text = (originClientData == null) ? string.Empty : originClientData.EquipName;
        // Name and description go blank together when there is no client config, even though the
        // description itself comes from PockmonManager.
        this.TextDes1.text = (originClientData == null) ? string.Empty : PockmonManager.Ins.GetPokePropDes(originInfo);


        //change
        SysItemConfigData sltData = BaseDataConfig.Instance.GetSysItemConfigDataByID(sltInfo.EquipTag);
        if (sltData != null)
        {
            this.ImageFrame2.sprite = GenericResourceManager.Instance.GetPropFrameIcon((int)sltData.ItemPowerRank);
        }
        else
        {
            Debug.LogError("请保证道具配置正确!!! baseDataConfig !!! EquipTag is:" + sltInfo.EquipTag.ToString());
            this.ImageFrame2.sprite = null;
        }

        this.ImagePropSprite2.sprite = GenericResourceManager.Instance.GetPropIcon(sltInfo.EquipTag);
        EquipClientConfigData sltClientData = EquipmentClientConfig.Ins.GetEquipClientData(sltInfo.EquipTag);
        this.TextName2.text = (sltClientData == null) ? string.Empty : sltClientData.EquipName;
        this.TextDes2.text = (sltClientData == null) ? string.Empty : PockmonManager.Ins.GetPokePropDes(sltInfo);
    }
}
