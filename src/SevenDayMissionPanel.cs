/*
 * Lists the player's seven-day tasks in a popup. It rebuilds one item per task each time the panel
 * opens or UPDATE_SEVENDAY_INFO fires, and gives each item the shared preview panel. Closing hides
 * the popup, rechecks the new-hand red point and restores the main-scene object.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;
using static GameConst;

public class SevenDayMissionPanel : BasePopupPanel
{
    public GameObject SevenDayMissionPrefab;
    public Transform SevenDayLayout;
    public Button CloseBtn1;
    public Button CloseBtn2;
    public SevenDayPreviewPanel PreviewPanel;

    public override void Show(bool show)
    {
        base.Show(show);
        if(show == true)
        {
            UpdatePanel();
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        CloseBtn1.onClick.AddListener(()=>
        {
            ClosePanel();
        });
        CloseBtn2.onClick.AddListener(()=>
        {
            ClosePanel();
        });
        EventDispatcher.Instance.RegistEvent(GameEventID.UPDATE_SEVENDAY_INFO, UpdatePanel);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventID.UPDATE_SEVENDAY_INFO, UpdatePanel);
    }

    /// <summary>
    /// Adapts the event callback signature to the parameterless rebuild and always returns null.
    /// </summary>
    private object UpdatePanel(string eventName, object[] args)
    {
        UpdatePanel();
        return null;
    }

    private void UpdatePanel()
    {
        Singleton<RedPointModel>.Instance.IsFirstOpenSevenDay = false;
        // Old items are cleared first, so repeated updates do not stack duplicate rows.
        Util.ClearChild(SevenDayLayout);
        var taskInfos = InfoManager.Instance.CurPlayerInfo.SevenDayTaskInfos;
        for (int i = 0; i < taskInfos.Count; i++)
        {
            var item = UIManager.Instance.CreateUIPrefab<SevenDayMissionItem>(SevenDayMissionPrefab, SevenDayLayout);
            item.UpdateItem(taskInfos[i]);
            item.InitSubPanel(PreviewPanel);
        }
    }

    private void ClosePanel()
    {
        Show(false);
        USingleton<RedPointController>.Instance.CheckUpdateRedPoint(SysTag.kNewHand);
        InfoManager.Instance.SetMSPrimaryGO(true);
    }
}
