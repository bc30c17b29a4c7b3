/*
 * Lazily creates one shared instance through Ins and keeps the item taken off during the current
 * equipment change.
 */
using UnityEngine;

/// <summary>
/// 保存通用的 model中的数据
/// </summary>
public class PockComModel
{
    private static PockComModel _ins;

    public static PockComModel Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new PockComModel();
            }
            return _ins;
        }
    }

    //当前的装备卸下物品
    public PockmonPropItem ChangeEquipOriginItem { get; set; }
}
