/*
 * Chest description popup built on BaseDescPanel with horizontal following turned on. Show(true,
 * args) reads the chest data, the target rect and the optional from3D and tracking flags, then
 * fills the gold range, card count and guaranteed-card rows. The panel is made transparent, and
 * after a 0.1 s delay the base UpdatePanel positions the container before the panel becomes
 * visible again. The UpdateContainerPos override then shows the arrow on the side facing the
 * target and lines it up with the target.
 */
using UnityEngine;
using UnityEngine.UI;

public class GeneralChestDescPanel : BaseDescPanel
{
    [Header("箭头部分")]
    public GameObject UpArrowMarkGO;
    public GameObject DownArrowMarkGO;

    [Header("宝箱特殊部分")]
    [Header("默认金币")]
    public Text NormalGoldNumText;
    [Header("默认卡牌")]
    public Text NormalCardNumText;
    [Header("保底卡牌")]
    public GameObject LeastBlueCardGO;
    public GameObject LeastPurCardGO;
    public GameObject LeastGoldCardGO;
    public Text LeastBlueCardNumText;
    public Text LeastPurCardNumText;
    public Text LeastGoldCardNumText;


    protected override void InitUI()
    {
        base.InitUI();
        // Enables the clamped x-following in BaseDescPanel.UpdateContainerPos for this panel.
        _syncX = true;
    }

    /// <summary>
    /// 默认传入在世界坐标系中的RectTransform
    /// </summary>
    /// <param name="args"></param>
    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            if (args.Length > 0)
            {
                // args[0] must be a GeneralChestShowInfo and args[1] a RectTransform. Optional
                // args[2] sets from3D and args[3] keeps tracking on; both default to false on each
                // show.
                GeneralChestShowInfo chestInfo = (GeneralChestShowInfo)args[0];
                RectTransform tran = (RectTransform)args[1];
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
                UpdatePanel(chestInfo, tran, _from3D);
            }
            else
            {
                DYLogger.LogError("The Argument Index is 0.Please make sure the argument's length > 0");
            }
        }
        base.Show(show, args);
    }

    /// <summary>
    /// 根据宝箱传递过来的GeneralChestShowInfo设置界面的UI信息
    /// </summary>
    /// <param name="chestInfo"></param>
    protected void UpdatePanel(GeneralChestShowInfo chestInfo, RectTransform baseRectTran, bool from3D)
    {
        //设置宝箱数据
        NormalGoldNumText.text = string.Format("{0}~{1}",chestInfo.copperMinNum,chestInfo.copperMaxNum);
        NormalCardNumText.text = string.Format("x{0}", chestInfo.cardNum);
        // Each guaranteed-card row appears only for a count of at least 1, though its text is
        // filled either way.
        LeastBlueCardGO.SetActive(chestInfo.leastBlueCardNum >= 1);
        LeastPurCardGO.SetActive(chestInfo.leastPurCardNum >= 1);
        LeastGoldCardGO.SetActive(chestInfo.leastGoldCardNum >= 1);
        LeastBlueCardNumText.text = string.Format("x{0}",chestInfo.leastBlueCardNum);
        LeastPurCardNumText.text = string.Format("x{0}",chestInfo.leastPurCardNum);
        LeastGoldCardNumText.text = string.Format("x{0}",chestInfo.leastGoldCardNum);

        //因为Cell的移动特性,导致进入时会出现一个从原位置挪到指向位置的一个过程.暂时将Panel先隐藏
        Util.SetWidgetAlpha(gameObject, 0);
        // After 0.1 s the base UpdatePanel caches the target and positions the container, and
        // alpha returns to 1. The cached target is also what lets Update start tracking.
        Loom.QueueOnMainThreadWithDely(() =>
        {
           UpdatePanel(baseRectTran, from3D);
           Util.SetWidgetAlpha(gameObject, 1);
        }, 0.1f);

    }
    protected override void UpdateContainerPos(RectTransform baseRectTrans, bool from3D)
    {
        base.UpdateContainerPos(baseRectTrans, from3D);
        // Compares world y. A target below the container shows the down arrow; otherwise the up
        // arrow shows. With no cached target isUp is false, so the up arrow shows without any x
        // alignment.
        bool isUp = null != _cachedTrans && _cachedTrans.position.y < Container.position.y;
        DownArrowMarkGO.SetActive(isUp);
        UpArrowMarkGO.SetActive(!isUp);
        if (null != _cachedTrans)
        {
            Vector3 arrowPos;
            GameObject arrow = isUp ? DownArrowMarkGO : UpArrowMarkGO;
            // With _syncX on, as InitUI sets it, the arrow takes the target's world x; otherwise
            // the arrow is centred at anchored x 0.
            if (_syncX)
            {
                arrowPos = arrow.transform.position;
                arrowPos.x = _cachedTrans.position.x;
                arrow.transform.position = arrowPos;
            }
            else
            {
                RectTransform arrowRectTran = arrow.transform as RectTransform;
                arrowPos = arrowRectTran.anchoredPosition;
                arrowPos.x = 0;
                arrowRectTran.anchoredPosition = arrowPos;
            }
        }
    }
}
