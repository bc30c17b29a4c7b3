/*
 * Display data pairing an icon name with a list of system items; the list is kept by reference,
 * not copied.
 */
using UnityEngine;
using System.Collections.Generic;
using SprotoType;

public class GeneralItemGroupShowInfo : BaseChestShowInfo {
	public List<SystemItemInfo> chestSysItems;
	public string chestIconName;

	public GeneralItemGroupShowInfo(string iconName, List<SystemItemInfo> sysItems)
    {
        this.chestIconName = iconName;
        this.chestSysItems = sysItems;
    }
    public GeneralItemGroupShowInfo()
	{
	}
}
