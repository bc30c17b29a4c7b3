/*
 * Refreshes the score chest popup each time it is shown. A new day, detected through the AcrossDay
 * key, resets chest status and the score. Then each chest item is configured from the model by its
 * array index.
 */
using static Protocol.s2c;
using SprotoType;
using UnityEngine;
using UnityEngine.UI;

public class ScoreChestPanel : BasePopupPanel
{

    public Text TodayScoreText;
    public Slider ScoreSlider;

    [Header("积分宝箱Item对象组")]
    public GameObject[] ScoreChestItemGOArray;

    public override void Show(bool show)
    {
        base.Show(show);

        if (show)
        {
            UpdateScorePanel();
        }
    }

    private void UpdateScorePanel()
    {
        Singleton<SiginResetManager>.Instance.AcrossDay("first_scoreChest_current_date_day", () =>
        {
            Singleton<ScoreChestModel>.Instance.InitChestStatus();
            Singleton<ScoreChestModel>.Instance.CurTotalScore = 0;
        });
        TodayScoreText.text = string.Format(GameMsgManager.GetMsg("chest", "text_point_chest_num_desc"),
            Singleton<ScoreChestModel>.Instance.CurTotalScore);

        // The bar fills at 16 points: 8 gives 0.5, and 20 gives 1.25, which is capped to 1.
        float value = Singleton<ScoreChestModel>.Instance.CurTotalScore / 16f;
        ScoreSlider.value = value > 1 ? 1 : value;
        for (int i = 0; i < ScoreChestItemGOArray.Length; i++)
        {

            //获取相对应的数据
            var scoreItem = ScoreChestItemGOArray[i].GetComponent<ScoreChestItem>();
            if (scoreItem == null)
            {
                DYLogger.LogError("Error! No ScoreChestItem attached the ScoreChest Object");
            }
            // OpenScoreChestsNeed is read by array position, while ScoreChestStatus is keyed by
            // the required score, so each item's threshold must exist in both.
            scoreItem.CanCheckMinScore = Singleton<ScoreChestModel>.Instance.OpenScoreChestsNeed[i];
            scoreItem.CanGetReward = Singleton<ScoreChestModel>.Instance.CurTotalScore >= scoreItem.CanCheckMinScore;
            scoreItem.AlredayGetReward = Singleton<ScoreChestModel>.Instance.ScoreChestStatus[scoreItem.CanCheckMinScore];

            GeneralChestShowInfo info = Singleton<ScoreChestModel>.Instance.GetChestShowInfoByID(scoreItem.CanCheckMinScore, 1);

            //更新宝箱信息
            scoreItem.UpdateChestItem(info);
        }
    }
}
