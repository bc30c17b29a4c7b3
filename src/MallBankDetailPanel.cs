/*
 * Detail view for one gold pack. Show receives the MallBankItem as args[0] and fills the icon,
 * title, gold description and dollar fee from its payInfo. The buy button runs a recharge; its
 * callback marks the first charge, adds the gold rewards locally and broadcasts events so the bank
 * list, the mall items and the player info redraw.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 礼包详情面板
/// </summary>
public class MallBankDetailPanel : BaseUI
{

    public Image GoldDetailImg;
    public Text GoldTitleDesc;
    public Text GoldIntroDesc;
    public Text GoldCost;
    public Button BuyGoldBtn;
    public Button CloseBtn;

    private MallBankItem item;

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        // The item is stored before the show check, and OnBuyGold reads this stored item.
        item = (MallBankItem)args[0];
        if (show)
            UpdatePanel();
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BuyGoldBtn.onClick.AddListener(OnBuyGold);
        CloseBtn.onClick.AddListener(OnClose);

    }

    #region 事件响应

    private void UpdatePanel()
    {
        if (item != null)
        {
            GoldDetailImg.sprite = GenericResourceManager.Instance.
                GetMallSprite(item.payInfo.icon_id);

            GoldTitleDesc.text = GameMsgManager.GetMsg("Payment",
                item.payInfo.subject);

            GoldIntroDesc.text = BaseDataConfig.Instance.GetSysItemConfigDataByID(
                     (int)GameConst.ServerSystemItemType.Gold).ItemDes;

            // The fee follows a literal "$", so a fee of 4.99 shows as "$4.99".
            GoldCost.text = string.Format("{0}{1}", "$", item.payInfo.fee);
        }
    }
    private void OnBuyGold()
    {
        MallManager.Instance.Recharge(item.payInfo, () =>
        {
            // FirstRechargePokemonMark is raised to 1 only when it is 0 or below, so a larger
            // value is kept; IsFirstCharge is then set true, and MallBankPanel negates that flag
            // for its items.
            var info = InfoManager.Instance.CurPlayerInfo;
            //标识玩家购买了钻石
            if (info.FirstRechargePokemonMark <= 0)
                info.FirstRechargePokemonMark = 1;
            info.IsFirstCharge = true;
            for (int i = 0; i < item.payInfo.payment_reward.Count; i++)
            {
                ItemInfo dataInfo = item.payInfo.payment_reward[i];
                // Only reward entries tagged as gold change local gold here; other reward entries
                // are not applied in this callback.
                if (dataInfo.ItemTag == (int)GameConst.ServerSystemItemType.Gold)
                {
                    info.SetGold(dataInfo.ItemCount, true, false);
                }
            }
           
            // The events fire after the player data changes, so listeners such as MallBankPanel's
            // OnUpdateBankProfile read the new first-charge state.
            EventDispatcher.Instance.DispatchEvent(GameEventConst.kOnUpdatePlayerInfo);
            EventDispatcher.Instance.DispatchEvent(EventEnum.OnUpdateBankProfile);//更新礼包
            EventDispatcher.Instance.DispatchEvent(EventEnum.UpdateMallContents);//更新所有商城项
            USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kFirstRecharge);

        });

    }
    private void OnClose()
    {
        Show(false);
    }

    #endregion
}
