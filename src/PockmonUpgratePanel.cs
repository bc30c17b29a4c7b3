/*
 * Evolution panel that holds inspector-assigned references: a card container, a description text,
 * a task text with three task status objects, a confirm button and a front-condition display.
 * InitEvent attaches a click listener to the confirm button, and RemoveEvent defers to BaseUI.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 精灵进化界面
/// </summary>
public class PockmonUpgratePanel : BaseUI
{
    public Transform CardContainer;                     //卡牌显示的容器
    public Text TextDes;                                //文本描述

    [Header("任务相关")]
    public Text TaskDes;                                //任务描述
    public GameObject[] TaskObjs;                       //三个任务状态显示

    public Button BtnUpgrate;                           //升级确定按钮

    public GameObject FrontCondition;                   //前置条件 开启
    public Text TextFrontCondition;

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnUpgrate.onClick.AddListener(() =>
        {

        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    /// <summary>
    /// 外部调用刷新任务
    /// </summary>
    public void UpdatePanel()
    {
    }
}
