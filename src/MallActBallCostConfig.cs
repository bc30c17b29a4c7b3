/*
 * Flattens the active pokeball cost table into one list of item tag and count pairs. The list is
 * built on the first read of ActiveBallCostInfos and cached for later reads.
 */
using System.Collections.Generic;

public class MallActBallCostConfig : JsonConfig
{
	private static MallActBallCostConfig _instance = null;

	public MallActBallCostConfig(string configFilePath)
		: base(configFilePath)
	{
	}

	public MallActBallCostConfig(string configAB, string assetName)
		: base(configAB, assetName)
	{
		_loadBundleAsync = false;
	}

	public static MallActBallCostConfig Ins
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MallActBallCostConfig("allconfig", "shop_active_pokeball_cost.json");
			}
			return _instance;
		}
	}

	protected override void InitConfig(string rawJsonStr)
	{
		base.InitConfig(rawJsonStr);
	}

	/// <summary>
	/// Null until the first read, after which it holds the list for the life of the instance.
	/// </summary>
	List<ItemInfo> _activeBallCostInfos;
	public List<ItemInfo> ActiveBallCostInfos
	{
		get
		{
			if (_activeBallCostInfos == null)
			{
				_activeBallCostInfos = GetAllActPokeBallCost();
			}
			return _activeBallCostInfos;
		}
	}
	
	/// <summary>
	/// Every table key except "0" adds all of its entries, so entries under "0" never reach the
	/// list.
	/// </summary>
	List<ItemInfo> GetAllActPokeBallCost()
	{
		Dictionary<string, GenericProperty> costTable = GenerProp.AsTable();
		List<ItemInfo> infos = new List<ItemInfo>();
		foreach (string costKey in costTable.Keys)
		{
			if (costKey == "0")
			{
				continue;
			}
			List<GenericProperty> kvs = costTable[costKey].AsList();
			foreach (GenericProperty prop in kvs)
			{
				ItemInfo info = new ItemInfo(prop["item_tag"].AsInt(),prop["item_count"].AsInt());
				infos.Add(info);
			}
		}
		return infos;
	}
}
