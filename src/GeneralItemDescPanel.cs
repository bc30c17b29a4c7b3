/*
 * Description panel for a single system item. Show unpacks the item, the anchor RectTransform and
 * two optional flags, and UpdatePanel then fills the title and description from the item config
 * table. The panel stays transparent for 0.1 s, then is positioned through the inherited
 * UpdatePanel overload and made visible. UpdateContainerPos extends the base placement by showing
 * one of two arrows and aligning it horizontally with the tracked transform.
 */
using UnityEngine;
using UnityEngine.UI;

public class GeneralItemDescPanel : BaseDescPanel 
{
    /// <summary>
    /// 标题文本
    /// </summary>
    public Text TextTitle;
    /// <summary>
    /// 描述文本
    /// </summary>
    public Text TextDesc;
    /// <summary>
    /// 箭头标识物体在上时使用
    /// </summary>
    public GameObject UpArrowMarkGO;
    /// <summary>
    /// 箭头标识物体在下时使用
    /// </summary>
    public GameObject DownArrowMarkGO;
    /// <summary>
    /// 显示信息
    /// </summary>
    /// <param name="show">显示状态</param>
    /// <param name="args">参数列表</param>
    /// <param name="args[0]">传入GeneralItemInfo包含具体的道具id和传入指针</param>
    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            // args[0] must be a SystemItemInfo and args[1] a RectTransform; args[2] and args[3]
            // are optional and default to false.
            SystemItemInfo itemInfo = (SystemItemInfo)args[0];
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
            UpdatePanel(itemInfo, baseRectTran, _from3D);
        }
        base.Show(show, args);
    }

    protected override void InitUI()
    {
        base.InitUI();
        _syncX = true;
    }

    protected void UpdatePanel(SystemItemInfo itemInfo,RectTransform baseRectTran, bool from3D){

        // 获得装备描述
        SysItemConfigData ria = BaseDataConfig.Instance.GetSysItemConfigDataByID(itemInfo.ItemTag);
        // 赋值文本 
        TextTitle.text = ria.ItemName;
        TextDesc.text = ria.ItemDes;
        // 渐隐整个世界
        Util.SetWidgetAlpha(gameObject, 0);
        // 延迟之后显示定出来
        Loom.QueueOnMainThreadWithDely(() =>
        {
            // Runs after 0.1 s; the panel stays at alpha 0 until it has been positioned and only
            // then becomes visible.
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
            // InitUI sets _syncX to true, so normally the arrow's world x is moved onto the
            // tracked transform; the other branch puts the arrow back at anchored x 0.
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
