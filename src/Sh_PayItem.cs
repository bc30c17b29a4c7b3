/*
 * One row in the gold shop's payment list. UpdateItem stores the PaymentInfo and shows its sprite,
 * its subject and its fee with a "$" prefix. The pay button turns on the shell controller's
 * waiting tip and hands the stored info to MallManager.RechargeInShellTest. Sh_ChildPanel pools
 * these rows, so _info is replaced on each refresh and a click always uses the latest info.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sh_PayItem : BaseUI
{
    public Image ImageGold;
    public Text TextCost;
    public Text TextSubject;
    public Button BtnPay;

    public PaymentInfo _info;

    protected override void InitEvent()
    {
        base.InitEvent();
        // Clearing first keeps a single click handler even if InitEvent runs more than once.
        this.BtnPay.onClick.RemoveAllListeners();
        this.BtnPay.onClick.AddListener(delegate ()
        {
            // Only this click turns the waiting tip on; this class never turns it off.
            Sh_Mg.Ins.CurSheScCtr.ShowWaitingTipGO(true);
            MallManager.Instance.RechargeInShellTest(_info, null);
        });
    }

    public void UpdateItem(PaymentInfo info)
    {
        _info = info;
        ImageGold.sprite = info.ShellTestItemSprite;
        TextSubject.text = info.subject;
        TextCost.text = string.Format("${0}",info.fee);
    }
}
