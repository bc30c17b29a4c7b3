/*
 * Sends gameplay and spending analytics to Facebook through FB.LogAppEvent and FB.LogPurchase.
 * Callers reach one lazily created instance through Ins and call one method per tracked action.
 * Each method posts one event under a fixed name held in the private string fields. The
 * diamond-spending methods attach the diamond cost as the event's value. The counting methods,
 * such as rank battles, daily tasks and sign-in rewards, post the event with no value.
 */
using Facebook.Unity;
using UnityEngine;

//统计服需要加上的方法
public class FBLogEHelper  {

    /// <summary>
    /// Backing field for Ins; it stays null until Ins is first read.
    /// </summary>
    static FBLogEHelper _ins;

    //钻石开启宝箱
     string DiamondBuyChest = "diamond_buy_chest";
    //钻石限时购买
    string DiamondBuyLimitGoods = "diamond_buy_limit_goods";
     //钻石兑换铜钱
     string DiamondBuyCopper = "diamond_buy_copper";
    //钻石购买行动基金
     string DiamondBuyActiFund = "diamond_buy_acti_fund";
    //钻石购买翻倍积分
     string DiamondBuyRankDouble = "diamond_buy_rank_double";
    //钻石刷新排位商店
     string DiamondBuyRankShopUpdate = "diamond_buy_rank_update";
    //钻石购买材料加速
     string DiamondBuyNoticeStuffs = "diamond_buy_notice_stuffs";
    //钻石购买提升加速
     string DiamondBuyNoticeUpdates = "diamond_buy_notice_updates";
    //钻石购买突破加速
     string DiamondBuyReserChestSpeed = "diamond_buy_reser_chest_speed";
    //钻石购买练兵双倍
     string DiamondBuyTrainDouble = "diamond_buy_train_double";

    //进行一次排位竞技
     string PlayARankBattle = "play_a_rank_battle";
    //开启研究处的一次宝箱
     string OpenChestInResearch = "open_chest_in_research";

    //完成一次每日任务
    string CompleteADailyTask = "compl_daily_task";

    //领取一次签到奖励
    string NoticeSysGetReward = "noti_sys_get_reward";


    //赢下一次单机pve
     string WinASingleBattle = "win_a_sig_battle";

    //输下一次单机pve
     string LoseASingleBattle = "lose_a_sig_battle";


    /// <summary>
    /// Creates the instance on the first read and returns that same object on every later read.
    /// </summary>
    public static FBLogEHelper Ins
    {
        get
        { if (_ins == null) { _ins = new FBLogEHelper() ; } return _ins; }
    }



    /// <summary>
    /// Posts Facebook's standard app-activation event name, with no value or parameters.
    /// </summary>
    public void ActiveApp()
    {
        //统计新增用户
        FB.LogAppEvent("fb_mobile_activate_app");
    }


    /// <summary>
    /// The amount is always tagged with the currency code USD, whatever currency the caller's price
    /// was in.
    /// </summary>
    public void LogPurchase(float priceAmount)
    {
        //统计总体充值数量
        FB.LogPurchase(priceAmount,"USD");
    }


    /// <summary>
    /// costDia is the event's value to sum, so two calls with 50 and 30 add up to 80 under
    /// diamond_buy_chest. The nine methods after this one use the same pattern and differ only in
    /// the event name.
    /// </summary>
    public void LogDiaBuyChest(float costDia)
    {
        //统计每日一次钻石购买宝箱的次数
        FB.LogAppEvent(DiamondBuyChest, costDia);
    }


    public void LogDiaBuyLmtGoods(float costDia)
    {
        //统计每日一次钻石限时购买的次数
        FB.LogAppEvent(DiamondBuyLimitGoods, costDia);
    }


    public void LogDiaBuyCopper(float costDia)
    {
        //统计每日一次钻石兑换铜钱的次数
        FB.LogAppEvent(DiamondBuyCopper, costDia);
    }


    public void LogDiaBuyActiFund(float costDia)
    {
        //统计赛季开启一次行动基金的次数
        FB.LogAppEvent(DiamondBuyActiFund, costDia);
    }


    public void LogDiaBuyRankDouble(float costDia)
    {
        //统计每日一次钻石购买翻倍积分的次数
        FB.LogAppEvent(DiamondBuyRankDouble, costDia);
    }


    public void LogDiaBuyRankShopUpdate(float costDia)
    {
        //统计每日一次排位商店刷新的次数
        FB.LogAppEvent(DiamondBuyRankShopUpdate, costDia);
    }


    public void LogDiaBuyNoticeStuffs(float costDia)
    {
        //统计每日一次钻石购买兴师加速的次数
        FB.LogAppEvent(DiamondBuyNoticeStuffs, costDia);
    }


    public void LogDiaBuyNoticeUpdates(float costDia)
    {
        //统计每日一次钻石购买提升加速的次数
        FB.LogAppEvent(DiamondBuyNoticeUpdates, costDia);
    }


    public void LogDiaBuyReserChestSpeed(float costDia)
    {
        //统计每日一次钻石购买研究加速的次数
        FB.LogAppEvent(DiamondBuyReserChestSpeed, costDia);
    }


    public void LogDiaBuyTrainDouble(float costDia)
    {
        //统计每日一次钻石购买练兵双倍的次数
        FB.LogAppEvent(DiamondBuyTrainDouble, costDia);
    }

    /// <summary>
    /// Posts play_a_rank_battle with no value, so only the number of calls is recorded.
    /// </summary>
    public void LogDiaPlayRankBattle()
    {
        //统计排位竞技的次数
       FB.LogAppEvent(PlayARankBattle);
    }


    public void OpenAChestInResearch()
    {
        //统计通过研究处开启一次宝箱的情况
        FB.LogAppEvent(OpenChestInResearch);
    }


    public void CompleteDailyTask()
    {
        //统计每日一次完成每日任务的次数
        FB.LogAppEvent(CompleteADailyTask);
    }


    public void NotiSysGetRewardOnce()
    {
        //统计每日一次签到领取奖励的情况
        FB.LogAppEvent(NoticeSysGetReward);
    }
    //胜负
    public void WinOrLoseASigBattle(bool isWin)
    {
        // True posts the win event and false posts the loss event, so each call records exactly
        // one of the two.
        if (isWin)
        { FB.LogAppEvent(WinASingleBattle);}
        else
        { FB.LogAppEvent(LoseASingleBattle); }
    }

}
