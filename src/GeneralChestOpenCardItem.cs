/*
 * Card cell for chest opening; UpdateItem makes no changes.
 */
using UnityEngine;

public class GeneralChestOpenCardItem : BaseUI
{
    public GeneralChestOpenCardItem()
    {

    }

    public void UpdateItem(ItemInfo info)
    {

    }
}
