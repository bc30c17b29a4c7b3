/*
 * Runs the ranked-match loading screen, from the server's startup message until the battle may
 * begin. OnGetPlayersStartupInfo accepts only game mode 1. It shows the panel, records both
 * players and sums their monster counts into RankModel.TotalRankSpriteCount. It then collects the
 * needed card bundle names and fills both sides' cards and backing frames. Cards report loaded
 * portraits until SetOriginTween waits out the entry animation and sets HasPlayedEnterAreaAnim,
 * while the FinishMatchProgress event sets HasLoadedAllModels. Update waits for both flags, then
 * runs a three-second progress bar, hides the panel and releases the battle. OnDisable clears the
 * state for the next match.
 */
using System.Collections.Generic;
using DG.Tweening;
using SprotoType;
using UnityEngine;
using UnityEngine.UI;

public class RankingLoadingPanel : BaseUI
{
    /// <summary>
    /// Card items are reused by index across matches. New ones are created only when a side has
    /// more monsters than existing items.
    /// </summary>
    public List<RankingLoadingCardItem> playerSelfCardItems = new List<RankingLoadingCardItem>();
    public List<RankingLoadingCardItem> playerEnemyCardItems = new List<RankingLoadingCardItem>();

    public GameObject RankPokePrefab;

    public Image MatchProgress;

    // 我方玩家信息部分
    [Header("自身玩家部分")]
    public Image PlayerSelfImage; //玩家自选形象
    public Text PlayerSelfName; // 玩家姓名
    public Text PlayerSelfLevel; // 玩家等级
    public Text PlayerGuildName; // 公会名称

    public Transform PokeSelfLayout; // 选中精灵的挂载点

    // 敌方玩家信息部分
    [Header("敌对玩家部分")]
    public Image PlayerEnemyImage;
    public Text PlayerEnemyName;
    public Text PlayerEnemyLevel;
    public Text PlayerEnemyGuildName;

    public Transform PokeEnemyLayout;

    // 加载界面能量球动画
    public Animator EnterAreaAnim;

    // 加载界面旋转特效
    [Header("特效旋转部分")]
    public GameObject RankLoadEffect;

    // 精灵信息特效持续时间
    [Header("精灵信息特效持续时间")]
    public float PokeInfoEffectDelay;

    /// <summary>
    /// Backing frames are a fixed set assigned in the inspector; a slot beyond their count only
    /// logs an error.
    /// </summary>
    public List<RankingLoadingFalseContainerItem> playerSelfFallbackItems = new List<RankingLoadingFalseContainerItem>();
    public List<RankingLoadingFalseContainerItem> playerEnemyFallbackItems = new List<RankingLoadingFalseContainerItem>();

    /// <summary>
    /// 玩家自己的排位赛精灵信息
    /// </summary>
    RankAdditionPlayerInfo playerSelfRankInfo;

    /// <summary>
    /// 对手的排位赛精灵信息
    /// </summary>
    RankAdditionPlayerInfo playerEnemyRankInfo;

    /// <summary>
    /// 对战游戏模式
    /// </summary>
    int battleGameMode;

    /// <summary>
    /// 精灵卡牌资源容器
    /// </summary>
    CardContainer cardContainer;

    /// <summary>
    /// Becomes true three seconds after the progress bar starts, but only when BattleManager has no
    /// waiting queue. Each Show(true) clears it.
    /// </summary>
    private bool loadFinish;

    /// <summary>
    /// 当前界面加载所需要的所有精灵卡牌的AssetBundle
    /// </summary>
    List<string> allCardBundleName = new List<string>();

    /// <summary>
    /// Bundle names needed by the current match's cards. It is filled in OnGetPlayersStartupInfo
    /// and cleared on disable.
    /// </summary>
    public List<string> AllCardBundleName
    {
        get { return allCardBundleName; }
    }

    public bool GetLoadFinish()
    {
        return loadFinish;
    }

    /// <summary>
    /// 给界面添加事件监听
    /// </summary>
    protected override void InitEvent()
    {
        base.InitEvent();
        EventDispatcher.Instance.RegistEvent<Protocol.s2c.gameplay_startup>(OnGetPlayersStartupInfo);
        EventDispatcher.Instance.RegistEvent(EventEnum.FinishMatchProgress, OnFinishMatchProgress);
    }

    /// <summary>
    /// 移除界面监听事件
    /// </summary>
    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.gameplay_startup>(OnGetPlayersStartupInfo);
        EventDispatcher.Instance.RemoveEvent(EventEnum.FinishMatchProgress, OnFinishMatchProgress);
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        ResetRankingLoadingData();
    }

    public override void Show(bool show)
    {
        base.Show(show);

        // Copied on every call so each card's SetEffect reads this panel's reveal delay.
        Singleton<RankModel>.Instance.PokeInfoEffectDelay = PokeInfoEffectDelay;

        // The bar and the rotating effect are reset whether the panel is being shown or hidden.
        MatchProgress.fillAmount = 0;
        RankLoadEffect.SetActive(false);

        if (show)
        {
            // Registers this panel as the one cards report to, keeping any existing registration.
            if (Singleton<RankModel>.Instance.RankLoadPanel == null)
            {
                Singleton<RankModel>.Instance.RankLoadPanel = this;
            }

            loadFinish = false;
        }
    }

    public void SetOriginTween()
    {
        // Waits the full entry animation length before revealing the cards. It resets the
        // loaded-sprite counter for the next match.
        Loom.QueueOnMainThreadWithDely(()=>
        {
            if (Singleton<RankModel>.Instance.RankLoadPanel != null)
            {
                Singleton<RankModel>.Instance.LocalRankSpriteTime = 0;
                Singleton<RankModel>.Instance.RankLoadPanel.playerSelfCardItems.ForEach(cardItem => { cardItem.SetEffect(); });
                Singleton<RankModel>.Instance.RankLoadPanel.playerEnemyCardItems.ForEach(cardItem => { cardItem.SetEffect(); });
                Singleton<RankModel>.Instance.HasPlayedEnterAreaAnim = true;
            }
        }, Util.GetAnimLength(EnterAreaAnim));
    }

    /// <summary>
    /// 重置整个排位赛加载界面的所有信息
    /// </summary>
    private void ResetRankingLoadingData()
    {
        PlayerSelfName.text = string.Empty;
        PlayerSelfLevel.text = string.Empty;
        PlayerGuildName.text = string.Empty;

        playerSelfCardItems.ForEach(item => { item.ResetItemStatus(); });

        PlayerEnemyName.text = string.Empty;
        PlayerEnemyLevel.text = string.Empty;
        PlayerEnemyGuildName.text = string.Empty;

        playerEnemyCardItems.ForEach(item => { item.ResetItemStatus(); });

        // LocalRankSpriteTime is reset in SetOriginTween, not here.
        Singleton<RankModel>.Instance.TotalRankSpriteCount = 0;

        Singleton<RankModel>.Instance.HasPlayedEnterAreaAnim = false;
        Singleton<RankModel>.Instance.HasLoadedAllModels = false;
        Singleton<RankModel>.Instance.HasReachedToFinalProgress = false;

        allCardBundleName.Clear();
    }

    /// <summary>
    /// 获取玩家启动游戏信息
    /// </summary>
    object OnGetPlayersStartupInfo(string eventName, params object[] args)
    {
        // The first argument must be the startup request. The sprite total must start at zero,
        // which ResetRankingLoadingData ensures when the panel is disabled.
        SprotoType.s2c.gameplay_startup.request result = args[0] as SprotoType.s2c.gameplay_startup.request;

        cardContainer = GenericResourceManager.Instance.GetCardContainer();

        // 只有排位赛才开放当前界面
        if (result.game_mode != 1)
        {
            // Other modes leave the panel hidden and its data unchanged.
            Debug.LogWarning("当前游戏模式为:" + result.game_mode);
            return null;
        }
        Show(true);

        // 创建对战into界面
        foreach (var player_addtion_info in result.addtion_info)
        {
            // 判断是否是玩家自己
            if (player_addtion_info.player_id == InfoManager.Instance.CurPlayerInfo.PlayerID)
            {
                playerSelfRankInfo = new RankAdditionPlayerInfo(player_addtion_info);

                Singleton<RankModel>.Instance.TotalRankSpriteCount += playerSelfRankInfo.PokemonList.Count;
            }
            else
            {
                // Each entry whose player ID differs from the current player's overwrites the
                // enemy info, while every entry adds to the total.
                playerEnemyRankInfo = new RankAdditionPlayerInfo(player_addtion_info);

                Singleton<RankModel>.Instance.TotalRankSpriteCount += playerEnemyRankInfo.PokemonList.Count;
            }
        }

        // 获取卡牌原画需要的Bundle,防止Bundle被卸载
        Debug.Log("获取卡牌原画需要的Bundle,防止Bundle被卸载");
        // Runs after cardContainer is fetched at the top of this method; without a container, no
        // names are collected.
        DoRankingCardBundleName(playerSelfRankInfo.PokemonList);
        DoRankingCardBundleName(playerEnemyRankInfo.PokemonList);

        // 获取当前战斗模式
        battleGameMode = (int)result.game_mode;

        // 设置玩家的信息
        UpdateRankPlayerSelfInfo();
        // 设置敌人的信息
        UpdateRankPlayerEnemyInfo();

        return null;
    }

    
    /// <summary>
    /// 客户端与服务器更新精灵信息结束
    /// </summary>
    object OnFinishMatchProgress(string eventName, params object[] args)
    {
        // Only sets the flag. Update starts the final progress once the entry animation has also
        // finished, whichever comes first.
        Singleton<RankModel>.Instance.HasLoadedAllModels = true;
        return null;
    }

    private void Update()
    {
        if (Singleton<RankModel>.Instance.HasLoadedAllModels && Singleton<RankModel>.Instance.HasPlayedEnterAreaAnim)
        {
            // 重置各种信息bool值
            Singleton<RankModel>.Instance.HasPlayedEnterAreaAnim = false;
            // Both flags are cleared at once, so the sequence below starts once per match.
            Singleton<RankModel>.Instance.HasLoadedAllModels = false;

            RankLoadEffect.SetActive(true);

            // 匹配时间
            MatchProgress.DOFillAmount(1, 3).OnUpdate(() =>
            {
                if (MatchProgress.fillAmount < 1)
                {
                    // The effect turns backward as the bar fills. At fill 0.25 it sits at 0.75 *
                    // 360 = 270 degrees around z, reaching 0 when full.
                    var num = 1 - MatchProgress.fillAmount;
                    RankLoadEffect.transform.eulerAngles = Vector3.forward * num * 360;
                }

            }).OnComplete(() =>
            {
                RankLoadEffect.SetActive(false);

                // Hiding goes through the main-thread queue after the tween completes.
                // HasReachedToFinalProgress then marks loading as over.
                Loom.QueueOnMainThread(() =>
                {
                    Show(false);

                    Singleton<RankModel>.Instance.HasReachedToFinalProgress = true;
                });
            });

            // 用WaitQueue来控制战斗开始时间，如果实例化的卡牌太多，得等实例化完成才能开始战斗
            Loom.QueueOnMainThreadWithDely(() =>
            {
                // After the same three seconds, the waiting queue is marked done so the battle can
                // start. With no queue, loadFinish records completion for GetLoadFinish.
                if (BattleManager.Instance.CurEmptQueue != null)
                {
                    BattleManager.Instance.CurEmptQueue.SetDone(true);

                }
                else
                {
                    loadFinish = true;
                }
            }, 3.0f);
        }
    }

    private void UpdateRankPlayerSelfInfo()
    {
        if (playerSelfRankInfo != null)
        {
            PlayerSelfName.text = playerSelfRankInfo.PlayerName;
            PlayerSelfLevel.text = "LV." + playerSelfRankInfo.PlayerLevel;
            PlayerGuildName.text = playerSelfRankInfo.GuildName;

            for (int i = 0; i < playerSelfRankInfo.PokemonList.Count; i++)
            {
                RankingLoadingCardItem selfRankItem;

                RankPokemonInfo item = playerSelfRankInfo.PokemonList[i];

                // Marking the entry as the player's own makes its card compute power from local
                // data.
                item.IsSelf = true;

                // Items are created only for indices past the existing list; existing ones are
                // refreshed in place.
                if (playerSelfCardItems.Count <= i)
                {
                    selfRankItem = ItemManager.Instance.CreateRankingLoadingCardItem(item, RankPokePrefab, PokeSelfLayout);
                    playerSelfCardItems.Add(selfRankItem);
                }
                else
                {
                    selfRankItem = playerSelfCardItems[i];
                    selfRankItem.UpdateItem(item);
                }

                // 精灵底板等级实时更新
                if (i < playerSelfFallbackItems.Count)
                {
                    playerSelfFallbackItems[i].UpdateItem(item.PokeTag);
                }
                else
                {
                    Debug.LogError("玩家精灵数量超过底板预设上界");
                }

                selfRankItem.IsPlayerSelf = true;
            }
        }
    }

    private void UpdateRankPlayerEnemyInfo()
    {
        if (playerEnemyRankInfo != null)
        {
            // Mode 1 shows the server's player name; any other mode shows the locally stored
            // opponent name.
            if (battleGameMode == 1)
            {
                PlayerEnemyName.text = playerEnemyRankInfo.PlayerName;
            }
            else
            {
                PlayerEnemyName.text = BattleManager.Instance.LocalOpponentName;
            }
            PlayerEnemyLevel.text = "LV." + playerEnemyRankInfo.PlayerLevel;
            PlayerEnemyGuildName.text = playerEnemyRankInfo.GuildName;
        }
           
        // This loop sits outside the null check, so playerEnemyRankInfo must be set before the
        // method runs.
        for (int i = 0; i < playerEnemyRankInfo.PokemonList.Count; i++)
        {
            RankingLoadingCardItem enemyRankItem;

            RankPokemonInfo item = playerEnemyRankInfo.PokemonList[i];

            item.IsSelf = false;

            if (playerEnemyCardItems.Count <= i)
            {
                enemyRankItem = ItemManager.Instance.CreateRankingLoadingCardItem(item, RankPokePrefab, PokeEnemyLayout);
                playerEnemyCardItems.Add(enemyRankItem);
            }
            else
            {
                enemyRankItem = playerEnemyCardItems[i];
                enemyRankItem.UpdateItem(item);
            }

            // 精灵底板等级实时更新
            if (i < playerEnemyFallbackItems.Count)
            {
                playerEnemyFallbackItems[i].UpdateItem(item.PokeTag);
            }
            else
            {
                Debug.LogError("对手精灵数量超过底板预设上界");
            }



            enemyRankItem.IsPlayerSelf = false;
        }
    }

    /// <summary>
    /// 获取卡牌原画需要的Bundle,防止Bundle被卸载
    /// </summary>
    private void DoRankingCardBundleName(List<RankPokemonInfo> rankPokes)
    {
        if (cardContainer != null)
        {
            for (int i = 0; i < rankPokes.Count; i++)
            {
                for (int j = 0; j < cardContainer.AssetItems.Length; j++)
                {
                    AssetItem assetItem = cardContainer.AssetItems[j];

                    // Every asset item whose tag matches a monster adds its bundle name once, so
                    // two monsters sharing a bundle record it a single time.
                    if (assetItem.DYAssetTag == rankPokes[i].PokeTag)
                    {
                        if (!allCardBundleName.Contains(assetItem.DYAssetBundleName))
                        {
                            allCardBundleName.Add(assetItem.DYAssetBundleName);
                        }
                    }
                }
            }
        }
    }
}
