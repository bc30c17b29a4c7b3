/*
 * One row of the server popup: it shows a route's label and a status marker, remembers the route,
 * and reports clicks to its popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class SerListPopItem : BaseUI
{
    public Button BtnSlt;
    public Text TextName;
    public GameObject[] StateGO;
    public GameObject SltGO;
    private SerListPopPanel _parPanel;
    public ServerDataInfo.ServerRoadInfo CacheInfo { get; private set; }

    public void Init(SerListPopPanel _panel)
    {
        _parPanel = _panel;
    }


    protected override void InitEvent()
    {
        base.InitEvent();
        BtnSlt.onClick.AddListener(() =>
        {
            _parPanel.OnSltItem(this);
        });
    }


    public void UpdateItem(ServerDataInfo.ServerRoadInfo info)
    {
        CacheInfo = info;
        TextName.text = info.RoadLabel;
        for (int i = 0; i < StateGO.Length; i++)
        {
            StateGO[i].SetActive(false);
        }
        // All markers are hidden first, so only the one indexed by Status shows; Status must be a
        // valid index into StateGO.
        StateGO[info.Status].SetActive(true);
    }

    public void SetSltGOState(bool show)
    {
        if (SltGO != null)
        {
            SltGO.SetActive(show);
        }
    }
}
