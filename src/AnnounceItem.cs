/*
 * Presents one announcement-board quest as a list row. UpdateItem fills the icon, frame, rarity
 * background, name, duration and reward items from the quest's board data. The three bool
 * properties switch between the dispatch, in-progress and claim-reward states by toggling their
 * GameObjects. StartCountDown turns the duration text into a live timer whose completion moves the
 * row into the claim state. UpdateItem should run before the countdown, because it disables the
 * timer and overwrites the text with the full duration.
 */
using UnityEngine;
using UnityEngine.UI;
using static GameConst;
using System.Collections.Generic;

public class AnnounceItem : BaseUI
{
    public Image RarityImage; //稀有度image
    public Image HeadImage; //图标 
    public Image HeadFrameImage; //头像框
    public Text TaskNameText; //任务名称 
    public Text TaskLeftTimeHintText; //时间提示语  ‘剩余时间’或者‘获得奖励’
    public Text TaskLeftTimeText; //剩余时间或者发送已领取状态
    public Text TaskRewardText; //奖励文本

    public Transform RewardContainer; //奖励容器
    public GameObject RewardPrefab; //奖励预制物件预制物件

    public GameObject SendStatGO; //需要派遣的状态
    public Button StartEntrustBtn; //开始托付按钮
    public GameObject StopStatGO; //停止托付状态 就是托付中的状态
    public Button StopEntrustBtn; //停止托付按钮
    public GameObject GetRewardStatGO; //领取奖励状态 这个是显示停止托付按钮 外加领取奖励按钮的状态
    public Button GetRewardBtn; //领取奖励按钮

    public AnnounceQuestInfo announceQstInfo;
    public List<SystemItemInfo> announceRewardInfos = new List<SystemItemInfo>();//集合方便排序使用  

    private bool canGetReward;
    /// <summary>
    /// Setting this to true shows the claim group and hides both time texts; setting it to false
    /// does the reverse.
    /// </summary>
    public bool CanGetReward
    {
        get
        {
            return canGetReward;
        }
        set
        {
            canGetReward = value;
            GetRewardStatGO.SetActive(value);
            TaskLeftTimeHintText.gameObject.SetActive(!value);
            TaskLeftTimeText.gameObject.SetActive(!value);           
        }
    }

    private bool isEntrust;
    /// <summary>
    /// This setter toggles only the in-progress group and leaves the other two groups alone, so
    /// callers set each state they need.
    /// </summary>
    public bool IsEntrust
    {
        get
        {
            return isEntrust;
        }
        set
        {
            isEntrust = value;
            StopStatGO.SetActive(value);
        }
    }

    private bool isNeedSend;
    public bool IsNeedSend
    {
        get
        {
            return isNeedSend;
        }
        set
        {
            isNeedSend = value;
            SendStatGO.SetActive(value);
        }
    }

    public void UpdateItem(AnnounceQuestInfo questInfo)
    {
        var questData = GlobalQuestConfig.Instance.GetBoardQuestDataByTag(questInfo.QuestTag);
        var tags = questData.GetLimitRewardTags();
        int questRarity = questData.QuestRarity;

        HeadImage.sprite = GenericResourceManager.Instance.GetEntrusTaskSprite(questData.QuestIconID);
        // The rarity integer is cast straight to ItemPowerRank, so the frame and the background
        // sprite follow the same rank.
        HeadFrameImage.sprite = GenericResourceManager.Instance.GetFrameIcon((ItemPowerRank)questRarity);
        RarityImage.sprite = GenericResourceManager.Instance.GetSysPanelItemBG((ItemPowerRank)questRarity);

        TaskNameText.text = GameMsgManager.GetMsg("announcement", questData.QuestName);
        TaskLeftTimeHintText.text = GameMsgManager.GetMsg("announcement", "announce_time_text1");
        // The countdown component is turned off before the text is set, so no running timer
        // replaces the static full duration shown here.
        TaskLeftTimeText.GetComponent<UICountDownCV>().enabled = false;
        TaskLeftTimeText.text = Util.GetFormatTimeForCounting(questData.QuestDuration);

        TaskNameText.color = Singleton<AnnounceModel>.Instance.GetRarityColor(questRarity);
        TaskRewardText.color = Singleton<AnnounceModel>.Instance.GetRarityColor(questRarity);
        TaskLeftTimeHintText.color = Singleton<AnnounceModel>.Instance.GetRarityColor(questRarity);
        TaskLeftTimeText.color = Singleton<AnnounceModel>.Instance.GetRarityColor(questRarity);

        // A reward is built only for a slot that has both a tag and a slot entry. With 3 tags and
        // 2 slots, 2 rewards are built, each pairing tags[i] with SlotInfos[i].RewardNum.
        var count = Mathf.Min(tags.Count, questInfo.SlotInfos.Count);
        for (int c = RewardContainer.childCount - 1; c >= 0; c--)
        {
            GameObject.Destroy(RewardContainer.GetChild(c).gameObject);
        }
        // Destroy takes effect only at the end of the frame, so the children are also detached.
        // Detaching drops childCount to zero at once, which the check below relies on.
        RewardContainer.DetachChildren();
        announceRewardInfos.Clear();
        // Rewards are created only when the container has fewer children than needed. Existing
        // rewards and infos are cleared first, so an update always rebuilds them.
        if(RewardContainer.childCount < count)
        {
            for(int i = 0; i < count; i++)
            {
                var info = new SystemItemInfo(tags[i], questInfo.SlotInfos[i].RewardNum);
                var reward = ItemManager.Instance.CreateBoardQuestRewardItem(info, RewardPrefab, RewardContainer);
                reward.HasExtraPart = false;
                // Only the last reward in the row is flagged with the extra part; every earlier
                // reward is reset to false.
                if (i == count - 1)
                {
                    reward.HasExtraPart = true;                  
                }
                // Infos are collected to be sorted elsewhere. The list is cleared before rebuilding.
                announceRewardInfos.Add(info);
            }
        }

        announceQstInfo = questInfo;
    }

    public void StartCountDown(int leftTime)
    {
        TaskLeftTimeHintText.text = GameMsgManager.GetMsg("announcement", "announce_time_text2");
        TaskLeftTimeText.GetComponent<UICountDownCV>().enabled = true;
        // When the timer finishes, the row moves to the claim state and clears both the
        // in-progress and dispatch states.
        TaskLeftTimeText.GetComponent<UICountDownCV>().StartCountDown(leftTime, delegate ()
        {
            CanGetReward = true;
            IsEntrust = false;
            IsNeedSend = false;
        });
    }
    
    public void StopCountDown()
    {
        TaskLeftTimeText.GetComponent<UICountDownCV>().StopCountDown();
    }
}
