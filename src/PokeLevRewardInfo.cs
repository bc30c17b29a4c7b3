//宝可梦升到某一等级时解锁的技能
public class PokeLevRewardInfo
{
    /// <summary>
    /// Filled by PockmonLevelRewardConfig.GetLvInfos from the level key and its skill_tag value.
    /// </summary>
    public int pokeLv;
    public int skillTag;
}
