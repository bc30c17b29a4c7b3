/*
 * ScriptableObject that stores payment product definitions in an inspector-editable shape and
 * converts them into the shared PaymentInfo type. ChageToPaymentInfo builds a new result list on
 * every call and copies each entry field by field. Sh_ChildPanel feeds the result into pay rows,
 * and the shell controller passes the whole asset to payment initialisation.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sh_IapConfigData : ScriptableObject
{
    public List<Sh_PaymentInfo> AllPayInfos;

    public List<PaymentInfo> ChageToPaymentInfo()
    {
        List<PaymentInfo> result = new List<PaymentInfo>();
        for (int i = 0; i < AllPayInfos.Count; i++)
        {
            Sh_PaymentInfo tempItem = AllPayInfos[i];
            PaymentInfo resultItem = new PaymentInfo();
            resultItem.payment_id = tempItem.payment_id;
            resultItem.fee = tempItem.fee;
            // Produce IDs are rebuilt as new Payment_Produce_ID objects and appended to
            // resultItem.produce_id, which this code adds to without assigning a list first.
            for (int j = 0; j < tempItem.produce_id.Count; j++)
            {
                PaymentInfo.Payment_Produce_ID coppyCache = new PaymentInfo.Payment_Produce_ID();
                coppyCache.channel = tempItem.produce_id[j].channel;
                coppyCache.produce_id = tempItem.produce_id[j].produce_id;
                resultItem.produce_id.Add(coppyCache);
            }
            resultItem.icon_id = tempItem.icon_id;
            // These four lists are created fresh here and filled element by element, so each
            // source list in the asset must be non-null.
            resultItem.aviliable_channel = new List<string>();
            for (int j = 0; j < tempItem.aviliable_channel.Count; j++)
            {
                resultItem.aviliable_channel.Add(tempItem.aviliable_channel[j]);
            }
            resultItem.aviliable_platform = new List<string>();
            for (int j = 0; j < tempItem.aviliable_platform.Count; j++)
            {
                resultItem.aviliable_platform.Add(tempItem.aviliable_platform[j]);
            }
            resultItem.avilable_client_channel = new List<string>();
            for (int j = 0; j < tempItem.avilable_client_channel.Count; j++)
            {
                resultItem.avilable_client_channel.Add(tempItem.avilable_client_channel[j]);
            }
            resultItem.subject = tempItem.subject;
            resultItem.body = tempItem.body;
            resultItem.max_count = tempItem.max_count;
            // Reward entries are appended as they are, into resultItem's own payment_reward list.
            for (int j = 0; j < tempItem.payment_reward.Count; j++)
            {
                resultItem.payment_reward.Add(tempItem.payment_reward[j]);
            }
            resultItem.payment_type = tempItem.payment_type;
            resultItem.avilable_startTime = tempItem.avilable_startTime;
            resultItem.avilable_endTime = tempItem.avilable_endTime;
            resultItem.week_max_buy_count = tempItem.week_max_buy_count;
            resultItem.daily_max_buy_count = tempItem.daily_max_buy_count;
            resultItem.discount = tempItem.discount;
            resultItem.member_feature_reward = new List<int>();
            for (int j = 0; j < tempItem.member_feature_reward.Count; j++)
            {
                resultItem.member_feature_reward.Add(tempItem.member_feature_reward[j]);
            }

            // The per-item sprite becomes ShellTestItemSprite, which Sh_PayItem shows as the row
            // image.
            resultItem.ShellTestItemSprite = tempItem.CurItemSprite;

            result.Add(resultItem);
        }
        return result;
    }


    [System.Serializable]
    public class Sh_PaymentInfo
    {
        public int payment_id;
        /// <summary>
        /// Kept as text and displayed with a "$" prefix by Sh_PayItem, e.g. "0.99" shows as
        /// "$0.99".
        /// </summary>
        public string fee;
        public List<Sh_Payment_Produce_ID> produce_id = new List<Sh_Payment_Produce_ID>();
        public string icon_id;
        public List<string> aviliable_channel;
        public List<string> aviliable_platform;
        /// <summary>
        /// 客户端显示渠道
        /// </summary>
        public List<string> avilable_client_channel;
        public string subject;
        public string body;
        public int max_count;
        public List<ItemInfo> payment_reward = new List<ItemInfo>();
        public GameConst.PaymentType payment_type;
        public int avilable_startTime;
        public int avilable_endTime;
        public int week_max_buy_count;
        public int daily_max_buy_count;
        public int discount;
        public List<int> member_feature_reward;


        // 商店测试单独控制项
        [Header("独立的支付物品Item")]
        public Sprite CurItemSprite;

        [System.Serializable]
        public class Sh_Payment_Produce_ID
        {
            public string channel;
            public string produce_id;
        }
    }

}
