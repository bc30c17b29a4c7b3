/// <summary>
/// pokemon_rank_limit.json: creature tag, then the rank (decimal text) to evolve into, then the
/// level, strength and awake it needs.
/// </summary>
public class PokemonRankLimitConfig : JsonConfig
{
    private static PokemonRankLimitConfig _instance;

    public PokemonRankLimitConfig(string configFilePath) : base(configFilePath)
    {
    }

    public PokemonRankLimitConfig(string configAB, string assetName) : base(configAB, assetName)
    {
        _loadBundleAsync = false;
    }

    public static PokemonRankLimitConfig Ins
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PokemonRankLimitConfig("allconfig", "pokemon_rank_limit.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Returns null when the creature or the rank has no entry, which callers read as "no further
    /// evolution".
    /// </summary>
    public PokeRankLimitInfo GetPokeRankLimit(int pokeTag, int rank)
    {
        string pokeKey = pokeTag.ToString();
        string rankKey = rank.ToString();
        if (!GenerProp[pokeKey].ContainKey(rankKey))
        {
            return null;
        }
        GenericProperty rankGene = GenerProp[pokeKey][rankKey];
        PokeRankLimitInfo info = new PokeRankLimitInfo();
        info.PokeRank = rank;
        info.PokeLv = rankGene["pokemon_level"].AsInt();
        info.PokeStrength = rankGene["pokemon_strength"].AsInt();
        info.PokeAwake = rankGene["pokemon_awake"].AsInt();
        return info;
    }
}
