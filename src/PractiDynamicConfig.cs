/*
 * Builds every practice stage from global_practice_define.json, an object whose values each
 * describe one stage. For each stage, GetAllPractiConfigs copies its tag, name, game-exp bounds
 * and practice pokemon. It then converts the reward_item list into ItemInfo, and the
 * self_pokemon_info and enemy_pokemon_info lists into PokemonInfo carrying tag and level.
 */
using System.Collections.Generic;
using UnityEngine;

public class PracticeConfigData
{
    public int PracticeTag;
	/// <summary>
	/// GetAllPractiConfigs overwrites this default with practice_name.
	/// </summary>
	public string Name="name";
    public int LowerGameExp;
    public int HightGameExp;
    public int PracticePokeTag;
    public List<ItemInfo> RewardItems;
    public List<PokemonInfo> SelfPokes;
    public List<PokemonInfo> EnermyPokes;

    public PracticeConfigData()
    {
    }
}

public class PracticeConfig : JsonConfig
{
    private static PracticeConfig _instance;

    public PracticeConfig(string configFilePath) : base(configFilePath)
    {
    }

    public PracticeConfig(string configAB, string assetName) : base(configAB, assetName)
    {
		// Clears the inherited _loadBundleAsync flag for instances made from a bundle and asset
		// name. The single-path constructor leaves the flag as the base sets it.
		this._loadBundleAsync=false;
    }

    public static PracticeConfig Ins
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PracticeConfig("allconfig", "global_practice_define.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Builds a fresh list of new objects on every call, so edits to a returned entry are not seen
    /// by later calls. The result order follows the table's enumeration order.
    /// </summary>
    public List<PracticeConfigData> GetAllPractiConfigs()
    {
        List<PracticeConfigData> result = new List<PracticeConfigData>();

        Dictionary<string, GenericProperty> tableValue = this.GenerProp.AsTable();

        PracticeConfigData practiceConfig;

        // Only the values are read and the outer keys play no part, so each stage's identity comes
        // from the practice_tag inside its entry.
        foreach (GenericProperty generPractice in tableValue.Values)
        {
            practiceConfig = new PracticeConfigData();
            practiceConfig.PracticeTag = generPractice["practice_tag"].AsInt();
			practiceConfig.Name=generPractice["practice_name"].AsString();
            practiceConfig.LowerGameExp = generPractice["lower_game_exp"].AsInt();
            practiceConfig.HightGameExp = generPractice["hight_game_exp"].AsInt();
            practiceConfig.PracticePokeTag = generPractice["practice_pokemon"].AsInt();
            practiceConfig.RewardItems = new List<ItemInfo>();

            List<GenericProperty> rewardItems = generPractice["reward_item"].AsList();
            for (int i = 0; i < rewardItems.Count; i++)
            {
                ItemInfo itemInfo = new ItemInfo(rewardItems[i]["item_tag"].AsInt(), rewardItems[i]["item_count"].AsInt());
                practiceConfig.RewardItems.Add(itemInfo);
            }

            practiceConfig.SelfPokes = new List<PokemonInfo>();
            // This variable is reused for both pokemon lists, but every entry gets its own new
            // PokemonInfo, so no two list entries share an object.
            PokemonInfo pokeInfo;
            List<GenericProperty> selfPoke = generPractice["self_pokemon_info"].AsList();
            for (int i = 0; i < selfPoke.Count; i++)
            {
                pokeInfo = new PokemonInfo();
                pokeInfo.PokemonTag = selfPoke[i]["pokemon_tag"].AsInt();
                pokeInfo.PokeLevel = selfPoke[i]["pokemon_level"].AsInt();

                practiceConfig.SelfPokes.Add(pokeInfo);
            }

            practiceConfig.EnermyPokes = new List<PokemonInfo>();
            List<GenericProperty> enermyInfo = generPractice["enemy_pokemon_info"].AsList();
            for (int i = 0; i < enermyInfo.Count; i++)
            {
                pokeInfo = new PokemonInfo();
                pokeInfo.PokemonTag = enermyInfo[i]["pokemon_tag"].AsInt();
                pokeInfo.PokeLevel = enermyInfo[i]["pokemon_level"].AsInt();
                practiceConfig.EnermyPokes.Add(pokeInfo);
            }

            result.Add(practiceConfig);
        }
        return result;
    }
}
