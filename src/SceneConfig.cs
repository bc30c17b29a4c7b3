/*
 * Resolves a scene name to the asset bundle that holds it, using SceneConfig.json, a list of
 * sceneName/bundleName pairs. The two shell scenes are answered without reading the config.
 */
using System;
using System.Collections.Generic;

public class SceneConfig : JsonConfig
{
    private static SceneConfig _instance;

    public SceneConfig(string configFilePath) : base(configFilePath)
    {
    }

    public SceneConfig(string configAB, string assetName) : base(configAB, assetName)
    {
		this._loadBundleAsync=false;
    }

    public static SceneConfig Ins
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SceneConfig("allconfig", "SceneConfig.json");
            }
            return _instance;
        }
    }

    protected override void InitConfig(string rawJsonStr)
    {
        base.InitConfig(rawJsonStr);
    }

	public Dictionary<string ,string> GetAllSceneConfigData(){
		// Rebuilt on every call. Dictionary.Add throws if the JSON lists the same sceneName twice.
		Dictionary<string,string> bundleNameDict=new Dictionary<string, string> ();
		List<GenericProperty> genScenes = this.GenerProp.AsList ();

		for (int i = 0; i < genScenes.Count; i++)
		{
			string _sceneName = genScenes [i] ["sceneName"].AsString ();
			string _bundleName = genScenes [i] ["bundleName"].AsString ();

			bundleNameDict.Add (_sceneName, _bundleName);
		}

		return bundleNameDict;
	}

	public string GetAssetBundleName(string scene){
		//if shell scene
		string result=string.Empty;

		// String.Equals is case-sensitive here, so a differently cased shell scene name falls
		// through to the config lookup.
		if (scene.Equals("ShellScene"))
		{
			return "scene/shellscene";
		}else if (scene.Equals("ShellBattleScene")){
			return "scene/shellbattlescene";
		}else if (!this.GetAllSceneConfigData().TryGetValue(scene, out result))
		{
			DYLogger.LogError("GetSceneBundleName Fail, scene="+scene, null);
		}

		return result;
	}
}
