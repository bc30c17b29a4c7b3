/*
 * Container with no extra behaviour beyond its AssetBundleConst name.
 */
using UnityEngine;

public class CardContainer : AssetContainer
{
    public const string AssetContainerName = AssetBundleConst.kGamePrefabsAssetcontainerCardcontainer;

}
