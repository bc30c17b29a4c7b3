using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 积分宝箱预设
/// </summary>
public class ScoreChestItem : GeneralChestItem
{
    /// <summary>
    /// 初始化外部事件
    /// </summary>
    protected override void InitEvent()
    {
        base.InitEvent();
        GetChestAction = () =>
        {
        };
    }

}
