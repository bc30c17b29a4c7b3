/*
 * Tracks the lifecycle of one AssetBundle: whether it is loading, the loaded bundle, usage
 * counters, and a disposed mark with an index used for sorting. BeginLoad and EndLoad bracket a
 * load, and EndLoad stores the bundle and notifies ResourceManager. LoadAsset and LoadAssetAsync
 * only work after EndLoad, and they clear the disposed mark through ActiveBundle. Dispose only
 * marks the bundle. Release marks it too, then, unless a load is running, unloads the bundle with
 * its loaded objects and notifies ResourceManager.
 */
using UnityEngine;

public class AssetBundleData : IReleasable
{
    private AssetBundle _cachedbundle;
    private string _bundleName;
    /// <summary>
    /// Incremented once per successful EndLoad.
    /// </summary>
    private int _loadBundleCount;
    /// <summary>
    /// Incremented by EndLoad and by every ActiveBundle call, so each LoadAsset or LoadAssetAsync
    /// that passes the IsDone check adds one.
    /// </summary>
    private int _loadAssetCount;
    private bool _isDone;
    private bool _isDisposed;
    private bool _isLoading;
    /// <summary>
    /// Largest index passed to Dispose since the last reset; for example Dispose(3) then Dispose(1)
    /// leaves 3. It goes back to 0 on BeginLoad, EndLoad and ActiveBundle.
    /// </summary>
    private int _disposeIndex;

    /// <summary>
    /// 设置需要加载的AB包的名字
    /// </summary>
    /// <param name="bundleName"></param>
    public AssetBundleData(string bundleName)
    {
        _bundleName = bundleName;
    }

    /// <summary>
    /// 得到异步加载后的数据；
    /// </summary>
    public AssetBundle BundleData
    {
        get { return _cachedbundle; }
    }

    public string AssetBundleName
    {
        get { return _bundleName; }
    }

    public int LoadBundleCount
    {
        get { return _loadBundleCount; }
    }

    public int LoadAssetCount
    {
        get { return _loadAssetCount; }
    }

    public bool IsDone
    {
        // Needs both the flag and a bundle; Release clears the flag, so a released bundle reports
        // false even though the field still holds the bundle.
        get { return _isDone && null != _cachedbundle; }
    }

    /// <summary>
    /// 是否已经卸载，等待回收
    /// </summary>
    public bool IsDisposed
    {
        get { return _isDisposed; }
    }

    /// <summary>
    /// 是否正在加载
    /// </summary>
    public bool IsLoading
    {
        get { return _isLoading; }
    }

    /// <summary>
    /// 释放时候依赖AssetBundle的引用计数；
    /// </summary>
    public int DisposeIndex
    {
        get { return _disposeIndex; }
    }

    /// <summary>
    /// 开始加载
    /// </summary>
    public void BeginLoad()
    {
        // Clears any earlier disposed mark before loading; while _isLoading is true, Dispose
        // refuses to mark the bundle.
        ResetDisposedStat();
        _isLoading = true;
    }

    /// <summary>
    /// 加载完成
    /// </summary>
    public void EndLoad(AssetBundle bundle)
    {
        // A null bundle changes no state, so _isLoading stays true.
        if (null == bundle)
        {
            DYLogger.LogError("bundle cant be none!");
            return;
        }

        _cachedbundle = bundle;
        _isDone = true;
        _isLoading = false;
        ResetDisposedStat();
        _loadBundleCount++;
        _loadAssetCount++;

        // Called after all fields are updated, so ResourceManager sees IsDone as true in this
        // callback.
        ResourceManager.Instance.OnAssetBundleEndLoad(this);
    }

    /// <summary>
    /// 加载资摇
    /// </summary>
    public UnityEngine.Object LoadAsset(string assetName)
    {
        UnityEngine.Object resultAsset = null;
        if (!IsDone)
        {
            DYLogger.LogError(string.Format("bundle {0} have not been loaded", _bundleName));
            return resultAsset;
        }

        // Clears the disposed mark and counts one asset use, so a bundle that is being read is no
        // longer marked for recycling.
        ActiveBundle();

        resultAsset = _cachedbundle.LoadAsset(assetName);
        return resultAsset;
    }

    /// <summary>
    /// 加载资摇
    /// </summary>
    public T LoadAsset<T>(string assetName) where T : UnityEngine.Object
    {
        // Returns null both when the bundle is not loaded and when the asset is not of type T.
        return LoadAsset(assetName) as T;
    }

    /// <summary>
    /// 加载资摇
    /// </summary>
    public AssetBundleRequest LoadAssetAsync(string assetName)
    {
        AssetBundleRequest resultAsset = null;
        if (!IsDone)
        {
            DYLogger.LogError(string.Format("bundle {0} have not been loaded", _bundleName));
            return resultAsset;
        }

        ActiveBundle();

        resultAsset = _cachedbundle.LoadAssetAsync(assetName);
        return resultAsset;
    }

    /// <summary>
    /// 卸载屉
    /// </summary>
    public void Release()
    {
        // Marks the bundle disposed first; while loading, Dispose only warns and this method then
        // returns without unloading anything.
        Dispose();
        if (_isLoading)
        {
            return;
        }
        if (_isDone)
        {
            _isDone = false;
        }
        if (null != _cachedbundle)
        {
            DYLogger.Log("Unload bundle succeed! " + _bundleName);
            // Unload(true) also destroys objects already loaded from this bundle.
            _cachedbundle.Unload(true);
        }

        ResourceManager.Instance.OnAssetBundleRelease(this);
    }

    /// <summary>
    /// 标记资源
    /// </summary>
    public void Dispose(int disposedIndex)
    {
        if (_isLoading)
        {
            DYLogger.LogWarningFormat("you cannot dispose a bundle while it's still loading!!\n{0}", _bundleName);
            return;
        }

        // Keeps the maximum index, so a lower index never lowers the recorded one.
        if (disposedIndex > _disposeIndex)
        {
            _disposeIndex = disposedIndex;
        }
        _isDisposed = true;
    }
    public void Dispose()
    {
        // Reuses the current index, so only the disposed flag changes.
        Dispose(_disposeIndex);
    }

    public void ActiveBundle()
    {
        ResetDisposedStat();
        _loadAssetCount++;
    }

    private void ResetDisposedStat()
    {
        _isDisposed = false;
        _disposeIndex = 0;
    }
    public static int SortBundleDataFunc(AssetBundleData bundleDataLeft, AssetBundleData bundleDateRight)
    {
        // Orders by dispose index, ascending; with List.Sort, indexes 2, 0, 5 become 0, 2, 5.
        return bundleDataLeft._disposeIndex.CompareTo(bundleDateRight._disposeIndex);
    }
}
