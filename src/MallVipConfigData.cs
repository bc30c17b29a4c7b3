/*
 * Plain holder for five lists of items and feature entries that describe a VIP shop offer.
 */
using System.Collections.Generic;
using UnityEngine;


public class MallVipConfigData
{
	public List<ItemInfo> DailyItemInfos;
	public List<MallVipFeatureInfo> DailyFeatureInfos;
	public List<MallVipFeatureInfo> FeatureInfos;
	public List<ItemInfo> RewardInfos;
	public List<ItemInfo> CostItemInfos;

}
