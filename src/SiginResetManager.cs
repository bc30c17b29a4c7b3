/*
 * Stores small pieces of per-player UI state through Util's int, bool and string key-value
 * helpers, and checks whether the current logic time has moved into a new day, month or week
 * compared with a stored value. AcrossDay, AcrossMonth and AcrossWeek only read their key, run the
 * optional callback when the period differs, and record the result in a flag that callers read
 * right afterwards through IsAcrossDay, IsAcrossMonth or IsAcrossWeek. A missing key defaults to
 * the current value, so a check reports no crossing until a different value has been saved, for
 * example by SaveSignInTime. The remaining methods are paired save/get wrappers around fixed keys
 * for ranking, adventure team, map, PvP and reward state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SprotoType;

public class SiginResetManager : Singleton<SiginResetManager>, IManager
{
    /// <summary>
    /// Holds the day last read by AcrossDay; it is overwritten on every call and read nowhere else
    /// in this class.
    /// </summary>
    int cachedDay;

    int cachedMonth;

    /// <summary>
    /// Result of the most recent AcrossDay call. It stays false until AcrossDay has run, so read it
    /// only after calling that method.
    /// </summary>
    bool isAcrossDay;

    public bool IsAcrossDay
    {
        get
        {
            return this.isAcrossDay;
        }
    }

    bool isAcrossMonth;

    public bool IsAcrossMonth
    {
        get
        {
            return this.isAcrossMonth;
        }
    }


    bool isAcrossWeek;

    public bool IsAcrossWeek
    {
        get
        {
            return this.isAcrossWeek;
        }
    }

    /// <summary>
    /// Returns the shared singleton instance, not this object, in case the two differ.
    /// </summary>
    public IManager Init()
    {
        return Singleton<SiginResetManager>.Instance;
    }
    public void Reset()
    {
    }

    /// <summary>
    /// Only the day of the month is compared. A saved 5 and a current 5 count as the same day even
    /// if the month differs, which is why callers also run AcrossMonth. The callback runs before
    /// the flag is set.
    /// </summary>
    public void AcrossDay(string key, Action acrossDayAction = null)
    {
        var unixDateTime = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        cachedDay = Util.GetInt(key, unixDateTime.Day);

        if (cachedDay != unixDateTime.Day)
        {
            if (acrossDayAction != null)
                acrossDayAction();

            isAcrossDay = true;
        }
        else
        {
            isAcrossDay = false;
        }
    }

    /// <summary>
    /// Only the month number is compared, so the same month in another year counts as the same
    /// month.
    /// </summary>
    public void AcrossMonth(string key, System.Action acrossMonthAction = null)
    {
        var unixDateTime = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        cachedMonth = Util.GetInt(key, unixDateTime.Month);

        if (cachedMonth != unixDateTime.Month)
        {
            if (acrossMonthAction != null)
                acrossMonthAction();

            isAcrossMonth = true;
        }
        else
        {
            isAcrossMonth = false;
        }
    }

    /// <summary>
    /// 跨周
    /// </summary>
    /// <param name="key">缓存时间的键</param>
    /// <param name="acrossWeekAction">需要做的事情</param>
    public void AcrossWeek(string key, System.Action acrossWeekAction = null)
    {
        // The cached value is a DateTime string, both written and parsed with the current
        // culture's format. A missing key falls back to "now", so the two week starts match and no
        // crossing is reported.
        DateTime currentTime = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        string cacheTime = Util.GetString(key, currentTime.ToString());
        DateTime cacheTimeTransform = Convert.ToDateTime(cacheTime);

        // Moves each time back to its week's Sunday at midnight, because Sunday is DayOfWeek 0.
        // For example, a Wednesday goes back 3 days and a Sunday goes back 0 days. The two times
        // fall in different weeks exactly when these Sundays differ.
        DateTime startTime = currentTime.AddDays(-(int)currentTime.DayOfWeek).Date;
        DateTime endTime = cacheTimeTransform.AddDays(-(int)cacheTimeTransform.DayOfWeek).Date;

        if (startTime != endTime)
        {
            if (acrossWeekAction != null)
                acrossWeekAction();

            isAcrossWeek = true;
        }
        else
        {
            isAcrossWeek = false;
        }
    }

    public void SaveRankingSelectedChapter(int chapter)
    {
        Util.SetInt("ranking_chapter_select", chapter);
    }

    public int GetRankingSelectedChapter()
    {
        return Util.GetInt("ranking_chapter_select", 1);
    }

    public void SaveRankingNewestUnlockedID(int id)
    {
        Util.SetInt("ranking_chapter_new_unlocked", id);
    }

    public int GetRankingNewestUnlockedID()
    {
        return Util.GetInt("ranking_chapter_new_unlocked", 1);
    }

    public void SaveFirstOpenRankPanel()
    {
        // Clears the first-open flag and records when it happened, so GetFirstOpenRankPanel can
        // raise the flag again after a day.
        Util.SetBool("first_rankpanel_open", false);
        Util.SetInt("first_rankpanel_open_day", Kernel.Instance.LogicTime);
    }
    public bool GetFirstOpenRankPanel()
    {
        DateTime nowDate = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        // An unset timestamp reads as 0. The flag comes back true once at least 24 elapsed hours
        // separate that time from now. This uses elapsed time, not the calendar date, so an open
        // at 23:00 is not reset at midnight.
        DateTime lastLoginTime = Util.GetUnixDateTime(Util.GetInt("first_rankpanel_open_day", 0));
        if ((nowDate - lastLoginTime).TotalDays >= 1)
        {
            Util.SetBool("first_rankpanel_open", true);
        }

        // Without a saved value, the panel counts as not yet opened and true is returned.
        return Util.GetBool("first_rankpanel_open", true);
    }


    /// <summary>
    /// Stores at most three ids, and any extra ids are dropped. Each empty slot is written as -1,
    /// so a shorter team overwrites slots left over from an earlier, longer one.
    /// </summary>
    public void SaveAdventureTeamData(List<int> idList)
    {
        Util.SetInt("adventure_team_key_1", idList.Count > 0 ? idList[0] : -1);
        Util.SetInt("adventure_team_key_2", idList.Count > 1 ? idList[1] : -1);
        Util.SetInt("adventure_team_key_3", idList.Count > 2 ? idList[2] : -1);
    }

    /// <summary>
    /// Rebuilds the team in slot order and skips slots holding -1. An id that really is -1 cannot
    /// round-trip.
    /// </summary>
    public List<int> GetAdventureTeamData()
    {
        int id1 = Util.GetInt("adventure_team_key_1", -1);
        int id2 = Util.GetInt("adventure_team_key_2", -1);
        int id3 = Util.GetInt("adventure_team_key_3", -1);

        var list = new List<int>();
        if (id1 != -1)
        {
            list.Add(id1);
        }

        if (id2 != -1)
        {
            list.Add(id2);
        }

        if (id3 != -1)
        {
            list.Add(id3);
        }

        return list;
    }

    public void SaveSignInTime()
    {
        // Writes both keys that SignInPanel passes to AcrossDay and AcrossMonth. Once they are
        // written, those checks report no crossing until the date changes.
        Util.SetInt("first_login_current_date_day", Util.GetUnixDateTime(Kernel.Instance.LogicTime).Day);
        Util.SetInt("first_login_current_date_month", Util.GetUnixDateTime(Kernel.Instance.LogicTime).Month);
    }

    public void SaveScoreChestGetTime()
    {
        Util.SetInt("first_scoreChest_current_date_day", Util.GetUnixDateTime(Kernel.Instance.LogicTime).Day);
    }

    public void SaveStarChestGetTime()
    {
        Util.SetInt("first_star_chest_current_date_day", Util.GetUnixDateTime(Kernel.Instance.LogicTime).Day);
    }

    public void SaveDailyGetTime()
    {
        // Stores the short date string in the current culture's format, along with the day number.
        Util.SetString("first_daily_task_current_date", Util.GetUnixDateTime(Kernel.Instance.LogicTime).ToShortDateString());
        Util.SetInt("first_daily_task_current_date_day", Util.GetUnixDateTime(Kernel.Instance.LogicTime).Day);
    }

    /// <summary>
    /// Position components are truncated to whole numbers. For example, 12.9 is stored as 12 and
    /// -3.7 as -3.
    /// </summary>
    public void SaveAdventureMapData(Vector3 rtPos, int mapID)
    {
        Util.SetInt("adventure_map_id", mapID);
        Util.SetInt("adventure_rtpos_x", (int)rtPos.x);
        Util.SetInt("adventure_rtpos_y", (int)rtPos.y);
        Util.SetInt("adventure_rtpos_z", (int)rtPos.z);
    }

    public int GetAdventureMapID()
    {
        // Returns -2 when no map has been saved.
        return Util.GetInt("adventure_map_id", -2);
    }

    public Vector3 GetAdventureRTPos()
    {
        // Each axis defaults to 100 when nothing has been saved.
        int rtPosX = Util.GetInt("adventure_rtpos_x", 100);
        int rtPosY = Util.GetInt("adventure_rtpos_y", 100);
        int rtPosZ = Util.GetInt("adventure_rtpos_z", 100);

        return new Vector3((float)rtPosX, (float)rtPosY, (float)rtPosZ);
    }

    public void SaveAdventureGameModePvP(int mapID, bool value)
    {
        // Writes the same map key as SaveAdventureMapData, so the later of the two calls decides
        // GetAdventureMapID.
        Util.SetInt("adventure_map_id", mapID);
        Util.SetBool("adventure_pvp", value);
    }

    public bool GetAdventureGameModePvP()
    {
        return Util.GetBool("adventure_pvp", false);
    }

    public void SaveAdventureEffectIndex(int powerIndex)
    {
        Util.SetInt("adventure_power_index", powerIndex);
    }

    public int GetAdventureEffectIndex()
    {
        return Util.GetInt("adventure_power_index", -1);
    }

    public void SaveAdventureGetStarReward(bool value)
    {
        Util.SetBool("adventure_get_star_reward", value);
    }

    public bool GetAdventureStarRewardRec()
    {
        // Returns true by default when no value has been saved.
        return Util.GetBool("adventure_get_star_reward", true);
    }
}
