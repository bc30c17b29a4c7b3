/*
 * Fills one reward row. It shows the VIP hint for a tag-1 item while the weekly card end time is
 * positive, and shows today's extra rate badge when RankRewardConfig has one for this tag. It then
 * has ItemManager build the item icon under the container.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingRewardPanelItem : BaseUI
{
	public GameObject VipHintGO;
	public GameObject DoubleRewardGO; // 双倍奖励标记
	public Text RewardRateTxt;
	public GameObject BaseItemPrefab;
	public Transform BaseItemContainer;

	public void UpdateItem(SystemItemInfo info)
	{
        // A weekday value of 0 is remapped to 7, so the config is always queried with a day from 1
        // to 7.
        int dayCount = Util.GetDayOfWeek();
        if (dayCount == 0)
        {
            dayCount = 7;
        }
        Debug.Log("排位奖励道具Tag:" + info.ItemTag);
        Debug.Log("今天是星期:" + dayCount);
        //获得道具
        bool vipShow = MallModel.Instance.VipWeekEndTime > 0 && info.ItemTag == 1;
        bool rateShow = RankRewardConfig.Instance.HasExtraRate(dayCount, info.ItemTag) ;
		VipHintGO.SetActive(vipShow) ;
		DoubleRewardGO.SetActive(rateShow);
		if (rateShow)
		{ 
			RewardRateTxt.text = string.Format("x{0}", RankRewardConfig.Instance.GetCurrentRateByDay(dayCount, info.ItemTag));
		}
		GenerRewardItem generRewardItem = ItemManager.Instance.CreateRewardItem(info, BaseItemPrefab, BaseItemContainer);
	}
}
