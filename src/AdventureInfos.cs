/*
 * Holds the data for one adventure run, filled from server messages. AdventureGameInfo is the
 * aggregate. Each of its two constructors reads one kind of message and copies only the fields
 * whose Has flag is set. It turns each list entry into a mission, event, portal or power-reward
 * record. The smaller classes hold mission progress, end-of-run rewards and totals, and per-match
 * counters; ExploreManager builds the last three from its own handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using SprotoType;

/// <summary>
/// Progress toward one mission. When updates arrive it is matched by missionTag, and progress and
/// goal are copied from the server as plain counts.
/// </summary>
public class AdventureMissionInfo
{
    public string missionTag;
    public int missionProgress;
    public int missionGoal;

    public AdventureMissionInfo(string missTag, int missProgress, int missGoal)
    {
        this.missionTag = missTag;
        this.missionProgress = missProgress;
        this.missionGoal = missGoal;
    }
}

/// <summary>
/// One end-of-run reward item; ExploreManager sorts these in ascending order of finalItemRank
/// before showing them.
/// </summary>
public class AdventureCompleteRewardInfo
{
    public int finalItemTag;
    public int finalItemCount;
    public int finalItemRank;
    public AdventureCompleteRewardInfo(int itemTag, int itemCount, int itemRank)
    {
        this.finalItemTag = itemTag;
        this.finalItemCount = itemCount;
        this.finalItemRank = itemRank;
    }
}

/// <summary>
/// Totals reported when a run completes; the parameterless constructor leaves both at zero.
/// </summary>
public class AdventureCompleteStatInfo
{
    public int totalScore;
    public int prefectCount;
    public AdventureCompleteStatInfo(int totalScore,int prefectCount)
    {
        this.totalScore = totalScore;
        this.prefectCount = prefectCount;
    }

    public AdventureCompleteStatInfo() { }
}

/// <summary>
/// Match counters; the parameterless constructor leaves all three at zero until a match notice
/// assigns a new object.
/// </summary>
public class AdventureMatchStatInfo
{
    public int matchedCount;
    public int matchedWinCount;
    public int totalDefeatCount;

    public AdventureMatchStatInfo(int matchedCount, int matchedWinCount, int totalDefeatCount)
    {
        this.matchedCount = matchedCount;
        this.matchedWinCount = matchedWinCount;
        this.totalDefeatCount = totalDefeatCount;
    }

    public AdventureMatchStatInfo() { }
}

/// <summary>
/// Snapshot of one run's state. A numeric field whose Has flag is absent keeps its default of zero.
/// Neither constructor sets the player position strings.
/// </summary>
public class AdventureGameInfo
{
    public int mapID;
    public int mapTag;
    public int curRandomRewardNum;
    public int randomRewardNum;
    public int score;
    public int curStrength;
    public int maxStrength;
    public int curEnergy;
    public int maxEnergy;

    public int curFinalRewardNum;
    public int finalRewardNum;

    public bool extraEventConstActive;

    public string playerPosX;
    public string playerPosY;
    public string playerPosZ;

    public List<AdventurePowerRewardInfo> powerRewardInfo = new List<AdventurePowerRewardInfo>();
    public List<AdventureEventInfo> eventInfo = new List<AdventureEventInfo>();
    public List<AdventurePortalInfo> portalInfo = new List<AdventurePortalInfo>();
    public List<AdventureMissionInfo> missionInfo = new List<AdventureMissionInfo>();
    
    /// <summary>
    /// Built from the start-game reply. This reply sets no current strength, energy, score or
    /// final-reward counts, so those stay zero. Every event and power reward starts unfinished and
    /// unearned.
    /// </summary>
    public AdventureGameInfo(SprotoType.c2s.adventure_start_game.response rsp)
    {
        powerRewardInfo.Clear();
        eventInfo.Clear();
        portalInfo.Clear();
        missionInfo.Clear();

        if (rsp.HasMap_id)
        {
            // Each numeric value is cast to int as it is copied.
            this.mapID = (int)rsp.map_id;
        }

        if (rsp.HasMap_tag)
        {
            this.mapTag = (int)rsp.map_tag;
        }

        if (rsp.HasRandom_reward_num)
        {
            this.randomRewardNum = (int)rsp.random_reward_num;
        }

        if (rsp.HasMax_strength)
        {
            this.maxStrength = (int)rsp.max_strength;
        }

        if (rsp.HasAdventure_max_power)
        {
            this.maxEnergy = (int)rsp.adventure_max_power;
        }

        if (rsp.HasPower_reward_list)
        {
            foreach (var item in rsp.power_reward_list)
            {
                // The reward id comes before the tag here, while AdventureEventInfo below takes
                // the tag first.
                this.powerRewardInfo.Add(new AdventurePowerRewardInfo((int)item.reward_id, (int)item.reward_tag, false));
            }
        }

        if (rsp.HasAdventure_event_list)
        {
            foreach (var item in rsp.adventure_event_list)
            {
                // Position and patrol strings are kept exactly as received; nothing here parses
                // them.
                this.eventInfo.Add(new AdventureEventInfo((int)item.event_tag, (int)item.event_id, item.event_position, item.event_patrol, false));
            }
        }

        if (rsp.HasAdventure_transport)
        {
            foreach (var item in rsp.adventure_transport)
            {
                DYLogger.Log("传送门激活状态:" + item.active);
                // The portal's transport tag becomes its portalID, the key later matched against
                // active transport lists.
                this.portalInfo.Add(new AdventurePortalInfo(item.transport_tag, item.active));
            }
        }

        if (rsp.HasAdventure_mission)
        {

            foreach (var item in rsp.adventure_mission)
            {
                this.missionInfo.Add(new AdventureMissionInfo(item.mission_tag, (int)item.mission_progress, (int)item.mission_goal));
            }
        }
    }

    /// <summary>
    /// Built from the player base-info notice. Unlike the start reply, it carries current strength,
    /// energy, score and event finish flags. It has no power-reward list, so powerRewardInfo stays
    /// empty.
    /// </summary>
    public AdventureGameInfo(SprotoType.s2c.system_notify_player_base_info.request.player_base_info baseInfo)
    {
        this.powerRewardInfo.Clear();
        this.eventInfo.Clear();
        this.portalInfo.Clear();
        this.missionInfo.Clear();

        if (baseInfo.HasAdventure_map_tag)
        {
            this.mapTag = (int)baseInfo.adventure_map_tag;
        }

        if (baseInfo.HasAdventure_map_id)
        {
            this.mapID = (int)baseInfo.adventure_map_id;
        }

        if (baseInfo.HasAdventure_current_random_reward)
        {
            this.curRandomRewardNum = (int)baseInfo.adventure_current_random_reward;
        }

        if (baseInfo.HasAdventure_random_reward)
        {
            this.randomRewardNum = (int)baseInfo.adventure_random_reward;
        }

        if (baseInfo.HasAdventure_score)
        {
            this.score = (int)baseInfo.adventure_score;
        }

        if (baseInfo.HasAdventure_current_finial_reward_num)
        {
            this.curFinalRewardNum = (int)baseInfo.adventure_current_finial_reward_num;
        }

        if (baseInfo.HasAdventure_finial_reward_num)
        {
            this.finalRewardNum = (int)baseInfo.adventure_finial_reward_num;
        }

        if (baseInfo.HasAdventure_strength)
        {
            this.curStrength = (int)baseInfo.adventure_strength;
        }
        if (baseInfo.HasAdventure_max_strength)
        {
            this.maxStrength = (int)baseInfo.adventure_max_strength;
        }

        if (baseInfo.HasAdventure_power)
        {
            this.curEnergy = (int)baseInfo.adventure_power;
        }

        if (baseInfo.HasAdventure_trie_travel_active)
        {
            this.extraEventConstActive = baseInfo.adventure_trie_travel_active;
        }

        if (baseInfo.HasAdventure_event_list)
        {
            foreach (var item in baseInfo.adventure_event_list)
            {
                // Each event keeps the server's finish flag, so events already completed come back
                // as finished.
                this.eventInfo.Add(new AdventureEventInfo((int)item.event_tag, (int)item.event_id, item.event_position, item.event_patrol, item.finish));
            }
        }

        if (baseInfo.HasAdventure_transport)
        {
            foreach (var item in baseInfo.adventure_transport)
            {
                this.portalInfo.Add(new AdventurePortalInfo(item.transport_tag, item.active));
            }
        }

        if (baseInfo.HasAdventure_mission)
        {

            foreach (var item in baseInfo.adventure_mission)
            {
                this.missionInfo.Add(new AdventureMissionInfo(item.mission_tag, (int)item.mission_progress, (int)item.mission_goal));
            }
        }
    }
}

/// <summary>
/// One power reward. isEarned is false when the record is built from the start reply.
/// </summary>
public class AdventurePowerRewardInfo
{
    public int rewardID;
    public int rewardTag;
    public bool isEarned;
    public AdventurePowerRewardInfo(int rewardID, int rewardTag, bool isEarned)
    {
        this.rewardID = rewardID;
        this.rewardTag = rewardTag;
        this.isEarned = isEarned;
    }
}
/// <summary>
/// eventID is the key that event-reward notices match on. eventFinished becomes true when a notice
/// carries the same ID.
/// </summary>
public class AdventureEventInfo
{
    public int eventTag;
    public int eventID;
    public string eventPos;
    public string eventPatrol;
    public bool eventFinished;
    public AdventureEventInfo(int eventTag, int eventID, string eventPos, string eventPatrol,bool eventFinished)
    {
        this.eventTag = eventTag;
        this.eventID = eventID;
        this.eventPos = eventPos;
        this.eventPatrol = eventPatrol;
        this.eventFinished = eventFinished;
    }
}

/// <summary>
/// portalActived only changes from false to true, and only in the reward handler, when portalID
/// appears in an active transport list.
/// </summary>
public class AdventurePortalInfo
{
    public string portalID;
    public bool portalActived;
    public AdventurePortalInfo(string portalID, bool portalActived)
    {
        this.portalID = portalID;
        this.portalActived = portalActived;
    }
}
