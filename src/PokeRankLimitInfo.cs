//宝可梦进化到某一形态需要满足的等级、强化、觉醒
public class PokeRankLimitInfo
{
    /// <summary>
    /// PokeRank names the form; the other three hold its requirements.
    /// </summary>
    public int PokeRank;
    public int PokeLv;
    public int PokeStrength;
    public int PokeAwake;
}
