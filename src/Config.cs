/*
 * Base for config loaders: declares Init and builds file paths under Application.dataPath plus
 * RelativeConfigPath.
 */
using UnityEngine;
using LitJson;

public abstract class Config
{
    public const string RelativeConfigPath = "/Game/Config";
    public abstract void Init();

    static public string GetConfigFilePath(string configName)
    {
        return string.Format("{0}/{1}/{2}", Application.dataPath, RelativeConfigPath, configName);
    }
}
