/*
 * Lists the buffs on a unit as rows that are reused between updates. UpdateBuffInfoPanel walks the
 * larger of the cached row count and the buff count. It creates rows only when more are needed,
 * fills and shows one row per buff, and hides the leftover rows. The last shown row has its
 * separator line hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattlePokeBuffInfoPanel : BaseUI
{
    
    [HeaderAttribute("ItemPref")]
    public GameObject BuffItemPref;

    public Button BtnClose;

    public Transform ItemContainer;

    private List<BattlePokeBuffItem> _cacheBuffItems = new List<BattlePokeBuffItem>();

    public override void Show(bool show)
    {
        base.Show(show);
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnClose.onClick.AddListener(OnBtnClose);
    }
    
    public void UpdateBuffInfoPanel(List<PokeBuffInfo> buffInfoList)
    {
        UpdateBuffInfoPanel(_cacheBuffItems, buffInfoList);
    }

    public void UpdateBuffInfoPanel(List<BattlePokeBuffItem> cacheBuffItems,List<PokeBuffInfo> buffInfoList)
    {
        // A null cache is replaced by a local list, so rows created in that call are not handed
        // back to the caller.
        if (cacheBuffItems == null) cacheBuffItems = new List<BattlePokeBuffItem>();

        int cacheItemListCount = cacheBuffItems.Count;

        int buffInfoListCount = buffInfoList.Count;

        // Example: 5 cached rows and 3 buffs fill rows 0-2 and hide rows 3-4. With 2 cached rows
        // and 3 buffs, one new row is created and all three are shown.
        int maxCount = Mathf.Max(cacheItemListCount, buffInfoListCount);

        for (int i = 0; i < maxCount; i++)
        {
            BattlePokeBuffItem item;

            if (i < cacheItemListCount)
            {
                item = cacheBuffItems[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<BattlePokeBuffItem>(BuffItemPref, ItemContainer);

                cacheBuffItems.Add(item);
            }

            if (i < buffInfoListCount)
            {
                item.UpdateBuffItem(buffInfoList[i]);

                item.Show(true);

                // Only the final buff row hides its separator. With an empty buff list, every row
                // is hidden.
                if (i == buffInfoListCount -1)
                {
                    item.SetLineImageState(false);
                }
                else
                {
                    item.SetLineImageState(true);
                }
            }
            else
            {
                item.Show(false);
            }
        }
    }



    private void OnBtnClose()
    {
        Show(false);
    }
    
}
