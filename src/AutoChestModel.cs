/*
 * Singleton that keeps the idle chest's state: how many chests are ready to open, the time left in
 * the current stage, a cached time value and a first-get flag. All four are plain read/write
 * properties with no checks. GetChestShowInfoByID reads the reward config for an arena level and
 * copies its icon, copper range and card counts into a display object.
 */
using UnityEngine;

/*
 * 挂机宝箱的数据模型类
 * */
public class AutoChestModel : Singleton<AutoChestModel>
{
    // 拥有的可打开的宝箱数量
    private int canOpenChestCounts;
    // 挂机宝箱当前阶段的剩余时间
    private int leftTime;
    private int cachedLastTime;
    // 是否是首次获取宝箱
    private bool isFirstGetChest = true;
    
    public int CanOpenChestCounts
    {
        get { return canOpenChestCounts; }
        set { canOpenChestCounts = value; }
    }

    public int LeftTime
    {
        get { return leftTime; }
        set { leftTime = value; }
    }

    public bool IsFirstGetChest
    {
        get { return isFirstGetChest; }
        set { isFirstGetChest = value; }
    }

    public int CachedLastTime
    {
        get { return cachedLastTime; }
        set { cachedLastTime = value; }
    }

    /*
     * 根据竞技场等级获取当前挂机宝箱开出的内容信息
     * */
    public GeneralChestShowInfo GetChestShowInfoByID(int arenaLev)
    {
        GeneralChestShowInfo chestShowInfo = null;
        // 根据等级去获取对应的配置数据模型
        BaseChestRewardConfigData chestConfigData =
            BaseDataConfig.Instance.GetAutoChestRewardDataByID(arenaLev);
        // The config result is used without a null check, so the arena level must have a config
        // entry.
        chestShowInfo = new GeneralChestShowInfo(chestConfigData.ChestIconName, chestConfigData.CopperMin,
            chestConfigData.CopperMax, chestConfigData.CardNum, chestConfigData.BlueCardMinNum,
            chestConfigData.PurCardMinNum, chestConfigData.GoldCardMinNum);
        return chestShowInfo;
    }
}
