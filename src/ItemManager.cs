/*
 * Creates UI list items for rewards, chests, sign-in, rankings, quests, entrust slots, exploration
 * panels and battle editing through one lazily created instance. Each factory asks
 * UIManager.CreateUIPrefab to instantiate the given prefab under parent, fills it from the passed
 * data if there is any, and returns it. Some factories then reset local position to zero and local
 * scale to one. The rest keep whatever transform CreateUIPrefab gives them, so callers that need a
 * fixed layout must use the first kind or set the transform themselves.
 */
using UnityEngine;

public class ItemManager : Manager
{
    private static ItemManager _instance;
    /// <summary>
    /// Private, so Instance is the only way to reach the manager; it is created on first access and
    /// reused after that.
    /// </summary>
    private ItemManager() {}

    public static ItemManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ItemManager();
            }
            return _instance;
        }
    }

    public GenerRewardItem CreateRewardItem(SystemItemInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<GenerRewardItem>(prefab, parent);
        // UpdateItem runs right after creation with no transform reset, so position and scale stay
        // as CreateUIPrefab left them.
        uiItem.UpdateItem(info);

        return uiItem;
    }

    public GenerAwardSysItem CreateAwardItem(float sliderDelay, SystemItemInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<GenerAwardSysItem>(prefab, parent);
        // The delay is assigned before UpdateItem, so anything UpdateItem reads from
        // SliderMoveDelay already sees the new value.
        uiItem.SliderMoveDelay = sliderDelay;
        uiItem.UpdateItem(info);

        return uiItem;
    }

    /// <summary>
    /// Same steps as the SystemItemInfo overload; the overload is chosen by the static type of
    /// info, and the delay is again set before the refresh.
    /// </summary>
    public GenerAwardSysItem CreateAwardItem(float sliderDelay, ItemInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<GenerAwardSysItem>(prefab, parent);
        uiItem.SliderMoveDelay = sliderDelay;
        uiItem.UpdateItem(info);

        return uiItem;
    }

    /// <summary>
    /// 生成首杀宝箱
    /// </summary>
    public GeneralChestItem CreateChestItem(GameObject prefab, Transform parent)
    {
        // Nothing fills the chest here; it comes back as the prefab instance only.
        var uiItem = UIManager.Instance.CreateUIPrefab<GeneralChestItem>(prefab, parent);
        return uiItem;
    }

    /// <summary>
    /// 签到项
    /// </summary>
    public SignInRewardItem CreateSignInItem(SystemItemInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<SignInRewardItem>(prefab, parent);
        uiItem.UpdateItem(info);
        return uiItem;
    }

    /// <summary>
    ///  章节Item
    /// </summary>
    public RankingChapterItem CreateRankingChapterItem(RankChapterSelectConfigData data, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<RankingChapterItem>(prefab, parent);
        uiItem.UpdateItem(data);
        // Position and scale are reset after UpdateItem, so they end at zero and one whatever the
        // prefab or UpdateItem set.
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
    
    /// <summary>
    /// 章节关卡奖励Item
    /// </summary>
    public RankingChapterRewardItem CreateRankingChapterRewardItem(GameObject prefab, Transform parent)
    {
        // No data is passed in, so the item is only created and has its transform reset.
        var uiItem = UIManager.Instance.CreateUIPrefab<RankingChapterRewardItem>(prefab, parent);
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
    /// <summary>
    /// 章节排名里面1-10阶级排名
    /// </summary>
    public RankingAllGradeItem CreateRankingAllGradeItem(GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<RankingAllGradeItem>(prefab, parent);
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
 
    public RankingLoadingCardItem CreateRankingLoadingCardItem(RankPokemonInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<RankingLoadingCardItem>(prefab, parent);
        // Filled from the ranking info before the same zero-position, unit-scale reset.
        uiItem.UpdateItem(info);
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }

    /// <summary>
    /// 奇遇任务Item
    /// </summary>
    public AnnounceItem CreateBoardQuestItem(AnnounceQuestInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<AnnounceItem>(prefab, parent);
        // Filled from the quest info; its transform is left as created, unlike the ranking items.
        uiItem.UpdateItem(info);
        return uiItem;
    }

    /// <summary>
    /// 奇遇任务
    /// </summary>
    public AnnounceRewardItem CreateBoardQuestRewardItem(SystemItemInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<AnnounceRewardItem>(prefab, parent);
        uiItem.UpdateItem(info);
        return uiItem;
    }

    public EntrusSlotItem CreateEntrusSlotItem(GameObject prefab, Transform parent)
    {
        // The slot and special entrust items are returned unfilled, with their transforms as
        // created.
        var uiItem = UIManager.Instance.CreateUIPrefab<EntrusSlotItem>(prefab, parent);
        return uiItem;
    }

    public EntrusPokemonItem CreateEntrusPokemonItem(PokemonInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<EntrusPokemonItem>(prefab, parent);
        // The pokemon entrust item is filled from info but gets no transform reset.
        uiItem.UpdateItem(info);
        return uiItem;
    }

    public EntrusPokemonSpeItem CreateEntrusPokemonSpeItem(GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<EntrusPokemonSpeItem>(prefab, parent);
        return uiItem;
    }
    /// <summary>
    /// 探险选择队伍Item
    /// </summary>
    public ExploreSelectTeamItem CreateSelectTeamItem(PokemonInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<ExploreSelectTeamItem>(prefab, parent);
        // info is stored in a field before the parameterless UpdateItem call, so the refresh sees
        // the new data only because of this order.
        uiItem.info = info;
        uiItem.UpdateItem();
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
    /// <summary>
    /// 探险已上阵卡牌展示Item
    /// </summary>
    public ExploreCardItem CreateCardDesItem(SkillConfigData data, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<ExploreCardItem>(prefab, parent);
        // Filled from the skill config before the transform reset, as in the other exploration
        // factories.
        uiItem.UpdateItem(data);
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
    /// <summary>
    /// 探险战力Item
    /// </summary>
	public ExplorePowerItem CreatePowerItem(GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<ExplorePowerItem>(prefab, parent);
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
    /// <summary>
    /// 探险星级挑战Item
    /// </summary>
    public ExploreStarChallengeItem CreateStarChallengeItem(AdventureMissionInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<ExploreStarChallengeItem>(prefab, parent);
        // Filled from the mission info before the transform reset.
        uiItem.UpdateItem(info);
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
    /// <summary>
    /// 探险战力增益Item
    /// </summary>
    public ExploreBuffItem CreateExploreBuffItem(AdventurePowerRewardInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<ExploreBuffItem>(prefab, parent);
        uiItem.UpdateItem(info);
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
    /// <summary>
    /// 探险地图奖励子Item
    /// </summary>
    public ExploreStarRewardSubItem CreateExploreRewardSubItem(GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<ExploreStarRewardSubItem>(prefab, parent);
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
    /// <summary>
    /// 探险能量汤Item
    /// </summary>
    public BattleEnergyCostItem CreateEnergyCostItem(GameObject prefab, Transform parent)
    {
        // Created unfilled with only the transform reset.
        var uiItem = UIManager.Instance.CreateUIPrefab<BattleEnergyCostItem>(prefab, parent);
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
    public SelectPockmonEditItem CreatePokemonEditItem(SelectTeamEditInfo info, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<SelectPockmonEditItem>(prefab, parent);
        // Filled from the team edit info before the transform reset.
        uiItem.UpdateItem(info);      
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
    /// <summary>
    /// 战场编辑所有卡牌Item
    /// </summary>
    public SelectCardEditItem CreateSkillDesEditItem(SkillConfigData data, GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<SelectCardEditItem>(prefab, parent);
        uiItem.UpdateItem(data);
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
    /// <summary>
    /// 玩家被动技能被动技Item
    /// </summary>
    public SelectParaEditItem CreateSkillToggleItem(GameObject prefab, Transform parent)
    {
        var uiItem = UIManager.Instance.CreateUIPrefab<SelectParaEditItem>(prefab, parent);
      
        // UpdateItem takes no arguments here, so the item refreshes from its own state before the
        // transform reset.
        uiItem.UpdateItem();
        uiItem.transform.localPosition = Vector3.zero;
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }
}
