/*
 * Loads JSON config text from a file path or an asset bundle, parses it with LitJson and keeps it
 * in one of two interchangeable forms. InitConfig wraps the parsed data in a GenericProperty.
 * ConfigData and GenerProp each convert from the other form on demand and drop it, so subclasses
 * read through one of them.
 */
using System.IO;
using UnityEngine;
using LitJson;

public class JsonConfig : Config
{
    public JsonConfig(string configFileName)
    {
        var filePath = GetConfigFilePath(configFileName);
        // A missing file returns without calling InitConfig, so IsInited stays false and no data
        // is stored.
        if (!File.Exists(filePath))
        {
            return;
        }

        string rawJsonStr = File.ReadAllText(filePath);
        InitConfig(rawJsonStr);
    }

    protected bool _loadBundleAsync = true;
    public JsonConfig(string configABName, string configAssetName)
    {
        if (_loadBundleAsync)
        {
            // In this branch InitConfig runs from the bundle callback, and a null bundle skips it,
            // leaving IsInited false.
            ResourceManager.Instance.LoadAssetBundleAsync(configABName, 
            (AssetBundleData obj) => 
            {
                if(null == obj)
                {
                    return;
                }

                TextAsset config = obj.LoadAsset<TextAsset>(configAssetName);
                InitConfig(config.text);
            });
        }
        else
        {
            TextAsset config = ResourceManager.Instance.GetLoadedAsset(configABName, configAssetName) as TextAsset;
            InitConfig(config.text);
        }
        
    }

    private JsonData _cacheConfigData;
    public JsonData ConfigData
    {
        get
        {
            // The data lives in only one form at a time. Reading ConfigData converts GenerProp and
            // drops it, and GenerProp does the reverse. A config never read in stays null.
            if(null == _cacheConfigData && null != _generProp)
            {
                _cacheConfigData = _generProp.ToJSON();
                _generProp = null;
            }
            return _cacheConfigData;
        }

        
    }

    private bool _isInited = false;
    public bool IsInited { get { return _isInited; } }

    protected virtual void InitConfig(string rawJsonStr)
    {
        JsonData jsonData = JsonMapper.ToObject(rawJsonStr) as JsonData;
        _generProp = new GenericProperty(jsonData);
        // IsInited is true only when JsonMapper produced a non-null result; _generProp is assigned
        // either way.
        _isInited = !(null == jsonData);
        jsonData = null;
    }

    GenericProperty _generProp;
    public GenericProperty GenerProp
    {
        get
        {
            if (null == _generProp)
            {
                _generProp = new GenericProperty(_cacheConfigData);
                _cacheConfigData = null;
            }
            return _generProp;
        }
        
    }

    public override void Init()
    {
        
    }


}
