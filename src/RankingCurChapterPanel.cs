/*
 * Popup for the chapter stored in RankModel.AreaID. It shows the title, background, the player's
 * training icon and the reward icons, split into double-reward and normal groups. Init looks up
 * the config record and fills the panel. Show forces both reward layouts to rebuild each time the
 * panel opens.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 当前选中章节的信息大界面
/// </summary>
public class RankingCurChapterPanel : BasePopupPanel
{
    // 章节名称
    public Text ChapterTitle;

    // 章节大图
    public Image ChapterBG;

    // 章节玩家部分头像
    public Image ChapterPokeType;

    // 章节奖励预设
    public GameObject ChapterRewardPrefab;

    // 章节奖励倍数父层级的transform
    public Transform DoubleDayRewardLayout;

    // 章节正常奖励预设挂载的父transform层级
    public Transform NormalRewardLayout;

    // 关闭按钮
    public Button CloseBtn;
    public Button CloseBGBtn;

    RankChapterSelectConfigData data;

    public override void Init()
    {
        base.Init();

        // Uses the one-based AreaID directly as the config tag. A null record leaves the panel
        // unfilled.
        data = BaseDataConfig.Instance.GetRankChapterSelectDataByTag(Singleton<RankModel>.Instance.AreaID);

        UpdatePanel();
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        CloseBtn.onClick.AddListener(() => { Show(false); });
        CloseBGBtn.onClick.AddListener(() => { Show(false); });
    }


    /// <summary>
    /// 重写界面显示方法,防止奖励item被遮挡
    /// </summary>
    /// <param name="show"></param>
    public override void Show(bool show)
    {
        base.Show(show);

        if (show)
        {
            // Rebuilding immediately lets the layout groups place the reward items in the same
            // frame, before they are drawn.
            LayoutRebuilder.ForceRebuildLayoutImmediate(DoubleDayRewardLayout as RectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(NormalRewardLayout as RectTransform);
        }
    }

    // 更新玩家区域
    private void UpdatePanel()
    {
        // The panel is filled only while both reward layouts are still empty. A second call after
        // rewards exist changes nothing, including the title and images.
        if (data != null && DoubleDayRewardLayout.childCount <= 0 && NormalRewardLayout.childCount <= 0)
        {
            PlayerInfo curPlayerInfo = InfoManager.Instance.CurPlayerInfo;

            ChapterBG.sprite = GenericResourceManager.Instance.GetChapterBG(data.spriteName);
            ChapterPokeType.sprite = GenericResourceManager.Instance.GetTrainIcon(curPlayerInfo.TrainPoolTag);
            ChapterTitle.text = GameMsgManager.GetMsg("ranking", data.titie);



            // 奖励预设
            foreach (var item in data.kvDatas)
            {
                // Today's day-of-week value picks the group: an entry whose DoubleDayTime matches
                // goes to the double-reward layout.
                int curDayOfWeek = Util.GetDayOfWeek();

                // 双倍收益的话就实例化预设到双倍收益的文本下，否则实例化到普通收益的下面的文本下
                if (item.DoubleDayTime == curDayOfWeek)
                {
                    RankingChapterRewardItem rewardItem1 = ItemManager.Instance.CreateRankingChapterRewardItem(ChapterRewardPrefab, DoubleDayRewardLayout);
                    rewardItem1.IsDoubleRewardTime = true;

                    // The icon key is the reward ID times ten as text, e.g. reward 12 loads "120".
                    rewardItem1.PokemonHeadRewardImg.sprite = GenericResourceManager.Instance.GetIcon((item.RewardItemID *10).ToString());
                    ;
                }
                else
                {
                    RankingChapterRewardItem rewardItem2 = ItemManager.Instance.CreateRankingChapterRewardItem(ChapterRewardPrefab, NormalRewardLayout);
                    rewardItem2.IsDoubleRewardTime = false;

                    rewardItem2.PokemonHeadRewardImg.sprite = GenericResourceManager.Instance.GetIcon((item.RewardItemID * 10).ToString());
                }
            };
        }
    }
}
