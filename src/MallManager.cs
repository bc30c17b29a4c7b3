using System;
using System.Collections.Generic;

/// <summary>
/// 商城相关的网络请求: pokeballs, special sales, discount offers, copper exchange, and the
/// real-money recharges (gold packs, membership cards), which go through Payment and the store.
/// The shop screens read the replies themselves; this manager keeps only the limited-time balls
/// and the payment being bought.
/// </summary>
public class MallManager : Manager
{
    private static MallManager _instance;

    private MallManager()
    {
    }

    public static MallManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MallManager();
            }
            return _instance;
        }
    }

    private List<MallActivePokeBallInfo> _curMallActivePokeBallInfo = new List<MallActivePokeBallInfo>();
    /// <summary>
    /// 当前开放的限时精灵球, filled by FetchActivePokeBall.
    /// </summary>
    public List<MallActivePokeBallInfo> CurMallActivePokeBallInfo { get { return _curMallActivePokeBallInfo; } }

    /// <summary>
    /// 当前正在购买的支付项, the last one passed to Recharge or RechargeInShellTest. UnityIAP reads
    /// its fee to log a completed purchase.
    /// </summary>
    public PaymentInfo CurPaymentInfo { get; private set; }

    public override void Reset()
    {
        base.Reset();
        _curMallActivePokeBallInfo.Clear();
        CurPaymentInfo = null;
    }

    #region 打开商城

    /// <summary>
    /// 打开商城的礼包(钻石)页. The mall layout is shown without its default page (event 15001 with
    /// false), then MallPanel turns to the page.
    /// </summary>
    public void BuyGold()
    {
        ShowMallPage(GameConst.MallPageType.BankOrder);
    }

    /// <summary>
    /// 打开商城的会员页
    /// </summary>
    public void BuyVip()
    {
        ShowMallPage(GameConst.MallPageType.VipMembber);
    }

    private void ShowMallPage(GameConst.MallPageType pageType)
    {
        EventDispatcher.Instance.DispatchEvent(15001, null, false);
        // MallPanel reads args[0] as an int.
        EventDispatcher.Instance.DispatchEvent(EventEnum.OnUpdateMallBuyGold, null, (int)pageType);
    }

    #endregion

    #region 充值

    /// <summary>
    /// 真实货币充值. onRechargeSuccess runs only when the store has taken the payment and the
    /// server has completed the order; a failed or cancelled purchase ends in Payment's failure
    /// path and never calls it.
    /// </summary>
    public void Recharge(PaymentInfo payInfo, Action onRechargeSuccess)
    {
        CurPaymentInfo = payInfo;
        Payment.PayWithIAP(payInfo, (result) =>
        {
            if (result && onRechargeSuccess != null)
            {
                onRechargeSuccess();
            }
        });
    }

    /// <summary>
    /// 测试场景(Shell)中的充值: the offline shell game pays through its own store listener and
    /// credits its own gold and diamonds when the store reports the purchase.
    /// </summary>
    public void RechargeInShellTest(PaymentInfo payInfo, Action<bool> response)
    {
        CurPaymentInfo = payInfo;
        Payment_ShellTest.PayWithIAP(payInfo, response);
    }

    #endregion

    #region c2s

    /// <summary>
    /// 请求当前的限时精灵球; the ball page is told through EventEnum.UpdateMallBalls.
    /// </summary>
    public void FetchActivePokeBall()
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.shop_fetch_shop_active_pokeball>(null, (rpcRsp) =>
        {
            var rsp = rpcRsp as SprotoType.c2s.shop_fetch_shop_active_pokeball.response;
            _curMallActivePokeBallInfo.Clear();
            if (rsp.HasActive_pokeball)
            {
                for (int i = 0; i < rsp.active_pokeball.Count; i++)
                {
                    _curMallActivePokeBallInfo.Add(new MallActivePokeBallInfo(rsp.active_pokeball[i]));
                }
            }
            EventDispatcher.Instance.DispatchEvent(EventEnum.UpdateMallBalls);
        });
    }

    /// <summary>
    /// 购买普通精灵球
    /// </summary>
    public void RpcBuyPokeBall(int pokeBallRank, RpcRspHandler onResponse)
    {
        SprotoType.c2s.shop_buy_pokeball.request req = new SprotoType.c2s.shop_buy_pokeball.request();
        req.pokeball_rank = pokeBallRank;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.shop_buy_pokeball>(req, onResponse);
    }

    /// <summary>
    /// 购买轮换精灵球
    /// </summary>
    public void RpcBuyRotatePokeBall(int pokeBallRank, RpcRspHandler onResponse)
    {
        SprotoType.c2s.shop_buy_rotate_pokemon_ball.request req = new SprotoType.c2s.shop_buy_rotate_pokemon_ball.request();
        req.pokeball_rank = pokeBallRank;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.shop_buy_rotate_pokemon_ball>(req, onResponse);
    }

    /// <summary>
    /// 购买限时精灵球, buyNum at a time (1 or 5).
    /// </summary>
    public void RpcBuyActivityPokeBall(int pokeBallTag, int buyNum, RpcRspHandler onResponse)
    {
        SprotoType.c2s.shop_buy_active_pokeball.request req = new SprotoType.c2s.shop_buy_active_pokeball.request();
        req.pokeball_tag = pokeBallTag;
        req.buy_num = buyNum;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.shop_buy_active_pokeball>(req, onResponse);
    }

    /// <summary>
    /// 请求道具特卖列表
    /// </summary>
    public void RpcFetchSpecialItem(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.fetch_shop_item_specail>(null, onResponse);
    }

    /// <summary>
    /// 购买道具特卖
    /// </summary>
    public void RpcBuySpecialItem(int specialItemID, RpcRspHandler onResponse)
    {
        SprotoType.c2s.buy_shop_item_specail.request req = new SprotoType.c2s.buy_shop_item_specail.request();
        req.special_item_id = specialItemID;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.buy_shop_item_specail>(req, onResponse);
    }

    /// <summary>
    /// 请求限时特惠列表
    /// </summary>
    public void RpcFetchDiscountItem(RpcRspHandler onResponse)
    {
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.fetch_shop_discount_item>(null, onResponse);
    }

    /// <summary>
    /// 购买限时特惠
    /// </summary>
    public void RpcBuyDiscountItem(int shopItemTag, RpcRspHandler onResponse)
    {
        SprotoType.c2s.buy_shop_discount_item.request req = new SprotoType.c2s.buy_shop_discount_item.request();
        req.shop_item_tag = shopItemTag;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.buy_shop_discount_item>(req, onResponse);
    }

    /// <summary>
    /// 购买普通商品(铜钱兑换): num of shop item shopItemID, paid in the currency moneyType (the
    /// copper exchange pays with 2, diamonds). The reply's result is 1 on success.
    /// </summary>
    public void RpcBuyNormalItem(int shopItemID, int num, int moneyType, RpcRspHandler onResponse)
    {
        SprotoType.c2s.shop_buy_normal_item.request req = new SprotoType.c2s.shop_buy_normal_item.request();
        req.shop_item_id = shopItemID;
        req.num = num;
        req.money_type = moneyType;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.shop_buy_normal_item>(req, onResponse);
    }

    #endregion
}
