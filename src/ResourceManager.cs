/*
 * Loads Unity asset bundles through coroutines, keeps one AssetBundleData per bundle name, and
 * later disposes or releases them. Init restores the release setting and starts startup loading:
 * the manifest first, then preset bundle lists, because every dependency lookup reads the
 * manifest. LoadAssetBundle loads direct dependencies before the requested bundle, allows only one
 * download at a time through _loadingAssetBundleDicCache, and chains callbacks when the same
 * bundle is requested again. The loaded-bundle list feeds the dispose and release passes, which
 * skip static bundles and bundles that another loaded bundle still depends on.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ResourceManager : Manager {
	/// <summary>
	/// The value is used as a count of disposed-but-loaded bundles. ReleaseDisposedAssetBundle
	/// frees count minus value, and DisposeAssetBundle releases when count &gt;= value. With 3
	/// disposed bundles, Low frees 3+1=4, which the loop caps at all 3. Mid frees 3-0=3. High gives
	/// a negative number that is clamped to 0, so nothing is freed.
	/// </summary>
	public enum ReleaseBundleType {
		Low = -1,
		Mid = 0,
		High = int.MaxValue
	}
	public delegate void OnOneAssetsLoadDelegate(AssetBundleData data);
	/// <summary>
	/// DisposeAssetBundle returns early for these names, so they are never disposed or released by
	/// it.
	/// </summary>
	public static List<string> kStaticAssetBundles = new List<string>() {
		"common",
		"game/res/shader",
		"game/prefabs/battlescene/effect",
		"game/res/animation",
		"base",
		"fonts",
	};
	/// <summary>
	/// Loaded at startup even when onlyManifest is true, after the manifest.
	/// </summary>
	public static List<string> kPreInitialAssetBundles = new List<string>(){
		"gameconfig", 
		"scene/loadingscene",
        "allconfig",
    };

    /// <summary>
    /// Loaded only when LoadInitialResource runs with onlyManifest false. Init passes true, so Init
    /// skips this list.
    /// </summary>
    public static List<string> kInitialAssetBundles = new List<string>(){
		"common",
	};

	/// <summary>
	/// One entry per bundle name. GetAssetBundleData creates entries lazily, and no shown code
	/// removes them.
	/// </summary>
	Dictionary<string, AssetBundleData> _assetBundleCache = new Dictionary<string, AssetBundleData> (100);
	/// <summary>
	/// Bundles that finished loading, which the dispose and release passes scan.
	/// OnAssetBundleEndLoad adds to it without duplicates, and OnAssetBundleRelease removes from
	/// it.
	/// </summary>
	List<AssetBundleData> _loadedAssetBundleCacheList = new List<AssetBundleData> ();
	/// <summary>
	/// A key exists while that bundle's download is in flight. Its value is the combined callback
	/// run when the download ends. The entry count drives IsLoadingBundle and the download limit.
	/// </summary>
	Dictionary<string,System.Action<AssetBundleData>> _loadingAssetBundleDicCache = new Dictionary<string, System.Action<AssetBundleData>> ();

	AssetBundleManifest _assetBundleManifestCache = null;

	/// <summary>
	/// With a limit of 1, a new download waits until no other download is in flight, so downloads
	/// run one after another.
	/// </summary>
	private const int kMaxLoadBundleCount = 1;

	ReleaseBundleType _curReleaseBundleType = ReleaseBundleType.High;
	public ReleaseBundleType CurReleaseBundleType {get{return _curReleaseBundleType;}}

	/// <summary>
	/// Called in order by OnAssetBundleEndLoad. Each call is wrapped separately, so one throwing
	/// handler does not stop the others.
	/// </summary>
	public List<OnOneAssetsLoadDelegate> _onOneAssetsLoadDelegate = new List<OnOneAssetsLoadDelegate>();
	private static ResourceManager _instance;
	public static ResourceManager Instance {
		get{
			if(_instance == null)
				_instance = new ResourceManager();
			return _instance;
		}
	}
	private ResourceManager(){}

	public bool IsLoadingBundle
	{
		get
		{
			return _loadingAssetBundleDicCache.Count > 0;
		}
	}

	/// <summary>
	/// Handlers must change the byte array in place, because LoadAssetBundle then passes that same
	/// array to AssetBundle.LoadFromMemory.
	/// </summary>
	private delegate void DecryptFileHandler(byte[] fileContent);
	private event DecryptFileHandler DecryptFileDelegate;

	public override IManager Init()
	{
		return Init (null);
	}

	/// <summary>
	/// Returns right away, before loading finishes; onInit is the signal that startup loading is
	/// done. The release type falls back to Mid when nothing is stored.
	/// </summary>
	public IManager Init(Action onInit)
	{
		SetReleaseBundleType ((ReleaseBundleType)PlayerPrefs.GetInt ("resource_cache_num", (int)ReleaseBundleType.Mid));
		Loom.Instance.StartCoroutine (LoadInitialResource (onInit, true));
		return base.Init ();
	}

	/// <summary>
	/// The manifest must be loaded first. Without it, GetAssetBundleDependencies logs an error and
	/// returns null, so bundles would load without their dependencies.
	/// </summary>
	public IEnumerator LoadInitialResource(Action onInit, bool onlyManifest = false)
	{
		DYLogger.Log ("----------LoadInitialResource begin " + Time.realtimeSinceStartup);

		yield return Loom.Instance.StartUnityStartCoroutine (LoadAssetBundleManifest ());
		yield return Loom.Instance.StartUnityStartCoroutine (LoadInitialResource (ResourceManager.kPreInitialAssetBundles));
		if (!onlyManifest) {
			yield return Loom.Instance.StartUnityStartCoroutine (LoadInitialResource (ResourceManager.kInitialAssetBundles));
		}

		DYLogger.Log ("----------LoadInitialResource end " + Time.realtimeSinceStartup);
		if (onInit != null) {
			onInit ();
		}
	}

	/// <summary>
	/// Each bundle is awaited before the next one starts.
	/// </summary>
	IEnumerator LoadInitialResource(List<string> bundleNames)
	{
		for (int i = 0, count = bundleNames.Count; i<count; i++) {
			string bundleName = bundleNames[i];
			yield return LoadAssetBundleAsync(bundleName, null);
		}
	}

	/// <summary>
	/// Stored in PlayerPrefs so Init restores the same setting on the next run.
	/// </summary>
	public void SetReleaseBundleType(ReleaseBundleType bundleType)
	{
		_curReleaseBundleType = bundleType;

		PlayerPrefs.SetInt ("resource_cache_num", (int)bundleType);
		PlayerPrefs.Save ();
	}

	static Comparison<AssetBundleData> atb;

	/// <summary>
	/// Sorts the disposed bundles, then releases up to releasecount of them, starting from the end
	/// of the sorted list. Afterwards it unloads unused assets and forces a GC, even when nothing
	/// was released.
	/// </summary>
	public IEnumerator ReleaseDisposedAssetBundle(Action releaseFinish)
	{
		List<AssetBundleData> tempDisposedBundleDataList = GetLoadedDisposedAssetBundle ();
		tempDisposedBundleDataList.Sort (AssetBundleData.SortBundleDataFunc);

		int releasecount = tempDisposedBundleDataList.Count - (int)this.CurReleaseBundleType;
		releasecount = releasecount < 0 ? 0 : releasecount;
		for (int i = tempDisposedBundleDataList.Count-1; i>=0 && releasecount > 0; i--, releasecount--) {
			var tempData = tempDisposedBundleDataList[i];
			if (null == tempData) {
				continue;
			}
			if ( !tempData.IsDisposed) {
				continue;
			}
			// Waits until no download is in flight. The extra delay and the recheck below are
			// there because the bundle's state can change while the coroutine yields.
			while(this.IsLoadingBundle) {
				yield return new WaitForSeconds (0.1f);
			}
			yield return new WaitForSeconds(0.1f);
			if(tempData.IsDisposed && !tempData.IsLoading)
				tempData.Release ();
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		if(releaseFinish != null)
			releaseFinish ();
	}

	/// <summary>
	/// Never returns null. An unknown name gets a new, unloaded entry; creating the entry does not
	/// start a load.
	/// </summary>
	public AssetBundleData GetAssetBundleData(string bundleName)
	{
		AssetBundleData tempData = null;
		if (_assetBundleCache.TryGetValue (bundleName, out tempData))
			return tempData;

		tempData = new AssetBundleData (bundleName);
		_assetBundleCache.Add (bundleName, tempData);
		return tempData;
	}

	public void AddOnOneAssetsLoadDelegate(OnOneAssetsLoadDelegate handler)
	{
		_onOneAssetsLoadDelegate.Add (handler);
	}

	public void RemoveOnOneAssetsLoadDelegate(OnOneAssetsLoadDelegate handler)
	{
		_onOneAssetsLoadDelegate.Remove (handler);
	}

	public void OnAssetBundleEndLoad(AssetBundleData bundleData)
	{
		if (bundleData == null)
			return;
		if (!_loadedAssetBundleCacheList.Contains (bundleData))
			_loadedAssetBundleCacheList.Add (bundleData);

		foreach (OnOneAssetsLoadDelegate handler in _onOneAssetsLoadDelegate) {
			try {
				handler(bundleData);
			} catch(Exception e) {
				Debug.LogException(e);
			}
		}
	}

	public void OnAssetBundleRelease(AssetBundleData bundleData)
	{
		if (bundleData == null)
			return;
		_loadedAssetBundleCacheList.Remove (bundleData);
	}

	/// <summary>
	/// The returned Coroutine can be yielded so a caller waits for the load to finish.
	/// </summary>
	public Coroutine LoadAssetBundleAsync( string bundleName, System.Action<AssetBundleData> onLoad, bool withDependences)
	{
		return Loom.Instance.StartUnityStartCoroutine(LoadAssetBundle(bundleName, onLoad, withDependences));
	}

	public Coroutine LoadAssetBundleAsync( string bundleName, System.Action<AssetBundleData> onLoad)
	{
		return LoadAssetBundleAsync (bundleName, onLoad, true);
	}

	/// <summary>
	/// Does not start a load, so the bundle should already be loaded. An unknown name still gets a
	/// cache entry.
	/// </summary>
	public UnityEngine.Object GetLoadedAsset( string bundleName, string assetName)
	{
		UnityEngine.Object result = null;

		AssetBundleData data = GetAssetBundleData (bundleName);
		result = data.LoadAsset (assetName);

		return result;
	}

	
	/// <summary>
	/// Polls the request on each Loom update until it is done, then hands over the asset and
	/// unregisters itself. tempUpdate is declared before it is assigned so the delegate can refer
	/// to itself when it removes itself. If no request is returned, loadDone is never called.
	/// </summary>
	public void GetLoadedAssetAsync(string bundleName,  string assetName, System.Action<UnityEngine.Object> loadDone)
	{
		UnityEngine.Object result = null;
		AssetBundleData data = GetAssetBundleData (bundleName);
		var tempABReq = data.LoadAssetAsync (assetName);
		if (tempABReq == null)
		{
			DYLogger.LogError(  "GetLoadedAssetAsync fail! " +  bundleName + " " + assetName  );
			return;
		}

		System.Action tempUpdate = null;
		tempUpdate = delegate
		{
			if (tempABReq.isDone)
			{
				result = tempABReq.asset;
				if (loadDone != null)
					loadDone(result);

				Loom.Instance.RemoveUpdate(tempUpdate);
			}
		};
		
		Loom.Instance.RegisterUpdate(tempUpdate);
	}
	
	IEnumerator LoadAssetBundle(string bundleName, System.Action<AssetBundleData> onLoad)
	{
		yield return Loom.Instance.StartCoroutine (LoadAssetBundle (bundleName, onLoad, true));
	}

	/// <summary>
	/// onLoad receives the data in every case after a valid name, including failed loads, so
	/// callers must check the data's state themselves.
	/// </summary>
	IEnumerator LoadAssetBundle(string bundleName, System.Action<AssetBundleData> onLoad, bool withDependences)
	{
		if (string.IsNullOrEmpty (bundleName)) {
			DYLogger.LogError("bundleName can not be null!!");
			yield break;
		}
		// Direct dependencies are loaded in reverse manifest order and each is awaited. Each of
		// those loads recursively loads its own dependencies first.
		if (withDependences) {
			List<string> dependencies = GetAssetBundleDependencies (bundleName);
			if (dependencies != null && dependencies.Count > 0) {
				for (int i = dependencies.Count-1; i >= 0; i--) {
					yield return LoadAssetBundleAsync (dependencies[i], null);
				}
			}
		}

		AssetBundleData tempAssetBundleData = GetAssetBundleData (bundleName);
		// ActiveBundle is called on every request, even when the bundle is already loaded.
		tempAssetBundleData.ActiveBundle ();
		if (tempAssetBundleData.IsDone) {
			if(onLoad != null)
				onLoad(tempAssetBundleData);
			yield break;
		}
		// Waits until fewer than kMaxLoadBundleCount downloads are in flight.
		while (_loadingAssetBundleDicCache.Count >= ResourceManager.kMaxLoadBundleCount) {
			yield return new WaitForEndOfFrame();
		}

		// The disposed and done states are checked again because other coroutines may have changed
		// this bundle during the wait.
		if (tempAssetBundleData.IsDisposed) {
			if(onLoad != null)
				onLoad(tempAssetBundleData);
			yield break;
		}

		if (tempAssetBundleData.IsDone) {
			if(onLoad != null)
				onLoad(tempAssetBundleData);
			yield break;
		}

		// If the bundle is already downloading, the stored callback is wrapped so the earlier
		// callback runs first and then onLoad. This coroutine then waits until the wrapper has
		// run. Without onLoad it returns at once and does not wait.
		if (_loadingAssetBundleDicCache.ContainsKey(bundleName)) {
			if(onLoad != null){
				bool prevLoadDone = false;
				System.Action<AssetBundleData> tempLoadCallBack = _loadingAssetBundleDicCache[bundleName];
				_loadingAssetBundleDicCache[bundleName] = delegate(AssetBundleData bundle) {
					tempLoadCallBack(bundle);
					onLoad(bundle);
					prevLoadDone = true;
				};
				while(!prevLoadDone){
					yield return new WaitForEndOfFrame();
				}
			}
			yield break;
		}

		// A no-op delegate is stored when onLoad is null. The entry still counts toward the
		// download limit, and the final call never hits null.
		_loadingAssetBundleDicCache.Add (bundleName, onLoad==null? delegate(AssetBundleData bundle) {}: onLoad);
		tempAssetBundleData.BeginLoad ();

		string bundleURL = Util.GetAssetBundleFilePath (bundleName);

		WWW www = null;
		try{
			// On every failure path the key is removed to free the download slot, and onLoad gets
			// the data as it stands.
			www = new WWW (bundleURL);
		}catch(Exception e) {
			Debug.LogException(e);
			_loadingAssetBundleDicCache.Remove(bundleName);
			if(onLoad != null)
				onLoad(tempAssetBundleData);
			yield break;
		}

		while(!www.isDone) {
			yield return new WaitForSeconds(0.1f);
		}
		
		if(www.error != null){
			DYLogger.LogErrorFormat ("Load bundle err: {0}\nbundle path={1}\n", www.error, bundleURL);
			_loadingAssetBundleDicCache.Remove(bundleName);
			if(onLoad != null)
				onLoad(tempAssetBundleData);
			yield break;
		}

		AssetBundle tempBundle = null;
		// If WWW cannot build a bundle directly, the raw bytes are decrypted in place, if any
		// handler is set, and loaded from memory. Empty bytes leave tempBundle null.
		if (www.assetBundle != null) {
			tempBundle = www.assetBundle;
		} else {
			byte[] fileContent = www.bytes;
			if(fileContent.Length > 0) {
				if(DecryptFileDelegate != null) {
					DecryptFileDelegate(fileContent);
				}
				tempBundle = AssetBundle.LoadFromMemory(fileContent);
			} else {
				DYLogger.Log("Create Bundle Failed");
			}
		}

		if (null != tempBundle) {
			tempAssetBundleData.EndLoad (tempBundle);
			DYLogger.Log ("Create Bundle Success : " + bundleURL);
		} else {
			DYLogger.LogError ("Get AssetBundle Failed! " + bundleName);
		}

		// The combined callback runs even when no bundle was created. The key is removed last,
		// which frees the slot for the next download.
		if(_loadingAssetBundleDicCache[bundleName] != null)
			_loadingAssetBundleDicCache [bundleName] (tempAssetBundleData);
		_loadingAssetBundleDicCache.Remove(bundleName);
	}

	/// <summary>
	/// Loads the platform-named bundle, takes its AssetBundleManifest, and unloads the bundle with
	/// false so the loaded manifest object stays usable. On any failure _assetBundleManifestCache
	/// stays null.
	/// </summary>
	IEnumerator LoadAssetBundleManifest()
	{
		string manifestFilePath = Util.GetAssetBundleFilePath (Util.GetPlatformString());
		WWW www = null;
		try{
			www = new WWW (manifestFilePath);
		}catch(Exception e) {
			Debug.LogException(e);
			yield break;
		}

		while(!www.isDone) {
			yield return new WaitForSeconds(0.1f);
		}
		if(www.error != null){
			DYLogger.LogErrorFormat ("Load AssetbundleManifest faile! error={0} , filePath={1}", www.error, manifestFilePath);
			yield break;
		}

		AssetBundle tempBundle = www.assetBundle;
		_assetBundleManifestCache = tempBundle.LoadAsset<AssetBundleManifest> ("AssetBundleManifest");
		//dispose
		www = null;
		tempBundle.Unload (false);

		yield return null;
	}

	public List<string> GetAssetBundleDependencies(string bundleName)
	{
		return GetAssetBundleDependencies (bundleName, false);
	}


	/// <summary>
	/// true gives all dependencies, including indirect ones; false gives only direct ones. Returns
	/// an empty list when there are none, and null when the manifest is not loaded.
	/// </summary>
	public List<string> GetAssetBundleDependencies(string bundleName, bool inDirectDependece)
	{
		if (null != _assetBundleManifestCache) {
			List<string> result = new List<string>();
			string[] dependencies = null;
			if(inDirectDependece) {
				dependencies = _assetBundleManifestCache.GetAllDependencies(bundleName);
			} else {
				dependencies = _assetBundleManifestCache.GetDirectDependencies(bundleName);
			}
			if(dependencies != null && dependencies.Length > 0) {
				result.AddRange(dependencies);
			}
			return result;
		} else {
			DYLogger.LogError("尚未初始化AssetBundle的Manifest文件!!");
		}
		return null;
	}

	/// <summary>
	/// The recursion works on a copy of the loaded list, so pruning candidates never changes the
	/// real list. sortDisposeIndex is shared by reference, so each bundle disposed in one call gets
	/// the next order number.
	/// </summary>
	public void DisposeAssetBundle(string bundleName, bool unloadDependens = true, bool release = false)
	{
		List<AssetBundleData> tempCheckBundleDataList = new List<AssetBundleData> (this._loadedAssetBundleCacheList);
		int sortDisposeIndex = 0;
		DisposeAssetBundle (bundleName, ref tempCheckBundleDataList, ref sortDisposeIndex, unloadDependens, release);
	}

	//如果被依赖了 不被释放
	void DisposeAssetBundle(string bundleName, ref List<AssetBundleData> checkDepenceBundleDataList, ref int disposeIndex, bool unloadDependens, bool release)
	{
		// Order of steps: skip bundles that are not loaded or are static, optionally release,
		// prune the candidate list, recurse into direct dependencies, then keep this bundle if any
		// remaining candidate depends on it. Example: A and B both depend on C. Disposing A
		// recurses into C, B is still a candidate and lists C, so C is kept.
		AssetBundleData tempBundleData = GetAssetBundleData (bundleName);
		if (tempBundleData.IsDone) {

			if(ResourceManager.kStaticAssetBundles.Contains(bundleName))
				return;

			// The release happens before the dependency check, so a bundle can be released here
			// even if another bundle still depends on it.
			if (release && GetLoadedDisposedAssetBundle().Count >= (int)this.CurReleaseBundleType)
				tempBundleData.Release ();

			if (unloadDependens) {
				//移除已经卸载的做排除
				for (int i=checkDepenceBundleDataList.Count-1; i>=0; i--) {
					AssetBundleData tempCheckBundleData = checkDepenceBundleDataList[i];
					if(!tempCheckBundleData.IsDone)
					{
						checkDepenceBundleDataList.RemoveAt(i);
						continue;
					}
					if(tempCheckBundleData.IsDisposed)
					{
						checkDepenceBundleDataList.RemoveAt(i);
						continue;
					}
					if ( tempCheckBundleData.AssetBundleName == bundleName)// 自身
					{
						checkDepenceBundleDataList.RemoveAt(i);
						continue;
					}
				}
				
				//释放关联包
				List<string> dependences = GetAssetBundleDependencies(bundleName);
				if (dependences != null && dependences.Count > 0) {
					for (int i = dependences.Count-1; i >= 0; i--) {
						DisposeAssetBundle (dependences[i], ref checkDepenceBundleDataList, ref disposeIndex, unloadDependens, release);
					}
				}

				//依赖包还有被引用
				for (int i=checkDepenceBundleDataList.Count-1; i>=0; i--) {
					AssetBundleData tempCheckBundleData = checkDepenceBundleDataList[i];
					List<string> tempDependences = GetAssetBundleDependencies(tempCheckBundleData.AssetBundleName, true);
					if (tempDependences != null && tempDependences.Contains (bundleName)) {
						return;
					}
				}
			}


			// With release true, the bundle is never marked disposed here; it is only released
			// when the threshold above is met.
			if(!release)
			{
				tempBundleData.Dispose (disposeIndex++);
			}
		}
	}

	public void DisposeAssetBundleAsync(string bundleName, bool unloadDependens = true, bool release = false, System.Action<float> progressHandle=null, System.Action finishHandle=null)
	{
		// Runs on the main thread. An unknown name reports progress 1 and finishes without
		// disposing anything.
		Loom.QueueOnMainThread(delegate() {
			
			if (!_assetBundleCache.ContainsKey(bundleName))
			{
				if (progressHandle != null)
				{
					Loom.QueueOnMainThread(delegate()
					{
						progressHandle(1);
					});
				}
				
				if (finishHandle != null)
				{
					Loom.QueueOnMainThread(finishHandle);
				}
				
				return;
			}
			
			List<string> tempNeedUnloadDependencieList = new List<string> ();
			tempNeedUnloadDependencieList.Add (bundleName);
			// With unloadDependens all dependencies are added after bundleName itself.
			if (unloadDependens)
			{
				// Includes indirect dependencies. Each listed bundle is then disposed with
				// unloadDependens false, so the check for bundles that still depend on it is
				// skipped; only the static list protects them.
				List<string> tempDependencies = GetAssetBundleDependencies(bundleName, true);
				if (tempDependencies != null)
					tempNeedUnloadDependencieList.AddRange(tempDependencies);
			}
			
			int unloadIndex = 0;
			float unloadTotalCount = tempNeedUnloadDependencieList.Count;
			while (unloadIndex < unloadTotalCount) {
				DisposeAssetBundle (tempNeedUnloadDependencieList[unloadIndex] , false, release);
				if (progressHandle != null)
				{
					Loom.QueueOnMainThread(delegate()
					{
						progressHandle(unloadIndex / unloadTotalCount);
					});
				}
				unloadIndex += 1;
			}
			
			if (finishHandle != null)
			{
				Loom.QueueOnMainThread(finishHandle);
			}
		});
	}

	/// <summary>
	/// Collects bundles that are both loaded and disposed, newest entries first. When the rank load
	/// panel exists, any bundle named in its card bundle list is removed from the result and an
	/// error is logged.
	/// </summary>
	List<AssetBundleData> GetLoadedDisposedAssetBundle()
	{
		List<AssetBundleData> result = new List<AssetBundleData> ();
		for (int i = _loadedAssetBundleCacheList.Count-1; i >= 0; i--) {
			if(_loadedAssetBundleCacheList[i].IsDisposed && _loadedAssetBundleCacheList[i].IsDone)
				result.Add(_loadedAssetBundleCacheList[i]);
			if(Singleton<RankModel>.Instance.RankLoadPanel != null)
			{
				List<string> listCardBundles = Singleton<RankModel>.Instance.RankLoadPanel.AllCardBundleName;
				for (int j = 0; j < listCardBundles.Count; j++)
				{
					if (_loadedAssetBundleCacheList[i].AssetBundleName == listCardBundles[j])
					{
						Debug.LogError("当前将要卸载的包中包含该卡牌原画！BundleName:" + listCardBundles[j]);
						result.Remove(_loadedAssetBundleCacheList[i]);

                    }

				}
			}


		}
		return result;
	}
}
