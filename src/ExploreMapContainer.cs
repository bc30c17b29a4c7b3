/*
 * Map container that instantiates a map and returns its Image, after resetting the map's local
 * scale to one and its local position to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExploreMapContainer : AssetContainer
{
    public const string AssetContainerName = AssetBundleConst.kGamePrefabsAssetcontainerExploremapcontainer;
    public Image CreateMap(int assetID, Transform parent)
    {
        GameObject mapGO = CreateAssetGO(assetID, parent);

        Image map = mapGO.GetComponent<Image>(true);

        // Reset after parenting, so the values are relative to the parent.
        map.transform.localScale = Vector3.one;
        map.transform.localPosition = Vector3.zero;

        return map;
    }
}
