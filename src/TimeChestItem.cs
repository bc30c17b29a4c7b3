/*
 * Displays one research slot for MainScTimeChestPanel and handles clicks on it. UpdateItem first
 * resets the shake, shine and queue flag. It then picks a look: empty slot, chest not started,
 * counting down, waiting in the queue, or ready. EnableResearchQueue selects between two modes. In
 * queue mode only the slot at GetInLockQueueIndex counts down and the others are marked
 * IsInUnlockQueue. Otherwise each started slot counts down and switches to the ready look when its
 * countdown ends. A click claims the reward when ready, opens TimeChestPanel when the slot holds a
 * chest, or shows an empty tip. TimeStat toggles the time and lock texts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeChestItem : BaseUI
{
    public Text TextTime;

    public Text TextLock;

    public Text TextTotalLeftTime;

    public GameObject DoneImageGO;

    public GameObject NoTimeChestImage;

    public Image TimeChestImage;
   
    public Button BtnSlt;

    public Animator TimeChestAnim;

    public GameObject ShineEffect;
	public GameObject ShineEffectII;

    public ResearchSoltInfo CacheInfo { get; private set; }

    /// <summary>
    /// Rank captured on click, before the request or the panel opens, and passed on to the opened
    /// panel.
    /// </summary>
    public int OriginPokeBallRank { get; private set; }

	public bool IsInUnlockQueue { get; private set; }

	/// <summary>
	/// Shake is only set on the animator while the main scene UI canvas is active.
	/// </summary>
	private bool CanShake {
		get {
			return InfoManager.Instance.CurMainScCtr.UICanvas.gameObject.activeSelf;
		}
	}
    protected override void InitEvent()
    {
        base.InitEvent();

        BtnSlt.onClick.AddListener(() =>
            {
                // The claim needs cached info, a started timer and CanGetChestReward. After
                // sending the request it returns, so the open and empty branches are skipped.
                if (CacheInfo != null && CacheInfo.ResearchFinishTime > 0 && TimeChestManager.Ins.CanGetChestReward(CacheInfo))
                {
                    OriginPokeBallRank = CacheInfo.PokeBallRank;
                    TimeChestManager.Ins.RPCGenNormalEarnPokeballReward(CacheInfo.SoltIndex, (arg) =>
                        {
                            SprotoType.c2s.general_normal_earn_poke_ball_reward.response rsp = arg as SprotoType.c2s.general_normal_earn_poke_ball_reward.response;

                            if (rsp.result)
                            {
								FBLogEHelper.Ins.OpenAChestInResearch();
								var reward = new List<ItemInfo>();
                                // Flattens the item lists of every reward entry, in order, into a
                                // single list for the open panel.
                                for (int i = 0; i < rsp.reward.Count; i++)
                                {
                                    ResearchRewardInfo info = new ResearchRewardInfo(rsp.reward[i]);
                                    reward.AddRange(info.RewardItem);
                                }

                                UIManager.Instance.ShowUI<GeneralChestOpenPanel>(true, reward,OriginPokeBallRank);
                                //打开了研究所宝箱 触发获得研究所宝箱引导事件
                                GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnGetResearchChest);
                            }

                        });
                    return;
                }

                // Reached with CacheInfo dereferenced directly, so UpdateItem must have run before
                // any click.
                if (CacheInfo.PokeBallTag > 0)
                {
                    OriginPokeBallRank = CacheInfo.PokeBallRank;

                    Action showPanelAc = () =>
                        {
                            UIManager.Instance.ShowUI<TimeChestPanel>(true,CacheInfo,OriginPokeBallRank).SetTimeChesetItem(this);
                            InfoManager.Instance.SetMSPrimaryGO(false);
                            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnClickToResearch);
                        };
                    // When the scale tween is allowed, event 15006 is dispatched and the panel
                    // opens after DelayUIOpenTime. Otherwise it opens at once.
                    if (UIManager.Instance.IsAllowMainUIScaleTween(typeof(TimeChestPanel)))
                    {
                        EventDispatcher.Instance.DispatchEvent(15006);
                        Loom.QueueOnMainThreadWithDely(showPanelAc, InfoManager.Instance.CurMainScCtr.DelayUIOpenTime);
                    }
                    else
                    {
                        showPanelAc();
                    }

                }
                else
                {
                    Util.ShowDialogTips(GameMsgManager.GetMsg("common", "chest_empty"));
                }

            });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
       
    }

    public void UpdateItem(ResearchSoltInfo info)
    {
        // Resetting first stops a shake, shine or queue flag from an earlier update carrying over
        // to the new state.
        CacheInfo = info;
		IsInUnlockQueue = false;
		if (CanShake)
		{
			TimeChestAnim.SetBool("Shake", false);
		}
		ShineEffect.SetActive(false);
		ShineEffectII.SetActive(false);

		if (info.PokeBallTag <= 0)
        {
            NoTimeChestImage.SetActive(true);
            TimeChestImage.gameObject.SetActive(false);
            TextTotalLeftTime.transform.parent.gameObject.SetActive(false);

            DoneImageGO.SetActive(false);
            TimeStat(false, true);
        }
        else
        {
            if (info.PokeBallTag > 0)
            {
                Debug.Log("精灵球的稀有度为:" + CacheInfo.PokeBallRank);

                NoTimeChestImage.SetActive(false);
                TimeChestImage.gameObject.SetActive(true);
                TimeChestImage.sprite = GenericResourceManager.Instance.GetPokemonBallSprite(CacheInfo.PokeBallRank.ToString());

                //研究娄对应的配置表ID
                TimeChestConfigData chestData = TimeChestConfig.Ins.GetTimeChestConfigData(info.PokeBallTag);

                // Without config data the method returns after showing the chest image, before any
                // time text or TimeStat update.
                if (chestData == null)
                {
                    return;
                }

                TextTotalLeftTime.transform.parent.gameObject.SetActive(true);

                // Under 60 seconds shows seconds, 3600 or more shows hours, anything else shows
                // minutes. For example, 45 stays 45 seconds, 600 becomes 10 minutes and 7200
                // becomes 2 hours.
                if (chestData.GetResearchTimeByRank(info.PokeBallRank) < 60)
                {
                    TextTotalLeftTime.text = string.Format(GameMsgManager.GetMsg("common", "time_unit_second"), chestData.GetResearchTimeByRank(info.PokeBallRank));
                }
                else if (chestData.GetResearchTimeByRank(info.PokeBallRank) >= 3600)
                {
                    TextTotalLeftTime.text = string.Format(GameMsgManager.GetMsg("common", "time_unit_hour"), chestData.GetResearchTimeByRank(info.PokeBallRank) / 3600);
                }
                else
                {
                    TextTotalLeftTime.text = string.Format(GameMsgManager.GetMsg("common", "time_unit_minute"), chestData.GetResearchTimeByRank(info.PokeBallRank) / 60);
                }
               
                // A positive finish time means research has started, so the total-time label is
                // hidden.
                if (info.ResearchFinishTime > 0)
                {
                    TextTotalLeftTime.transform.parent.gameObject.SetActive(false);

                    UICountDownCV curTv = TextTime.GetComponent<UICountDownCV>();

                    bool enableTiemQueue = InfoManager.Instance.CurPlayerInfo.EnableResearchQueue;
                    bool canGetReward = TimeChestManager.Ins.CanGetChestReward(CacheInfo);

                    if (enableTiemQueue)
                    {
                        if (canGetReward)
                        {
                            TimeStat(false, true);
                            DoneImageGO.SetActive(true);
                        }
                        else
                        {
                            int slotIndex = TimeChestManager.Ins.GetInLockQueueIndex();

                            // A negative index means no slot is in the queue, so both texts are
                            // hidden.
                            if (slotIndex < 0)
                            {
                                TimeStat(false, true);
                                return;
                            }

                            // Only the slot at the queue index counts down. Other started slots
                            // show the lock text and report IsInUnlockQueue.
                            if (slotIndex == CacheInfo.SoltIndex)
                            {
                                int leftTime_ = TimeChestManager.Ins.GetCurLeftTime(CacheInfo);
                                curTv.StartCountDown(leftTime_);
                                TimeStat(true, false);
                                DoneImageGO.SetActive(false);
                            }
                            else
                            {
                                TimeStat(false, false);
                                IsInUnlockQueue = true;
                            }
                        }
                    }
                    else
                    {
                        if (canGetReward)
                        {
                            TimeStat(false, true);
							if (CanShake) {
								TimeChestAnim.SetBool("Shake", true);
							}
                            ShineEffect.SetActive(true);
							ShineEffectII.SetActive(true);
                            DoneImageGO.SetActive(true);
                        }
                        else
                        {
                            int leftTime = TimeChestManager.Ins.GetCurLeftTime(CacheInfo);
                            // The callback turns on the ready look when the countdown ends,
                            // without needing another UpdateItem.
                            curTv.StartCountDown(leftTime, () =>
                            {
                                TimeStat(false, true);
                                if (CanShake)
                                {
                                    TimeChestAnim.SetBool("Shake", true);
                                }
                                ShineEffect.SetActive(true);
								ShineEffectII.SetActive(true);
                                DoneImageGO.SetActive(true);
                            });
                            // The countdown look is applied right after the timer starts.
                            TimeStat(true, false);
                            DoneImageGO.SetActive(false);
                        }
                    }
                }
                else
                {
                    TimeStat(false, true);
                }
            }
        }
    }

    /// <summary>
    /// hideAll hides both text parents whatever inTime is. Otherwise exactly one is shown: the time
    /// text when inTime is true, the lock text when it is false.
    /// </summary>
    private void TimeStat(bool inTime, bool hideAll)
    {
        if (hideAll)
        {
            TextTime.transform.parent.gameObject.SetActive(false);
            TextLock.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            TextTime.transform.parent.gameObject.SetActive(inTime);
            TextLock.transform.parent.gameObject.SetActive(!inTime);
        }

    }

}
