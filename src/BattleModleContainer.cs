/*
 * Container with no extra behaviour, identified by its AssetBundleConst name.
 */
using UnityEngine;

/// <summary>
/// 为某一个关卡还有该关卡关卡中涉及到的model有关
/// </summary>
public class BattleModleContainer : AssetContainer
{
    public const string AssetContainerName = AssetBundleConst.kGamePrefabsAssetcontainerBattlemodlecontainer;

}
