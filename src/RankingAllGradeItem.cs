/*
 * Fills one row of the rank-grade list with the cup image, localized grade name, score and reward
 * icons for CurRankGrade. CurRankGrade must be set before UpdateItem, because every lookup is
 * keyed on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingAllGradeItem : BaseUI
{
    public GameObject GenerRewardPrefab;
    public Transform GradeLayout;
    public Image BigCupImg;
    public Text GradeTitle;
    public Text GradeScore;

    //标识段位级的数字
    public int CurRankGrade { get; set; }

    public void UpdateItem(RankGradeRewardConfigData gradeRewardData)
    {
        // The message id is built by appending the grade, e.g. grade 3 gives
        // ranking_level_name_text_3.
        string msgId = "ranking_level_name_text_" + CurRankGrade;
        BigCupImg.sprite = GenericResourceManager.Instance.GetCommonCupSprite(CurRankGrade);
        GradeTitle.text = GameMsgManager.GetMsg("ranking", msgId);
        GradeScore.text = RankingManager.Instance.GetCurrentScoreByGrade(CurRankGrade).ToString();
        if (gradeRewardData != null)
        {
            // Rewards are appended to GradeLayout without clearing it first. Null data leaves the
            // layout empty.
            foreach (RankGradeRewardConfigData.KeyValueData obj in gradeRewardData.kvDatas)
            {
                SystemItemInfo sysInfo = new SystemItemInfo(obj.RewardTag, obj.RewardNum);
                ItemManager.Instance.CreateRewardItem(sysInfo, this.GenerRewardPrefab, GradeLayout);
            }
        }
    }
}
