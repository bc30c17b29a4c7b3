/*
 * A popup listing the rewards of one chest. Show expects args[0] to be a List<SystemItemInfo>.
 * UpdateRewards reuses pooled SingleRewardItem rows, creates more when the list is longer than the
 * pool, and hides any rows left over.
 */
using SprotoType;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SingleChestScanPanel : BasePopupPanel
{
    public GameObject ItemPref;

    public Transform Layout;

    public Button BtnClose;

    List<SingleRewardItem> _cacheRewardItem = new List<SingleRewardItem>();


    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            // When args[0] is not a List<SystemItemInfo>, the "as" cast yields null.
            List<SystemItemInfo> infos = args[0] as List<SystemItemInfo>;
            UpdateRewards(infos);
        }
        base.Show(show, args);
    }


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

    void UpdateRewards(List<SystemItemInfo> infos)
    {
        int cacheCount = _cacheRewardItem.Count;
        int upCount = infos.Count;

        // Walks the larger of the pool size and the list length. For example, a pool of 5 with 3
        // rewards shows rows 0 to 2 and hides rows 3 and 4. A pool of 2 with 4 rewards creates 2
        // new rows.
        int maxCount = Mathf.Max(cacheCount, upCount);

        for (int i = 0; i < maxCount; i++)
        {
            SingleRewardItem lvItem;
            if (i < cacheCount)
            {
                lvItem = _cacheRewardItem[i];
            }
            else
            {
                lvItem = UIManager.Instance.CreateUI<SingleRewardItem>(ItemPref, Layout);
                _cacheRewardItem.Add(lvItem);
            }

            if (i < upCount)
            {
                lvItem.UpdateItem(infos[i]);
                lvItem.gameObject.SetActive(true);
            }
            else
            {
                lvItem.gameObject.SetActive(false);
            }
        }
    }
}
