/*
 * Abstract MonoBehaviour base that maps integer tags to AssetItems assigned in the editor, each
 * naming an asset, its bundle and an optional prefab. CreateAssetGO finds the item by tag and,
 * unless IgnoreBundle is set, asks ResourceManager for the asset already loaded from the item's
 * bundle and stores it as the item's prefab. It then instantiates that prefab, records the
 * instance and parents it. Release destroys every recorded instance and asks ResourceManager to
 * dispose each item's bundle. ReleaseAsset disposes the bundle for a single tag. Subclasses add
 * typed creation helpers on top.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AssetContainer，非基类的子类，不会独立在游戏中用作资产的容器。
/// 根据不同的场景在前面添加不同的子类；
/// 生物的资产可以用BeastModelContainer；
/// 过场动画的资产可以用MoiveContainer；
///     etc...
/// </summary>
public abstract class AssetContainer : ImplMonoBehaviour, IAssetContainer, IReleasable
{
    /// <summary>
    /// Every instance made by CreateAssetGO, kept so Release can destroy them; entries are never
    /// removed.
    /// </summary>
    protected List<GameObject> _cachedAssetGO = new List<GameObject>(); 

    #region IAssetContainer members

    /// <summary>
    /// AssetItems的List，用于在编辑器里赋值，需要确保List的长度>=0.
    /// </summary>
    public AssetItem[] AssetItems;

    /// <summary>
    /// When true, creation uses only the serialized DYAssetPrefab and skips the ResourceManager
    /// lookup; AssetContainerProxy also uses this value as its withDependence default.
    /// </summary>
    public bool IgnoreBundle;

    /// <summary>
    /// 参数包括资源的ID和实例化资源的父节点。规范为每次调用需要执行创建的步骤。
    /// </summary>
    /// <param name="assetTag"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public virtual GameObject CreateAssetGO(int assetTag, Transform parent, bool usePool)
    {
        GameObject assetGO = null;

        AssetItem assetItem = GetAssetItem(assetTag);
        if (assetItem != null)
        {
            // usePool only logs an error, and creation then continues as if it were false.
            if (usePool)
            {
                DYLogger.LogError("pool obj not support yet");
            }

            GameObject prefab = null;
            if (!IgnoreBundle)
            {
                UnityEngine.Object playAsset = ResourceManager.Instance.GetLoadedAsset(
                    assetItem.DYAssetBundleName, assetItem.DYAssetName);
                
                // If the lookup returns null, the prefab stored earlier stays in use, whether it
                // was assigned in the editor or cached by a previous call.
                if (null != playAsset)
                {
                    // An asset that is not a GameObject stores null here, which replaces any
                    // earlier prefab.
                    assetItem.DYAssetPrefab = playAsset as GameObject;
                }
            }

            prefab = assetItem.DYAssetPrefab;
            if (null != prefab)
            {
                assetGO = Instantiate<GameObject>(prefab);
            }
        }
        else
        {
            Debug.LogWarning("AssetContainer assetTag not found, assetTag: " + assetTag);
        }

        if (null != assetGO)
        {
            _cachedAssetGO.Add(assetGO);
            if (null != parent)
            {
                // worldPositionStays false keeps the prefab's local position, rotation and scale
                // relative to the new parent.
                assetGO.transform.SetParent(parent, false);
            }
        }
        else
        {
            // An unknown tag is logged both here and in GetAssetItem; a known tag with no prefab
            // is logged only here, and both cases return null.
            DYLogger.LogError("cannot find asset : " + assetTag);
        }

        return assetGO;
    }

    /// <summary>
    /// 参数包括资源的ID和实例化资源的父节点。规范为每次调用需要执行创建的步骤。
    /// </summary>
    /// <param name="assetTag"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    public virtual GameObject CreateAssetGO(int assetTag, Transform parent)
    {
        return CreateAssetGO(assetTag, parent, false);
    }

    /// <summary>
    /// 参数包括资源的ID。规范为每次调用需要执行创建的步骤。
    /// </summary>
    /// <param name="assetTag"></param>
    /// <returns></returns>
    public virtual GameObject CreateAssetGO(int assetTag)
    {
        // Unity's overloaded equality reports a destroyed component as null, so a call on a
        // destroyed container returns null.
        if (null == this)
        {
            return null;
        }

        return CreateAssetGO(assetTag, null);
    }

    /// <summary>
    /// 根据Prefab的名字返回这个Prefab的资源索引。
    /// </summary>
    /// <param name="prefabName">prefab的名字。</param>
    /// <returns>prefab的资源索引。</returns>
    public virtual int ParseAssetTag(string prefabName)
    {
        int assetTag = 0;
        try
        {
            // Takes the text after the last underscore: "Hero_12" gives "12" and tag 12; a name
            // without an underscore is parsed whole, since -1 + 1 is 0.
            string assetTagString = prefabName.Substring(prefabName.LastIndexOf('_') + 1);
            assetTag = int.Parse(assetTagString);
        }
        catch (System.Exception e)
        {
            // A null, empty or non-numeric name ends up here and the method returns tag 0.
            DYLogger.LogError("cannot parse asset tag : " + prefabName + "\nexception: " + e);
        }

        return assetTag;
    }

    /// <summary>
    /// 根据资源索引返回资源的Prefab的名字。
    /// </summary>
    /// <param name="assetTag">资源索引。</param>
    /// <returns>资源的Prefab的名字。</returns>
    public virtual string GetAssetName(int assetTag)
    {
        AssetItem assetItem = GetAssetItem(assetTag);
        if (assetItem != null)
        {
            return assetItem.DYAssetName;
        }

        // An unknown tag gives an empty string, after GetAssetItem has already logged an error.
        return string.Empty;
    }

    /// <summary>
    /// 根据资源索引返回资源的AssetBundle的名字。
    /// </summary>
    /// <param name="assetTag">资源索引。</param>
    /// <returns>资源的AssetBundle的名字。</returns>
    public virtual string GetAssetBundleName(int assetTag)
    {
        AssetItem assetItem = GetAssetItem(assetTag);
        if (assetItem != null)
        {
            return assetItem.DYAssetBundleName;
        }

        return string.Empty;
    }

    /// <summary>
    /// 参数包括资源的ID。返回资源。
    /// </summary>
    /// <param name="assetTag"></param>
    /// <returns></returns>
    protected virtual AssetItem GetAssetItem(int assetTag)
    {
        return GetAssetItem(assetTag, true);
    }
    /// <summary>
    /// 参数包括资源的ID和调用来源。返回资源。
    /// </summary>
    /// <param name="assetTag"></param>
    /// <param name="logErr"></param>
    /// <returns></returns>
    protected virtual AssetItem GetAssetItem(int assetTag, bool logErr)
    {
        AssetItem ai = null;
        if (AssetItems != null &&
            AssetItems.Length != 0)
        {
            // Linear scan from the end, so when tags are duplicated the item nearest the end of
            // the array wins.
            for (int i = AssetItems.Length - 1; i >= 0; --i)
            {
                if (AssetItems[i].DYAssetTag == assetTag)
                {
                    ai = AssetItems[i];
                    break;
                }
            }
        }
        // Passing logErr as false lets ContainAsset probe for a tag without logging an error.
        if (ai == null && logErr)
        {
            DYLogger.LogError("cannot find assetTag : " + assetTag);
        }
        return ai;
    }

    /// <summary>
    /// 参数包括资源的ID。如果返回为真，表示container包含此类资源。
    /// </summary>
    /// <param name="assetTag"></param>
    /// <returns></returns>
    public virtual bool ContainAsset(int assetTag)
    {
        return !(null == GetAssetItem(assetTag, false));   
    }
    #endregion

    #region IReleasable members

    /// <summary>
    /// 释放已经加载的frefab实例以及相关引用。
    /// </summary>
    public virtual void Release()
    {
        // Null entries are skipped; the list is not cleared afterwards.
        for (int i = _cachedAssetGO.Count - 1; i >= 0; i--)
        {
            if ((null == _cachedAssetGO[i]))
            {
                continue;
            }

            Destroy(_cachedAssetGO[i]);
        }

        if (AssetItems != null && AssetItems.Length != 0)
        {
            for (int i = AssetItems.Length - 1; i >= 0; --i)
            {
                // Called once per item, so a bundle shared by several items is disposed that many
                // times, each call with includeindirect true and release false.
                ResourceManager.Instance.DisposeAssetBundle(AssetItems[i].DYAssetBundleName, true, false);
            }
        }
    }

    /// <summary>
    /// 参数包括资产的ID和是否释放该资产AssetBundle依赖的记录
    /// </summary>
    /// <param name="assetTag"></param>
    public virtual void ReleaseAsset(int assetTag, bool includeindirect, bool release)
    {
        // An unknown tag passes an empty bundle name to ResourceManager.
        ResourceManager.Instance.DisposeAssetBundle(GetAssetBundleName(assetTag), includeindirect, release);
    }

    public virtual void ReleaseAsset(int assetTag, bool release)
    {
        // This overload fixes includeindirect to true.
        ReleaseAsset(assetTag, true, release);
    }

    public virtual void ReleaseAsset(int assetTag)
    {
        // This overload passes true for both includeindirect and release.
        ReleaseAsset(assetTag, true);
    }

    #endregion
}
