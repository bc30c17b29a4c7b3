/*
 * Parses the normal shop item list into MallCopperConfigData records, one per top-level entry.
 * Each record has sale times, prices, a discount and the items it contains. AllDatas builds the
 * list on the first read and returns the same list afterwards.
 */
using System.Collections.Generic;


public class MallCopperConfigData
{
	public int SaleStartTime;
	public int SaleEndTime;
	public int SaleItemID;
	public int SaleCopperPrice;
	public int SaleGoldPrice;
	/// <summary>
	/// Filled from AsInt(), so it only ever holds a whole-number value.
	/// </summary>
	public float SaleDiscount;
	public List<ItemInfo> SaleItemInfos;
}

public class MallCopperConfig : JsonConfig
{

	private static MallCopperConfig _instance = null;
    /// <summary>
    /// Null until AllDatas is first read, then cached for the life of the instance.
    /// </summary>
    private List<MallCopperConfigData> _allDatas;
	public MallCopperConfig(string configFilePath)
		: base(configFilePath)
	{
	}

	public MallCopperConfig(string configAB, string assetName)
		: base(configAB, assetName)
	{
		_loadBundleAsync = false;
	}

	/// <summary>
	/// The first access creates the shared instance, and later accesses reuse it.
	/// </summary>
	public static MallCopperConfig Ins
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MallCopperConfig("allconfig", "shop_normal_item_define.json");
			}
			return _instance;
		}
	}

	protected override void InitConfig(string rawJsonStr)
	{
		base.InitConfig(rawJsonStr);
	}
    public List<MallCopperConfigData> AllDatas
    {
        get
        {
            if (_allDatas == null)
            {
                _allDatas =  GetAllCopperConfigs();             
            }
            return _allDatas;
        }        
    }
	/// <summary>
	/// Reads GenerProp as a list, and each element's item_content list becomes SaleItemInfos in
	/// source order.
	/// </summary>
	List<MallCopperConfigData> GetAllCopperConfigs()
	{
		List<MallCopperConfigData> configDatas = new List<MallCopperConfigData>();
		List<GenericProperty> kvs = GenerProp.AsList();
		foreach (GenericProperty prop in kvs)
		{
			MallCopperConfigData configData = new MallCopperConfigData();
			configData.SaleItemID = prop["shop_item_id"].AsInt();
			configData.SaleStartTime = prop["start_time"].AsInt();
			configData.SaleEndTime = prop["end_time"].AsInt();
			configData.SaleCopperPrice = prop["copper_price"].AsInt();
			configData.SaleGoldPrice = prop["gold_price"].AsInt();
			configData.SaleDiscount = prop["discount"].AsInt();
			configData.SaleItemInfos = new List<ItemInfo>();
			List<GenericProperty> items = prop["item_content"].AsList();
			foreach (GenericProperty item in items)
			{
				ItemInfo info = new ItemInfo(item["item_tag"].AsInt(),item["item_count"].AsInt());
				configData.SaleItemInfos.Add(info);
			}
			configDatas.Add(configData);
		}
		return configDatas;
	}
}
