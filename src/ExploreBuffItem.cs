/*
 * Fills one buff row from an AdventurePowerRewardInfo. The map power config found by rewardTag
 * supplies the name and description, and isEarned decides which of the two icon objects shows,
 * both given the same sprite.
 */
using HedgehogTeam.EasyTouch;
using SprotoType;
using static SprotoType.c2s;
using UnityEngine;
using UnityEngine.UI;

public class ExploreBuffItem : BaseUI
{
    public GameObject UnCheckedGO;

    public GameObject CheckedGO;

    public Text BuffNameText;
    public Text BuffDescText;

    public void UpdateItem(AdventurePowerRewardInfo info)
    {
        MapPowerConfigData configData = ExploreMapConfig.Instance.GetMapPowerConfigDataByTag(info.rewardTag);

        // Exactly one of the two objects is active, since each gets the opposite of the other.
        UnCheckedGO.SetActive(!info.isEarned);
        UnCheckedGO.GetComponent<Image>().sprite = GenericResourceManager.Instance.GetExploreBuffIcon(info.rewardTag);

        CheckedGO.SetActive(info.isEarned);
        CheckedGO.GetComponent<Image>().sprite = GenericResourceManager.Instance.GetExploreBuffIcon(info.rewardTag);

        BuffNameText.text = configData.PowerName;
        BuffDescText.text = configData.PowerDescription;
    }
}
