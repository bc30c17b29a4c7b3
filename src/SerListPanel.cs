/*
 * Server selection strip that shows the selected route's label and its status indicator, and opens
 * SerListPopPanel from the select button. UpdatPanel reads the current server info from
 * ServerSltHelper and selects its first route, or clears the display when there are none.
 * OnSerItemSlt, which is public, shows a route and stores it back as the selected route in
 * ServerSltHelper.
 */
using UnityEngine;
using UnityEngine.UI;

public class SerListPanel : BaseUI
{

    public Button BtnSlt;
    public Text TextName;
    public GameObject[] StateGO;
    public SerListPopPanel _curPopPanel;


    protected override void InitUI()
    {
        base.InitUI();
        // The popup is given this panel at init, before any button click can show it.
        _curPopPanel.Init(this);

    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnSlt.onClick.AddListener(() => {
            _curPopPanel.Show(true);
        });
    }

    public void UpdatPanel()
    {
        var info = ServerSltHelper.Ins.CurServerInfo;
        if (info == null)
        {
            DYLogger.Log("ServerSltHelper CurServerInfo is NULL!!");
            return;
        }

        if (info.Roads.Count > 0)
        {
            OnSerItemSlt(info.Roads[0]);
        }
        else
        {
            // With no routes, the label and every indicator are cleared and no route is stored in
            // ServerSltHelper.
            TextName.text = null;
            for (int j = 0; j < StateGO.Length; j++)
            {
                StateGO[j].SetActive(false);
            }
        }
    }

    public void OnSerItemSlt(ServerDataInfo.ServerRoadInfo info)
    {
        TextName.text = info.RoadLabel;
        for (int j = 0; j < StateGO.Length; j++)
        {
            StateGO[j].SetActive(false);
        }
        // Status is used directly as an index into StateGO, e.g. status 1 shows the second object.
        // It must lie between 0 and StateGO.Length - 1.
        StateGO[info.Status].SetActive(true);

        ServerSltHelper.Ins.SetCurSltSerInfo(info);
    }
}
