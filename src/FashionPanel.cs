/*
 * Lists every configured skin in a popup with one pooled FashionPanelItem per skin, reused by
 * index, with extra rows hidden. Each shown row is given this panel through Init, so its select
 * button can call OnItemSlt. OnItemSlt then turns on the selection marker for the clicked row
 * only.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FashionPanel : BasePopupPanel
{
    public GameObject FashionItemPref;
    public Transform ItemTrans;

    public Button BtnClose;

    [Header("最大时装数量")]
    public int MaxFashionCount = 4;

    private List<FashionPanelItem> _cacheFashionItems = new List<FashionPanelItem>();

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnClose.onClick.AddListener(() =>
        {
            Show(false);
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();

    }

    public override void Show(bool show)
    {
        base.Show(show);

        if (show)
        {
            UpdatePanel();
        }
    }

    public void UpdatePanel()
    {
        List<SkinInfoConfigData> datas = SkinInfoConfig.Instance.GetAllSkinDatas();
        int a = _cacheFashionItems.Count;
        int b = datas.Count;
        int maxC = Mathf.Max(a, b);
        for (int i = 0; i < maxC; i++)
        {
            FashionPanelItem item;
            if (i < a)
            {
                item = _cacheFashionItems[i];
            }
            else
            {
                item = (FashionPanelItem)UIManager.Instance.CreateUI<FashionPanelItem>(FashionItemPref, ItemTrans);
                _cacheFashionItems.Add(item);
            }

            if (i < b)
            {
                // Init runs on every refresh before the row can be clicked; the row's click
                // handler calls back through this reference.
                item.Init(this);
                item.UpdateItem(datas[i]);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    public void OnItemSlt(FashionPanelItem item)
    {
        for (int i = 0; i < _cacheFashionItems.Count; i++)
        {
            // Rows are compared by reference, so hidden rows also get their marker turned off.
            _cacheFashionItems[i].OnSltGO.SetActive(_cacheFashionItems[i] == item);
        }
    }
}
