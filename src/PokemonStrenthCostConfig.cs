/*
 * Looks up, from the pokemon_strength_cost.json asset in the allconfig bundle, which items a
 * pokemon needs to reach a given strength value. The JSON is read as an object keyed by pokemon
 * tag, then by strength value, and each entry is a list of item_tag/item_count pairs that become
 * ItemInfo entries in the returned PokemonStrenCostInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class PokemonStrenthCostConfig : JsonConfig {

	private static PokemonStrenthCostConfig _instance;

	public static PokemonStrenthCostConfig Ins {
		get { 
			if (_instance == null) {
				// Created lazily on first access and reused by every later call.
				_instance = new PokemonStrenthCostConfig("allconfig","pokemon_strength_cost.json");
			}
			return _instance;
		}
	}

	public PokemonStrenthCostConfig (string configFilePath) : base(configFilePath)
	{
	}

	public PokemonStrenthCostConfig(string configAB,string assetName) : base(configAB,assetName)
	{
		this._loadBundleAsync=false;
	}
	protected override void InitConfig (string rawJsonStr)
	{
		base.InitConfig (rawJsonStr);
	}

	/// <summary>
	/// 获取宝可梦体力升级需要的道具信息
	/// </summary>
	/// <returns>The poke stren cost info.</returns>
	/// <param name="pokeTag">Poke tag.</param>
	/// <param name="strenth">当前需满足的体力值</param>
	public PokemonStrenCostInfo GetPokeStrenCostInfo(int pokeTag,int strenth){

		PokemonStrenCostInfo strenCostInfo = null;

		string strPokeTag = pokeTag.ToString();
		string strStrenth = strenth.ToString();

		// Only the pokemon tag is checked here, so an unknown pokemon tag returns null rather than
		// an empty cost list.
		if (this.GenerProp.ContainKey(strPokeTag))
		{
			strenCostInfo = new PokemonStrenCostInfo();
			strenCostInfo.Strenth = strenth;

			List<GenericProperty> genCostItems = this.GenerProp[strPokeTag][strStrenth].AsList();

			strenCostInfo.CostItem = new List<ItemInfo>();
			ItemInfo item = null;
			for (int i = 0; i < genCostItems.Count; i++)
			{
				item = new ItemInfo(genCostItems[i]["item_tag"].AsInt(), genCostItems[i]["item_count"].AsInt());
				strenCostInfo.CostItem.Add(item);
			}
		}
		return strenCostInfo;
	}
}
