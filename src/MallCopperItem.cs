/*
 * Shop tile for a copper bundle: UpdateItem shows the icon, the diamond price and a localized
 * description, and the buy button opens the copper detail panel with the bundle data rather than
 * with this tile.
 */
using UnityEngine;
using UnityEngine.UI;

public class MallCopperItem : BaseUI
{
    public Image CopperImage;               //铜币图标
    public Text CopperDetTxt;               //铜币描述
    public Text DiamondCostTxt;             //钻石消耗

    public Button JumpToBuyBtn;             //跳转到购买

    public MallCopperConfigData copperData;



    private MallCopperDetailPanel detPanel;

    protected override void InitEvent()
    {
        base.InitEvent();
        JumpToBuyBtn.onClick.AddListener(OnJumpToBuyCopper);

    }

    public void UpdateItem(MallCopperConfigData data)
    {
        copperData = data;
        //设置铜币的图标
        CopperImage.sprite = GenericResourceManager.Instance.GetCopperExSprite(data.SaleItemID);
        DiamondCostTxt.text = data.SaleGoldPrice.ToString();

        // The message key is built from the sale item ID, e.g. ID 3 gives mall_copper_num_3, which
        // is looked up in the mall table.
        string copperDetStr = string.Format("mall_copper_num_{0}", data.SaleItemID);
        CopperDetTxt.text = GameMsgManager.GetMsg("mall", copperDetStr);
    }

    public void InitSubPanel(MallCopperDetailPanel panel)
    {
        detPanel = panel;
    }

    private void OnJumpToBuyCopper()
    {
        if (detPanel != null)
        {
            detPanel.Show(true,copperData);
        }
    }
}
