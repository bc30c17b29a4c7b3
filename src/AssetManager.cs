/*
 * Routes asset requests to per-type container proxies held in one dictionary, and keeps a second
 * cache of loaded objects by asset ID that outlives scene loads. Each generic method finds the
 * proxy for T through GetAssetCW, using the type's simple name, and forwards the call to it.
 * GetCacheAssetAsync sits on top of GetAssetAsync and parents every cached object under one
 * persistent parent. The instance is created lazily on first access to Instance. Release and
 * CleanCacheGameObject empty the two caches in different ways.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AssetManager : Manager, IReleasable
{
    /// <summary>
    /// Keyed by the container class's simple type name. GetAssetCW looks up typeof(T).Name, so a
    /// key must equal the Name of the T later passed in, or the lookup fails.
    /// </summary>
    private Dictionary<string, IAssetContainer> _containerDic;

    /// <summary>
    /// Registers seven container proxies up front; the capacity of 8 only sizes the dictionary. A
    /// container type not listed here can't be served by any generic method, because each one goes
    /// through GetAssetCW, which logs an error and returns null.
    /// </summary>
    private AssetManager()
    {
        // container init
        Dictionary<string, IAssetContainer> cachedDic = new Dictionary<string, IAssetContainer>(8)
        {
            {typeof(BattleEffectContainer).Name,new AssetContainerProxy<BattleEffectContainer>(BattleEffectContainer.AssetContainerName)},
            {typeof(CardContainer).Name,new AssetContainerProxy<CardContainer>(CardContainer.AssetContainerName)},
            {typeof(SpringAudioContainer).Name,new AssetContainerProxy<SpringAudioContainer>(SpringAudioContainer.AssetContainerName)},
            {typeof(BattleModleContainer).Name,new AssetContainerProxy<BattleModleContainer>(BattleModleContainer.AssetContainerName)},
            {typeof(ExploreMapContainer).Name,new AssetContainerProxy<ExploreMapContainer>(ExploreMapContainer.AssetContainerName)},
            {typeof(ExploreEffectContainer).Name,new AssetContainerProxy<ExploreEffectContainer>(ExploreEffectContainer.AssetContainerName)},
            {typeof(GenerRSContainer).Name,new AssetContainerProxy<GenerRSContainer>(GenerRSContainer.AssetContainerName)},
        };

        _containerDic = cachedDic;

        _cacheGameObject = new Dictionary<int, GameObject>();
    }


    private static AssetManager _instance;

    public static AssetManager Instance
    {
        get
        {
            return _instance ?? (_instance = new AssetManager());
        }
    }

    /// <summary>
    /// Asks every registered proxy to release, then forgets the cached objects without destroying
    /// them. CleanCacheGameObject is the call that destroys them.
    /// </summary>
    public void Release()
    {
        foreach (var item in _containerDic.Values)
        {
            item.Release();
        }

        _cacheGameObject.Clear();
    }

    private Dictionary<int, GameObject> _cacheGameObject;
    private GameObject _cacheParent;

    /// <summary>
    /// Destroys each cached object but keeps its entry. Unity's destroyed objects compare equal to
    /// null, so GetCacheAssetAsync then treats those IDs as missing and loads them again.
    /// </summary>
    public void CleanCacheGameObject()
    {
        foreach (GameObject go in _cacheGameObject.Values)
        {
            GameObject.Destroy(go);
        }
    }

    /// <summary>
    /// Hands out one shared instance per asset ID. On a hit, loadDone runs at once on the caller's
    /// stack; on a miss, the object is loaded through GetAssetAsync and cached first. Callers get
    /// the cached object itself, not a copy, so changes one caller makes are seen by later callers.
    /// </summary>
    public void GetCacheAssetAsync<T>(int assetID, Action<GameObject, object[]> loadDone, params object[] userData) where T : AssetContainer
    {
        // The parent is created on first use and marked DontDestroyOnLoad, so cached objects under
        // it outlive scene loads.
        if (_cacheParent == null)
        {
            _cacheParent = new GameObject();
            _cacheParent.name = "CacheContainerParent";
            GameObject.DontDestroyOnLoad(_cacheParent);
        }

        if (_cacheGameObject.ContainsKey(assetID) && _cacheGameObject[assetID] != null)
        {
            if (loadDone != null)
            {
                loadDone(_cacheGameObject[assetID], userData);
            }
            return;
        }
        else
        {
            // The callback hands loadDone the userData array captured here, not the args that come
            // back from the container.
            GetAssetAsync<T>(assetID, (obj, args) =>
            {
                // A failed load is handed on as null and not cached.
                if (null == obj)
                {
                    if (loadDone != null)
                    {
                        loadDone(null, userData);
                    }
                    return;
                }
                GameObject.DontDestroyOnLoad(obj);
                obj.transform.SetParent(_cacheParent.transform);
                // An entry can already exist, either a destroyed object or another load of the
                // same ID that finished first. A live entry is kept and the new object destroyed;
                // a destroyed entry is replaced, so the dictionary holds one object per ID.
                if (_cacheGameObject.ContainsKey(assetID) && _cacheGameObject[assetID] != null)
                {
                    GameObject.Destroy(obj);
                }
                else
                {
                    _cacheGameObject[assetID] = obj;
                }

                if (loadDone != null)
                {
                    loadDone(_cacheGameObject[assetID], userData);
                }
                return;
            },
            userData);
        }
    }

    public void GetAssetAsync<T>(int assetID, Action<GameObject, object[]> loadDone, params object[] userData) where T : AssetContainer
    {
        AssetContainerProxy<T> assetCW = GetAssetCW<T>();
        assetCW.GetAssetAsync(assetID, loadDone, userData);
    }

    public void ReleaseAsset<T>(int assetID, bool release = true) where T : AssetContainer
    {
        AssetContainerProxy<T> assetCW = GetAssetCW<T>();
        assetCW.ReleaseAsset(assetID, release);
    }


    public GameObject GetAssetSync<T>(int assetID, Transform parent) where T : AssetContainer
    {
        // Load
        GameObject gameObject = null;
        AssetContainerProxy<T> assetCW = GetAssetCW<T>();
        gameObject = assetCW.GetAssetSync(assetID, parent);

        return gameObject;
    }

    /// <summary>
    /// Init container
    /// </summary>
    public Coroutine InitContainer<T>(Action<AssetContainerProxy<T>> loadDone, bool withDependence) where T : AssetContainer
    {
        var cw = GetAssetCW<T>();
        return cw.LoadContainer(loadDone, withDependence);
    }

    public AssetContainerProxy<T> InitContainer<T>(AssetContainer container) where T : AssetContainer
    {
        var cw = GetAssetCW<T>();
        cw.InitContainer(container);
        return cw;
    }

    /// <summary>
    /// Returns null after logging when T has no entry, or when its entry is a proxy for another
    /// type.
    /// </summary>
    public AssetContainerProxy<T> GetAssetCW<T>() where T : AssetContainer
    {
        AssetContainerProxy<T> cw = null;

        IAssetContainer container = null;
        if (!_containerDic.TryGetValue(typeof(T).Name, out container))
        {
            DYLogger.LogError("GetAssetCW Fail, not specific container found: " + typeof(T).Name);
        }
        else
        {
            cw = container as AssetContainerProxy<T>;
            if (cw == null)
            {
                DYLogger.LogErrorFormat("GetAssetCW Fail, found container {0} in cache, but not the specific container {1}", container.GetType().Name, typeof(T).Name);
            }
        }

        return cw;
    }

    /// <summary>
    /// Loads T's container without its dependences, then passes the container itself, or null when
    /// no proxy came back.
    /// </summary>
    public void GetContainer<T>(Action<T> callback) where T : AssetContainer
    {
        InitContainer<T>((cw) =>
        {
            if (callback != null)
            {
                callback(cw == null ? null : cw.AssetContainer);
            }
        }, false);
    }
}
