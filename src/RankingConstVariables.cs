/*
 * Plain data holders for ranked mode, mostly built from Sproto network messages by casting each
 * field to int, plus the RankModel singleton that keeps the ranked session's shared state.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a player id with whether that player has confirmed.
/// </summary>
public class RankMatchStatusInfo
{
    public int playerID;
    public bool isConfirmed;
    public RankMatchStatusInfo()
    {

    }
    public RankMatchStatusInfo(int id, bool confirm)
    {
        this.playerID = id;
        this.isConfirmed = confirm;
    }
}

public class RankPokemonInfo
{
    public int PokeTag;
    public int PokeRank;
    public int PokePower;
    public bool IsSelf;

    /// <summary>
    /// IsSelf is not set here and stays false unless it is assigned later.
    /// </summary>
    public RankPokemonInfo(SprotoType.s2c.gameplay_startup.request.addtion_pokemon_info info)
    {
        this.PokeTag = (int)info.pokemon_tag;
        this.PokeRank = (int)info.pokemon_rank;
        this.PokePower = (int)info.pokemon_power;
    }
}

public class RankAdditionPlayerInfo
{
    public int PlayerID;
    public int PlayerLevel;
    public string PlayerName;
    public string GuildName;
    public int iconID;
    public int areaID;
    public List<RankPokemonInfo> PokemonList = new List<RankPokemonInfo>();

    /// <summary>
    /// Copies the player fields and converts each creature entry from the message into a
    /// RankPokemonInfo.
    /// </summary>
    public RankAdditionPlayerInfo(SprotoType.s2c.gameplay_startup.request.startup_addtion_info info)
    {
        this.PlayerID = (int)info.player_id;
        this.PlayerLevel = (int)info.player_level;
        this.PlayerName = info.player_name;
        this.GuildName = info.guild_name;
        this.iconID = (int)info.icon_id;
        this.areaID = (int)info.area_id;
        this.PokemonList.Clear();
        foreach (SprotoType.s2c.gameplay_startup.request.addtion_pokemon_info pokeInfo in info.pokemon_list)
        {
            this.PokemonList.Add(new RankPokemonInfo(pokeInfo));
        }
    }
}

public class RankPokeBallStatInfo
{
    public int RewardPokemonTag;
    public int RewardPokemonRank;
    public int RewardStatus;

    public RankPokeBallStatInfo() { }
    public RankPokeBallStatInfo(SprotoType.s2c.adventure_notify_match_reward.request.pokeball_status_info info)
    {
        this.RewardPokemonTag = (int)info.reward_pokemon_tag;
        this.RewardPokemonRank = (int)info.reward_pokemon_rank;
        this.RewardStatus = (int)info.pokeball_reward_status;
    }
}

public class RankProportionInfo
{
    /// <summary>
    /// Starts at -1 with the parameterless constructor; the other two constructors overwrite it.
    /// </summary>
    public int Proportion = -1;
    public int RemainTime;

    public RankProportionInfo()
    {

    }
    public RankProportionInfo(int proportion, int remainTime)
    {
        this.Proportion = proportion;
        this.RemainTime = remainTime;
    }
    public RankProportionInfo(SprotoType.s2c.adventure_proportion proInfo)
    {
        this.Proportion = (int)proInfo.proportion;
        this.RemainTime = (int)proInfo.remain;
    }
}

public class RankSeasonInfo
{
    public int SeasonID;
    public int SeasonBeginDay;
    public int SeasonStartTime;
    public int SeasonFinishTime;
    public int SeasonLimitHighLevel;
    public RankSeasonInfo() { }
    public RankSeasonInfo(SprotoType.s2c.adventure_update_season_info.request.adventure_season_info info)
    {
        this.SeasonID = (int)info.season_id;
        this.SeasonBeginDay = (int)info.server_start_day;
        // SeasonBeginDay comes from server_start_day and is the key RankingAllGradePanel uses for
        // grade reward lookups.
        this.SeasonStartTime = (int)info.start_time;
        this.SeasonFinishTime = (int)info.finish_time;
        // Taken from reward_set, this is the highest grade RankingAllGradePanel lists.
        this.SeasonLimitHighLevel = (int)info.reward_set;
    }
}

public class RankShopInfo
{
    public int ShopItemID;
    public int ShopItemTag;
    public int ShopItemCount;
    public int ShopItemPrice;
    public int ShopItemBuyLeftTime;
    public int ShopItemDiscount;

    public RankShopInfo() { }
    public RankShopInfo(SprotoType.c2s.adventure_shop_item item)
    {
        this.ShopItemID = (int)item.item_id;
        this.ShopItemTag = (int)item.item_tag;
        this.ShopItemCount = (int)item.item_count;
        this.ShopItemPrice = (int)item.score_price;
        // available_buy_count is stored under this name.
        this.ShopItemBuyLeftTime = (int)item.available_buy_count;
        this.ShopItemDiscount = (int)item.discount;
    }
}

public class RankModel : Singleton<RankModel>
{
    public List<RankShopInfo> CurRankShopInfo = new List<RankShopInfo>();
    public float SuspendLeftTime { get; set; }
    public int SuspendTimeStamp { get; set; }
    /// <summary>
    /// Remaining seconds are SuspendLeftTime minus the seconds elapsed since SuspendTimeStamp, both
    /// stamps converted with Util.GetUnixDateTime. Left 120 with stamp 1000 and now 1030 gives 90.
    /// There is no clamping, so the result can go negative.
    /// </summary>
    public int LeftRankTime
    {
        get
        {
            int CurStamp = Kernel.Instance.LogicTime;

            var ValDiffer = Util.GetUnixDateTime(CurStamp) - Util.GetUnixDateTime(SuspendTimeStamp);

            return (int)(SuspendLeftTime - ValDiffer.TotalSeconds);
        }
    }
    public string CurrentChapterName
    {
        get
        {
            // AreaID 2 builds the key chapter_2_title.
            string AreaKey = string.Format("chapter_{0}_title", AreaID);

            string ChapterName = GameMsgManager.GetMsg("ranking", AreaKey);
            return ChapterName;
        }
    }
    public int AreaID { get; set; }
    public int LocalRankSpriteTime { get; set; }
    public int TotalRankSpriteCount { get; set; }
    public float PokeInfoEffectDelay { get; set; }
    public RankingLoadingPanel RankLoadPanel { get; set; }
    public bool HasLoadedAllModels { get; set; }
    public bool HasPlayedEnterAreaAnim { get; set; }
    public bool HasReachedToFinalProgress { get; set; }
    public bool IsStartRanking { get; set; }
    public int LastRankTotalScore { get; set; }
    public int LastRankShopScore { get; set; }
    public int RankIncreaseExp { get; set; }
    public float RankExtraProportion { get; set; }
    public RankSeasonInfo CurRankSeasonInfo { get; set; }
    public RankPokeBallStatInfo CurRankPokeBallStatInfo { get; set; }
    /// <summary>
    /// Unlike CurRankShopInfo, these list properties start null until assigned.
    /// </summary>
    public List<SystemItemInfo> CurRankItemRewardInfo { get; set; }
    public List<RankMatchStatusInfo> MatchStatusInfos { get; set; }
}
