/*
 * Loads Unity scenes through a single global instance, loading each scene's asset bundle before
 * the scene itself and disposing bundles the outgoing scene no longer shares with the incoming
 * one. Public load calls are queued onto the main thread and run as the DelayLoadSceneBundle
 * coroutine. The coroutine waits for any load in progress to finish, can pass through an
 * intermediate "LoadingScene", then moves the loaded scene into CurrentScene and the old one into
 * LastLoadedScene. Scene roots register through OnSceneAwake and OnSceneDestroy into a
 * name-to-root map. LoadSceneAdditive reuses those roots to switch between scenes that are already
 * loaded, by activating one and hiding the other.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class SceneManager : Manager
{
    /// <summary>
    /// Receives the scene being left and the scene about to load; fired before the target's bundle
    /// starts loading.
    /// </summary>
    public delegate void LoadSceneDelegate(string prevScene, string loadScene);
    /// <summary>
    /// Receives a scene name and its registered root object, when the root registers or an additive
    /// scene is shown.
    /// </summary>
    public delegate void LoadSceneAwakeDelegate(string loadScene, GameObject sceneRootGO);

    private List<LoadSceneDelegate> _onLoadSceneHandle = new List<LoadSceneDelegate>();
    private List<LoadSceneAwakeDelegate> _onLoadSceneAwakeHandle = new List<LoadSceneAwakeDelegate>();

    /// <summary>
    /// Name of the scene the coroutine is loading; "None" when idle, and DelayLoadSceneBundle
    /// compares against it to drop duplicate requests.
    /// </summary>
    private string _loadingScene = "None";
    public string LoadingScene { get { return _loadingScene; } }

    private string _currentScene = "None";
    public string CurrentScene { get { return _currentScene; } }

    /// <summary>
    /// Holds the previous CurrentScene after each switch, with "None" replaced by "StartScene";
    /// UnloadScene disposes this scene's bundles.
    /// </summary>
    private string _lastLoadedScene = "StartScene";
    public string LastLoadedScene { get { return _lastLoadedScene; } }

    private float _waitLoadingSceneDelay = 0.5f;
    public float WaitLoadingSceneDelay { get {return _waitLoadingSceneDelay; } }

    /// <summary>
    /// Non-null from the start of Unity's scene load until the coroutine finishes, and it holds
    /// back queued loads together with _isLoadingScene.
    /// </summary>
    private AsyncOperation _cacheLoadingSceneAsyncOp = null;
    private bool _isLoadingScene = false;

    private float _startLoadSceneTime = 0F;

    /// <summary>
    /// Scene name to root GameObject, filled by OnSceneAwake and emptied by OnSceneDestroy;
    /// additive switching and GetSceneRootGO read it.
    /// </summary>
    private Dictionary<string, GameObject> _loadedSceneGODic = new Dictionary<string, GameObject>(5);

    private static SceneManager _instance;
    /// <summary>
    /// Created on first access; the private constructor makes this the only way to get an instance.
    /// </summary>
    public static SceneManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SceneManager();
            }
            return _instance;
        }
    }

    private SceneManager()
    {

    }

    public void LoadSceneAsync(string sceneName)
    {
        LoadSceneAsync(sceneName ,null, null);
    }

	/// <summary>
	/// Runs in single mode without the loading scene or the loading tip.
	/// </summary>
	public void LoadSceneAsync(string sceneName, Action<float> progressHandle, Action finishHandle = null)
	{
        LoadScene(sceneName, progressHandle, finishHandle, false, true, false);
    }
    //with loadingScene but depend on showLoadingTipAnim param
    public void LoadSceneSync(string sceneName, Action<float> progressHandle, bool showLoadingTip, Action finishHandle)
    {
        // Runs in single mode without the intermediate loading scene; showLoadingTip decides
        // whether the tip animation appears while the coroutine runs.
        LoadScene(sceneName, progressHandle, finishHandle, showLoadingTip, false, false);
    }

    public void LoadSceneBySetting(string sceneName, Action<float> progressHandle, Action finishHandle)
    {
        // With the flags as set here, the load goes through LoadScene with both showLoadingTip and
        // useLoadingScene true, so it passes through "LoadingScene".
        bool showLoadingTip = false;
        bool loadAdditive = false;

        loadAdditive = false;
        showLoadingTip = true;

        if (loadAdditive)
        {
            LoadSceneAdditive(sceneName, showLoadingTip, (GameObject sceneRootGO) =>
            {
                if (null != finishHandle)
                {
                    finishHandle();
                }
            },
              true, true);
        }
        else
        {
            LoadScene(sceneName, progressHandle, finishHandle, true, showLoadingTip, loadAdditive);
        }
    }
    /// <summary>
    /// Loads the scene with additive mode
    /// </summary>
    /// <param name="sceneName">Scene name.</param>
    /// <param name="useLoadingScene">If set to <c>true</c> use loading scene.</param>
    /// <param name="finishHandle">Finish handle.</param>
    /// <param name="hidePrevScene">If set to <c>true</c> hide previous scene.</param>
    public void LoadSceneAdditive(string sceneName, bool useLoadingScene, Action<GameObject> finishHandle,  bool hidePrevScene = true, bool showLoadingAnim = true )
    {
        // Asking for the current scene skips loading and only reruns the show and hide step.
        if (sceneName == _currentScene)
        {
            OnLoadSceneAdditiveCallBack(finishHandle, hidePrevScene);
            return;
        }
        
        GameObject sceneRootGO ;
        // A registered, still-alive root means the scene is already in memory, so only the scene
        // names shift and no Unity load happens.
        if (_loadedSceneGODic.TryGetValue(sceneName,  out sceneRootGO) && null != sceneRootGO)
        {
            _lastLoadedScene = _currentScene;
            if (_lastLoadedScene == "None")
            {
                _lastLoadedScene = "StartScene";
            }
            
            _currentScene = sceneName;
            OnLoadSceneAdditiveCallBack(finishHandle, hidePrevScene);

        }
        else
        {
            // Loads additively with no loading scene; CurrentScene has become sceneName by the
            // time the finish callback runs.
            LoadScene(sceneName, null, () =>
            {
                OnLoadSceneAdditiveCallBack(finishHandle, hidePrevScene);

            }, showLoadingAnim, false, true);
        }
    }

    /// <summary>
    /// Shows the CurrentScene root and hides the LastLoadedScene root; finishHandle receives the
    /// current root, or null if none is registered.
    /// </summary>
    void OnLoadSceneAdditiveCallBack(Action<GameObject> finishHandle, bool hidePrevScene)
    {
        GameObject loadScene;
        _loadedSceneGODic.TryGetValue(_currentScene, out loadScene);
        if (_loadedSceneGODic.TryGetValue(_currentScene, out loadScene) && null != loadScene)
        {
            // OnEnterAdditiveScene runs before SetActive(true), and awake listeners are told only
            // after the root is active.
            BaseSceneController sc = loadScene.GetComponent<BaseSceneController>();
            if (null != sc)
            {
                sc.OnEnterAdditiveScene();
            }

            loadScene.SetActive(true);

            DispatchLoadSceneAwakeDelegate(_currentScene, loadScene);
        }

        GameObject prevScene;
        if (_loadedSceneGODic.TryGetValue(_lastLoadedScene, out prevScene) && null != prevScene)
        {
            BaseSceneController sc = prevScene.GetComponent<BaseSceneController>();
            if (null != sc)
            {
                sc.OnExitAdditiveScene();
            }

            // The loading scene's root is never hidden here, and hidePrevScene false leaves the
            // previous scene visible.
            if (hidePrevScene && _lastLoadedScene != "LoadingScene")
            {
                prevScene.SetActive(false);
            }
        }

        if (null != finishHandle)
        {
            finishHandle(loadScene);
        }
    }

    public void AddLoadSceneDelegate(LoadSceneDelegate handle)
    {
        _onLoadSceneHandle.Add(handle);
    }

    public void RemoveLoadSceneDelegate(LoadSceneDelegate handle)
    {
        _onLoadSceneHandle.Remove(handle);
    }

    void DispatchLoadSceneDelegate(string prevScene, string loadScene)
    {
        try
        {
            // One try wraps the whole loop, so a throwing handler stops the handlers after it, and
            // the exception is logged.
            foreach (LoadSceneDelegate handle in _onLoadSceneHandle)
            {
                handle(prevScene, loadScene);
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    public void AddLoadSceneAwakeDelegate(LoadSceneAwakeDelegate handle)
    {
        _onLoadSceneAwakeHandle.Add(handle);
    }

    public void RemoveLoadSceneAwakeDelegate(LoadSceneAwakeDelegate handle)
    {
        _onLoadSceneAwakeHandle.Remove(handle);
    }

    void DispatchLoadSceneAwakeDelegate(string sceneName, GameObject sceneRootGO)
    {
        // Iterates a copy so handlers may add or remove awake delegates during dispatch; each
        // handler has its own try, so one failure does not skip the rest.
        List<LoadSceneAwakeDelegate> cacheAwakeHandle = new List<LoadSceneAwakeDelegate>(_onLoadSceneAwakeHandle);
        foreach (LoadSceneAwakeDelegate handle in cacheAwakeHandle)
        {
            try
            {
                handle(sceneName, sceneRootGO);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        EventDispatcher.Instance.DispatchEvent(10002);
    }


    /// <summary>
    /// Loads the scene.
    /// </summary>
    /// <param name="sceneName">Scene name.</param>
    public void LoadScene(string sceneName)
    {
        // Starts a single-mode load immediately, without the queue, bundle loading or any scene
        // bookkeeping.
        LoadScene(sceneName, false, false);
    }
    /// <summary>
    /// Loads the scene.  isAdditive is false load only scene, or is true load scene additive
    /// </summary>
    /// <param name="sceneName">Scene name.</param>
    /// <param name="isAdditive">If set to <c>true</c> load additive.</param>
    /// <param name="async">If set to <c>true</c> async.</param>
    AsyncOperation LoadScene(string sceneName, bool isAdditive, bool async)
    {
        AsyncOperation ao = null;
        // Single mode replaces every open scene; Additive keeps them, which the loading-scene path
        // needs so "LoadingScene" stays up during the load.
        LoadSceneMode loadMode = isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single;
        if (async)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName, loadMode); 
        } 
        else 
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName, loadMode); 
        }
        
        return ao;
    }
            
    /// <summary>
    /// Loads the scene.
    /// </summary>
    /// <param name="sceneName">Scene name.</param>
    /// <param name="useLoadingScene">If set to <c>true</c> Loading temporary scenes before loading the target scene .</param>
    /// <param name="progressHandle">Progress handle.</param>
    /// <param name="finishHandle">Finish handle.</param>
    /// <param name="loadAdditive"> open an additional scene for the target scene then unload the other scenes after target scene is loaded </param>
    public void LoadScene(string sceneName, Action<float> progressHandle, Action finishHandle, bool showLoadingTip, bool useLoadingScene, bool loadAdditive)
    {
        // Queued onto the main thread so Unity scene and UI calls are made from there, whichever
        // thread calls this.
        Loom.QueueOnMainThread(() =>
        {
            // "StartScene" bypasses the coroutine, so its bundles are not loaded or disposed and
            // CurrentScene is not updated.
            if (sceneName == "StartScene")
            {
                LoadScene(sceneName);
                return;
            }

            // With the loading scene in use, that scene provides the loading display, so the tip
            // animation is shown only without it.
            if( (!useLoadingScene) && showLoadingTip)
            {
                UIManager.Instance.ShowLoadingTipAnim("LoadingScene");
            }

            Loom.Instance.StartUnityStartCoroutine(DelayLoadSceneBundle(sceneName, progressHandle, finishHandle, useLoadingScene, loadAdditive));

		});

    }

    IEnumerator DelayLoadSceneBundle(string sceneName, Action<float> progressHandle, Action finishHandle, bool useLoadingScene, bool loadAdditive)
    {
        // Polls every 0.1 seconds until the earlier load clears both flags; a request for the
        // scene already loading ends here without loading.
        while ( _isLoadingScene || null != _cacheLoadingSceneAsyncOp)
        {
            if (sceneName == _loadingScene)
            {
                DYLogger.LogWarning("当前正在加载该场景, 不需重复加载: " + _loadingScene);
                yield break;
            }

            yield return new WaitForSeconds(0.1f);
        }

        _isLoadingScene = true;
        _loadingScene = sceneName;
        _startLoadSceneTime = Time.time;

        // Releases assets held by AssetManager before every load unless the bundle release type is
        // High.
        if (ResourceManager.Instance.CurReleaseBundleType != ResourceManager.ReleaseBundleType.High)
        {
            AssetManager.Instance.Release();
        }

        //获取需要加载的AssetBundle以显示进度
        List<string> allBundles = GetUnLoadedSceneBundle(sceneName);
        // Loads "LoadingScene" in single mode if needed, which unloads the old scene, then polls
        // every 0.1 seconds until it becomes the active scene.
        if (useLoadingScene) 
        {
            string activeSceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            if (activeSceneName != "LoadingScene")
            {
                LoadScene("LoadingScene");

            }
            while (!string.IsNullOrEmpty(activeSceneName) && activeSceneName != "LoadingScene")
            {
                yield return new WaitForSeconds(0.1f);
                activeSceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            }

            // The count passed is the number of bundles still to load plus one, so 3 unloaded
            // bundles report 4.
            EventDispatcher.Instance.DispatchEvent(10003, null, allBundles.Count + 1);

            // Depends on the loading scene's root having registered through OnSceneAwake by the
            // time it is active.
            var loadingSceneController = GetSceneRootGO("LoadingScene").GetComponent<LoadingSceneController>();
            loadingSceneController.SetAllLoadBundleNum(allBundles.Count + 1);


            // dispose old assetbundle
            bool unloadSceneDone = false;
            // False here: the new scene is not loaded yet, so old bundles are disposed except
            // those the incoming scene needs, and the coroutine waits for the release callback.
            UnloadScene(false, () => 
            {
                unloadSceneDone = true;
                GC.Collect();
            });

            while (!unloadSceneDone)
            {
                yield return null;
            }
        }

        DYLogger.Log("begin load scene : " + sceneName + " Time: " + Time.realtimeSinceStartup);
        // Listeners see the old CurrentScene and the target before any state changes.
        DispatchLoadSceneDelegate(_currentScene, _loadingScene);

        //Load target scene's assetbundle
        bool loadSceneDone = false;
        bool loadSceneFailed = false;

        // Only a non-null bundle counts as success; the flags below end the wait either way.
        yield return ResourceManager.Instance.LoadAssetBundleAsync(GetSceneBundleName(sceneName), (bundle)=> 
        {
            if (null != bundle)
            {
                loadSceneDone = true;
            }
            else
            {
                DYLogger.LogError("Load scene bundle error! scene = " + sceneName);
                loadSceneFailed = true;
            }
        });

        // A null bundle logs an error and ends this load, clearing the loading state so later
        // loads can run.
        while (!loadSceneDone && !loadSceneFailed)
        {
            yield return new WaitForSeconds(0.1f);
        }

        if (!loadSceneDone)
        {
            UIManager.Instance.HideLoadingTipAnim("LoadingScene");
            _loadingScene = "None";
            _isLoadingScene = false;
            yield break;
        }

        // Names move here and not earlier, so UnloadScene(false) above still saw the old scene as
        // current.
        _lastLoadedScene = _currentScene;
        if (_lastLoadedScene == "None")
        {
            _lastLoadedScene = "StartScene";
        }
        _currentScene = _loadingScene;
        AsyncOperation ao = null;
        if (useLoadingScene)
        {
            // After the loading scene is open, the target must load additively so that scene stays
            // up until the end.
            loadAdditive = true;
        }
        ao = LoadScene(sceneName.ToString(), loadAdditive, true);

        _cacheLoadingSceneAsyncOp = ao;

        // Reports ao.progress once per frame while Unity loads; a null operation skips the loop.
        while (null != ao && !ao.isDone)
        {
            if(null != progressHandle)
            {
                progressHandle(ao.progress);
            }
            yield return null;
        }

        // A single-mode load has replaced the previous scene, so its bundles can now be disposed,
        // keeping any that the new CurrentScene shares.
        if (!loadAdditive)
        {
            UnloadScene(true, null);
        }
        // The loaded scene is made active so it is the active scene even when loaded additively
        // next to "LoadingScene".
        UnityEngine.SceneManagement.SceneManager.SetActiveScene(UnityEngine.SceneManagement.SceneManager.GetSceneByName(_loadingScene.ToString()));
        //Wait for scene awake
        yield return new WaitForEndOfFrame();

        // Fired after a frame's end, once the new scene's objects have had their Awake.
        EventDispatcher.Instance.DispatchEvent(EventDefine.EVENT_ON_FINISH_LOAD_SCENE, null, _loadingScene);

        UIManager.Instance.HideLoadingTipAnim("LoadingScene");

        _cacheLoadingSceneAsyncOp = null;
        _loadingScene = "None";

        if (null != finishHandle)
        {
            finishHandle();
        }
        // Cleared after finishHandle, so a load requested inside it is held back by the wait loop
        // until this point.
        _isLoadingScene = false;

        //卸载场景不释放AB包资源
        // Only a load that used the loading scene has it loaded.
        if (useLoadingScene)
        {
            AsyncOperation tempAO = UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync("LoadingScene");
        }
        DYLogger.Log("End load scene : " + sceneName + " Time: " + Time.realtimeSinceStartup + " " + useLoadingScene + " " + _startLoadSceneTime);

        InfoManager.Instance.RecoverDataOnSceneChange();
    }

    /// <summary>
    /// Reports progress every 0.1 seconds, at least once because of do-while, then calls
    /// finishHandle once the operation is done; exceptions from either callback are logged.
    /// </summary>
    IEnumerator ProgressHandler(AsyncOperation operation, Action<float> progressHandle, Action finishHandle)
    {
        do
        {
            try
            {
                if (null != progressHandle)
                {
                    //progress 永远不会等于1
                    progressHandle(operation.progress);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }

            yield return new WaitForSeconds(0.1f);
        } while (!operation.isDone);

        try
        {
            if (null != finishHandle)
            {
                finishHandle();
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// LoadSceneFinish true means CurrentScene is the newly loaded scene; false means the load has
    /// not happened yet and _loadingScene names the incoming scene.
    /// </summary>
    void UnloadScene(bool LoadSceneFinish, Action unLoadDone = null)
    {
        #region calculate will ubNload

        List<string> unLoadBundles = new List<string>();

        // Each list gets the scene's dependencies in reverse, without duplicates, then the scene
        // bundle; "None" and "LoadingScene" contribute nothing.
        if (_lastLoadedScene != "None" && _lastLoadedScene != "LoadingScene")
        {
            var dependenciesList = ResourceManager.Instance.GetAssetBundleDependencies(GetSceneBundleName(_lastLoadedScene), true);
            for ( int i = dependenciesList.Count -1 ; i >=0 ; i-- )
            {
                if (!unLoadBundles.Contains(dependenciesList[i]))
                {
                    unLoadBundles.Add(dependenciesList[i]);
                }
            }

            unLoadBundles.Add(GetSceneBundleName(_lastLoadedScene));
        }

        List<string> notUnLoadBundles = new List<string>();

        if (_currentScene != "None" && _currentScene != "LoadingScene")
        {
            var dependenciesList = ResourceManager.Instance.GetAssetBundleDependencies(GetSceneBundleName(_currentScene), true);
            for (int i = dependenciesList.Count-1 ; i >= 0 ; i--)
            {
                if (!notUnLoadBundles.Contains(dependenciesList[i]))
                {
                    notUnLoadBundles.Add(dependenciesList[i]);
                }
            }

            notUnLoadBundles.Add(GetSceneBundleName(_currentScene));
        }

        // Before loading, both the previous and the current scene are candidates, and only bundles
        // the incoming scene needs are spared.
        if ( !LoadSceneFinish )
        {
            List<string> loadingBundles = new List<string>();
            if (_loadingScene != "None" && _loadingScene != "LoadingScene")
            {
                var dependenciesList = ResourceManager.Instance.GetAssetBundleDependencies(GetSceneBundleName(_loadingScene), true);
                for (int i = dependenciesList.Count - 1; i >= 0; i--)
                {
                    if (!loadingBundles.Contains(dependenciesList[i]))
                    {
                        loadingBundles.Add(dependenciesList[i]);
                    }
                }

                loadingBundles.Add(GetSceneBundleName(_loadingScene));
            }

            unLoadBundles.AddRange(notUnLoadBundles);
            for (int i = unLoadBundles.Count - 1; i >= 0; i--)
            {
                if (loadingBundles.Contains(unLoadBundles[i]))
                {
                    unLoadBundles.RemoveAt(i);
                }
            }
        }
        else
        {
            // After loading, previous-scene bundles are spared if the current scene uses them:
            // last A with deps {x, y} and current B with deps {y, z} disposes A's bundle and x.
            for ( int i = unLoadBundles.Count -1 ; i >= 0 ; i-- )
            {
                if ( notUnLoadBundles.Contains(unLoadBundles[i]) )
                {
                    unLoadBundles.RemoveAt(i);
                }
                
            }
        }

        #endregion

        // Walking backwards disposes each scene bundle before its dependencies, which go in their
        // original listed order.
        for (int i = unLoadBundles.Count - 1; i >= 0; i--)
        {
            ResourceManager.Instance.DisposeAssetBundle(unLoadBundles[i], false, false);
        }
        
        // Disposal only marks the bundles; this coroutine releases them and then calls unLoadDone,
        // which the loading-scene path waits for.
        Loom.Instance.StartCoroutine(ResourceManager.Instance.ReleaseDisposedAssetBundle(unLoadDone));
    }

    /// <summary>
    /// Maps a scene name to its bundle name through SceneConfig.
    /// </summary>
    string GetSceneBundleName(string sceneName)
    {
        var bundleName = SceneConfig.Ins.GetAssetBundleName(sceneName);
        return bundleName;
    }

	/// <summary>
	/// Called with each scene's root; a null root is logged and ignored.
	/// </summary>
	public void OnSceneAwake(string sceneRealName, GameObject sceneRootGO)
    {
        if (null == sceneRootGO)
        {
            DYLogger.LogError("该场景根节点不能为null " + sceneRealName);
            return;
        }
        try
        {
            string sceneName = sceneRealName;


            GameObject go;
            // A different root already stored under the name is destroyed and replaced, so each
            // name keeps one live root.
            if (_loadedSceneGODic.TryGetValue(sceneName, out go))
            {
                if (null != go && go != sceneRootGO)
                {
                    GameObject.Destroy(go);
                }
                _loadedSceneGODic[sceneName] = sceneRootGO;
            }
            else
            {
                _loadedSceneGODic.Add(sceneName, sceneRootGO);
            }

            DispatchLoadSceneAwakeDelegate(sceneName, sceneRootGO);
        }
        catch (Exception e)
        {
            DYLogger.LogError(e);
        }
    }

    public void OnSceneDestroy(string sceneRealName, GameObject sceneRootGO)
    {
        string sceneName = sceneRealName;

        // Removes the entry by name whichever root is passed.
        _loadedSceneGODic.Remove(sceneName);
    }

    /// <summary>
    /// "None" and unregistered names return null.
    /// </summary>
    public GameObject GetSceneRootGO(string sceneName)
    {
        GameObject sceneRootGO = null;
        if ("None" != sceneName)
        {
            _loadedSceneGODic.TryGetValue(sceneName, out sceneRootGO);
        }

        return sceneRootGO;
    }

	/// <summary>
	/// Keeps the dependencies whose AssetBundleData is not done; walking backwards keeps RemoveAt
	/// from skipping entries.
	/// </summary>
	List<string> GetUnLoadedSceneBundle( string sceneName )
	{
        string sceneBundleName = GetSceneBundleName(sceneName);
        var sceneBundles = ResourceManager.Instance.GetAssetBundleDependencies(sceneBundleName, true);
        for ( int i = sceneBundles.Count - 1  ; i >= 0  ; i-- )
        {
            AssetBundleData abd = ResourceManager.Instance.GetAssetBundleData(sceneBundles[i]);

            if (abd.IsDone)
            {
                sceneBundles.RemoveAt(i);
            }
        }

		return sceneBundles;
	}

    public void SetWaitLoadingSceneDelay(float delay)
    {
        _waitLoadingSceneDelay = delay;
    }
}
