/*
 * Container with no extra behaviour beyond its AssetBundleConst name.
 */
using UnityEngine;

public class GenerRSContainer : AssetContainer
{
    public const string AssetContainerName = AssetBundleConst.kGamePrefabsAssetcontainerGenerrscontainer;
}
