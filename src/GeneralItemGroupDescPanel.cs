/*
 * Description panel for a group of items. Show unpacks a GeneralItemGroupShowInfo, an anchor
 * RectTransform and two optional flags. UpdatePanel then builds one rich-text line per item from
 * its config entry, colour-coded by rank. Display follows the same pattern as the single-item
 * panel: transparent for 0.1 s, then positioned and shown with one arrow aligned to the tracked
 * transform.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GeneralItemGroupDescPanel : BaseDescPanel 
{
    /// <summary>
    /// 箭头标识物体在上时使用
    /// </summary>
    [Header("箭头部分")]
    public GameObject UpArrowMarkGO;
    /// <summary>
    /// 箭头标识物体在下时使用
    /// </summary>
    public GameObject DownArrowMarkGO;

    [Header("文字描述部分")]
    /// <summary>
    /// 道具组描述文本
    /// </summary>
    public Text ItemGroupDescText;

    /// <summary>
    /// RGBA hex values placed in rich-text color tags, used for kWhite, kBlue, kPurple and kOrange
    /// entries respectively.
    /// </summary>
    public const string Q1_COLOR = "FFFFFFFF";
    public const string Q2_COLOR = "00BDE3FF";
    public const string Q3_COLOR = "BA00E3FF";
    public const string Q4_COLOR = "FF8400FF";

    /// <summary>
    /// 显示信息
    /// </summary>
    /// <param name="show">显示状态</param>
    /// <param name="args">参数列表</param>
    /// <param name="args[0]">传入ItemGroupShowInfo包含具体单项需要显示的数据结构</param>
    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            // Only the argument count is checked here; args[1] must still be a RectTransform, and
            // args[2] and args[3] default to false when absent.
            if (args.Length > 0)
            {
                GeneralItemGroupShowInfo itemGroupShowInfo = (GeneralItemGroupShowInfo)args[0];
                RectTransform baseRectTran = (RectTransform)args[1];
                _from3D = false;
                if (args.Length > 2)
                {
                    _from3D = (bool)args[2];
                }
                _keepTrackingTrans = false;
                if (args.Length > 3)
                {
                    _keepTrackingTrans = (bool)args[3];
                }
                UpdatePanel(itemGroupShowInfo, baseRectTran, _from3D);
            }
            else
            {
                DYLogger.LogError("The Argument Index is 0.Please make sure the argument's length > 0");
            }
            
        }
        base.Show(show, args);
    }

    protected override void InitUI()
    {
        base.InitUI();
        _syncX = true;
    }

    protected void UpdatePanel(GeneralItemGroupShowInfo itemGroupShowInfo, RectTransform baseRectTran, bool from3D)
    {
        // Items come from chestSysItems, and the text is rebuilt from empty on every call.
        List<SystemItemInfo> List_itemInfoNum = itemGroupShowInfo.chestSysItems;
        // 设置活动区域中道具组描述文本
        ItemGroupDescText.text = string.Empty;
        // 这个型SysItemInfo是为了显示目的的转化成格式型
        for (int i = 0; i < List_itemInfoNum.Count; i++)
        {
            SystemItemInfo item = List_itemInfoNum[i];
            // 从表读数据
            SysItemConfigData ria = BaseDataConfig.Instance.GetSysItemConfigDataByID(item.ItemTag);
            // 阶数判断
            if (ria.ItemPowerRank == GameConst.ItemPowerRank.kWhite)
            {
                // 白色
                ItemGroupDescText.text += string.Format("<color=#{0}>{1}</color>x{2}\n", Q1_COLOR, ria.ItemName,item.Num);
            }
            else if (ria.ItemPowerRank == GameConst.ItemPowerRank.kBlue)
            {
                // 蓝色
                if (i == List_itemInfoNum.Count - 1)
                {
                    // 若是最后一项则添加\n去除
                    ItemGroupDescText.text += string.Format("<color=#{0}>{1}</color>x{2}", Q2_COLOR, ria.ItemName,item.Num);
                }
                else
                {
                    ItemGroupDescText.text += string.Format("<color=#{0}>{1}</color>x{2}\n", Q2_COLOR, ria.ItemName,item.Num);
                }
            }
            else if (ria.ItemPowerRank == GameConst.ItemPowerRank.kPurple)
            {
                // 紫色
                if (i == List_itemInfoNum.Count - 1)
                {
                    // 若是最后一项则添加\n去除
                    ItemGroupDescText.text += string.Format("<color=#{0}>{1}</color>x{2}", Q3_COLOR, ria.ItemName,item.Num);
                }
                else
                {
                    ItemGroupDescText.text += string.Format("<color=#{0}>{1}</color>x{2}\n", Q3_COLOR, ria.ItemName,item.Num);
                }
            }
            else if (ria.ItemPowerRank == GameConst.ItemPowerRank.kOrange)
            {
                // 橙色
                if (i == List_itemInfoNum.Count - 1)
                {
                    // 若是最后一项则添加\n去除
                    ItemGroupDescText.text += string.Format("<color=#{0}>{1}</color>x{2}", Q4_COLOR, ria.ItemName,item.Num);
                }
                else
                {
                    ItemGroupDescText.text += string.Format("<color=#{0}>{1}</color>x{2}\n", Q4_COLOR, ria.ItemName,item.Num);
                }
            }
        }
        // 渐隐整个世界
        Util.SetWidgetAlpha(gameObject, 0);
        // 延迟之后显示定出来
        Loom.QueueOnMainThreadWithDely(() =>
        {
            // After 0.1 s the inherited overload positions the panel and alpha returns to 1, so
            // the panel stays invisible until it is positioned.
            UpdatePanel(baseRectTran, from3D);
            // 恢复世界
            Util.SetWidgetAlpha(gameObject, 1);
        }, 0.1f);
    }

    protected override void UpdateContainerPos(RectTransform baseRectTrans, bool from3D)
    {
        // 1.调用基类的逻辑
        base.UpdateContainerPos(baseRectTrans, from3D);
        // 2.调整箭头方向
        bool arrowUp = _cachedTrans != null && _cachedTrans.position.y < Container.position.y;
        // 显示隐藏箭头
        DownArrowMarkGO.SetActive(arrowUp);
        UpArrowMarkGO.SetActive(!arrowUp);
        // 3.修正箭头标识X方向越界
        if (_cachedTrans != null)
        {
            // 那个箭头在工作
            GameObject workingArrowMarkGO = arrowUp ? DownArrowMarkGO : UpArrowMarkGO;
            // InitUI sets _syncX to true, so the arrow's world x normally follows the tracked
            // transform; the other branch resets it to anchored x 0.
            if (_syncX)
            {
                // 同步
                Vector3 vt = workingArrowMarkGO.transform.position;
                vt.x = _cachedTrans.position.x;
                workingArrowMarkGO.transform.position = vt;
            }
            else
            {
                // 重置
                RectTransform rectTrans = workingArrowMarkGO.transform as RectTransform;
                Vector3 vt = rectTrans.anchoredPosition;
                vt.x = 0;
                rectTrans.anchoredPosition = vt;
            }
        }
    }
}
