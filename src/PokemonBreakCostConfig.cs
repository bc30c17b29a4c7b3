using UnityEngine;
using System.Collections.Generic;

public class PokemonBreakCostConfig : JsonConfig {

	private static PokemonBreakCostConfig _instance;

	public static PokemonBreakCostConfig Instance {
		get { 
			if (_instance == null) {
				_instance = new PokemonBreakCostConfig("allconfig","pokemon_skill_break_cost.json");
			}
			return _instance;
		}
	}

	/// <summary>
	/// Parsed lists are cached by creature tag and skill tag together.
	/// </summary>
	private Dictionary<string,List<PokemonCardBreakCostInfo>> _childDic = new Dictionary<string, List<PokemonCardBreakCostInfo>> ();

	public PokemonBreakCostConfig (string configFilePath) : base(configFilePath)
	{

	}
	public PokemonBreakCostConfig(string configAB,string assetName) : base(configAB,assetName)
	{
		this._loadBundleAsync=false;
	}
	protected override void InitConfig (string rawJsonStr)
	{
		base.InitConfig (rawJsonStr);
	}

	/// <summary>
	/// The table is keyed by creature tag, then skill tag, then the skill level at which the card
	/// breaks; an unknown creature or skill gives an empty list.
	/// </summary>
	public List<PokemonCardBreakCostInfo> GetPokeCardBreakInfos(int pokeTag,int pokeSkillTag){
		string strPokeTag = pokeTag.ToString ();
		string strPokeSkillTag = pokeSkillTag.ToString ();
		string cacheKey = strPokeTag + "_" + strPokeSkillTag;
		if (this._childDic.ContainsKey (cacheKey)){
			return this._childDic [cacheKey];
		}
		List<PokemonCardBreakCostInfo> result = new List<PokemonCardBreakCostInfo> ();

		Dictionary<string,GenericProperty> breakDict=this.GenerProp[strPokeTag][strPokeSkillTag].AsTable();
		PokemonCardBreakCostInfo breakInfo;
		foreach (KeyValuePair<string,GenericProperty> kv in breakDict)
		{
			breakInfo = new PokemonCardBreakCostInfo ();
			breakInfo.BreakLv = int.Parse (kv.Key);
			breakInfo.BreakCostItems = new List<ItemInfo>();
			List<GenericProperty> items=kv.Value.AsList();
			for (int i=0;i<items.Count;i++)
			{
				ItemInfo item = new ItemInfo(items[i]["item_tag"].AsInt(), items[i]["item_count"].AsInt());
				breakInfo.BreakCostItems.Add(item);
			}
			result.Add (breakInfo);
		}
		this._childDic.Add (cacheKey, result);
		return result;
	}

	/// <summary>
	/// Returns the entry whose BreakLv equals curSkillLv, or null when that level has no entry.
	/// </summary>
	public PokemonCardBreakCostInfo GetPokeCardBreakInfo(int pokeTag,int pokeSkillTag,int curSkillLv){
		List<PokemonCardBreakCostInfo> breakInfos = this.GetPokeCardBreakInfos (pokeTag, pokeSkillTag);
		for (int i = 0; i < breakInfos.Count; i++){
			if (breakInfos [i].BreakLv == curSkillLv)
			{
				return breakInfos [i];
			}
		}
		return null;
	}
}
