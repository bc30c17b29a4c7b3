/*
 * Loads a JSON table that maps purchase counts to price multipliers. One shared instance is
 * created on first access, and each count is looked up by its decimal string key.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class PokeballDiscountConfig : JsonConfig
{
    private static PokeballDiscountConfig _instance;

    public PokeballDiscountConfig(string configFilePath) : base(configFilePath)
    {
    }

    public PokeballDiscountConfig(string configAB,string assetName) : base(configAB,assetName)
    {
        _loadBundleAsync = false;
    }

    public static PokeballDiscountConfig Ins
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PokeballDiscountConfig("allconfig", "pokeball_direct_earn_discount.json");
            }

            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

    /// <summary>
    /// Keys are counts as strings, so count 10 reads entry "10". A count with no entry returns a
    /// multiplier of 1, and a present entry returns its float value.
    /// </summary>
    public float GetDiscount(int count)
    {
        Dictionary<string, GenericProperty> dict = GenerProp.AsTable();

        if (!dict.ContainsKey(count.ToString()))
        {
            return 1;
        }

        return dict[count.ToString()].AsFloat();
    }
}
