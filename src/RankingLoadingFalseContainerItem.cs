/*
 * Shows the backing frame for one loading-screen slot. The frame is chosen by the player's own
 * awake level for the given monster tag, or awake 0 when the player does not own that monster.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 排位赛加载界面，精灵的假底板，根据对应的觉醒显示不同的假底板
/// </summary>
public class RankingLoadingFalseContainerItem : BaseUI
{
    // 对应觉醒等级的底板名称
    public AwakeFrame[] FrameArrayConfig;

    public void UpdateItem(int pokeTag)
    {
        // 获取精灵列表信息
        var pokemonInfos = InfoManager.Instance.CurPlayerInfo.PlayerSelfPokemonInfo;

        // 搜索当前排行榜精灵与列表匹配的精灵
        PokemonInfo _pokemonInfo = null;
        // The last owned entry with a matching tag wins.
        for (int i = 0; i < pokemonInfos.Count; i++)
        {
            if (pokemonInfos[i].PokemonTag == pokeTag)
            {
                _pokemonInfo = pokemonInfos[i];
            }
        }

        // 如果搜索不到匹配的精灵，创建一个新的精灵到当前的挂载点上
        if (_pokemonInfo == null)
        {
            _pokemonInfo = new PokemonInfo();
            _pokemonInfo.PokemonTag = pokeTag;
            _pokemonInfo.PokeAwake = 0;
        }


        // Only entries whose Awake equals the found level stay active, so an unlisted level leaves
        // every frame hidden.
        for (int i = 0; i < FrameArrayConfig.Length; i++)
        {
            if (FrameArrayConfig[i].Awake == _pokemonInfo.PokeAwake)
            {
                FrameArrayConfig[i].FrameObject.SetActive(true);
            }
            else
            {
                FrameArrayConfig[i].FrameObject.SetActive(false);
            }
        }
    }

    [Serializable]
    public struct AwakeFrame
    {
        public int Awake;
        public GameObject FrameObject;
    }
}
