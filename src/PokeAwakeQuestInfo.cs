/*
 * Converts the server's awakening quest record into client lists of int progress values and
 * ItemInfo rewards.
 */
using System.Collections.Generic;
using static Protocol.c2s;
using static Protocol.s2c;

public class PokeAwakeQuestInfo
{
    public int QuesetTag;
    /// <summary>
    /// 任务的进度
    /// </summary>
    public List<int> QuestItemProgress;
    /// <summary>
    /// 领取之后才会有数据
    /// </summary>
    public List<ItemInfo> QuesetReward;
    /// <summary>
    /// 当前任务进度ID
    /// </summary>
    public int QuestID;
    public PokeAwakeQuestInfo(SprotoType.s2c.awake_quest_info info)
    {
        QuesetTag = (int)info.quest_tag;
        QuestID = (int)info.quest_id;
        // Each list is created only when its protocol field is present, so QuestItemProgress and
        // QuesetReward stay null otherwise, and callers must check for null before using them.
        if (info.HasQuest_item_progress)
        {
            QuestItemProgress = new List<int>();
            for (int i = 0; i < info.quest_item_progress.Count; i++)
            {
                // Each progress value is narrowed with an int cast and keeps the order it had in
                // the protocol list.
                QuestItemProgress.Add((int)info.quest_item_progress[i]);
            }
        }
        if (info.HasQuest_reward)
        {
            QuesetReward = new List<ItemInfo>();
            for (int i = 0; i < info.quest_reward.Count; i++)
            {
                ItemInfo item = new ItemInfo(info.quest_reward[i]);
                QuesetReward.Add(item);
            }
        }
    }

}
