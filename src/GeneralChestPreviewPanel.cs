/*
 * Popup that lists preview items. Show accepts a List<SystemItemInfo>, a List<ItemInfo> or both,
 * in any argument position, and rebuilds the container with one GeneralChestPreItem per entry. The
 * close button simply hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GeneralChestPreviewPanel : BasePopupPanel
{
    public GameObject ChestPreviewPrefab;
    public Transform ChestPreviewContainer;
    public Button CloseBtn;

    private List<SystemItemInfo> sysItemInfos = new List<SystemItemInfo>();
    private List<ItemInfo> itemInfos = new List<ItemInfo>(); 

    protected override void InitEvent()
    {
        base.InitEvent();
        CloseBtn.onClick.AddListener(() =>
        {
            Show(false);
        });
    }

    public override void Show(bool show, params object[] args)
    {
        // base.Show receives no args, and the scan below runs on hide as well as on show.
        base.Show(show);
        // Both lists start empty on each call, so a list not passed this time leaves nothing over
        // from the previous call.
        sysItemInfos = new List<SystemItemInfo>();
        itemInfos = new List<ItemInfo>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] is List<SystemItemInfo>)
            {
                sysItemInfos = (List<SystemItemInfo>) args[i];
            }
            else if (args[i] is List<ItemInfo>)
            {
                itemInfos = (List<ItemInfo>) args[i];
            }
        }
        if (sysItemInfos != null && sysItemInfos.Count > 0)
        {
            UpdatePanel(sysItemInfos);
        }
        // If both kinds are passed, this second rebuild clears the first, so only the ItemInfo
        // entries remain shown.
        if (itemInfos != null && itemInfos.Count > 0)
        {
            UpdatePanel(itemInfos);
        }
    }

    private void UpdatePanel(List<SystemItemInfo> sysItemInfoList)
    {
        // Existing previews are removed before the container is rebuilt.
        Util.ClearChild(ChestPreviewContainer);
        for (int i = 0; i < sysItemInfoList.Count; i++)
        {
            GeneralChestPreItem previewItem = UIManager.Instance.CreateUIPrefab<GeneralChestPreItem>(ChestPreviewPrefab, ChestPreviewContainer);
            previewItem.UpdateItem(sysItemInfoList[i]);
        }
    }

    private void UpdatePanel(List<ItemInfo> itemInfoList)
    {
        Util.ClearChild(ChestPreviewContainer);
        for (int i = 0; i < itemInfoList.Count; i++)
        {
            GeneralChestPreItem previewItem = UIManager.Instance.CreateUIPrefab<GeneralChestPreItem>(ChestPreviewPrefab, ChestPreviewContainer);
            previewItem.UpdateItem(itemInfoList[i]);
        }
    }
}
