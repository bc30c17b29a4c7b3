/*
 * Shows one monster card on the ranked loading screen and reports when its portrait has loaded.
 * UpdateItem picks the frame for the monster's awake level, sets name and power, then loads the
 * portrait asynchronously. Each finished load increments RankModel.LocalRankSpriteTime. The load
 * that brings the count up to TotalRankSpriteCount calls SetOriginTween on
 * RankModel.RankLoadPanel, which later calls SetEffect on every card. ResetItemStatus clears the
 * card between matches.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 排位赛加载界面,精灵卡牌
/// </summary>
public class RankingLoadingCardItem : BaseUI
{
    public GameObject PokeAppearEffect;
    public Image PokeHeadImage;
    public Text PokeName;
    public Text PokePower;

    // 对应觉醒等级的底板名称
    public AwakeFrameAndColor[] FrameArrayConfig;

    private bool isPlayerSelf;

    public bool IsPlayerSelf { get { return isPlayerSelf; } set { isPlayerSelf = value; } }

    /// <summary>
    /// 排位赛加载界面选中精灵函数
    /// </summary>
    public void UpdateItem(RankPokemonInfo rankPokeInfo)
    {
        // 获取精灵列表信息
        var pokemonInfos = InfoManager.Instance.CurPlayerInfo.PlayerSelfPokemonInfo;

        // 搜索当前排行榜精灵与列表匹配的精灵
        PokemonInfo _pokemonInfo = null;
        // The loop keeps the last entry whose tag matches, and finds none when the player does not
        // own this monster.
        for (int i = 0; i < pokemonInfos.Count; i++)
        {
            if (pokemonInfos[i].PokemonTag == rankPokeInfo.PokeTag)
            {
                _pokemonInfo = pokemonInfos[i];
            }
        }

        // 如果搜索不到匹配的精灵，创建一个新的精灵到当前的挂载点上
        if (_pokemonInfo == null)
        {
            // An unowned monster is shown with awake level 0 and the rank the server sent.
            _pokemonInfo = new PokemonInfo();
            _pokemonInfo.PokemonTag = rankPokeInfo.PokeTag;
            _pokemonInfo.PokemonRank = rankPokeInfo.PokeRank;
            _pokemonInfo.PokeAwake = 0;
        }

        // 更新选中精灵的底板
        for (int i = 0; i < FrameArrayConfig.Length; i++)
        {
            // Every frame object is switched off except those whose Awake equals the monster's,
            // and the name outline takes that entry's color. With no matching entry, all frames
            // stay hidden.
            if (FrameArrayConfig[i].Awake == _pokemonInfo.PokeAwake)
            {
                FrameArrayConfig[i].FrameObject.SetActive(true);
                var outLine = PokeName.GetComponent<Outline>();
                if (outLine != null)
                {
                    outLine.effectColor = FrameArrayConfig[i].OutlineColor;
                }
            }
            else
            {
                FrameArrayConfig[i].FrameObject.SetActive(false);
            }
        }

        PokeName.text = _pokemonInfo.GetPokemonName();

        // The player's own cards compute power from local monster data; opponent cards show the
        // power sent by the server.
        if (rankPokeInfo.IsSelf)
        {
            var poke = PockmonManager.Ins.GetPokeInfoByTag(_pokemonInfo.PokemonTag);

            if (poke != null)
            {
                PokePower.text = string.Format(GameMsgManager.GetMsg("common", "text_ranking_loading_powerhint"), InfoManager.CalculatePokemonPower(poke));
            }
            else
            {
                PokePower.text = "xxx";
            }
        }
        else
        {
            PokePower.text = string.Format(GameMsgManager.GetMsg("common", "text_ranking_loading_powerhint"),rankPokeInfo.PokePower);
        }

        CardContainer cardContainer = GenericResourceManager.Instance.GetCardContainer();

        if (cardContainer != null)
        {
            AssetManager.Instance.GetCacheAssetAsync<CardContainer>(rankPokeInfo.PokeTag, (GameObject go, object[] arg2) =>
             {
                 if (go == null)
                 {
                     Debug.LogError("get card info fail! poke tag:" + rankPokeInfo.PokeTag);
                     // Returning here skips the counter, so after a failed load the count can fall
                     // short of TotalRankSpriteCount.
                     return;
                 }
                 PokemonCardAvatarInfo info = go.GetComponent<PokemonCardAvatarInfo>();

                 // The portrait key is tag * 10 + rank, so tag 25 at rank 2 asks for 252.
                 PokeHeadImage.sprite = info.GetPokemonModleImage(rankPokeInfo.PokeTag * 10 + rankPokeInfo.PokeRank);

                 Singleton<RankModel>.Instance.LocalRankSpriteTime++;

                 // 已经实例化完成
                 if (Singleton<RankModel>.Instance.LocalRankSpriteTime >= Singleton<RankModel>.Instance.TotalRankSpriteCount)
                 {
                     Singleton<RankModel>.Instance.RankLoadPanel.SetOriginTween();
                 }
             });
        }
    }


    public void ResetItemStatus()
    {
        PokeName.text = string.Empty;
        PokePower.text = string.Empty;
        PokeHeadImage.sprite = null;
        PokeHeadImage.transform.parent.gameObject.SetActive(false);
        PokeAppearEffect.SetActive(false);
    }


    public void SetEffect()
    {
        PokeAppearEffect.SetActive(true);
        Loom.QueueOnMainThreadWithDely(() =>
        {
            // The portrait frame appears after RankModel.PokeInfoEffectDelay, which
            // RankingLoadingPanel.Show copies from its inspector value.
            PokeHeadImage.transform.parent.gameObject.SetActive(true);
        },Singleton<RankModel>.Instance.PokeInfoEffectDelay);
    }

    [Serializable]
    public struct AwakeFrameAndColor
    {
        public int Awake;
        public GameObject FrameObject;

        public Color OutlineColor;
    }
}
