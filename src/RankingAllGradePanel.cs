/*
 * Popup that lists every rank grade from the season's highest grade down to 0, each with its
 * rewards, building the list only on the first show.
 */
using UnityEngine;

public class RankingAllGradePanel : BasePopupPanel
{
    public GameObject AllGradePrefab;
    public Transform AllGradeLayout;

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            // Once the layout has children, later shows keep them, so the list reflects the season
            // that was current at the first opening.
            if (AllGradeLayout.childCount > 0)
                return;

            RankSeasonInfo CurSeasonInfo = RankModel.Instance.CurRankSeasonInfo;
            // Without season info only grade 0 is listed.
            int CurRankHighLevel = (CurSeasonInfo == null) ? 0 : CurSeasonInfo.SeasonLimitHighLevel;
            Debug.Log("当前最高段位级:" + CurRankHighLevel);
            // A highest grade of 3 creates rows 3, 2, 1 and 0 in that order.
            for (int j = CurRankHighLevel; j >= 0; j--)
            {
                RankingAllGradeItem Item = ItemManager.Instance.CreateRankingAllGradeItem(
                    AllGradePrefab, AllGradeLayout);

                Item.CurRankGrade = j;

                if (j > 0)
                {
                    // CurSeasonInfo is non-null here, because j > 0 needs a highest grade above 0.
                    // Rewards are keyed by the season begin day and the grade.
                    RankGradeRewardConfigData gradeRewardData = BaseDataConfig.Instance.GetRankGradeRewardDataByTag(CurSeasonInfo.SeasonBeginDay, j);

                    Item.UpdateItem(gradeRewardData);
                }
                else
                {
                    // Grade 0 gets no reward data, so its row shows no rewards.
                    Item.UpdateItem(null);
                }
            }
        }
    }
}
