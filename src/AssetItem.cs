/*
 * Serializable record linking an integer tag to an asset name, its AssetBundle name and an
 * optional prefab; it sorts by tag.
 */
using UnityEngine;
using System;

[Serializable]
public class AssetItem : IComparable<AssetItem>
{
    public string DYAssetName;
    public string DYAssetBundleName;
    public int DYAssetTag;
    public GameObject DYAssetPrefab;

    public int CompareTo(AssetItem other)
    {
        return DYAssetTag.CompareTo(other.DYAssetTag);
    }
}
