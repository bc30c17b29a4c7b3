/*
 * Popup that lists the routes from ServerSltHelper's current server info in pooled rows. Choosing
 * a row highlights it, hands the route to the owning server list panel and closes the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SerListPopPanel : BaseUI
{
    public GameObject ItemPref;
    public Transform Layout;
    public Button BtnClose;

    private List<SerListPopItem> _cacheItems = new List<SerListPopItem>();
    private SerListPanel _parPanel;


    public void Init(SerListPanel _panel)
    {
        _parPanel = _panel;
    }

    public override void Show(bool show)
    {
        if (show)
        {
            // The rows are filled before the base Show, so the popup appears with current data.
            UpdatePanel();
        }
        base.Show(show);
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnClose.onClick.AddListener(() =>
        {
            Show(false);
        });
        
    }

    private void UpdatePanel()
    {
        var info = ServerSltHelper.Ins.CurServerInfo;
        if (info == null)
        {
            DYLogger.Log("ServerSltHelper CurServerInfo is NULL!!");
            // Without fetched server info, the rows keep their previous contents.
            return;
        }

        int oldLen = _cacheItems.Count;
        int newLen = info.Roads.Count;
        var maxLen = Mathf.Max(oldLen, newLen);

        SerListPopItem item;
        // Rows are reused by index, new ones are created past the pool size, and surplus rows are
        // hidden, never destroyed.
        for (int i = 0; i < maxLen; i++)
        {
            if (i < oldLen)
            {
                item = _cacheItems[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<SerListPopItem>(ItemPref, Layout);
                _cacheItems.Add(item);
            }

            if (i < newLen)
            {
                item.Init(this);
                item.UpdateItem(info.Roads[i]);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }


    }

    public void OnSltItem(SerListPopItem item)
    {
        for (int i = 0; i < _cacheItems.Count; i++)
        {
            // Only the chosen row keeps its selection marker.
            _cacheItems[i].SetSltGOState(_cacheItems[i] == item);
        }
        // Init must have set the parent panel before a selection, since the route is passed to it.
        _parPanel.OnSerItemSlt(item.CacheInfo);
        Show(false);
    }

}
