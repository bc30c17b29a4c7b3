/*
 * Holds one container of type T and loads it lazily from an AssetBundle, then forwards asset
 * requests to it. LoadContainer runs a coroutine on Loom that loads the container's bundle through
 * ResourceManager and waits for the asset named containerName. If no container is held yet, it
 * instantiates that asset under the global UI canvas root, takes its T component and stores it
 * through InitContainer. GetAssetAsync loads the container first when needed, then loads the
 * requested asset's bundle and creates the instance through the container. The synchronous methods
 * and forwarders need the container to be loaded already and otherwise return null or do nothing.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 类比ContainerModelContainer，泛型接口，该泛型接口主要职责是为上述所有具体的类提供Prefab。
/// 是所有具体类类明都可以使用的方法和属性。
/// </summary>
public class AssetContainerProxy<T> : IAssetContainer, IReleasable where T : AssetContainer
{
    #region IAssetContainer members

    private T _assetContainer;
    private string _containerABName;
    private string _containerName;

    /// <summary>
    /// The container name defaults to the type name; for T = CardContainer it is "CardContainer".
    /// </summary>
    public AssetContainerProxy(string containerABName) : this(containerABName,typeof(T).Name)
    {
    }

    public AssetContainerProxy(string containerABName, string containerName)
    {
        _containerABName = containerABName;
        _containerName = containerName;
    }

    public T AssetContainer
    {
        get { return _assetContainer; }
    }

    public bool IsAvailable
    {
        get { return null != _assetContainer; }
    }

    public void InitContainer(AssetContainer container)
    {
        // Uses the container's IgnoreBundle as withDependence, so a container that ignores bundles
        // keeps its serialized prefabs.
        InitContainer(container, container.IgnoreBundle);
    }

    public void InitContainer(AssetContainer container,bool withDependence)
    {
        // A container that is not a T also stores null.
        _assetContainer = container as T;
        // With withDependence false, every item's serialized prefab is cleared, so instances can
        // then come only from assets that ResourceManager finds loaded.
        if (!withDependence && null != container)
        {
            for (int i = container.AssetItems.Length - 1; i >= 0; i--)
            {
                container.AssetItems[i].DYAssetPrefab = null;
            }
        }
    }

    /// <summary>
    /// 获取资源异步。
    /// 如果需要带回去额外的自定义参数，需要填充第三个userData参数，
    /// 在回调GetAssetGOCallBack中可以使用obj[0],obj[1],obj..... 来获取数据，其中obj是低三个参数的集合数据。
    /// </summary>
    /// <param name="assetID"></param>
    /// <param name="loadDone"></param>
    /// <param name="userData"></param>
    public void GetAssetAsync(int assetID, System.Action<GameObject, object[]> loadDone, params object[] userData)
    {
        // Always loads the container automatically if needed; userData is handed back unchanged,
        // and the callback gets null when loading fails.
        LoadAsset(assetID, (assetGO) =>
        {
            if (null != loadDone)
            {
                loadDone(assetGO, userData);
            }
        }, true);
    }

    public GameObject GetAssetSync(int assetID, Transform parent)
    {
        return GetAssetSync(assetID, parent, false);
    }

    public GameObject GetAssetSync(int assetID, Transform parent, bool usePool)
    {
        GameObject resultAsset = null;

        if (IsAvailable)
        {
            // Runs synchronously, so it yields an instance only if the asset's bundle is already
            // loaded or a serialized prefab is present.
            resultAsset = _assetContainer.CreateAssetGO(assetID, parent, usePool);
        }
        else
        {
            DYLogger.LogError("container尚未为加载!! containerType=" + typeof(T));
        }
        return resultAsset;
    }
    #endregion

    #region IReleasable members

    public Coroutine LoadContainer(System.Action<AssetContainerProxy<T>> loadDone, bool withDependence)
    {
        return Loom.Instance.StartCoroutine(DoBeginLoadContainer(_containerABName, _containerName,loadDone, withDependence));
    }

    private Coroutine LoadAsset(int assetID, System.Action<GameObject> loadDone, bool autoLoadContainer)
    {
        return Loom.Instance.StartCoroutine(DoBeginLoadAsset(assetID, loadDone, autoLoadContainer, _containerABName,_containerName));
    }

    private IEnumerator DoBeginLoadContainer(string containerABName, string containerName, System.Action<AssetContainerProxy<T>> loadDone, bool withDependence)
    {
        bool shouldContinue = true;

        // The empty callback means this step only waits for the bundle load to finish;
        // withDependence is passed on to ResourceManager.
        yield return ResourceManager.Instance.LoadAssetBundleAsync(containerABName,(abData)=>
        {
        },withDependence);

        UnityEngine.Object containerAsset = null;
        // The flag is cleared, then the loop below polls once per frame until
        // GetLoadedAssetAsync's callback sets it; a callback that runs immediately skips the wait.
        shouldContinue = false;
        ResourceManager.Instance.GetLoadedAssetAsync(containerABName, containerName, (asset) =>
        {
            containerAsset = asset;
            shouldContinue = true;
        });

        while (!shouldContinue)
        {
            yield return null;
        }

        T tempContainer = _assetContainer;

        // A container that is already held is reused; a new one is instantiated only when none is
        // held and the asset was found.
        if (null == tempContainer && null != containerAsset)
        {
            GameObject containerGO = UnityEngine.Object.Instantiate(containerAsset) as GameObject;
            // Parented under GlobalCanvas.Root with its local transform kept.
            containerGO.transform.SetParent(UIManager.Instance.GlobalCanvas.Root,false);
            tempContainer = containerGO.GetComponent<T>();

            if (null == tempContainer)
            {
                DYLogger.LogError("get container err containerName=" + containerName);
            }
        }

        // Runs even when tempContainer is null, so the callback below can receive a proxy whose
        // IsAvailable is false.
        InitContainer(tempContainer,withDependence);
        
        if (null != loadDone)
        {
            loadDone(this);
        }
    }

    private IEnumerator DoBeginLoadAsset(int assetID,System.Action<GameObject> loadDone,bool autoLoadContainer,string containerABName,string containerName)
    {
        // When no container is held and autoLoadContainer is set, the nested coroutine is awaited
        // with withDependence false, and its callback writes the result back into tempContainer.
        T tempContainer = _assetContainer;

        if (null == tempContainer)
        {
            if (autoLoadContainer)
            {
                yield return Loom.Instance.StartCoroutine(DoBeginLoadContainer(containerABName, containerName, 
                    (container) => {
                        tempContainer = container.AssetContainer;
                    },false));
            }
            else
            {
                DYLogger.LogError("container not loaded");
                if (null != loadDone)
                {
                    loadDone(null);
                }
                yield break;
            }
        }

        GameObject assetGO = null;
        if (null != tempContainer)
        {
            AssetBundleData assetBundleData = null;
            // An unknown ID yields an empty bundle name here.
            string assetBundleName = tempContainer.GetAssetBundleName(assetID);
            yield return ResourceManager.Instance.LoadAssetBundleAsync(assetBundleName, (bundle) =>
            {
                assetBundleData = bundle;
            }, true);

            // Stays null if the callback never ran or was given null.
            if (assetBundleData == null)
            {
                DYLogger.LogError("null asset bundle! the assetTag: " + assetID);
            }
            else
            {
                // Creates the instance without a parent.
                assetGO = tempContainer.CreateAssetGO(assetID);
            }
        }

        if (null != loadDone)
        {
            loadDone(assetGO);
        }

        // Waits one more frame after the callback before the coroutine ends.
        yield return null;
    }

    public void Release()
    {
        if (IsAvailable)
        {
            // Disposes the container's own bundle with includeindirect and release both false,
            // then lets the container destroy its instances and dispose its items' bundles.
            ResourceManager.Instance.DisposeAssetBundle(_containerABName, false, false);
            _assetContainer.Release();
        }
    }

    public GameObject CreateAssetGO(int assetID, Transform parent, bool usePool)
    {
        if (!IsAvailable)
        {
            return null;
        }
        return _assetContainer.CreateAssetGO(assetID, parent, usePool);
    }

    public GameObject CreateAssetGO(int assetID)
    {
        if (!IsAvailable)
        {
            return null;
        }
        return _assetContainer.CreateAssetGO(assetID);
    }

    public void ReleaseAsset(int assetID,bool release)
    {
        if (!IsAvailable)
        {
            return;
        }
        // Uses the container's two-argument overload, so includeindirect is true.
        _assetContainer.ReleaseAsset(assetID,release);
    }

    public string GetAssetName(int assetID)
    {
        // Returns null when no container is held, whereas the container itself returns an empty
        // string for an unknown ID.
        if (!IsAvailable)
        {
            return null;
        }
        return _assetContainer.GetAssetName(assetID);
    }

    public string GetAssetBundleName(int assetID)
    {
        if (!IsAvailable)
        {
            return null;
        }
        return _assetContainer.GetAssetBundleName(assetID);
    }

    #endregion
}
