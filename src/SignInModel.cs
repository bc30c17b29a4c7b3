/*
 * Singleton holding the player's monthly sign-in state. The constructor reads the player's sign-in
 * counts and last sign-in time, decides whether today is already signed, then builds the day and
 * every-third-day gift tables from config and marks the ones already reached. InitAllSignInStatus
 * must run before CheckAllSignInStatus, because marking only touches existing keys.
 * GetShouldShowTotalDay picks the next gift milestone to show, and ClearData empties everything.
 */
using System.Collections.Generic;
using UnityEngine;

public class SignInModel : Singleton<SignInModel>
{
    /// <summary>
    /// 连续签到的总天数
    /// </summary>
    private int signInDaysContinue;

    /// <summary>
    /// Day number to signed flag, keyed only for days 1 to the month length that have a reward
    /// config row.
    /// </summary>
    private Dictionary<int, bool> signInStatusDays = new Dictionary<int, bool>();

    /// <summary>
    /// Gift milestone day (3, 6, 9, ...) to reached flag, again only for days with config rows.
    /// </summary>
    private Dictionary<int, bool> signInTotalGifts = new Dictionary<int, bool>();

    private bool hasSignedIn = false;

    private bool isLastTotalGift = false;

    /// <summary>
    /// 累积签到的总天数
    /// </summary>
    public int TotalSignInDays = 0;

    public bool isFirstSignIn = true;

    public int UnCheckRedPointActTime = 0;

    public SignInModel()
    {
        isFirstSignIn = true;
        UnCheckRedPointActTime = 0;

        PlayerInfo baseInfo = InfoManager.Instance.CurPlayerInfo;
        Util.TryInvoke(() => {
            signInDaysContinue = baseInfo.TotalSiginCount;
            System.DateTime signInTime = Util.GetUnixDateTime(baseInfo.LastSiginTime);
            System.DateTime curTime = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
            // Same calendar day when year and day of year both match, e.g. a last sign-in at 09:00
            // and a logic time at 23:00 of the same day give true.
            hasSignedIn = (signInTime.Year == curTime.Year && signInTime.DayOfYear == curTime.DayOfYear);
            TotalSignInDays = baseInfo.SiginRewardTotalSiginCount;
            InitAllSignInStatus();
            CheckAllSignInStatus();
        });
    }

    public Dictionary<int, bool> SignInStatusDays
    {
        get
        {
            return this.signInStatusDays;
        }
    }

    public Dictionary<int, bool> SignInTotalGifts
    {
        get
        {
            return this.signInTotalGifts;
        }
    }

    public int SignInDaysContinue
    {
        get
        {
            return this.signInDaysContinue;
        }
    }

    public bool HasSignedIn
    {
        get
        {
            return this.hasSignedIn;
        }
        set
        {
            this.hasSignedIn = value;
        }
    }

    public bool IsLastTotalGift
    {
        get
        {
            return this.isLastTotalGift;
        }
    }

    /// <summary>
    /// 根据本地数据检查本月签到次数和月度累积签到次数
    /// </summary>
    private void CheckAllSignInStatus()
    {
        // Marks days up to the continuous count; day 0 is never a key and is skipped, e.g. a count
        // of 4 marks days 1 to 4.
        for (int i = 0; i <= this.signInDaysContinue; i++)
        {
            CheckSignInStatus(i);
        }

        // With TotalSignInDays 7, configured milestones 3 and 6 become reached.
        for (int i = 0; i <= this.TotalSignInDays; i++)
        {
            CheckSignInTotalStatus(i);
        }
    }

    public void InitAllSignInStatus()
    {
        int daysInCurMonth = Util.GetMaxDayOfMonth();
        for (int i = 1; i <= daysInCurMonth; i++)
        {
            SignInRewardConfigData data = BaseDataConfig.Instance.GetSignInRewardDataByID(i);
            if (data == null)
                continue;

            // Dictionary.Add throws on an existing key, so this must run only on empty tables,
            // e.g. after ClearData.
            this.signInStatusDays.Add(i, false);
        }

        // Milestones step by 3 up to the month length: a 31-day month gives 3 to 30, a 28-day
        // month 3 to 27.
        for (int i = 3; i <= daysInCurMonth; i += 3)
        {
            SignInRewardContinueConfigData data = BaseDataConfig.Instance.GetSignInRewardTotalDataByID(i);
            if (data == null)
                continue;

            this.signInTotalGifts.Add(i, false);
        }
    }


    public void CheckSignInStatus(int dayID)
    {
        if (this.signInStatusDays.ContainsKey(dayID))
        {
            this.signInStatusDays[dayID] = true;
        }
    }

    public void CheckSignInTotalStatus(int dayID)
    {
        if (this.signInTotalGifts.ContainsKey(dayID))
        {
            this.signInTotalGifts[dayID] = true;
        }
    }

    /// <summary>
    /// 添加连续签到缓存(一般用于刚刚签到,把签到记录存入)
    /// </summary>
    public void AddSignInDaysContinue()
    {
        // Only the counter changes; call CheckSignInStatus for the new day if signInStatusDays
        // must match.
        this.signInDaysContinue += 1;
    }

    public SystemItemInfo GetSignInDaysData(int dayID)
    {
        SignInRewardConfigData itemConfig = BaseDataConfig.Instance.GetSignInRewardDataByID(dayID);

        // dayID needs a config row and RewardTag must parse as an integer, or this throws.
        SystemItemInfo item = new SystemItemInfo(int.Parse(itemConfig.RewardTag), itemConfig.RewardItemNum);

        return item;
    }

    public SystemItemInfo[] GetSignInTotalDaysData(int dayID)
    {
        SignInRewardContinueConfigData itemConfig = BaseDataConfig.Instance.GetSignInRewardTotalDataByID(dayID);
        List<SystemItemInfo> items = new List<SystemItemInfo>();

        foreach (var tmp in itemConfig.kvDatas)
        {
            int rewardItemID = tmp.RewardItemID;
            int rewardItemNum = tmp.RewardItemNum;
            items.Add(new SystemItemInfo(rewardItemID, rewardItemNum));
        }
        return items.ToArray();
    }

    public int GetShouldShowTotalDay()
    {
        int showDay = 0;
        int maxNoticeDay = 30;
        // Finds the first milestone not yet reached. The loop runs up to and including the month
        // length, so a milestone on the very last day of the month is also checked.
        for (int i = 0; i <= Util.GetMaxDayOfMonth(); i++)
        {
            bool canReceive;
            if (signInTotalGifts.TryGetValue(i, out canReceive))
            {
                if (!canReceive)
                {
                    showDay = i;
                    break;
                }
            }
        }

        // Zero means every milestone is reached or none exists; a 28-day month then shows 27 and a
        // 31-day month 30, and isLastTotalGift stays true until ClearData.
        if (showDay == 0)
        {
            this.isLastTotalGift = true;
            if (Util.GetMaxDayOfMonth() < maxNoticeDay)
            {// 本月最后一天小于30天
                showDay = maxNoticeDay - 3;
            }
            else
            {
                showDay = maxNoticeDay;
            }
        }

        return showDay;
    }

    /// <summary>
    /// Resets all state except isFirstSignIn.
    /// </summary>
    public void ClearData()
    {
        this.signInStatusDays.Clear();
        this.signInTotalGifts.Clear();
        this.signInDaysContinue = 0;
        this.TotalSignInDays = 0;
        this.UnCheckRedPointActTime = 0;
        this.hasSignedIn = false;
        this.isLastTotalGift = false;
    }

}
