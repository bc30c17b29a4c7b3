/*
 * Shop tile for a payment entry: UpdateItem shows the icon, the localized subject and the fee
 * prefixed with a dollar sign, and the buy button opens the detail panel with this tile.
 */
using UnityEngine;
using UnityEngine.UI;

public class MallBankItem : BaseUI
{
    public Image GoldIcon;
    public Text GoldDesc;
    public Text GoldCost;
    public GameObject FirstChargeGO;

    public Button BuyItemBtn;

    private bool isFirstCharge = false;
    /// <summary>
    /// The setter toggles the first-charge marker object together with the flag.
    /// </summary>
    public bool IsFirstCharge
    {
        get
        {
            return isFirstCharge;
        }
        set
        {
            isFirstCharge = value;
            FirstChargeGO.SetActive(value);
        }
    }

    public PaymentInfo payInfo;

    private MallBankDetailPanel detPanel;

    protected override void InitEvent()
    {
        base.InitEvent();
        BuyItemBtn.onClick.AddListener(delegate ()
        {
            if (detPanel != null)
            {
                detPanel.Show(true, this);
            }
        });
    }

    public void UpdateItem(PaymentInfo info)
    {
        payInfo = info;
        GoldIcon.sprite = GenericResourceManager.Instance.GetMallSprite(payInfo.icon_id);
        GoldDesc.text = GameMsgManager.GetMsg("Payment",info.subject);
        GoldCost.text = string.Format("{0}{1}", "$", payInfo.fee);
    }

    /// <summary>
    /// Keeps only the first panel given; later calls with another panel are ignored.
    /// </summary>
    public void InitSubPanel(MallBankDetailPanel panel)
    {
        if (detPanel == null)
        {
            detPanel = panel;
        }
    }
}
