/*
 * Chest-opening result row for one item, showing its icon, rarity frame, count, name and a
 * collection bar. Unlike GenerAwardSysItem, it treats the player's holding as not yet including
 * the reward, so the total shown is the holding plus the reward. PowerRank is exposed to callers,
 * and ResetItem only hides the row.
 */
using UnityEngine;

/// <summary>
/// 通用宝箱打开子项，用于打开宝箱时候弹出的框
/// </summary>
public class GeneralChestOpenItem : BaseUI
{            
    public UnityEngine.UI.Image HeadIcon;              // 头像
    public UnityEngine.UI.Image ItemRarity;            // 稀有度
    public UnityEngine.UI.Text ItemName;               // 名字
    public UnityEngine.UI.Text ItemCount;              // 数量
    public UnityEngine.UI.Text ItemGather;             // 集合
    public UnityEngine.UI.Slider ItemGatherProgress;   // 集合进度条
    public GameObject ItemCanUpgradeHint;           // 提示升级
    public Transform CardContainer;                 // 卡片预设容器
    public Transform SliderContainer;               // slider的容器(控制slider是否显示)

    public Animator ChestOpenAnim;                  // 开宝贝动画

    public GeneralChestOpenItem()
    {

    }

    public bool HasPlayedOpenAnim { get; set; }        // 已经播放过宝箱开启动画

    public GameConst.ItemPowerRank PowerRank { get; private set; }

    public void UpdateItem(ItemInfo info)
    {
        // Without a config, nothing changes, including PowerRank.
        var sysItemInfo = BaseDataConfig.Instance.GetSysItemConfigDataByID(info.ItemTag);
        if (sysItemInfo != null)
        {
            HeadIcon.sprite = GenericResourceManager.Instance.GetSysItemIcon(info.ItemTag);
            if (HeadIcon.sprite == null)
            {
                HeadIcon.sprite = GenericResourceManager.Instance.GetPropIcon(info.ItemTag);       
            }
            ItemCount.text = "x" + info.ItemCount.ToString();
            ItemName.text = sysItemInfo.ItemName;
            ItemRarity.sprite = GenericResourceManager.Instance.GetChestOpenFrame(sysItemInfo.ItemPowerRank);
            PowerRank = sysItemInfo.ItemPowerRank;
            var itemInfo = InfoManager.Instance.GetPlayerItemByTag(info.ItemTag);
            var upgradeMaxValue = InfoManager.Instance.GetRewardItemSliderMaxValue(info.ItemTag);
            // Example: a holding of 8 and a reward of 4 give 12. Against a max of 10, the text
            // reads "12/10", the slider value is clamped to 1, and the upgrade hint shows.
            float rewardValue = itemInfo == null ? info.ItemCount : itemInfo.ItemNum + info.ItemCount;
            // A max of 0 hides the bar; -1 shows a full bar with the plain total.
            if (upgradeMaxValue == 0)
            {
                SliderContainer.gameObject.SetActive(false);
            }
            else if (upgradeMaxValue == -1)
            {
                SliderContainer.gameObject.SetActive(true);
                ItemGather.text = rewardValue.ToString();
                ItemGatherProgress.value = 1;
            }
            else
            {
                SliderContainer.gameObject.SetActive(true);
                ItemGather.text = rewardValue + "/" + upgradeMaxValue;
                ItemGatherProgress.value = rewardValue / upgradeMaxValue;
                // The hint is set only in this branch; in the other modes it keeps its previous
                // state.
                ItemCanUpgradeHint.SetActive(ItemGatherProgress.value >= 1);
            }
        }
    }

    public void ResetItem()
    {
        gameObject.SetActive(false);
    }
}
