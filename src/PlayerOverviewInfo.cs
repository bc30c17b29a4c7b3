/*
 * Holds another player's overview as returned by system_fetch_player_overview_info, with every
 * numeric field cast to int. The optional best pokemon is wrapped in the nested
 * OverviewPokemonInfo.
 */
using UnityEngine;
using System.Security.Cryptography;

public class PlayerOverviewInfo
{
    /// <summary>
    /// The constructor does not fill this field; callers must call SetID.
    /// </summary>
    public int CurOverViewID;
    public int AdventureMatchedCount;
    public int AdventureMatchWinCount;
    public int AdventurePrefetCount;
    public int AdventureTotalDefeat;
    public int PlayerSkinTag;
    public string Name;
    public int GameExp;
    public int Vip;
    public int TaskAchievementScore;
    public int MatchmakingTotalScore;

    /// <summary>
    /// Stays null when the response has no best pokemon entry.
    /// </summary>
    public OverviewPokemonInfo BestPokemonInfo;

    public class OverviewPokemonInfo
    {
        public OverviewPokemonInfo(SprotoType.c2s.system_fetch_player_overview_info.response.overview_pokemon_info info)
        {
            PokeTag = (int)info.pokemon_tag;
            PokeAwake = (int)info.pokemon_awake;
            PokeStrenth = (int)info.pokemon_strength;
            PokePower = (int)info.pokemon_power;
            PokeRank = (int)info.pokemon_rank;
        }

        public int PokeTag;
        public int PokeAwake;
        public int PokeStrenth;
        public int PokePower;
        public int PokeRank;
    }

    public PlayerOverviewInfo(SprotoType.c2s.system_fetch_player_overview_info.response.player_overview_info info)
    {
        AdventureMatchedCount = (int)info.adventure_matched_count;
        AdventureMatchWinCount = (int)info.adventure_matched_win_count;
        AdventurePrefetCount = (int)info.adventure_prefet_count;
        AdventureTotalDefeat = (int)info.adventure_total_defeat;
        PlayerSkinTag = (int)info.player_skin_tag;
        Name = info.name;
        GameExp = (int)info.game_exp;
        Vip = (int)info.vip;
        TaskAchievementScore = (int)info.task_achievement_score;
        MatchmakingTotalScore = (int)info.matchmaking_total_score;
        if (info.HasBest_pokmeon_info)
        {
            BestPokemonInfo = new OverviewPokemonInfo(info.best_pokmeon_info);
        }
    }

    public void SetID(int id)
    {
        CurOverViewID = id;
    }
}
