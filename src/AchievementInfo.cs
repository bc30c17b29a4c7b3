/*
 * Holds one achievement's tag, progress, completion flag and current difficulty, copied from the
 * server achievement_info message with each numeric field cast to int.
 */
using UnityEngine;

public class AchievementInfo
{
    public int AchiTag;
    public int CurProcess;
    public bool Complete;
    public int CurDift;

    public AchievementInfo()
    {
    }

    public AchievementInfo(SprotoType.s2c.achievement_info info)
    {
        AchiTag = (int)info.achievement_tag;
        CurProcess = (int)info.current_process;
        Complete = info.complete;
        CurDift = (int) info.current_difficulty;
    }
}
