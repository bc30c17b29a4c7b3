/*
 * Detail view for one copper exchange entry, passed in as args[0]; it shows the entry's icon,
 * amount text, item description and gold price. The buy button checks local gold, sends a
 * normal-item purchase RPC and, on success, shows the awards and updates local gold by the price.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 商城铜钱兑换详情页面板
/// </summary>
public class MallCopperDetailPanel : BaseUI
{
    public Image CopperImage;
    public Text CopperNumTxt;
    public Text CopperIntroTxt;
    public Text CopperCostTxt;
    public Button CopperBuyBtn;
    public Button CloseBtn;

    private MallCopperConfigData data;

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        data = (MallCopperConfigData)args[0];
        if (data != null)
        {
            // The amount text key is built from the sale id, so id 3 reads "mall_copper_num_3"
            // from the mall table.
            var msgKey = string.Format("mall_copper_num_{0}", data.SaleItemID);
            CopperImage.sprite = GenericResourceManager.Instance.GetCopperExSprite(data.SaleItemID);
            CopperNumTxt.text = GameMsgManager.GetMsg("mall", msgKey);
            // The description comes from the first sale item only.
            CopperIntroTxt.text = BaseDataConfig.Instance.GetSysItemConfigDataByID(data.SaleItemInfos[0].ItemTag).ItemDes;
            CopperCostTxt.text = data.SaleGoldPrice.ToString();
        }
       
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        CopperBuyBtn.onClick.AddListener(() =>
        {
            if (data != null)
            {
                // When gold is short, the purchase hint opens and its callback closes this panel;
                // no RPC is sent in that case.
                if (InfoManager.Instance.CurPlayerInfo.Gold < data.SaleGoldPrice)
                {
                    Util.BuyGoldHint(() => {
                        Show(false);
                    });
                    return;
                }
                MallManager.Instance.RpcBuyNormalItem(data.SaleItemID, 1, 2, (rpcRsp) => {
                    var res = rpcRsp as SprotoType.c2s.shop_buy_normal_item.response;
                    // This response reports success as the integer 1, while the other shop RPCs
                    // here return a boolean result.
                    if (res.result == 1)
                    {
                        UIManager.Instance.ShowUI<GeneralAwardPanel>(true, data.SaleItemInfos);
                        InfoManager.Instance.CurPlayerInfo.SetGold(data.SaleGoldPrice, false, true);

                        FBLogEHelper.Ins.LogDiaBuyCopper(data.SaleGoldPrice);
                    }
                });
            }
        });
        CloseBtn.onClick.AddListener(() => {
            Show(false);
        });
    }
}
