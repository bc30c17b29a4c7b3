/*
 * Plays a chest-opening sequence. Show spawns a Spine skeleton, reads the item list and rarity
 * from its arguments, builds one hidden card per item and queues one GeneralChestOpenQueueData for
 * each. The drop-out animation plays first, and Update keeps the queue idle until that animation
 * completes and while a skip is in progress. Each queue entry plays the open animation, reveals
 * its card and then waits for the card animation plus ChestItemShowDelay. When the queue empties,
 * ResetAllStatus clears the cards, hides this panel and opens GeneralAwardPanel with the same item
 * list.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class GeneralChestOpenPanel : BaseUI
{
    public Text TotalRewardItemCountTxt;
    public Transform CardContainer;
    public GameObject GeneralChestOpenPrefab;
    public Button JumpToNextRarityBtn;
    public GameObject SpineAnimPrefab;
    public Transform SpineAnimTrans;
    public Animator ChestNumberAnim;
    public GameObject SmokeEffect;
    public GameObject ChestCardEffect;
    [Header("奖励项统计数延迟表现时间")]
    public float ChestNumberShowDelay = 0.4f;
    [Header("烟特效延迟播放时间")]
    public float SmokeEffectShowDelay = 0.4f;
    [Header("奖励特效延迟播放时间")]
    public float ChestCardEffectShowDelay = 0.4f;
    [Header("奖励项出现延迟播放时间")]
    public float ChestItemShowDelay = 1.5f;

    private int totalRewardItemCount;
    /// <summary>
    /// Counts cards that have been revealed or skipped; it is compared with totalRewardItemCount so
    /// that skipping stops once everything has been shown.
    /// </summary>
    private int totalRewardShowedCount;

    private SkeletonGraphic cacheSpineAnim;

    /// <summary>
    /// Defaults to kGreen and selects the Spine animation names; ResetAllStatus does not reset it,
    /// so a later Show without an int argument keeps the previous rarity.
    /// </summary>
    private int chestRarity = (int) GameConst.ItemPowerRank.kGreen;

    private BaseQueueLooper looper = new BaseQueueLooper();

    private List<ItemInfo> chestItemInfo = new List<ItemInfo>();

    /// <summary>
    /// Starts true so that Update does nothing until the drop-out animation's Complete callback
    /// clears it.
    /// </summary>
    private bool isPlayingSpineAnim = true;

    private bool isJumpingToNextCard;

    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            // 此处spineAnim的生成初始化
            cacheSpineAnim = Util.Instantiate<SkeletonGraphic>(SpineAnimPrefab, SpineAnimTrans);
            // Arguments are matched by type, not by position: a List<ItemInfo> supplies the items
            // and their count, and an int supplies the rarity; later matches overwrite earlier
            // ones.
            for (int idx = 0; idx < args.Length; idx++)
            {
                if (args[idx] is List<ItemInfo>)
                {
                    chestItemInfo = (List<ItemInfo>) args[idx];
                    if (chestItemInfo != null)
                    {
                        totalRewardItemCount = chestItemInfo.Count;
                    }
                }
                else if (args[idx] is int)
                {
                    chestRarity = (int) args[idx];
                }
            }
            if (chestItemInfo != null)
            {
                UpdatePanel(chestItemInfo);
            }
        }
        base.Show(show, args);
    }

    protected override void InitEvent()
    {
        JumpToNextRarityBtn.onClick.AddListener(OnJumpToNextRarity);
    }

    private void UpdatePanel(List<ItemInfo> itemInfoList)
    {
        TotalRewardItemCountTxt.text = totalRewardItemCount.ToString();
        for (int i = 0; i < itemInfoList.Count; i++)
        {
            var itemInfo = itemInfoList[i];
            GeneralChestOpenItem generalChestOpenItem = UIManager.Instance.CreateUIPrefab<GeneralChestOpenItem>(GeneralChestOpenPrefab, CardContainer);
            // Cards start inactive; SetOtherAnim activates each one when its queue entry plays.
            generalChestOpenItem.gameObject.SetActive(false);
            generalChestOpenItem.UpdateItem(itemInfo);
            List<IQueueble> queueBles = new List<IQueueble>();
            GeneralChestOpenQueueData queueData = new GeneralChestOpenQueueData(this, generalChestOpenItem);
            queueBles.Add(queueData);
            queueBles.Reverse();
            // Each call enqueues a one-element list, which gives exactly one queue entry per item.
            looper.Enqueue(queueBles, true);
        }
        // 此处做spineAnim的设置 
        SetChestDropOutSpineAnim();
    }

    private void SetChestDropOutSpineAnim()
    {
        isPlayingSpineAnim = true;
        string animName = OnReadSpineDropOutAnimName(chestRarity);
        if (cacheSpineAnim != null)
        {
            cacheSpineAnim.Skeleton.SetToSetupPose();
            cacheSpineAnim.AnimationState.ClearTracks();
            // Played once without looping. Its Complete handler clears isPlayingSpineAnim, and
            // that is what lets Update start revealing cards.
            cacheSpineAnim.AnimationState.SetAnimation(0, animName, false).Complete += (trackEntry) =>
            {
                isPlayingSpineAnim = false;
            };
            // The smoke appears SmokeEffectShowDelay seconds after the drop-out starts,
            // independent of the queue.
            Loom.QueueOnMainThreadWithDely(() =>
            {
                if (SmokeEffect != null)
                {
                    SmokeEffect.SetActive(true);
                }
            }, SmokeEffectShowDelay);
        }

    }

    public void SetChestOpenSpineAnim()
    {
        string animName = OnReadSpineOpenAnimName(chestRarity);
        if (cacheSpineAnim != null)
        {
            // SetAnimation on track 0 replaces whatever that track is currently playing.
            cacheSpineAnim.AnimationState.SetAnimation(0, animName, false);
        }
    }

    public void SetOtherAnim(GeneralChestOpenItem openItem)
    {
        openItem.gameObject.SetActive(true);
        // Counted at reveal time, so SetLeftChestCardNum shows how many cards are not yet
        // revealed.
        totalRewardShowedCount += 1;
        ChestNumberAnim.SetBool("NumShake", true);
        // The card effect turns on after ChestCardEffectShowDelay, and the entry's OnDequeue turns
        // it off again.
        Loom.QueueOnMainThreadWithDely(() =>
        {
            if (ChestCardEffect != null)
            {
                ChestCardEffect.SetActive(true);
            }
        }, ChestCardEffectShowDelay);
    }

    void ResetAllStatus()
    {
        totalRewardItemCount = 0;
        totalRewardShowedCount = 0;
        Util.ClearChild(CardContainer);
        // Show(false) skips the setup branch and only hides the panel; GeneralAwardPanel then
        // opens with the same item list.
        Show(false);
        UIManager.Instance.ShowUI<GeneralAwardPanel>(true, chestItemInfo);
        isJumpingToNextCard = false;
        isPlayingSpineAnim = false;
        if (SmokeEffect != null)
        {
            SmokeEffect.SetActive(false);
        }
        if (ChestCardEffect != null)
        {
            ChestCardEffect.SetActive(false);
        }
        if (cacheSpineAnim != null)
        {
            // The skeleton is destroyed here because the next Show instantiates a fresh one.
            DestroyImmediate(cacheSpineAnim.gameObject);
        }
    }

    private void OnJumpToNextRarity()
    {
        // There is nothing left to skip once every card has been revealed or skipped.
        if (totalRewardShowedCount >= totalRewardItemCount)
        {
            return;
        }
        var skipCount = 0;
        isJumpingToNextCard = true;
        // The front entry is dropped first, and the loop then discards entries until a purple or
        // orange card reaches the front.
        IQueueble queueBle = looper.Peek();
        looper.Dequeue(queueBle);
        // Example: if green, blue and purple cards remain after the front entry, the loop dequeues
        // two, stops at purple and adds 2 to totalRewardShowedCount, and Update resumes from the
        // purple card. If no such card remains, the queue empties and ResetAllStatus ends the
        // sequence.
        while (isJumpingToNextCard)
        {
            if (!looper.HasQueueData)
            {
                ResetAllStatus();
                break;
            }
            GeneralChestOpenQueueData queueData = (GeneralChestOpenQueueData) looper.Peek();
            if (queueData == null)
            {
                looper.Dequeue(queueData);
            }
            // 紫色及以上的品质就跳出显示
            if (queueData.OpenItem.PowerRank == GameConst.ItemPowerRank.kPurple ||
                queueData.OpenItem.PowerRank == GameConst.ItemPowerRank.kOrange)
            {
                isJumpingToNextCard = false;
                totalRewardShowedCount += skipCount;
            }
            else
            {
                looper.Dequeue(queueData);
                skipCount += 1;
            }
            
        }
    }

    string OnReadSpineOpenAnimName(int rarity)
    {
        string animName = string.Empty;
        Debug.Log("稀有度为:" + rarity);
        // White and green share one animation; any other rarity returns an empty name.
        switch (rarity)
        {
            case (int) GameConst.ItemPowerRank.kWhite:
            case (int) GameConst.ItemPowerRank.kGreen:
                animName = "qingtong_dakai";
                break;
            case (int) GameConst.ItemPowerRank.kBlue:
                animName = "baiyin_dakai";
                break;
            case (int) GameConst.ItemPowerRank.kPurple:
                animName = "zijin_dakai";
                break;
            case (int) GameConst.ItemPowerRank.kOrange:
                animName = "huangjin_dakai";
                break;
        }
        return animName;
    }

    string OnReadSpineDropOutAnimName(int rarity)
    {
        string animName = string.Empty;
        // Uses the same rarity mapping as OnReadSpineOpenAnimName, but with the drop-out
        // animations.
        switch (rarity)
        {
            case (int) GameConst.ItemPowerRank.kWhite:
            case (int) GameConst.ItemPowerRank.kGreen:
                animName = "qingtong_diaoluo";
                break;
            case (int) GameConst.ItemPowerRank.kBlue:
                animName = "baiyin_diaoluo";
                break;
            case (int) GameConst.ItemPowerRank.kPurple:
                animName = "zijin_diaoluo";
                break;
            case (int) GameConst.ItemPowerRank.kOrange:
                animName = "huangjin_diaoluo";
                break;
        }
        return animName;
    }

    void Update()
    {
        // The queue waits while the drop-out animation plays and while OnJumpToNextRarity is
        // discarding entries.
        if (isPlayingSpineAnim)return;
        if (isJumpingToNextCard) return;
        UpdateLooper();
    }

    void UpdateLooper()
    {
        // Reached after the last card has been dequeued, or right after the drop-out animation
        // when there were no items.
        if (!looper.HasQueueData)
        {
            ResetAllStatus();
            return;
        }
        looper.UpdateLooper();
    }

    public void SetLeftChestCardNum()
    {
        // Example: with 5 cards and 2 revealed, the text shows 3.
        int leftCardNum = totalRewardItemCount - totalRewardShowedCount;
        TotalRewardItemCountTxt.text = leftCardNum.ToString();
        StopChestNumAnimShake();
    }

    public void SetChestCardSpeEffect()
    {
        if (ChestCardEffect != null)
        {
            ChestCardEffect.SetActive(true);
        }
    }

    public void StopChestNumAnimShake()
    {
        ChestNumberAnim.SetBool("NumShake", false);
    }

    public class GeneralChestOpenQueueData : IQueueble
    {
        private bool isPlaying;
        private float playTime;
        private GeneralChestOpenPanel panel;
        private GeneralChestOpenItem item;

        public GeneralChestOpenQueueData(GeneralChestOpenPanel tempPanel, GeneralChestOpenItem tempItem)
        {
            panel = tempPanel;
            item = tempItem;
        }

        public GeneralChestOpenItem OpenItem
        {
            get { return item; }
        }
        public bool IsBlockQueue()
        {
            return true;
        }

        public bool IsDone()
        {
            // Example: a 0.8 s ChestOpenAnim with ChestItemShowDelay 1.5 finishes 2.3 s after
            // Play.
            return Time.time - playTime > Util.GetAnimLength(item.ChestOpenAnim) + panel.ChestItemShowDelay;
        }

        public bool IsPlaying()
        {
            return isPlaying;
        }

        public void OnDequeue()
        {
            // Marks the card as opened, resets it, and hides the card effect that SetOtherAnim
            // turned on.
            item.HasPlayedOpenAnim = true;
            item.ResetItem();
            if (panel.ChestCardEffect != null)
            {
                panel.ChestCardEffect.SetActive(false);
            }
        }

        public void Play()
        {
            isPlaying = true;
            playTime = Time.time;
            panel.SetChestOpenSpineAnim();
            panel.SetOtherAnim(item);
        }

        /// <summary>
        /// Ignored; IsBlockQueue always reports true.
        /// </summary>
        public void SetBlockQueue(bool value)
        {
        }
    }
}
