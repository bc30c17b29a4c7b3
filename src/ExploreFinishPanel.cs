using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 探险模式完成Panel
/// </summary>
public class ExploreFinishPanel : BasePopupPanel
{
    /// <summary>
    /// 完成按钮
    /// </summary>
    public Button FinishBtn;

    /// <summary>
    /// 是否自动探险Go
    /// </summary>
    public GameObject AutoShowGO;

    /// <summary>
    /// 不是自动探险Go
    /// </summary>
    public GameObject NotAutoShowGO;

    /// <summary>
    /// 创建挑战物品预制
    /// </summary>
    public GameObject ChallengePrefab;

    /// <summary>
    /// 创建挑战物品预制物体
    /// </summary>
    public Transform ChallengeContainer;

    /// <summary>
    /// 判定星数
    /// </summary>
    public List<JudgeStarInfo> JudgeStarList;

    [System.Serializable]
    public class JudgeStarInfo
    {
        public int LevelRank;
        public int JudgeStars;
    }

    /// <summary>
    /// 任务星级
    /// </summary>
    public ExploreFinishStarItem[] JudgeStarItem;
    /// <summary>
    /// Star ranks above this are rejected and rated zero stars.
    /// </summary>
    private const int MaxJudgeLev = 4;
    private int OldStarRank = 0;

    /// <summary>
    /// 当前表彰奖励
    /// </summary>
    private List<AdventureCompleteRewardInfo> CompRewards = new List<AdventureCompleteRewardInfo>();

    public void Show(bool show,bool isAuto,int oldStarRank,List<AdventureCompleteRewardInfo> tempRewards)
    {
        Show(show);
        if (show)
        {
            int judgeStarLev = GetJudgeStarRank(oldStarRank);
            OldStarRank = oldStarRank;
            CompRewards = tempRewards;

            // JudgeStarItem must hold at least as many entries as the largest JudgeStars
            // configured, or this indexes out of range. Stars from an earlier show are cleared
            // first.
            for (int i = 0; i < JudgeStarItem.Length; i++)
            {
                JudgeStarItem[i].IsChecked = false;
            }
            for (int i = 0; i < judgeStarLev; i++)
            {
                JudgeStarItem[i].IsChecked = true;
            }

            //是否自动探险
            AutoShowGO.SetActive(isAuto);
            NotAutoShowGO.SetActive(!isAuto);


            //创建小任务状态
            foreach (Transform child in ChallengeContainer)
            {
                Destroy(child.gameObject);
            }
            foreach (AdventureMissionInfo info in Singleton<ExploreModel>.Instance.CurMissionInfos)
            {
                // Creates a new challenge item per mission on every show, after removing any
                // earlier ones from the container.
                ItemManager.Instance.CreateStarChallengeItem(info, ChallengePrefab, ChallengeContainer);
            }
        }
    }
    protected override void InitEvent()
    {
        base.InitEvent();
        FinishBtn.onClick.AddListener(() =>
        {
            // Passes the rank and rewards saved by the last Show call.
            UIManager.Instance.ShowUI<ExploreStarRewardPanel>(true, OldStarRank,CompRewards);
        });
    }

    /// <summary>
    /// 根据实际探险等级计算判定几颗星
    /// </summary>
    private int GetJudgeStarRank(int lev)
    {
        int result = 0;
        if (lev > MaxJudgeLev)
        {
            Debug.LogError("当前评价等级超出总等级限定！");
            return result;
        }

        for (int i = 0; i < JudgeStarList.Count; i++)
        {
            // The first entry with a matching level wins; an unlisted level yields zero stars.
            if (JudgeStarList[i].LevelRank ==lev)
            {
                result = JudgeStarList[i].JudgeStars;
                break;
            }
        }

        return result;
    }
}
