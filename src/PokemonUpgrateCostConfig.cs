/*
 * Turns pokemon_skill_upgrade_cost.json into per-level skill upgrade costs. The JSON nests pokemon
 * tag, then skill tag, then skill level as keys, and each level holds a list of
 * item_tag/item_count pairs. GetPokeCardUpCostInfos builds one PokemonCardUpCostInfo per level and
 * caches the list. GetPokeCardUpCostInfo picks the level that matches, whose items then split into
 * the tag-1 item and the other one.
 */
using UnityEngine;
using System.Collections.Generic;

public class PokemonCardUpCostInfo{
	public int UpLv;
	public List<ItemInfo> BreakCostItems;
	public PokemonCardUpCostInfo(){

	}

	/// <summary>
	/// Returns the first item with tag 1. With no items, or with no such match, it returns a new
	/// ItemInfo(1, 10).
	/// </summary>
	public ItemInfo GetIconCost(){
		if (this.BreakCostItems==null||this.BreakCostItems.Count==0){
			return new ItemInfo(1, 10);
		}
		for (int i=0;i<this.BreakCostItems.Count;i++)
		{
			if (this.BreakCostItems [i].ItemTag == 1)
			{
				return this.BreakCostItems [i];
			}
		}
		return new ItemInfo(1, 10);
	}

	public ItemInfo GetAnotherCost(){
		if (this.BreakCostItems==null||this.BreakCostItems.Count==0){
			return new ItemInfo(1, 10);
		}
		// Returns the first item whose tag is not 1, with the same ItemInfo(1, 10) fallback.
		for (int i=0;i<this.BreakCostItems.Count;i++){
			if (this.BreakCostItems [i].ItemTag != 1)
			{
				return this.BreakCostItems [i];
			}
		}
		return new ItemInfo(1, 10);
	}
}

public class PokemonUpgrateCostConfig : JsonConfig {

	private static PokemonUpgrateCostConfig _instance;

	public static PokemonUpgrateCostConfig Instance {
		get { 
			if (_instance == null) {
				_instance = new PokemonUpgrateCostConfig("allconfig","pokemon_skill_upgrade_cost.json");
			}
			return _instance;
		}
	}

	/// <summary>
	/// Filled by GetPokeCardUpCostInfos and keyed by skill tag alone.
	/// </summary>
	private Dictionary<int,List<PokemonCardUpCostInfo>> _childDic = new Dictionary<int, List<PokemonCardUpCostInfo>> ();

	public PokemonUpgrateCostConfig (string configFilePath) : base(configFilePath)
	{

	}
	public PokemonUpgrateCostConfig(string configAB,string assetName) : base(configAB,assetName)
	{
		this._loadBundleAsync=false;
	}
	protected override void InitConfig (string rawJsonStr)
	{
		base.InitConfig (rawJsonStr);
	}

	public List<PokemonCardUpCostInfo> GetPokeCardUpCostInfos(int pokeTag,int pokeSkillTag){
		// The cache key ignores pokeTag. A skill tag first read under one pokemon returns that
		// same list for any other pokemon tag afterwards.
		if (this._childDic.ContainsKey ( pokeSkillTag)){
			return this._childDic [pokeSkillTag];
		}
		List<PokemonCardUpCostInfo> result = new List<PokemonCardUpCostInfo> ();

		string strPokeTag = pokeTag.ToString ();
		string strPokeSkillTag = pokeSkillTag.ToString ();

		Dictionary<string,GenericProperty> upDict=this.GenerProp[strPokeTag][strPokeSkillTag].AsTable();
		PokemonCardUpCostInfo upInfo;
		foreach (KeyValuePair<string,GenericProperty> kv in upDict)
		{
			upInfo = new PokemonCardUpCostInfo ();
			// Level keys arrive as JSON strings and are parsed here, so a non-numeric key makes
			// int.Parse throw.
			upInfo.UpLv = int.Parse (kv.Key);
			upInfo.BreakCostItems = new List<ItemInfo>();
			List<GenericProperty> items=kv.Value.AsList();
			for (int i=0;i<items.Count;i++)
			{
				ItemInfo item = new ItemInfo(items[i]["item_tag"].AsInt(), items[i]["item_count"].AsInt());
				upInfo.BreakCostItems.Add(item);
			}
			result.Add (upInfo);
		}
		this._childDic.Add (pokeSkillTag, result);
		return result;
	}

	public PokemonCardUpCostInfo GetPokeCardUpCostInfo(int pokeTag,int pokeSkillTag,int curSkillLv){
		List<PokemonCardUpCostInfo> upInfos = this.GetPokeCardUpCostInfos (pokeTag, pokeSkillTag);
		for (int i = 0; i < upInfos.Count; i++){
			if (upInfos [i].UpLv == curSkillLv)
			{
				return upInfos [i];
			}
		}
		return null;
	}
}
