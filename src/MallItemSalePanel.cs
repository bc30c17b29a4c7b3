/*
 * Fills the special-sale list once. When the container is empty it fetches the items by RPC and,
 * in the callback, creates one MallItemSaleItem per returned entry, each linked to the shared
 * detail panel. Later shows return early, so the list is not fetched again while its items exist.
 */
using UnityEngine;




/// <summary>
/// 商城道具特卖主面板
/// </summary>
public class MallItemSalePanel : BaseUI
{
    public GameObject MallItemSalePref;
    public Transform MallContainer;
    public MallItemSaleDetailPanel detPanel;
    

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
            UpdatePanel();
    }

    private void UpdatePanel()
    {
        if (MallContainer.childCount > 0)
            return;
        MallManager.Instance.RpcFetchSpecialItem((rpcRsp) => {
            var response = rpcRsp as SprotoType.c2s.fetch_shop_item_specail.response;
            if (response.HasShop_item_specail)
            {
                Debug.Log("返回的商品数:" + response.shop_item_specail.Count);
                for (int i = 0; i < response.shop_item_specail.Count; i++)
                {
                    var info = new MallSpeShopItemInfo(response.shop_item_specail[i]);
                   MallItemSaleItem item = UIManager.Instance.CreateUIPrefab<MallItemSaleItem>(MallItemSalePref, MallContainer);
                    item.UpdateItem(info);
                    item.InitSubPanel(detPanel);
                }
            }
            else
            {
                // A response without the item list only logs an error and leaves the container
                // empty, so the next show fetches again.
                DYLogger.LogError("没有任何道具特卖信息！");
            }
           

        });
      
    }


}
