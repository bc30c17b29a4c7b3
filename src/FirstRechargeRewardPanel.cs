/*
 * Shows the first-recharge reward popup. On open it rebuilds the reward list from config entries
 * and sets the claim button from the player's first-recharge mark; it sets the button again
 * whenever UpdateFirstChargeStatus fires. Claiming sends an RPC, and on success the granted items
 * go to the general award panel and the mark becomes 2, which keeps the button disabled. Each
 * close button hides the panel, restores the main-scene object and rechecks the first-recharge red
 * point.
 */
using static GameConst;
using Sproto;
using SprotoType;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;

public class FirstRechargeRewardPanel : BasePopupPanel
{
    public GameObject GeneralRewardPrefab;
    public Transform RewardContainer;
    public Button GetRewardBtn;
    public Button RechargeBtn;
    public Button CloseBtn1;
    public Button CloseBtn2;

    protected override void InitEvent()
    {
        base.InitEvent();
        GetRewardBtn.onClick.AddListener(() =>
        {
            ActivityManager.Instance.RpcEarnFirstPokemon(new RpcRspHandler(delegate (SprotoTypeBase rpcRsp)
            {
                var response = rpcRsp as c2s.payment_earn_first_payment_pokemon_reward.response;
                if (response.result)
                {
                    if (response.HasReward_item)
                    {
                        var itemInfos = new System.Collections.Generic.List<ItemInfo>();
                        for (int i = 0; i < response.reward_item.Count; i++)
                        {
                            var temp = new ItemInfo(response.reward_item[i]);
                            itemInfos.Add(temp);
                        }
                        UIManager.Instance.ShowUI<GeneralAwardPanel>(true, itemInfos);
                    }
                    // The mark becomes 2 on any successful result, whether or not reward items
                    // came back, which matches the already-claimed case in CheckPaymentStatus.
                    InfoManager.Instance.CurPlayerInfo.FirstRechargePokemonMark = 2;
                    GetRewardBtn.interactable = false;
                }
            }));
        });
        RechargeBtn.onClick.AddListener(() =>
        {
            MallManager.Instance.BuyGold();
        });
        CloseBtn1.onClick.AddListener(() =>
        {
            Show(false);
            InfoManager.Instance.SetMSPrimaryGO(true);
            USingleton<RedPointController>.Instance.CheckUpdateRedPoint(SysTag.kFirstRecharge);
        });
        CloseBtn2.onClick.AddListener(() =>
        {
            Show(false);
            InfoManager.Instance.SetMSPrimaryGO(true);
            USingleton<RedPointController>.Instance.CheckUpdateRedPoint(SysTag.kFirstRecharge);
        });
        // The handler is registered here and removed in RemoveEvent, and the two calls stay paired
        // so a torn-down panel gets no more status events.
        EventDispatcher.Instance.RegistEvent(GameEventID.UpdateFirstChargeStatus, UpdateFirstChargeStatus);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventID.UpdateFirstChargeStatus, UpdateFirstChargeStatus);
    }

    private object UpdateFirstChargeStatus(string eventName, object[] args)
    {
        CheckPaymentStatus();
        return null;
    }


    public override void Show(bool show)
    {
        base.Show(show);
        if(show == true)
        {
            Singleton<RedPointModel>.Instance.IsFirstOpenRecharge = false;
            CheckPaymentStatus();
            Util.ClearChild(RewardContainer);
            // Config entries are read from index 1 through count inclusive, with one reward item
            // per entry.
            int count = BaseDataConfig.Instance.GetLengthOfFirstPurchuse;
            for(int i = 1; i<=count; i++)
            {
                FirstPurchuseConfigData temp = BaseDataConfig.Instance.GetFistPurchuseData(i);
                var tempInfo = new SystemItemInfo(temp.RewardTag, temp.RewardItemNum);
                ItemManager.Instance.CreateRewardItem(tempInfo, GeneralRewardPrefab, RewardContainer);
            }
        }  
    }

    private void CheckPaymentStatus()
    {
        // A mark value not listed here leaves the button in whatever state it already had.
        switch(InfoManager.Instance.CurPlayerInfo.FirstRechargePokemonMark)
        {
            //none
            case 0:
                GetRewardBtn.gameObject.SetActive(false);
                break;
            //ok
            case 1:
                GetRewardBtn.gameObject.SetActive(true);
                GetRewardBtn.interactable = true;
                break;
            //already
            case 2:
                GetRewardBtn.gameObject.SetActive(true);
                GetRewardBtn.interactable = false;
                break;
        }
    }
}
