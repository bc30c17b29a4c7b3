/*
 * Season-end panel shown in two stages. Opening shows the old part: last season's reward items,
 * passed as the first Show argument, plus the cup and grade name from the player's last-season
 * score. The jump button switches to the new part, sets the animator's NewSeason flag and prints
 * the current season's start and end dates. The reward list stays in a field, so an open without
 * arguments shows the previous list again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SprotoType;

public class RankingSeasonSettlePanel : BaseUI
{
    // 动画机
    public Animator SeasonAnim;
    
    // GO组
    public GameObject OldPart;
    public GameObject NewPart;
    
    // 进入下赛季按钮
    public Button JumpToNewSeasonBtn;

    // 退出按钮
    public Button QuitBtn;

    #region 上赛季的实例项

    [Header("Old Part")]
    // 道具预设
    public GameObject GenerRewardPrefab;
    // 旧道具栏
    public Transform OldRewardContainer;
    public GameObject NullRewardGO;

    // 赛季结束段位图
    public Image CupImage;
    public Text RankGradeDesc;
    #endregion

    #region 下赛季的实例项
    [Header("New Part")]
    public Text SeasonTimeText;
    #endregion

    List<ItemInfo> seasonRewards = new List<ItemInfo>();

    protected override void InitEvent()
    {
        JumpToNewSeasonBtn.onClick.AddListener(() =>
        {
            ShowCurrentSeasonTime();
        });

        QuitBtn.onClick.AddListener(()=>
        {
            Show(false);
        });
    }

    // season_rewards: 赛季奖励（道具）
    public override void Show(bool show, params object[] args)
    {
        // Arguments are read only when showing. args[0] must be a List<ItemInfo>, or the cast
        // throws an InvalidCastException.
        base.Show(show, args);
        if (show)
        {
            if (args != null && args.Length > 0)
            {
                seasonRewards = (List<ItemInfo>)args[0];
            }
            UpdatePanel();
        }
    }

    void UpdatePanel()
    {
        OldPart.SetActive(true);
        NewPart.SetActive(false);
        // A null list shows the empty marker and skips both clearing and rebuilding the container.
        NullRewardGO.SetActive(seasonRewards == null || seasonRewards.Count <= 0);

        if(seasonRewards != null)
        {
            // 旧更新数据
            Util.ClearChild(OldRewardContainer);
            for (int i = 0; i < seasonRewards.Count; i++)
            {
                // Each ItemInfo is turned into a SystemItemInfo from its tag and count, so the
                // shared reward-item factory can build it.
                SystemItemInfo itemInfo = new SystemItemInfo(seasonRewards[i].ItemTag, seasonRewards[i].ItemCount);
                ItemManager.Instance.CreateRewardItem(itemInfo, GenerRewardPrefab, OldRewardContainer);
            }
        }

        int settlementStage = InfoManager.Instance.CurPlayerInfo.RankLastSeasonTotalScore; // 赛季结算段位分数
        // The grade comes from the last-season score, not the current one, so the cup reflects
        // where the player finished.
        int grade = RankingManager.Instance.GetCurrentGradeByScore(settlementStage);
        string levelName = "ranking_level_name_text_" + grade;
        RankGradeDesc.text = GameMsgManager.GetMsg("ranking",levelName);
        CupImage.sprite = GenericResourceManager.Instance.GetCommonCupSprite(grade);

        // 设置红点
        USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kLibrary);
    }

    /// <summary>
    /// 变更到新赛季的时间显示部分
    /// </summary>
    void ShowCurrentSeasonTime()
    {
        OldPart.SetActive(false);
        NewPart.SetActive(true);

        SeasonAnim.SetBool("NewSeason", true);

        RankSeasonInfo info = RankModel.Instance.CurRankSeasonInfo;
        int startYear = Util.GetUnixDateTime(info.SeasonStartTime).Year;
        int startMonth = Util.GetUnixDateTime(info.SeasonStartTime).Month;
        int startDay = Util.GetUnixDateTime(info.SeasonStartTime).Day;
        // Subtracting 86400 seconds makes the shown end date the day before the finish timestamp.
        // For example, a finish at 00:00 on the 15th displays as the 14th.
        int endYear = Util.GetUnixDateTime(info.SeasonFinishTime -86400).Year; // 赛季结束时间 -24小时 
        int endMonth = Util.GetUnixDateTime(info.SeasonFinishTime -86400).Month;  // 赛季结束时间 -24小时 
        int endDay = Util.GetUnixDateTime(info.SeasonFinishTime -86400).Day;  // 赛季结束时间 -24小时 

        // 设置时间显示
        SeasonTimeText.text = string.Format(GameMsgManager.GetMsg("ranking","ranking_season_desc_year_month_day"), startYear, startMonth, startDay, endYear, endMonth, endDay);
    }
}
