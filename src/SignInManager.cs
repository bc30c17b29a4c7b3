/*
 * Keeps the player's last sign-in timestamp and a streak count for the seven-day sign-in in one
 * lazily created static instance. It also answers two calendar questions about that timestamp:
 * whether it falls on today's date, and whether more than one day has passed since. Reset reloads
 * both values from the current player info and refreshes the sign-in red point.
 */
using System;
using SprotoType;

public class SignInManager : IManager
{
    public SignInManager()
    {
    }

    static SignInManager instance;

    /// <summary>
    /// Creates the instance on first access. Init returns this object rather than the static one,
    /// so the two match only when Init is called on Instance.
    /// </summary>
    public static SignInManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SignInManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// 最近一次签到的时间
    /// </summary>
    public int LastSignInTime
    {
        get;
        set;
    }

    /// <summary>
    /// 累计签到次数（累计签到专用）
    /// </summary>
    public int ContiniueSignInTime
    {
        get;
        set;
    }

    /// <summary>
    /// Length of the streak cycle. A stored count at or above this value is treated as 0 when it is
    /// loaded.
    /// </summary>
    public const int MaxSignInDay = 7;

    /// <summary>
    /// 今天是否签到
    /// </summary>
    /// <returns></returns>
    public bool HasSignIn()
    {
        bool result = false;
        var lastLoginUTC = Util.GetUnixDateTime(LastSignInTime);
        var nowUTC = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        // Both year and day-of-year must match. Day 40 of one year and day 40 of the next year do
        // not count as the same day.
        result = (lastLoginUTC.Year == nowUTC.Year) && (lastLoginUTC.DayOfYear == nowUTC.DayOfYear);
        return result;
    }

    /// <summary>
    /// 断签
    /// </summary>
    /// <returns></returns>
    public bool HasSuspendSign()
    {
        bool result = false;
        var lastLoginUTC = Util.GetUnixDateTime(LastSignInTime);
        var nowUTC = Util.GetUnixDateTime(Kernel.Instance.LogicTime);
        // Compares calendar dates, not hours. A last sign-in yesterday gives 1, which does not
        // count as a break. Two days ago gives 2, which does.
        result = (nowUTC.Date - lastLoginUTC.Date).Days > 1;
        return result;
    }

    public IManager Init()
    {
        return this;
    }

    public void Reset()
    {
        try
        {
            LastSignInTime = InfoManager.Instance.CurPlayerInfo.LastSiginTime;
            // Starts a new cycle after a full streak. For example, a server count of 7 gives 0,
            // and 6 gives 6.
            ContiniueSignInTime = (InfoManager.Instance.CurPlayerInfo.TotalSiginCount >= MaxSignInDay) ? 0 : InfoManager.Instance.CurPlayerInfo.TotalSiginCount;
            USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kSign);
        }
        catch (System.Exception ex)
        {
            // If any step throws, for example because player info is unavailable, the message is
            // only logged. Fields already set in the try block keep their new values.
            UnityEngine.Debug.Log(ex.Message);
        }
    }
    
    
}
