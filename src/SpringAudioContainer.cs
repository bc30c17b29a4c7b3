/*
 * Caches one DYAudioItem per spring ID. GetAssetAsync calls back with null for IDs the container
 * lacks, and with the cached item when there is one. Otherwise it loads an instance through
 * AssetManager, moves it under this container, stores its DYAudioItem and calls back. Release also
 * clears the cache.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpringAudioContainer : AssetContainer
{
    public const string AssetContainerName = AssetBundleConst.kGamePrefabsAssetcontainerSpingaudiocontainer;
    /// <summary>
    /// Maps spring ID to the DYAudioItem found on the loaded instance; a null entry counts as
    /// missing and triggers a reload.
    /// </summary>
    private Dictionary<int, DYAudioItem> _cacheSpringAudioDic = new Dictionary<int, DYAudioItem>();

    /// <summary>
    /// 异步获取一个弹簧音效对象
    /// </summary>
    /// <param name="springID">弹簧ID</param>
    /// <param name="loadDone">加载回调 个人理解：加载完成后处理弹簧音效的操作，如播放音乐，停止播音乐之类的。</param>
    public void GetAssetAsync(int springID, System.Action<DYAudioItem> loadDone)
    {
        //容器中不存在这个弹簧对象时，直接抛出回调
        if (!ContainAsset(springID))
        {
            if (loadDone != null) loadDone(null);
            return;
        }

        //从字典中若是有该对象直接抛出
        if (_cacheSpringAudioDic.ContainsKey(springID) && _cacheSpringAudioDic[springID] != null)
        {
            if (loadDone != null) loadDone(_cacheSpringAudioDic[springID]);
            return;
        }

        // A second request for the same ID made before the first one completes also loads, and its
        // result replaces the earlier entry.
        AssetManager.Instance.GetAssetAsync<SpringAudioContainer>(springID, (audioGO, userData) =>
        {
            DYAudioItem dyAudioItem = null;
            if (audioGO != null)
            {
                // SetParent keeps the instance's world position.
                audioGO.transform.SetParent(this.transform);
                // A missing DYAudioItem component stores null, so the next request for this ID
                // loads again.
                dyAudioItem = audioGO.GetComponent<DYAudioItem>();

                DYAudioItem cache = null;
                //将加载后的弹簧音效对象Add到字典
                if (_cacheSpringAudioDic.TryGetValue(springID, out cache))
                {
                    if (cache != null) GameObject.Destroy(cache);
                    _cacheSpringAudioDic[springID] = dyAudioItem;
                }
                else _cacheSpringAudioDic.Add(springID, dyAudioItem);
            }
            if (loadDone != null) loadDone(dyAudioItem);
            
        }, null);
    }

    public override void Release()
    {
        base.Release();
        // base.Release destroys the instances first; clearing the cache afterwards makes later
        // requests load fresh instances.
        _cacheSpringAudioDic.Clear();
    }
}
