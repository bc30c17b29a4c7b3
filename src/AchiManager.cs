/// <summary>
/// Wraps the current player's achievement records and the two achievement reward RPCs behind a
/// lazily created singleton. Lookups read InfoManager.Instance.CurPlayerInfo.TaskAchiList, and
/// CanAAchiFinish joins a player record with its AchiConfig entry to decide whether a reward can be
/// claimed. The RPC methods only build requests and hand them, with the caller's handler, to
/// NetworkManager.
/// </summary>
public class AchiManager : Manager
{
    static AchiManager instance;
    public static AchiManager Ins
    {
        get {
            if (instance == null) {
                instance = new AchiManager();
            }
            return instance;
        }
    }

    public AchiManager()
    {

    }

    /// <summary>
    /// Linear scan that returns the first record whose AchiTag matches, or null when none does.
    /// </summary>
    public AchievementInfo GetAchiInfo(int achiTag)
    {
        for (int i = 0; i < InfoManager.Instance.CurPlayerInfo.TaskAchiList.Count; i++)
        {
            if (InfoManager.Instance.CurPlayerInfo.TaskAchiList[i].AchiTag == achiTag)
            {
                return InfoManager.Instance.CurPlayerInfo.TaskAchiList[i];
            }
        }
        return null;
    }

    public bool CanAAchiFinish(int achiTag)
    {
        bool returnBool = false;
        AchievementInfo info = GetAchiInfo(achiTag);
        if (info != null) {
            // Any exception from the two config lookups is swallowed here, so the method answers
            // false.
            try
            {
                AchiConfigData data = AchiConfig.Ins.GetAchiConfigDataByTag(achiTag);
                AchiConfigData.AchiDifData diifData = data.GetDiftDataByTag(info.CurDift);
                // True only when progress has reached the current difficulty's MaxPoregress and
                // the record isn't already Complete; for example CurProcess 10 against
                // MaxPoregress 10 with Complete false gives true, while CurProcess 9 gives false.
                returnBool = info.CurProcess >= diifData.MaxPoregress && !info.Complete;
            }
            catch (System.Exception)
            {
            } 
        }
        return returnBool;
    }

    /// <summary>
    /// 领取 成就的奖励
    /// </summary>
    /// <param name="achTag">成就的id</param>
    /// <param name="diffTag">难度，按领取的难度</param>
    /// <param name="onResponse">回调</param>
    public void RPCTaskEarnAchReward(int achTag, int diffTag, RpcRspHandler onResponse)
    {
        SprotoType.c2s.task_earn_achievement_reward.request req = new SprotoType.c2s.task_earn_achievement_reward.request();
        req.achievement_tag = achTag;
        req.difficulty_tag = diffTag;
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.task_earn_achievement_reward>(req, onResponse);
    }

    /// <summary>
    /// 领总等级奖励
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCTaskEarnAchievementLevelReward(RpcRspHandler onResponse)
    {
        // This protocol is sent with a null request, so it carries no fields.
        NetworkManager.Instance.SendRpcMsg<Protocol.c2s.task_earn_achievement_level_reward>(null, onResponse);
    }
}
