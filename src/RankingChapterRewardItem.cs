/*
 * Shows one chapter reward icon. The IsDoubleRewardTime setter toggles the double-reward backing
 * and rescales the item.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// RankChapterItem上的reward预设特效
/// </summary>
public class RankingChapterRewardItem : BaseUI
{
    // 双倍收益的背后衬底
    public GameObject DoubleRewardGO;

    // 章节奖励的精灵头像
    public Image PokemonHeadRewardImg;

    // 提升缩小比例
    public float DoubleScale = 0.9f;
    public float CommonScale = 0.8f;

    // 锁
    private bool isDoubleReward;

    // 小界面是否已经奖励双倍
    public bool IsDoubleRewardTime
    {
        get { return isDoubleReward; }

        set
        {
            isDoubleReward = value;
            DoubleRewardGO.SetActive(value);

            // 根据是否双倍,调整层级的大小
            if (!value)
            {
                // A normal item is scaled by DoubleScale (0.9 by default) and a double-reward item
                // by CommonScale (0.8 by default), uniformly on all axes.
                transform.localScale = Vector3.one * DoubleScale;
            }
            else
            {
                transform.localScale = Vector3.one * CommonScale;
            }
        }
    }
}
