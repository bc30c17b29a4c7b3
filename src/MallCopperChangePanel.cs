/*
 * Builds the copper exchange list once. The first show with an empty container reads every
 * MallCopperConfig entry into datas and creates one MallCopperItem per entry, each linked to the
 * shared detail panel. Later shows return early and keep the existing items.
 */
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// 商城铜钱兑换面板
/// </summary>
public class MallCopperChangePanel : BaseUI
{
    public GameObject MallCopperPrefab;
    public Transform MallCopperContainer;
    public MallCopperDetailPanel detPanel;

    List<MallCopperConfigData> datas;

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
            UpdatePanel();
    }

    private void UpdatePanel()
    {
        if (MallCopperContainer.childCount > 0)
            return;
        if (datas == null)
        {
            datas = MallCopperConfig.Ins.AllDatas;
        }
        for (int i = 0; i < datas.Count; i++)
        {
            MallCopperItem item = UIManager.Instance.CreateUIPrefab<MallCopperItem>(MallCopperPrefab,
                MallCopperContainer);
            item.UpdateItem(datas[i]);
            item.InitSubPanel(detPanel);
        }
    }


   
  


}
