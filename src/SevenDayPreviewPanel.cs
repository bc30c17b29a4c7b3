/*
 * Shows the rewards and detail text of one seven-day task in a popup, which is opened with the
 * task info as its first argument.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;
using static GameConst;

public class SevenDayPreviewPanel : BasePopupPanel
{
    public Transform PreviewLayout;
    public Text TaskTips;
    public Button CloseBtn1;
    public Button CloseBtn2;
    public GameObject GenerRewardItemPref;

    public SevenDayTaskInfo taskInfo;

    protected override void InitEvent()
    {
        base.InitEvent();
        CloseBtn1.onClick.AddListener(() =>
        {
            Show(false);
        });
        CloseBtn2.onClick.AddListener(() =>
        {
            Show(false);
        });
    }


    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if(show == true)
        {
            // Opening with no arguments or with a null task keeps whatever rewards and text were
            // shown before.
            if(args.Length > 0)
            {
                // The cast needs args[0] to be a SevenDayTaskInfo or null; any other type throws
                // InvalidCastException.
                taskInfo = (SevenDayTaskInfo)args[0];
                if(taskInfo != null)
                {
                    Util.ClearChild(PreviewLayout);
                    for(int j = 0; j<taskInfo.TaskRewardInfos.Count; j++)
                    {
                        ItemInfo item = taskInfo.TaskRewardInfos[j];
                        SystemItemInfo info = new SystemItemInfo(item.ItemTag, item.ItemCount);
                        ItemManager.Instance.CreateRewardItem(info, GenerRewardItemPref, PreviewLayout);
                    }
                    // The message key is built from the task's day, so day 3 looks up
                    // mission_3_detail_desc in the SevenDayMission table.
                    string path = string.Format("mission_{0}_detail_desc", taskInfo.AvailableDay);
                    TaskTips.text= GameMsgManager.GetMsg("SevenDayMission", path);
                }             
            }
        }
    }

}
