/*
 * Sells the VIP outlet package. On open it finds the VipOutLet entry in the player's available
 * payments and shows its price and remaining offer time. Paying through MallManager extends the
 * monthly and weekly VIP end times and sets the first-recharge mark to 1 if it is unset. It then
 * fires UpdateFirstChargeStatus so the first-recharge panel refreshes its claim button, and
 * removes the entry from the available payments. The info button opens the separate details panel.
 */
using static GameConst;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class VipOutLetPanel : BasePopupPanel
{
    public Button CloseBtn1;
    public Button CloseBtn2;
    public Button PayBtn;
    public Button InfoPanelBtn;

    public Text LeftTime;
    public Text Price;

    public VipOutLetInfoPanel infoPanel;

    private PaymentInfo payInfo;

    protected override void InitEvent()
    {
        base.InitEvent();
        CloseBtn1.onClick.AddListener(()=>
        {
            OnClose();
        });
        CloseBtn2.onClick.AddListener(()=>
        {
            OnClose();
        });
        PayBtn.onClick.AddListener(()=>
        {
            // payInfo is set only in Show, so paying does nothing until the panel has been opened
            // while a VipOutLet entry is available.
            if(payInfo != null)
            {
                MallManager.Instance.Recharge(payInfo, delegate ()
                {
                    // An end time of zero or less restarts from the current logic time; a positive
                    // end time, even one already passed, is extended from its own value. For
                    // example, an unset month time at logic time 1000 becomes 1000 + 2592000,
                    // which is 30 × 86400.
                    if (Singleton<MallModel>.Instance.VipMonthEndTime <= 0)
                    {
                        Singleton<MallModel>.Instance.VipMonthEndTime = Kernel.Instance.LogicTime;
                    }
                    Singleton<MallModel>.Instance.VipMonthEndTime += 2592000; //30天

                    if (Singleton<MallModel>.Instance.VipWeekEndTime <= 0)
                    {
                        Singleton<MallModel>.Instance.VipWeekEndTime = Kernel.Instance.LogicTime;
                    }
                    Singleton<MallModel>.Instance.VipWeekEndTime += 604800; //7天

                    // This only raises the mark from none to claimable; a mark of 2, meaning
                    // already claimed, is kept.
                    if(InfoManager.Instance.CurPlayerInfo.FirstRechargePokemonMark <=0)
                    {
                        InfoManager.Instance.CurPlayerInfo.FirstRechargePokemonMark = 1;
                    } 
                    EventDispatcher.Instance.DispatchEvent(GameEventID.UpdateFirstChargeStatus); //用来更新首冲赠送的状态 
                    var item = InfoManager.Instance.PlayerAvilablePaymentList.Find((PaymentInfo info) => { return info.payment_type == PaymentType.VipOutLet; });
                    InfoManager.Instance.PlayerAvilablePaymentList.Remove(item); //app支付完成以后就去除可支付的状态
                    USingleton<RedPointController>.Instance.CheckUpdateRedPoint(SysTag.kFirstRecharge);
                });
            }        
        });
        InfoPanelBtn.onClick.AddListener(()=>
        {
            if(infoPanel != null)
            {
                infoPanel.Show(true);
            }
        });
    }

    public override void Show(bool show)
    {
        base.Show(show);
        if(show == true)
        {
            Singleton<RedPointModel>.Instance.IsFirstOpenVipDiscount = false;
            var list = InfoManager.Instance.PlayerAvilablePaymentList;
            payInfo = list.Find((PaymentInfo tempInfo)=> { return tempInfo.payment_type == PaymentType.VipOutLet; });
            if (payInfo != null)
            {
                Price.text = string.Format("${0}", payInfo.fee);
                // The offer ends a fixed number of seconds after account creation. An account
                // created at 1000 with a limit of 86400 gets an end time of 87400.
                int endTime = payInfo.timelimit_from_create + InfoManager.Instance.CurPlayerInfo.AccountCreateTime;
                if(endTime < Kernel.Instance.LogicTime)
                {
                    // After the offer ends, the price is still filled in but the time text is left
                    // as it was.
                    return;
                }
                var ts = Util.GetUnixDateTime(endTime) - Util.GetUnixDateTime(Kernel.Instance.LogicTime);
                if(ts.TotalDays >= 1)
                {
                    LeftTime.text= string.Format(GameMsgManager.GetMsg("common", "vip_out_let_limit"), 
                    string.Format( GameMsgManager.GetMsg("common", "time_unit_day"), (int)ts.TotalDays));
                }
                else if(ts.TotalHours >= 1 && ts.TotalDays < 1)
                {
                    LeftTime.text = string.Format(GameMsgManager.GetMsg("common", "vip_out_let_limit"), 
                    string.Format(GameMsgManager.GetMsg("common", "time_unit_hour"),(int)ts.TotalHours));   
                }
                else if (ts.TotalMinutes >= 1 && ts.TotalHours < 1)
                {
                    LeftTime.text = string.Format(GameMsgManager.GetMsg("common", "vip_out_let_limit"),
                    string.Format(GameMsgManager.GetMsg("common", "time_unit_minute"), (int)ts.TotalMinutes));
                }
                else if (ts.TotalMinutes < 1)
                {
                    // Under one minute the text shows zero minutes rather than seconds.
                    LeftTime.text = string.Format(GameMsgManager.GetMsg("common", "vip_out_let_limit"),
                    string.Format(GameMsgManager.GetMsg("common", "time_unit_minute"), (int)0)); //小于一分钟就是0.
                }
            }
            else
            {
                Debug.Log("支付信息为空");
            }
        }
    }

    private void OnClose()
    {
        Show(false);
        InfoManager.Instance.SetMSPrimaryGO(true);
        USingleton<RedPointController>.Instance.CheckUpdateRedPoint(SysTag.kVipOutlet);
    }
}
