/*
 * Holds one league's data and its badges, each badge with its unlock level, missions and rewards.
 * A badge is found by its tag with a linear scan.
 */
using System;
using System.Collections.Generic;

public class SigLegueInfo
{
    public class BadgeInfo
    {
        public int OwnerLegueTag;
        public int BadgeTag;
        public string BadgeName;
        public string BadgeSpriteName;
        public string BadgeDescLabel;
        public int BadgeLockLv;
        public List<int> Missions;
        public int BadgePrefectNum;
        public List<SystemItemInfo> BadgeReward;
    }

    public int Index;
    public int LegueTag;
    public string LegueName;
    public int UnLockBadgeNum;
    public int FirsetLegueMission;
    public List<BadgeInfo> BadgeList;

    public BadgeInfo GetBdgeInfoByBadgeTag(int tag)
    {
        // Returns the first badge with the given tag, or null if none matches. BadgeList must be
        // set before this is called.
        for (int i = 0; i < BadgeList.Count; i++)
        {
            if (BadgeList[i].BadgeTag == tag)
            {
                return BadgeList[i];
            }
        }
        return null;

    }
}
