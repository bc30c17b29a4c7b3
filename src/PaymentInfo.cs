/*
 * PaymentInfo copies one payment_info entry of the server's available-payment push into plain
 * fields, casting its numeric fields to int and wrapping each produce_id and reward entry.
 * PaymentCountInfo does the same for one payment_count_info entry of the base-info push.
 * GetProduceIDByChannel then finds the product id of a payment channel by parsing each stored
 * channel string against PaymentChannelType.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using static SprotoType.c2s;
using Object = UnityEngine.Object;

public class PaymentInfo
{
    /// <summary>
    /// One channel and product-id pair; the channel stays an unparsed string, so an unknown channel
    /// can be stored here and is only skipped at lookup.
    /// </summary>
    public class Payment_Produce_ID
    {
        public Payment_Produce_ID() { }

        public Payment_Produce_ID(SprotoType.s2c.system_notify_player_avilable_payment.request.payment_produce_id info)
        {
            channel = info.channel;
            produce_id = info.produce_id;
        }
        public string channel;
        public string produce_id;
    }

    public int payment_id;
    /// <summary>
    /// Starts empty, and the message constructor only appends, so a package with no produce_id
    /// entries gives an empty list rather than null.
    /// </summary>
    public List<Payment_Produce_ID> produce_id = new List<Payment_Produce_ID>();
    public string fee;
    public List<ItemInfo> payment_reward = new List<ItemInfo>();
    public string icon_id;
    /// <summary>
    /// These three lists are taken as the message holds them, with no HasX check, unlike produce_id
    /// and payment_reward.
    /// </summary>
    public List<string> aviliable_channel;
    public List<string> aviliable_platform;
    //获取平台下面的渠道
    public List<string> avilable_client_channel;
    public string subject;
    public string body;
    public int max_count;
    //自定义类型
    public GameConst.PaymentType payment_type;
    public int avilable_startTime;
    public int avilable_endTime;
	
	public int week_max_buy_count;
	public int daily_max_buy_count;
	public int discount;
    public int timelimit_from_create;
    public List<int> member_feature_reward;
    
    /// 取得支付包产品渠道对应的ID
    public string GetProduceIDByChannel(PaymentChannelType type)
    {
        // Stays null when no entry's channel parses to the requested type, including when the list
        // is empty.
        string produceID = null;
        if (produce_id != null)
        {
            // The first match wins, so when a channel appears twice the earlier id is used.
            // Example: entries ("appstore", "A") and ("googleiap", "G") with googleiap: "appstore"
            // is not a name, so Parse throws and the entry is skipped; "googleiap" parses and "G"
            // is returned.
            foreach (var t in produce_id)
            {
                PaymentChannelType result;
                try
                {
                    // Parse is case-sensitive here, so "GoogleIAP" is skipped. A null channel
                    // throws ArgumentNullException, which derives from ArgumentException and so is
                    // skipped as well.
                    result = (PaymentChannelType) Enum.Parse(typeof (PaymentChannelType), t.channel);
                }
                catch (ArgumentException)
                {
                    continue;
                }
                if (result == type)
                {
                    produceID = t.produce_id;
                    break;
                }
            }  
        }
        return produceID;

    }
    public PaymentInfo () { }


    public PaymentInfo(SprotoType.s2c.system_notify_player_avilable_payment.request.payment_info info)
    {
        payment_id = (int)info.payment_id;
        fee = info.fee;
        // Without HasProduce_id the list keeps its initial empty state.
        if (info.HasProduce_id)
            foreach (var t in info.produce_id)
            {
                Payment_Produce_ID id = new Payment_Produce_ID(t);
                produce_id.Add(id);
            }
        icon_id = info.icon_id;
        aviliable_channel = info.avilable_channel;
        aviliable_platform = info.avilable_platform;
        avilable_client_channel = info.avilable_client_channel;
        subject = info.subject;
        body = info.body;
        max_count = (int)info.max_count;
        // Each reward entry goes through ItemInfo's message constructor; without HasPayment_reward
        // the list stays empty.
        if (info.HasPayment_reward)
            foreach (var t in info.payment_reward)
            {
                ItemInfo item = new ItemInfo(t);
                payment_reward.Add(item);
            }
        try
        {
            payment_type = (GameConst.PaymentType) (int) info.payment_type;
        }
        catch (Exception e)
        {
            // Unknown payment types fall back to None and are logged with the raw value.
            payment_type = GameConst.PaymentType.None;
            DYLogger.LogError(string.Concat("get unknow payment type ",
                info.payment_type, "\n", e));
        }
        
        avilable_startTime = (int)info.available_start_time;
        avilable_endTime = (int)info.available_end_time;
        week_max_buy_count = (int)info.week_max_buy_count;
        daily_max_buy_count = (int)info.daily_max_buy_count;
        discount = (int)info.discount;

        timelimit_from_create = (int) info.timelimit_from_create;
        // Always a new list in this constructor, empty when the message has no entries; the
        // parameterless constructor leaves the field null.
        member_feature_reward = new List<int>();
        if (info.HasMember_feature_reward)
        {
            for (int i = 0; i < info.member_feature_reward.Count; i++)
            {
                member_feature_reward.Add((int) info.member_feature_reward[i]);
            }
        }
    }
    public Sprite ShellTestItemSprite;
}

/// <summary>
/// The number of times the player has bought one payment, keyed by PaymentID.
/// </summary>
public class PaymentCountInfo
{
    public int PaymentID;
    public int AlredayBuyCount;

    public PaymentCountInfo()
    {
    }

    public PaymentCountInfo(SprotoType.s2c.system_notify_player_base_info.request.payment_count_info info)
    {
        PaymentID = (int)info.payment_id;
        AlredayBuyCount = (int) info.count;
    }
}
