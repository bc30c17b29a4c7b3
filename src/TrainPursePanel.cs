/*
 * Shows a confirmation dialog for buying a double-reward card with gold, opened by TrainPanel when
 * the card is turned on without owning one. Init must run first so the not-enough-gold path can
 * close the parent.
 */
using UnityEngine;

using UnityEngine.UI;

public class TrainPursePanel : BaseUI
{
    [Header("双倍卡价格")]
    public int DoubelCardPrice = 100;

    public Text TextDes;

    public Button BtnSure;
    public Button BtnCancel;

    TrainPanel _parPanel;

	public void Init(TrainPanel panel)
    {
        _parPanel = panel;
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnSure.onClick.AddListener(() =>
        {
            // Gold is checked locally before the RPC. Local gold and items change only after the
            // server returns a true result.
            if (InfoManager.Instance.CurPlayerInfo.Gold >= DoubelCardPrice)
            {
                PockmonManager.Ins.RPCTrainbyDoubleReward(
                    (arg) =>
                    {
                        var rpcObj = arg as SprotoType.c2s.train_buy_train_double_reward.response;

                        if (rpcObj.result == true)
                        {                        
                            FBLogEHelper.Ins.LogDiaBuyTrainDouble(DoubelCardPrice);
                            InfoManager.Instance.CurPlayerInfo.SetGold(DoubelCardPrice, false);
							InfoManager.Instance.CurPlayerInfo.SetPlayerItem(ItemTag.Double_Reward, 1);
							// On success the card is switched on at once and the parent's labels
							// refreshed before this dialog closes.
							PockmonManager.Ins.CurTrainPanel.SetUseDoubleCard(true);
							PockmonManager.Ins.CurTrainPanel.UpdateDoubelCardStuff();
							Show(false);
						}
                       
                    }
                  );
            }
            else
            {
                // Confirming closes both this dialog and the training panel and dispatches
                // kChangePanelLayoutGroup with 1; cancelling closes only this dialog.
                Util.ShowDialogConfirmable(GameMsgManager.GetMsg("common", "purchus_fail_desc_gold"),
        () =>
        {
            Show(false);
            _parPanel.Show(false);
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kChangePanelLayoutGroup, null, 1);
        }, () =>
        {
            Show(false);
        }  
);
                 }
        });
        BtnCancel.onClick.AddListener(() =>
        {
            Show(false);
        });
    }
    
    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            TextDes.text = GameMsgManager.GetMsg("train", "train_buy_double_card_des", DoubelCardPrice);
        }
    }
}
