/*
 * Builds daily mission entries from their own JSON file, then completes each entry with a
 * description, trace option and jump module. Those three come from BaseDataConfig's
 * DailyMissionTrace section, looked up by the entry's checkpoint and checker. Entries are found by
 * their task tag used as a plain numeric string key.
 */
using LitJson;

public class DailyMissionConfigData
{
    /// <summary>
    /// 每日任务标题Prefix
    /// </summary>
    public const string kMissionTitle = "daily_mission_name";

    /// <summary>
    ///  每日任务来源
    /// </summary>
    public const string kMissionChecker = "daily_mission_checker";

    /// <summary>
    /// 活跃度奖励
    /// </summary>
    public const string kMissionActive = "reward_active";

    /// <summary>
    ///  checkpoint
    /// </summary>
    public const string kMissionCheckPoint = "daily_mission_checkpoint";
    /// <summary>
    /// 每日任务来源
    /// </summary>
    public string MissionChecker;
    /// <summary>
    ///  checkpoint
    /// </summary>
    public string MissionCheckPoint;
    /// <summary>
    /// 每日任务标题
    /// </summary>
    public string MissionTitle;
    public string MissionDesc;
    public string MissionTrace;
    /// <summary>
    /// 活跃度奖励
    /// </summary>
    public int MissionActive;
    /// <summary>
    /// JumpModule comes from the trace data, not from this entry's own JSON.
    /// </summary>
    public SysType JumpModule;

    /// <summary>
    /// Checker and checkpoint are read first because they are the inputs to the trace lookup. The
    /// trace data is used without a null check, so BaseDataConfig must have its config loaded when
    /// this runs.
    /// </summary>
    public DailyMissionConfigData(JsonData jsonData)
    {
        MissionChecker = Util.GetJsonData(jsonData, kMissionChecker,string.Empty);
        MissionCheckPoint = Util.GetJsonData(jsonData, kMissionCheckPoint, string.Empty);
        DailyMissionTraceData traceData = BaseDataConfig.Instance.GetDailyMissioTraceData(MissionCheckPoint, MissionChecker);
        MissionTitle = Util.GetJsonData(jsonData,kMissionTitle,string.Empty);
        MissionActive = Util.GetJsonData(jsonData,kMissionActive, 0);
        MissionDesc = traceData.missionDesc;
        MissionTrace = traceData.traceOption;
        JumpModule = traceData.traceModule;
    }

}


/// <summary>
/// 每日任务表格数据读取
/// </summary>
public class DailyMissionConfig : JsonConfig
{
    private static DailyMissionConfig _instance = null;

    public DailyMissionConfig(string configFilePath)
        : base(configFilePath)
    {
    }

    public DailyMissionConfig(string configAB, string assetName)
        : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }

    /// <summary>
    /// The first access creates the shared instance, and later accesses reuse it.
    /// </summary>
    public static DailyMissionConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DailyMissionConfig("allconfig", "daily_mission_define.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// The key is the tag alone, so a taskTag of 7 reads the entry "7". Null is returned while
    /// ConfigData is not loaded.
    /// </summary>
    public DailyMissionConfigData GetDailyTaskInfoDataByID(int taskTag)
    {
        DailyMissionConfigData configData = null;

        if (ConfigData != null)
        {
            JsonData jd = ConfigData[string.Format("{0}", taskTag)];

            configData = new DailyMissionConfigData(jd);
        }

        return configData;
    }
}
