/*
 * Drives the monthly sign-in popup. It has a left column of up to three cumulative-streak rewards
 * and a right grid with one cell per day of the current month, arranged in rows of five. All state
 * comes from SignInModel. Each button sends an RPC, and on success updates the model, then redraws
 * everything through UpdateSignInPanel. Reward cells and row containers are created once and
 * reused on later refreshes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SprotoType;

/// <summary>
/// 2.7.0 连续签到天数改版
/// </summary>
public class SignInPanel : BasePopupPanel
{
    [Header("签到专属Item部分")]
    public GameObject RewardExampleGO;

    [Header("左半连续签到部分")]
    public Transform RewardVerticalContainer;

    public Text TotalContinueText;

    public Button TotalContinueBtn;

    [Header("右半每日签到部分")]
    public Transform RewardHorizonContainer;

    public Transform RewardSubContainer;

    public Button SignInBtn;

    public ScrollRect SignInRect;

    public override void Show(bool show)
    {
        if (show)
        {
            UpdateSignInPanel();
        }
        base.Show(show);
    }

    /// <summary>
    /// Cached day cells in day order: index 0 is day 1.
    /// </summary>
    List<SignInRewardItem> cachedSignInCommonRewards = new List<SignInRewardItem>();
    
    List<SignInRewardItem> cachedSignInTotalRewards = new List<SignInRewardItem>();

    /// <summary>
    /// Row containers copied from RewardSubContainer, one per group of five days.
    /// </summary>
    List<Transform> rewardSubContainers = new List<Transform>();

    protected override void InitEvent()
    {
        SignInBtn.onClick.AddListener(OnBtnDaySignIn);
        TotalContinueBtn.onClick.AddListener(OnBtnDayTotalSignIn);
        
        base.InitEvent();
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    void UpdateSignInPanel()
    {
        UpdateButtonStatus();
        UpdateShowItem();
        UpdateBarPosition();
    }

    void UpdateButtonStatus()
    {
        bool status = true;
        int totalDay = Singleton<SignInModel>.Instance.GetShouldShowTotalDay();
        if (Singleton<SignInModel>.Instance.isFirstSignIn)
        {
            // On the first sign-in, the button is enabled only while HasSignedIn is false.
            SignInBtn.interactable = !(Singleton<SignInModel>.Instance.HasSignedIn == status);
        }
        else
        {
            // These keys are the ones written by SiginResetManager.SaveSignInTime after each
            // successful sign-in. So the button becomes enabled again only when the stored day or
            // month differs from today. A change of month also clears and rebuilds the model's
            // sign-in data.
            Singleton<SiginResetManager>.Instance.AcrossDay("first_login_current_date_day");
            Singleton<SiginResetManager>.Instance.AcrossMonth("first_login_current_date_month", () =>
            {
                Singleton<SignInModel>.Instance.ClearData();
                Singleton<SignInModel>.Instance.InitAllSignInStatus();
            });

            SignInBtn.interactable = Singleton<SiginResetManager>.Instance.IsAcrossDay || Singleton<SiginResetManager>.Instance.IsAcrossMonth;
        }
        
        TotalContinueText.text = string.Format(GameMsgManager.GetMsg("sign", "text_total_sign_num"), Singleton<SignInModel>.Instance.SignInDaysContinue, totalDay);
        // The cumulative reward can be claimed only when the continued-day count has reached the
        // shown target and the model does not report the last gift.
        TotalContinueBtn.interactable = (Singleton<SignInModel>.Instance.SignInDaysContinue >= totalDay) && (!Singleton<SignInModel>.Instance.IsLastTotalGift);
    }

    //设置显示物体
    void UpdateShowItem()
    {
        int maxDay = Util.GetMaxDayOfMonth();

        int totalItemCount;
        int totalDay = Singleton<SignInModel>.Instance.GetShouldShowTotalDay();
        int continueDay = totalDay;

        SystemItemInfo[] totalInfos = Singleton<SignInModel>.Instance.GetSignInTotalDaysData(continueDay);

        // At most three cumulative rewards are shown, even if the model returns more.
        totalItemCount = totalInfos.Length > 3 ? 3 : totalInfos.Length;

        for (int i = 0; i < totalItemCount; i++)
        {
            // New cells are created until the cache reaches the needed count, and cached cells are
            // updated after that. Every cumulative cell takes the same claimed flag, the one for
            // totalDay.
            if (cachedSignInTotalRewards.Count < totalItemCount)
            {
                SignInRewardItem signInTotalRewardCreated = ItemManager.Instance.CreateSignInItem(totalInfos[i], RewardExampleGO, RewardVerticalContainer);
                signInTotalRewardCreated.transform.localScale = Vector3.one;
                signInTotalRewardCreated.transform.localPosition = Vector3.zero;
                signInTotalRewardCreated.AlredaySignedIn = Singleton<SignInModel>.Instance.SignInTotalGifts[totalDay];
                cachedSignInTotalRewards.Add(signInTotalRewardCreated);
            }
            else
            {
                cachedSignInTotalRewards[i].UpdateItem(totalInfos[i]);
                cachedSignInTotalRewards[i].AlredaySignedIn = Singleton<SignInModel>.Instance.SignInTotalGifts[totalDay];
            }
        }

        // Hides the template row so only its copies appear in the grid.
        RewardSubContainer.gameObject.SetActive(false);
        // Rounds the day count up to whole rows of five. For example, 31 days gives 7 rows and 30
        // days gives 6.
        int rewardRow = maxDay % 5 == 0 ? maxDay / 5 : maxDay / 5 + 1;//有几个要显示预设 行数
        if(rewardSubContainers.Count < rewardRow){
            for (int i = 0; i < rewardRow; i++)
            {
                GameObject go = GameObject.Instantiate(RewardSubContainer.gameObject);
                go.transform.SetParent(RewardHorizonContainer);
                go.gameObject.SetActive(true);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                rewardSubContainers.Add(go.transform);

            }
        }
        // Day numbers run from 1 to maxDay. SignInStatusDays is indexed by the day number itself,
        // while the cell cache uses i - 1.
        for (int i = 1; i <= maxDay; i++)
        {
            if (cachedSignInCommonRewards.Count < maxDay)
            {
                // Maps a day to its 1-based row. Days 1 to 5 go to row 1 and day 6 goes to row 2.
                // The row is then read from the list at containerIndex - 1.
                int containerIndex = i % 5 == 0 ? i / 5 : i / 5 + 1;//预设在哪一行
                SystemItemInfo signinreward = Singleton<SignInModel>.Instance.GetSignInDaysData(i);
                SignInRewardItem signInRewardCreated = ItemManager.Instance.CreateSignInItem(signinreward, RewardExampleGO,
                    rewardSubContainers[containerIndex - 1]);
                signInRewardCreated.transform.localScale = Vector3.one;
                signInRewardCreated.transform.localPosition = Vector3.zero;
                signInRewardCreated.name = "ID-" + i;
                signInRewardCreated.AlredaySignedIn = Singleton<SignInModel>.Instance.SignInStatusDays[i];
                cachedSignInCommonRewards.Add(signInRewardCreated);
            }
            else
            {
                cachedSignInCommonRewards[i - 1].UpdateItem(Singleton<SignInModel>.Instance.GetSignInDaysData(i));
                cachedSignInCommonRewards[i - 1].AlredaySignedIn = Singleton<SignInModel>.Instance.SignInStatusDays[i];
            }
        }
    }

    void UpdateBarPosition()
    {
        // From 15 continued days onward, the list scrolls to the bottom (0). Otherwise it scrolls
        // to the top (1), so the current part of the month stays in view.
        if (Singleton<SignInModel>.Instance.SignInDaysContinue >= 15)
        {
            SignInRect.verticalNormalizedPosition = 0f;
        }
        else
        {
            SignInRect.verticalNormalizedPosition = 1f;
        }
    }

    void OnBtnDaySignIn()
    {
        InfoManager.Instance.RPCSystemEarnSignReward((rpcRsp) =>
        {
            c2s.system_earn_sign_reward.response retpc = rpcRsp as c2s.system_earn_sign_reward.response;
            if (retpc.result)
            {
                // The order matters. SaveSignInTime makes the next AcrossDay check see today's
                // date, which keeps the button disabled. The streak is incremented before
                // CheckSignInStatus so that method receives the new count. The redraw comes last
                // so it reflects all of these changes.
                Singleton<SignInModel>.Instance.isFirstSignIn = false;
                Singleton<SignInModel>.Instance.HasSignedIn = true;
               
                Singleton<SignInModel>.Instance.UnCheckRedPointActTime += 1;

                Singleton<SiginResetManager>.Instance.SaveSignInTime();
                
                Singleton<SignInModel>.Instance.AddSignInDaysContinue();
                
                Singleton<SignInModel>.Instance.CheckSignInStatus(Singleton<SignInModel>.Instance.SignInDaysContinue);

                UpdateSignInPanel();
            }
            else
            {
                string dlgMsg = GameMsgManager.GetMsg("sign", "tips_sign_false");
                UIManager.Instance.ShowDialogTips(dlgMsg, true);
            }
        });
    }

    void OnBtnDayTotalSignIn()
    {
        InfoManager.Instance.RPCSystemEarnTotalSignReward((rpcRsp) =>
        {
            c2s.system_earn_total_sign_reward.response retpc = rpcRsp as c2s.system_earn_total_sign_reward.response;
            if (retpc.result)
            {
                // The claim is recorded against the currently shown target before the panel
                // redraws, and the redraw then picks the next target.
                int totalSignInDays = Singleton<SignInModel>.Instance.GetShouldShowTotalDay();
                // When the shown total is 0 or less, 3 is used as the total.
                Singleton<SignInModel>.Instance.CheckSignInTotalStatus(totalSignInDays <= 0 ? 3 : totalSignInDays);//签到逻辑总天数，显示总天数

                //2.6.0 签到消失红点 调整为 既要每天看到 又要每次进入游戏只能看到一次
                Singleton<SignInModel>.Instance.UnCheckRedPointActTime += 1;

                UpdateSignInPanel();
            }
            else
            {
                string dlgMsg = GameMsgManager.GetMsg("sign", "tips_get_total_reward_false");
                UIManager.Instance.ShowDialogTips(dlgMsg, true);
            }
        });
    }
}
