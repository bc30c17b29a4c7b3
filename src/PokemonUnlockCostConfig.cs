/*
 * Reads each pokemon's unlock price from pokemon_unlock_cost.json, an object keyed by pokemon tag
 * whose value is a list of item_tag/item_count entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class PokemonUnlockCostConfig : JsonConfig {

	private static PokemonUnlockCostConfig _instance;

	public static PokemonUnlockCostConfig Ins {
		get { 
			if (_instance == null) {
				_instance = new PokemonUnlockCostConfig("allconfig","pokemon_unlock_cost.json");
			}
			return _instance;
		}
	}

	public PokemonUnlockCostConfig (string configFilePath) : base(configFilePath)
	{
	}
	public PokemonUnlockCostConfig(string configAB,string assetName) : base(configAB,assetName)
	{
		this._loadBundleAsync=false;
	}
	protected override void InitConfig (string rawJsonStr)
	{
		base.InitConfig (rawJsonStr);
	}

	public ItemInfo GetPokeUnlockItemInfo(int pokeTag){

		ItemInfo info = null;
		string strPokeTag = pokeTag.ToString();

		List<GenericProperty> genUnlockItem = this.GenerProp[strPokeTag].AsList();
		// Each pass overwrites info, so the last entry in the list is what gets returned, and an
		// empty list returns null.
		for (int i = 0; i < genUnlockItem.Count; i++)
		{
			info = new ItemInfo(genUnlockItem[i]["item_tag"].AsInt(), genUnlockItem[i]["item_count"].AsInt());
		}
		return info;
	}
}
