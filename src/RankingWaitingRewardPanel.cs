/*
 * Popup for a waiting-time reward event. Show takes the server's event request as its first
 * argument, displays the first reward item and the remaining-count text, and credits that item to
 * the player. Tag 1 goes through SetCopper, tag 2 through SetGold and any other tag through
 * SetPlayerItem. When the attached DOTweenSequence completes, the panel destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankingWaitingRewardPanel : BaseUI
{
    public Text TodayRewardLeftTime;
    public GenerRewardItem RewardItem;

    protected override void InitEvent()
    {
        base.InitEvent();
        DOTweenSequence sequence = this.GetComponent<DOTweenSequence>();
        sequence.OnDoTweenCommpleteAction += (DOTweenSequence seq)=> {
            DestroyUI();
            Debug.LogWarning("Destroy");
        };
    }

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show && args.Length > 0)
        {
            // An argument of another type becomes null through the as cast, and nothing is
            // displayed or credited.
            var info = args[0] as SprotoType.s2c.matchmaking_normal_event_active.request;

            if (info != null)
            {
                List<ItemInfo> itemInfos = new List<ItemInfo>() ;
                // Every reward entry is converted, but only the first entry is displayed and
                // credited.
                for (int i = 0; i < info.reward.Count; i++)
                {
                    itemInfos.Add(new ItemInfo(info.reward[i]));
                }

                RewardItem.UpdateSysItem(itemInfos[0]);
                TodayRewardLeftTime.text = string.Format(GameMsgManager.GetMsg("ranking","ranking_waiting_reward_num"),info.remain_time);

                if (itemInfos[0].ItemTag == 1)
                {
                    InfoManager.Instance.CurPlayerInfo.SetCopper(itemInfos[0].ItemCount, true, true);
                }else if (itemInfos[0].ItemTag == 2)
                {
                    InfoManager.Instance.CurPlayerInfo.SetGold(itemInfos[0].ItemCount, true, true);
                }
                else{
                    InfoManager.Instance.CurPlayerInfo.SetPlayerItem(itemInfos[0].ItemTag, itemInfos[0].ItemCount, true, true);
                }
            }
        }
    }
}
