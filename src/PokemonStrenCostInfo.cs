/*
 * A card-up cost record with a strength level; CostItem aliases BreakCostItems.
 */
using System.Collections.Generic;

//宝可梦强化消耗：消耗列表的读法与卡牌升级消耗相同（图标消耗是编号1的道具）
public class PokemonStrenCostInfo : PokemonCardUpCostInfo
{
	public int Strenth;

	public List<ItemInfo> CostItem
	{
		get { return BreakCostItems; }
		set { BreakCostItems = value; }
	}
}
