/*
 * Holds the day's star chest state: the total stars and refresh count reported by the server, plus
 * a lock flag. Construction records the current day through SiginResetManager. ClearData zeroes
 * all three values while the client waits for fresh data after a reconnect. GetChestShowInfoByID
 * maps a level to display data from config.
 */
using UnityEngine;

public class StarChestModel : Singleton<StarChestModel>
{
    // 最大可刷新次数
    public const int MaxGetRewardCount = 10;

    /*
     * 判断宝箱现在是否是锁定状态
     * 
     * True 锁定状态 false 开锁状态
     * */
    private bool isLocked;

    // 当前已经获取到的星星的数量
    private int totalStarNum;

    private int refreshedNum;

    public StarChestModel()
    {
        //保存当天时间 便于跨天计算
        Singleton<SiginResetManager>.Instance.SaveStarChestGetTime();
        PlayerInfo playerInfo = InfoManager.Instance.CurPlayerInfo;
        // refreshedNum is still 0 at this point, so isLocked starts false; afterwards only the
        // IsLocked setter or ClearData changes it.
        isLocked = refreshedNum >= 1;
    }

    /*
     * 判断宝箱现在是否是锁定状态
     * True 锁定状态 false 开锁状态
     * */
    public bool IsLocked
    {
        get { return isLocked; }
        set { isLocked = value; }
    }

    public bool IsFirstGetStar
    {
        // Derived from the refresh count: 0 refreshes gives true and 1 or more gives false.
        get { return refreshedNum < 1; }
    }

    /// <summary>
    /// 服务器返回的当前玩家获得的总星星数量 用于显示和 星星宝箱开启后的计算
    /// </summary>
    public int TotalStarCount
    {
        get
        {
            return totalStarNum;
        }
        set { totalStarNum = value; }
    }

    /// <summary>
    /// 服务器返回的已经开启的星星宝箱数量  
    /// </summary>
    public int RefreshedCount
    {
        get
        {
            return refreshedNum;
        }
        set { refreshedNum = value; }
    }


    /// <summary>
    /// 预留接口 当服务器有配置的时候开启获取
    /// </summary>
    public int MaxDayUnlockedCount
    {
        get
        {
            // Returns a constant 0 whatever the state.
            return 0;
        }
    }

    /// <summary>
    /// 代替初始化 给重连接使用的 用户清理数据 等待新数据过来
    /// </summary>
    public void ClearData()
    {
        this.refreshedNum = 0;
        this.totalStarNum = 0;
        this.isLocked = false;
    }

    public GeneralChestShowInfo GetChestShowInfoByID(int level )
    {
        GeneralChestShowInfo chestShowInfo = null;
        // 根据等级去获取对应的配置数据模型
        BaseChestRewardConfigData chestConfigData =
            BaseDataConfig.Instance.GetStarChestRewardDataByID(level);
        if (chestConfigData != null)
        {
            chestShowInfo = new GeneralChestShowInfo(chestConfigData.ChestIconName, chestConfigData.CopperMin,
            chestConfigData.CopperMax, chestConfigData.CardNum, chestConfigData.BlueCardMinNum,
            chestConfigData.PurCardMinNum, chestConfigData.GoldCardMinNum);
        }
        else
        {
            // 没有配置的提示报错
            DYLogger.LogError("Can't Find the Data By this Level ID.Please check the arena level.", null);
        }
        // Null when the level has no config, so callers must check before using the result.
        return chestShowInfo;
    }
}
