/*
 * Holds research slot and research reward data converted from protocol messages into plain integer
 * fields and item lists.
 */
using static GameConst;
using System.Collections.Generic;


public class ResearchSoltInfo
{
    // 序号
    public int SoltIndex;
    public int PokeBallTag;
    public int PokeBallRank;
    public int ResearchFinishTime;    

    /// <summary>
    /// The c2s and s2c slot messages carry the same four fields, and each is narrowed to int.
    /// </summary>
    public ResearchSoltInfo(SprotoType.c2s.research_solt_info info)
    {
        SoltIndex = (int)info.solt_index;
        PokeBallTag = (int)info.poke_ball_tag;
        PokeBallRank = (int)info.poke_ball_rank;
        ResearchFinishTime = (int)info.research_finish_time;
    }

    public ResearchSoltInfo(SprotoType.s2c.research_solt_info info)
    {
        SoltIndex = (int)info.solt_index;
        PokeBallTag = (int)info.poke_ball_tag;
        PokeBallRank = (int)info.poke_ball_rank;
        ResearchFinishTime = (int)info.research_finish_time;
    }
}

public class ResearchRewardInfo
{
    public int Rarity;
    public List<ItemInfo> RewardItem;

    /// <summary>
    /// RewardItem stays null, not empty, when the message has no reward_item field.
    /// </summary>
    public ResearchRewardInfo(SprotoType.c2s.research_reward_info info)
    {
        Rarity = (int)info.rarity;
        if (info.HasReward_item)
        {
            RewardItem = new List<ItemInfo>();
            ItemInfo item;
            for (int i = 0; i < info.reward_item.Count; i++)
            {
                item = new ItemInfo(info.reward_item[i]);
                RewardItem.Add(item);
            }
        }
    }
}
