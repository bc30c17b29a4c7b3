using System.Collections.Generic;
using UnityEngine;

public class ExploreBuffInfoPanel : BaseUI
{
    /// <summary>
    /// buff预制
    /// </summary>
    public GameObject BuffPrefab;

    /// <summary>
    /// buff容器
    /// </summary>
    public Transform BuffContainer;

    /// <summary>
    /// 当前buff列表
    /// </summary>
    private List<ExploreBuffItem> curBuffItems = new List<ExploreBuffItem>();

    /// <summary>
    /// 更新buff信息
    /// </summary>
    public void UpdateBuffInfo()
    {
        gameObject.SetActive(true);

        for (int i = 0; i < Singleton<ExploreModel>.Instance.CurRewardInfos.Count; i++)
        {
            AdventurePowerRewardInfo info = Singleton<ExploreModel>.Instance.CurRewardInfos[i];
            // Items are only ever added, never removed; creation happens only past the existing
            // items, otherwise the existing item at the same index is refreshed. If the reward
            // list shrinks, extra items stay as they were.
            if (i >= curBuffItems.Count)
            {
                var item = ItemManager.Instance.CreateExploreBuffItem(info, BuffPrefab, BuffContainer);
                curBuffItems.Add(item);
            }
            else
            {
                var item = curBuffItems[i];
                item.UpdateItem(info);
            }
        }
    }
}
