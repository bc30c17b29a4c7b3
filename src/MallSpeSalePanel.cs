/*
 * Fetches the special-sale items from the server each time the panel is shown. In the reply
 * callback it builds or reuses one row per item. It links each row to the shared detail panel and
 * hides any cached rows beyond the reply's count. Rows are pooled in a list and matched to reply
 * items by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SprotoType;

public class MallSpeSalePanel : BaseUI
{
    public GameObject MallSpeSalePref;
    public Transform MallSpeSaleContainer;
    public MallSpeSaleDetailPanel detPanel;
    /// <summary>
    /// This is the row pool. It only grows, and unused rows are hidden rather than destroyed.
    /// </summary>
    List<MallSpeSaleItem> mallSpeSaleItems = new List<MallSpeSaleItem>();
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
        MallManager.Instance.RpcFetchDiscountItem((rpcRsp) =>
        {
            c2s.fetch_shop_discount_item.response rsp = rpcRsp as c2s.fetch_shop_discount_item.response;
            if(rsp.HasShop_special_sale_item)
            {
                for (int i = 0; i < rsp.shop_special_sale_item.Count;i++)
                {
                    MallDiscountItemInfo info = new MallDiscountItemInfo(rsp.shop_special_sale_item[i]);
                    MallSpeSaleItem item;
                    // Rows are created only when no row exists at this index; later fetches
                    // reuse rows by index. Rows beyond a shorter reply are hidden.
                    if (i >= mallSpeSaleItems.Count)
                    {
                        item = UIManager.Instance.CreateUIPrefab<MallSpeSaleItem>(MallSpeSalePref, MallSpeSaleContainer);
                        mallSpeSaleItems.Add(item);
                    }
                    else
                    {
                        item = mallSpeSaleItems[i];
                    }
                    // Uses the same sold-out rule as the detail panel after a purchase: all three
                    // remaining counts must be zero or below.
                    item.IsSellOut = info.BuyRemainTime <= 0 && info.WeekRemainTime <= 0 && info.DailyRemainTime <= 0;
                    item.InitSubPanel(detPanel);
                    item.UpdateItem(info);
                    item.gameObject.SetActive(true);
                }
            }
            // When the reply carries no item list, shownCount is 0 and every cached row is hidden.
            int shownCount = rsp.HasShop_special_sale_item ? rsp.shop_special_sale_item.Count : 0;
            for (int i = shownCount; i < mallSpeSaleItems.Count; i++)
            {
                mallSpeSaleItems[i].gameObject.SetActive(false);
            }
        });
    }
}
