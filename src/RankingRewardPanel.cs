/*
 * Shows the ranked match result. On open, it reads the player's current rank score and shop score,
 * plus the pre-match values kept in RankModel. It then fills the cup, tags, progress bars and
 * reward rows. Experience and item rewards are credited once per finished game, which it tracks by
 * remembering the last game-complete object it saw. Animation events then call
 * CheckPlayContinueTween, which tweens the bar, may play the grade-change effect and cup swap, and
 * ends in PlayLastAnim. PlayLastAnim stores the current score as LastRankTotalScore, so
 * UpdatePanel must run before it or the gain reads as zero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class RankingRewardPanel : BaseUI
{
    public Animation FinishAnim;
    public GameObject GradeChangeEffect; // 段位变更特效
    public Image CupImage; // 段位杯子Image
    public Image ChestImage;
    public Text GradeDescTxt; // 段位描述

    public Text IncreaseRankScoreTxt; // 增加积分
    public Text IncreaseExpTxt; // 获取经验
    public Text IncreaseRankShopScoreTxt; // 获取商城币

    public Slider GradeProgressBGSlider; // 当前段位背景条
    public Slider GradeProgressSlider; // 当前段位积分进度
    public Text TextSliderNum; // 当前段位积分进度

    [Header("标签部分")]
    public GameObject QuadRupleRankScoreTag; // 获取4倍积分标签
    public GameObject DoubleRankScoreTag; // 获取2倍积分标签
    public GameObject HalfRankScoreTag; // 获取50%积分标签
    public GameObject ContinueWinTag; // 连胜奖励

    public GameObject VipExpAddTag; // 会员双倍经验标签

    public GameObject QuadRupleShopScoreTag; // 获取4倍商城币标签
    public GameObject DoubleShopScoreTag; // 获取2倍商城币标签

    public GameObject RankingRewardItemPref; // 奖励道具预设
    public Transform ChestContainer; // 宝箱容器
    public Transform RewardContainer; // 奖励道具容器
    public Text ChestRewardHintTxt; // 宝箱替换提示文本

    public Button BtnClose;
    public Button BtnAgainRestart;

    #region 段位积分项 TagContainer

    [Header("段位积分项 TagContainer")]
    public GameObject CupTagContGO;
    [Header("段位积分项 TagContainer")]
    public GameObject CupChildWinGO;

    #endregion

    public GameObject MallTagContGO;
    public GameObject MallChildWinGO;
    public GameObject MallChildNUmmGO;

    public GameObject RewardContNullGO; // 奖励为空

    /// <summary>
    /// Score gained this match. It is set in UpdatePanel and read later by CheckPlayContinueTween.
    /// Zero or a negative value skips the progress tween.
    /// </summary>
    private int increaseRankScore;
    private object rewardedGameInfo; // 已发放奖励的对局

    #region 动画事件时间变量

    // 进度条区域
    [Header("A-延迟播放进度条动画时间")]
    public float ProgressDelayAnimTime = 0.5f;
    [Header("进度条动画持续时间")]
    public float ProgressAnimTime = 0.5f;
    [Header("B-延迟播放段位变更特效时间")]
    public float GradeEffectDelayAnimTime = 0.5f;
    [Header("M-延迟播放段位变更动画时间")]
    public float GradeChangeDelayAnimTime = 1f;
    [Header("C-延迟播放最后一段动画的时间")]
    public float LastAnimTime = 0.5f;

    // 动画

    string startAnim = "JSJM_UP";
    /// <summary>
    /// Clip that PlayLastAnim plays on FinishAnim once the score and grade animations are done.
    /// </summary>
    string endAnim = "JSJM_DOWN"; 

    #endregion
    protected override void InitEvent()
    {
        base.InitEvent();

        BtnClose.onClick.AddListener(()=>
        {
            Show(false);
            InfoManager.Instance.CheckSysUnlockState();
            InfoManager.Instance.SetMSPrimaryGO(true);
        });
        // Restart queues a new match with the confirmed team and the current area. Only a
        // successful response hides this panel, marks ranking as started and shows the waiting
        // panel. Any other response leaves the player on this panel.
        BtnAgainRestart.onClick.AddListener(()=>
        {
            var ids = ExploreTeamModel.Instance.ConfirmPokemonID;
            ExploreManager.Instance.RPCAdventureBeginMatch(ids, RankModel.Instance.AreaID, rpcRsp=>
            {
                var data = rpcRsp as SprotoType.c2s.adventure_begin_match.response;
                if (data.result)
                {
                    //begin battle record
                    BattleRecordMgr.Instance.StartBattleRecord();
                    DYLogger.Log("进入匹配队列-排位赛界面");
                    Show(false);
                    RankModel.Instance.IsStartRanking = true;
                    UIManager.Instance.ShowUI<RankingPanel>(false);
                    UIManager.Instance.GlobalCanvas.WaitingPanel.Show(true);
                    InfoManager.Instance.CheckSysUnlockState();
                }

            });
        });
    }

    /// <summary>
    /// Content is refreshed only when opening. Hiding keeps the last values on the widgets.
    /// </summary>
    public override void Show(bool show)
    {
        if (show)
        {
            UpdatePanel();
        }
        base.Show(show);
    }

    /// <summary>
    /// The cup and grade text show the pre-match grade here, so that CheckPlayContinueTween can
    /// later swap them to the new grade after the bar animation.
    /// </summary>
    void UpdatePanel()
    {
        PlayerInfo info = InfoManager.Instance.CurPlayerInfo;
        RankProportionInfo proportionInfo = RankingManager.Instance.GetRankProportionInfo();
        RankPokeBallStatInfo statInfo = RankModel.Instance.CurRankPokeBallStatInfo;
        object gameInfo = BattleManager.Instance.PrevGameCompleteInfo;
        // Rewards are granted only when the finished-game object differs by reference from the one
        // stored on the previous open. Reopening for the same game therefore only redisplays. A
        // null game info always grants.
        bool grantRewards = gameInfo == null || gameInfo != rewardedGameInfo;
        rewardedGameInfo = gameInfo;

        // lastGrade comes from the pre-match total and curGrade from the current total. Both go
        // through the same score-to-grade lookup.
        int lastGrade = RankingManager.Instance.GetCurrentGradeByScore(RankModel.Instance.LastRankTotalScore);
        int curGrade = RankingManager.Instance.GetCurrentGradeByScore(info.RankSeasonTotalScore);

        #region 左侧标签项-段位/等级

        string levelName = "ranking_level_name_text_" + lastGrade;
        CupImage.sprite = GenericResourceManager.Instance.GetCommonCupSprite(lastGrade);
        GradeDescTxt.text = GameMsgManager.GetMsg("ranking",levelName);
        IncreaseExpTxt.text = string.Format("+{0}", RankModel.Instance.RankIncreaseExp.ToString());
        // Gives the match experience to the player once per finished game.
        if (grantRewards)
            info.SetExp(RankModel.Instance.RankIncreaseExp, true);

        #endregion

        #region  标签项
        // A match counts as a win here only if the season score went up. An unchanged or lower
        // score hides every multiplier tag.
        bool isWin = (info.RankSeasonTotalScore - RankModel.Instance.LastRankTotalScore) > 0;
        float rankMulti = RankModel.Instance.RankExtraProportion;

        // Multiplier bands: 4 or more shows the quadruple tags, 2 up to just below 4 shows the
        // double tags, and 0.5 or less shows the half tag. For example, a multiplier of 3 shows
        // only the double tags, and 1 shows none.
        QuadRupleRankScoreTag.SetActive(rankMulti >= 4f && isWin);
        QuadRupleShopScoreTag.SetActive(rankMulti >= 4f && isWin);
        DoubleRankScoreTag.SetActive(rankMulti >= 2f && rankMulti < 4f && isWin);
        DoubleShopScoreTag.SetActive(rankMulti >= 2f && rankMulti < 4f && isWin);
        HalfRankScoreTag.SetActive(rankMulti <= 0.5f && isWin);
        // The streak tag needs at least 2 consecutive wins. It is held back whenever the half tag
        // is showing.
        ContinueWinTag.SetActive(info.RankWinContinuteTime >= 2 && !(rankMulti <= 0.5f && isWin));
        Debug.Log("周卡时间:"+ MallModel.Instance.VipWeekEndTime);
        // The VIP experience tag shows whenever the weekly card end time is positive.
        VipExpAddTag.SetActive(MallModel.Instance.VipWeekEndTime <= 0 ? false : true);
        #endregion

        #region 段位积分
        // Below the top season grade, both bars are scaled against the score needed for the grade
        // after the pre-match grade. For example, with a pre-match score of 300, a current score
        // of 350 and the next grade at 500, the foreground is 0.6, the background is 0.7 and the
        // text reads 350/500.
        if (curGrade < RankingManager.Instance.GetMaxSeasonGrade())
        {
            // 游戏前段位 / 最大得分
            float curProgress = ((float)RankModel.Instance.LastRankTotalScore / (float)RankingManager.Instance.GetCurrentScoreByGrade(lastGrade + 1));
            float prevProgress = ((float)info.RankSeasonTotalScore / (float)RankingManager.Instance.GetCurrentScoreByGrade(lastGrade + 1));

            // The foreground starts at the pre-match fraction and the background at the new
            // fraction. CheckPlayContinueTween later tweens the foreground up to the background
            // value.
            GradeProgressSlider.value = curProgress;
            GradeProgressBGSlider.value = prevProgress;
            TextSliderNum.text = string.Format("{0}/{1}",(float)info.RankSeasonTotalScore , RankingManager.Instance.GetCurrentScoreByGrade(lastGrade + 1));
        }
        else
        {
            // At the top grade there is no next threshold, so only the raw score is printed and
            // both bars are set full. A full foreground makes CheckPlayContinueTween skip the
            // tween.
            TextSliderNum.text = string.Format("{0}", (float)info.RankSeasonTotalScore);
            GradeProgressSlider.value = 1;
            GradeProgressBGSlider.value = 1;
        }
        // This is zero or negative when the score did not rise. That hides the cup win items below
        // and skips the bar tween later.
        increaseRankScore = info.RankSeasonTotalScore - RankModel.Instance.LastRankTotalScore;
        IncreaseRankScoreTxt.text = string.Format("+{0}", increaseRankScore);
        #endregion

        #region 段位积分项--赢
        CupTagContGO.SetActive(increaseRankScore > 0);
        CupChildWinGO.SetActive(increaseRankScore > 0);
        #endregion

        #region 商城积分
        // The shop gain is measured against the stored shop score, which is then overwritten. The
        // next open therefore measures from this match's value.
        int increaseRankShopScore = info.RankShopScore - RankModel.Instance.LastRankShopScore;
        IncreaseRankShopScoreTxt.text = string.Format("+{0}", increaseRankShopScore);
        RankModel.Instance.LastRankShopScore = info.RankShopScore;

        // The shop block shows only when the previous game lists this player among its winners and
        // the shop score rose. With a null game info it stays hidden.
        bool IsWinResult = BattleManager.Instance.PrevGameCompleteInfo == null ? false : BattleManager.Instance.PrevGameCompleteInfo.WinnerList.Contains(InfoManager.Instance.CurPlayerInfo.PlayerID) && increaseRankShopScore > 0;
        // 商城积分项 存在性
        if(IsWinResult)
        {
            MallTagContGO.SetActive(true);
            if (increaseRankShopScore > 0)
            {
                MallChildWinGO.SetActive(true);
                MallChildNUmmGO.SetActive(false);
            }
            else
            {
                MallChildWinGO.SetActive(false);
                MallChildNUmmGO.SetActive(true);
            }
        }
        else
        {
            MallTagContGO.SetActive(false);
        }
        #endregion
        
        #region 宝箱和奖励部分
        // Old reward rows are removed before rebuilding, so repeated opens don't stack duplicate
        // rows.
        Util.ClearChild(RewardContainer);
        // Without pokéball stat info, the chest and the reward rows are skipped entirely. The
        // empty-reward marker below is still set from the item list.
        if (statInfo != null)
        {
            // The chest's parent object is shown only for a positive reward tag. The chest sprite
            // is chosen by the reward rank turned into a string.
            ChestImage.transform.parent.gameObject.SetActive(statInfo.RewardPokemonTag > 0);
            ChestImage.sprite = GenericResourceManager.Instance.GetPokemonBallSprite(statInfo.RewardPokemonRank.ToString());

            // 道具奖励部分
            foreach (var item in RankModel.Instance.CurRankItemRewardInfo)
            {
                // Each row is created under RewardContainer and fills its own icon, VIP hint and
                // rate badge from the item.
                RankingRewardPanelItem rankingRewardPanelItem = UIManager.Instance.CreateUI<RankingRewardPanelItem>(RankingRewardItemPref, RewardContainer);
                rankingRewardPanelItem.UpdateItem(item);

                if (grantRewards && item.ItemTag == 4)
                {
                    // Each reward is added to the player's totals while its row is built, once per
                    // finished game. Tags other than 4, 1 and 2 are only displayed.
                    InfoManager.Instance.CurPlayerInfo.SetPokeBallFragment(item.Num, true, true);
                }
                else if (grantRewards && item.ItemTag == 1)
                {
                    InfoManager.Instance.CurPlayerInfo.SetCopper(item.Num, true, true);
                }
                else if (grantRewards && item.ItemTag == 2)
                {
                    InfoManager.Instance.CurPlayerInfo.SetGold(item.Num, true, true);
                }
            }
            // The hint shows for any RewardStatus above 1. Status 2 sets the chest-change message
            // and status 3 the chest-full message. Other values above 1 show the hint without
            // setting its text here.
            ChestRewardHintTxt.gameObject.SetActive(statInfo.RewardStatus > 1);

            if (statInfo.RewardStatus == 2)
            {
                ChestRewardHintTxt.text = GameMsgManager.GetMsg("ranking", "ranking_reward_chest_change");
            }
            else if (statInfo.RewardStatus == 3)
            {
                ChestRewardHintTxt.text = GameMsgManager.GetMsg("ranking", "ranking_reward_chest_full");
            }
        }
        // The empty marker depends only on the item list being null or empty, whether or not
        // statInfo exists.
        RewardContNullGO.SetActive(RankModel.Instance.CurRankItemRewardInfo == null || RankModel.Instance.CurRankItemRewardInfo.Count <= 0);
        #endregion

        USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kLibrary);
    }
    
    /// <summary>
    /// 第一段动画的结束事件作为 起始事件
    /// </summary>
    public void CheckPlayContinueTween()
    {

        Debug.Log("第一段动画完毕");
        var selfInfo = InfoManager.Instance.CurPlayerInfo;
        // The bar is tweened only when the score rose and the foreground is not already full.
        // Otherwise control goes straight to PlayLastAnim.
        if (increaseRankScore > 0 && GradeProgressSlider.value < 1 )
        {
            GradeProgressSlider.DOValue(GradeProgressBGSlider.value, ProgressAnimTime).OnComplete(() =>
            {
                Debug.Log("播放DoTween动画完毕");
                // LastRankTotalScore still holds the pre-match score at this point, because only
                // PlayLastAnim replaces it.
                int lstRankGrade = RankingManager.Instance.GetCurrentGradeByScore(RankModel.Instance.LastRankTotalScore); // 最初等级
                int curRankGrade = RankingManager.Instance.GetCurrentGradeByScore(selfInfo.RankSeasonTotalScore);  //  最终等级    

                if (curRankGrade > lstRankGrade)
                {
                    // On a grade rise, the effect waits GradeEffectDelayAnimTime. The cup and text
                    // then swap after another GradeChangeDelayAnimTime, and only after that does
                    // PlayLastAnim start. With the defaults, that is 0.5 s plus 1 s before
                    // PlayLastAnim adds its own 0.5 s.
                    Loom.QueueOnMainThreadWithDely(() =>
                    {
                        //2.段位变更特效 
                        Debug.Log("播放特效");
                        GradeChangeEffect.SetActive(true);
                        GradeChangeEffect.GetComponent<ParticleSystem>().Play();

                        // 3.动画播放后杯子显示产生变更 -特效的 最后之后， 需要延迟1秒 在进行 事件分发
                        Loom.QueueOnMainThreadWithDely(() =>
                        {
                            string levelName = "ranking_level_name_text_" + curRankGrade;
                            GradeDescTxt.text = GameMsgManager.GetMsg("ranking", levelName);
                            CupImage.sprite = GenericResourceManager.Instance.GetCommonCupSprite(curRankGrade);

                            PlayLastAnim();
                        }, GradeChangeDelayAnimTime);
                    }, GradeEffectDelayAnimTime);
                }
                else
                {
                    PlayLastAnim();
                }
            });
        }
        else
        {
            PlayLastAnim();
        }
    }

    void PlayLastAnim()
    {
        // After LastAnimTime the closing clip plays and the current score becomes the new
        // baseline. The next result's gain, bars and grade change are then measured from this
        // match.
        Loom.QueueOnMainThreadWithDely(() => {
            FinishAnim.Play(endAnim);
            RankModel.Instance.LastRankTotalScore = InfoManager.Instance.CurPlayerInfo.RankSeasonTotalScore;
        }, LastAnimTime);
    }
}
