/*
 * Shows one ranked-mode chapter card. UpdateItem fills it from a config record: it locks the card
 * when the player's level is below the record's level and builds one reward item per reward entry.
 * The owning panel sets IsSelected and may call DoUnlockEffect for a newly unlocked chapter. The
 * IsLocked and IsSelected setters keep the stored flag and the visible objects in step, so set the
 * properties rather than the fields.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rank版本的章节选择的item
/// </summary>
public class RankingChapterItem : BaseUI
{
    // 当前章节的选择button
    public Button SelectedChapterBtn;

    // 已解锁界面的所有物体
    public GameObject UnLockedImage;

    /// <summary>
    /// Chain flash effect object: DoUnlockEffect shows it and hides it again once the particle
    /// system's duration has passed. The chain image is hidden on a separate timer, after
    /// delayTime.
    /// </summary>
    public GameObject UnLockedGO;

    // 解锁特效
    public GameObject UnLockedEffect;

    // 未解锁界面的所有物体
    public GameObject LockedGO;

    // 未选中章节GO
    public GameObject UnSelectedGO;

    // 已选中章节GO
    public GameObject SelectedGO;

    // 章节标题
    public Text ChapterTitle;

    // 章节玩家等级限制
    public Text ChapterLimitLevel;
    
    // 章节背景图
    public Image MapDetailBG;

    // 章节对应的奖励预设
    public GameObject ChapterRewardPrefab;
    
    // 双倍收益预设挂载的父层级的transform
    public Transform DoubleDayRewardLayout;

    // 普通收益预设挂载的父层级的transform
    public Transform NormalRewardLayout;

    // 章节的数据
    public int ChapterID { get; set; }

    // 章节锁
    private bool isLocked;

    // 章节是否被锁住
    public bool IsLocked
    {
        get { return isLocked; }

        set
        {
            isLocked = value;
            LockedGO.SetActive(value);
        }
    }

    // 章节选中锁
    private bool isSelected;

    // 章节是否已经被选中
    public bool IsSelected
    {
        get { return isSelected; }

        set
        {
            isSelected = value;
            // Exactly one of the selected and unselected objects is active after each assignment.
            SelectedGO.SetActive(value);
            UnSelectedGO.SetActive(!value);
        }
    }

     /// <summary>
    /// 更新排位赛的章节信息
    /// </summary>
    public void UpdateItem(RankChapterSelectConfigData data)
    {
        MapDetailBG.sprite = GenericResourceManager.Instance.GetChapterBG(data.spriteName);

        // The card is locked only while the player's level is strictly lower. A level 10 player
        // has a chapter needing 10 unlocked and one needing 11 locked. Assigning the property also
        // toggles LockedGO.
        IsLocked = InfoManager.Instance.CurPlayerInfo.GetPlayerLv() < data.level;

        ChapterTitle.text = GameMsgManager.GetMsg("ranking", data.titie);

        ChapterLimitLevel.text = string.Format(GameMsgManager.GetMsg("ranking", "chapter_unlock_level_desc"), data.level);

       
        foreach (var item in data.kvDatas)
        {
            // An entry whose DoubleDayTime equals today's day-of-week value goes under the
            // double-reward layout, and every other entry goes under the normal one.
            int curDayOfWeek = Util.GetDayOfWeek();

            // 双倍收益的话就实例化预设到双倍收益的文本下，否则实例化到普通收益的下面的文本下
            if (item.DoubleDayTime == curDayOfWeek)
            {
                RankingChapterRewardItem rewardItem1 = ItemManager.Instance.CreateRankingChapterRewardItem(ChapterRewardPrefab, DoubleDayRewardLayout);
                rewardItem1.IsDoubleRewardTime = true;

                // The icon key is the reward ID times ten as text, so reward 7 loads icon "70".
                rewardItem1.PokemonHeadRewardImg.sprite = GenericResourceManager.Instance.GetIcon((item.RewardItemID * 10).ToString()); ;
            }
            else
            {
                RankingChapterRewardItem rewardItem2 = ItemManager.Instance.CreateRankingChapterRewardItem(ChapterRewardPrefab, NormalRewardLayout);
                rewardItem2.IsDoubleRewardTime = false;

                rewardItem2.PokemonHeadRewardImg.sprite = GenericResourceManager.Instance.GetIcon((item.RewardItemID * 10).ToString());
            }
        }
    }


     /// <summary>
    /// 章节解锁行为,解锁动画和打开章节选择界面调用，其他的章节更新行为都不需要调用
    /// </summary>
    /// <param name="delayTime">解锁动画之后关闭铁链的延迟</param>
    public void DoUnlockEffect(float delayTime)
    {
        // 铁链闪光特效物体
        UnLockedGO.SetActive(true);

        // 获取粒子特效的时间
        float effectSeconds = UnLockedEffect.GetComponent<ParticleSystem>().main.duration;

        // 铁链延迟后将铁链物体关闭
        Loom.QueueOnMainThreadWithDely(() => { UnLockedImage.SetActive(false); }, delayTime);

        // 粒子特效持续时间后，关闭闪光特效
        Loom.QueueOnMainThreadWithDely(() => { UnLockedGO.SetActive(false); }, effectSeconds);
    }
}
