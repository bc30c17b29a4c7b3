/*
 * A singleton that manages the 3D models shown inside the main scene's UI. It creates the model
 * container and switches which of its cameras renders into the main controller's shared
 * RenderTexture. It also loads, caches, shows, hides and unloads models by id. Models fetched
 * through GetModel are cached in allPokemonModelDic under PockmonModelTrans and reused on later
 * requests, while library-view models from GetAndSetModel go into a separate list and are parented
 * wherever the caller asks. Init(MainSceneController) must run before anything that touches
 * _mainCtr, and Init() must run before anything that uses the container. Each load path puts the
 * model's transforms on the "Model" layer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainSceneModelController : USingleton<MainSceneModelController> {

    [Header("场景内模型加载相关容器预设")]   //场景内需要创建的容器
    public GameObject PockmonModelCoPrefab;                            //场景内Hero的Prefab
    public Transform PockmonModelCoTrans;
    public Transform PockmonModelTrans;                                // Model 的Trans
    /// <summary>
    /// Created and registered in Init(). CreateModelWithNoEffect and the unload methods use it
    /// directly, so Init() must have run before they are called.
    /// </summary>
    private BattleModleContainer _modelContainer;                      // 模型的容器

    [Header("场景内的模型渲染")]
    public Camera PockmonModelCamera;                                  // 这个是场景内的Camera( 跟 模型 Camera 平级 )
    public Camera PockmonModelTeamCamera;                              // 队伍配置界面的 Camera
    public Camera PockmonModelEntrusCamera;                            // 冒险场景子界面Camera

    [Header("冒险场景选队 3D Item")] public GameObject[] SelTeamItems3D;  // 冒险场景内选择队伍的3DUI 
    [Header("公告板委托 3D Item")] public GameObject[] EntrusItems3D;    // 公告板的3DUI

    /// <summary>
    /// A cache of GetModel results keyed by model id. A null value means the id has been requested
    /// but no model has been stored for it yet.
    /// </summary>
    private Dictionary<int, GameObject> allPokemonModelDic = new Dictionary<int, GameObject>();   // 存储模型的Dic

    /// <summary>
    /// Holds library models from GetAndSetModel. They are kept apart from the dictionary, so
    /// HideAllModel does not hide them, while ClearAllCacheGO destroys them.
    /// </summary>
    private List<GameObject> libryPokeCache = new List<GameObject>();                             // 存储libry模型的缓存
    public BattleModleContainer ModelContainer { get { return _modelContainer; } }
    public Dictionary<int, GameObject> TotalPokemonModelDic {     get { return allPokemonModelDic; }  }
    public MainSceneController _mainCtr { get; private set; }

    /// <summary>
    /// Stores the scene controller whose renderTexture, ModelTrans and PockSysCamera are used by
    /// the camera, upgrade and library methods.
    /// </summary>
    public void Init(MainSceneController ctr) {
        _mainCtr = ctr;
    }

    #region 初始化
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init() {
        // The container prefab is instantiated under PockmonModelCoTrans and registered with
        // AssetManager before any model load, and all three cameras start switched off.
        _modelContainer = Util.Instantiate<BattleModleContainer>(PockmonModelCoPrefab, PockmonModelCoTrans);
        AssetManager.Instance.InitContainer<BattleModleContainer>(_modelContainer);
        CloseAllCamera();
    }

    public void CloseAllCamera() {
        PockmonModelCamera.gameObject.SetActive(false);
        PockmonModelTeamCamera.gameObject.SetActive(false);
        PockmonModelEntrusCamera.gameObject.SetActive(false);
    }

    /// <summary>
    /// 激活冒险委托的Camera
    /// </summary>
    /// <param name="rawImage"></param>
    public void SetEntrusCamera(RawImage rawImage) {
        // All three cameras are turned off first, so only the entrust camera writes into the
        // shared RenderTexture. This object is also reactivated, which undoes HideAllThings.
        CloseAllCamera();
        if (PockmonModelEntrusCamera != null) {
            gameObject.SetActive(true);
            RenderTexture rt = _mainCtr.renderTexture;
            PockmonModelEntrusCamera.targetTexture = rt;
            rawImage.texture = rt;
            PockmonModelEntrusCamera.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 激活冒险的Camera
    /// </summary>
    /// <param name="rawImage"></param>
    public void SetTeamCamera(RawImage rawImage) {
        // This follows the same sequence as SetEntrusCamera but adds a _mainCtr check, so nothing
        // is switched on when Init(MainSceneController) has not run.
        CloseAllCamera();
        if (PockmonModelTeamCamera != null && _mainCtr != null) {
            gameObject.SetActive(true);
            RenderTexture rt = _mainCtr.renderTexture;
            PockmonModelTeamCamera.targetTexture = rt;
            rawImage.texture = rt;
            PockmonModelTeamCamera.gameObject.SetActive(true);
        }
    }

    #endregion

    #region 拿取模型
    /// <summary>
    /// 拿取3D模型，不带技能特效
    /// </summary>
    /// <returns>The model with no effect.</returns>
    /// <param name="modelID">modelID.</param>
    public GameObject CreateModelWithNoEffect(int modelID) {
        // Unlike GetModel, this creates a fresh instance synchronously and never caches it, so
        // each call yields a separate object.
        GameObject model = _modelContainer.CreateAssetGO(modelID, PockmonModelTrans);
        foreach (var item in model.GetComponentsInChildren<Transform>()) {
            item.gameObject.layer = LayerMask.NameToLayer("Model");
        }
        // Unity defers Destroy to the end of the frame, so the BattleModleElement is still present
        // on the returned object during the current frame.
        if (model.GetComponent<BattleModleElement>()) {
            Destroy(model.GetComponent<BattleModleElement>());
        }
        return model;
    }

    /// <summary>
    /// 拿取、异步拿取3D模型
    /// </summary>
    public void GetModel(int modelID, Action<GameObject> onLoaded, bool hideEffect = true) {
        // Every request first hides all cached models and clears CurActiveModel, even when the
        // requested model turns out to be still loading.
        HideAllModel();
        GameObject retModel;        //返回的模型
        // 查询字典中有没有对应的模型
        if (allPokemonModelDic.TryGetValue(modelID, out retModel)) {
            // A null entry means an earlier request for this id has not yet stored a model. The
            // call then returns without invoking onLoaded.
            if (retModel == null) {
                Debug.Log("对象为空");
                return;
            }
            // 如果缓存的字典中存在模型
            retModel.SetActive(true);
            foreach (var item in retModel.GetComponentsInChildren<Transform>()) {
                item.gameObject.layer = LayerMask.NameToLayer("Model");
            }
            if (retModel != null && onLoaded != null) {
                if (hideEffect) {
                    BattleModleElement element = retModel.GetComponent<BattleModleElement>();
                    if (element != null) {
                        element.HideAllSkillFixedEft();
                        element.HideAllSkillSpecialFixedEft();
                    }
                }
                onLoaded(retModel);    // 执行预定进度
            }
        } else {                       // 模型不在缓存的字典中
            // The null placeholder is added before the async request, so a second call for the
            // same id during the load takes the null branch above instead of starting another
            // load.
            allPokemonModelDic.Add(modelID, null);
            AssetManager.Instance.GetAssetAsync<BattleModleContainer>(modelID, (go, arg2) => {
                if (go == null) {
                    DYLogger.LogError("get model fail! modleID:" + modelID);
                    return;
                }
                foreach (var item in go.GetComponentsInChildren<Transform>()) {
                    item.gameObject.layer = LayerMask.NameToLayer("Model");
                }
                go.transform.SetParent(PockmonModelTrans, false);
                if (hideEffect) {
                    BattleModleElement element = go.GetComponent<BattleModleElement>();
                    if (element != null) {
                        element.HideAllSkillFixedEft();
                        element.HideAllSkillSpecialFixedEft();
                    }
                }
                // onLoaded runs before the dictionary entry is filled, so inside the callback the
                // cache still holds null for this id.
                if (go != null && onLoaded != null) {
                    onLoaded(go);      // 执行预定进度
                }
                allPokemonModelDic[modelID] = go;
            });
        }
    }

    /// <summary>
    /// This is the variant without a callback, which applies a uniform scale and a vertical offset.
    /// For example, modelScale 1.5 and modelYOffset -0.2 give localScale (1.5, 1.5, 1.5) and
    /// localPosition (0, -0.2, 0).
    /// </summary>
    public void GetModel(int modelID, float modelScale, float modelYOffset, bool hideEffect = true) {
        HideAllModel();
        GameObject retModel;        //返回的模型
        // 查询字典中有没有对应的模型
        if (allPokemonModelDic.TryGetValue(modelID, out retModel)) {
            if (retModel == null) {
                return;
            }
            // 如果缓存的字典中存在模型
            retModel.SetActive(true);
            retModel.transform.localScale = Vector3.one * modelScale;
            retModel.transform.localPosition = new Vector3(0, modelYOffset, 0);
            foreach (var item in retModel.GetComponentsInChildren<Transform>()) {
                item.gameObject.layer = LayerMask.NameToLayer("Model");
            }

            if (hideEffect) {
                BattleModleElement element = retModel.GetComponent<BattleModleElement>();
                if (element != null) {
                    element.HideAllSkillFixedEft();
                    element.HideAllSkillSpecialFixedEft();
                }
            }
            return;
        } else {                       // 模型不在缓存的字典中
            allPokemonModelDic.Add(modelID, null);
            AssetManager.Instance.GetAssetAsync<BattleModleContainer>(modelID, (go, arg2) => {
                if (go == null) {
                    DYLogger.LogError("get model fail! modleID:" + modelID);
                    return;
                }
                // Scale and position are set before SetParent(..., false), which keeps local
                // values, so they end up relative to PockmonModelTrans.
                go.transform.localScale = Vector3.one * modelScale;
                go.transform.localPosition = new Vector3(0, modelYOffset, 0);
                if (hideEffect) {
                    BattleModleElement element = go.GetComponent<BattleModleElement>();
                    if (element != null) {
                        element.HideAllSkillFixedEft();
                        element.HideAllSkillSpecialFixedEft();
                    }
                }
                foreach (var item in go.GetComponentsInChildren<Transform>()) {
                    item.gameObject.layer = LayerMask.NameToLayer("Model");
                }
                go.transform.SetParent(PockmonModelTrans, false);
                allPokemonModelDic[modelID] = go;
            });
        }
    }

    #endregion

    #region libzry中模型数据拿取
    public void ResetModelToBaseParentTrans(int modelID) {
        // The loop walks the keys to find modelID, and only a stored, non-null model is moved.
        // SetParent without the false flag keeps the model's world position rather than its local
        // one.
        foreach (var id in allPokemonModelDic.Keys) {
            if (id == modelID)
            {
                GameObject retModel = allPokemonModelDic[id];
                if (retModel != null)
                {
                    retModel.transform.SetParent(PockmonModelTrans);
                    break;
                }
            }
        }
    }
    public void SetModelToPokemonUpgradeTrans(int modelID,Vector3 offset){
        foreach (var id in allPokemonModelDic.Keys) {
            if (id == modelID) {
                GameObject retModel = allPokemonModelDic[id];
                if (retModel != null) {
                    retModel.transform.SetParent(_mainCtr.ModelTrans);
                    retModel.transform.localPosition = Vector3.zero;
                    // The position is zeroed and then offset is added, so it ends equal to offset.
                    // For example, an offset of (0, 0.5, 0) puts the model 0.5 above the origin of
                    // _mainCtr.ModelTrans.
                    retModel.transform.localPosition = new Vector3(retModel.transform.localPosition.x + offset.x,
                                                                   retModel.transform.localPosition.y + offset.y,
                                                                   retModel.transform.localPosition.z + offset.z);
                    retModel.transform.localScale = Vector3.one;
                    retModel.SetActive(true);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 隐藏所有的模型
    /// </summary>
    public void HideAllModel() {
        // Only dictionary models are hidden; library models in libryPokeCache are left as they
        // are, though CurActiveModel is cleared either way.
        foreach (var id in allPokemonModelDic.Keys) {
            if (allPokemonModelDic[id] != null) {
                allPokemonModelDic[id].SetActive(false);
            }
        }
        CurActiveModel = null;
    }
    /// <summary>
    /// 隐藏 3D模型相关
    /// </summary>
    public void HideAllThings() {
        // Deactivating this object leaves the cameras' own active flags unchanged; SetEntrusCamera
        // and SetTeamCamera reactivate it.
        gameObject.SetActive(false);
        HideAllModel();
    }
    /// <summary>
    /// 卸载不会使用的模型
    /// </summary>
    /// <param name="modelID"></param>
    public void UnloadUnusedModel(int modelID) {
        UnloadUnuseModel(modelID, false);
    }
    /// <summary>
    /// 卸载不会用到的模型资源
    /// </summary>
    public void UnloadUnuseModel(int modelID, bool releaseDep) {
        // The cached instance is destroyed and its key dropped, so a later GetModel for this id
        // starts a new load. The container release below runs even when the id was never cached.
        if (allPokemonModelDic.ContainsKey(modelID)) {
            // 删除对应模型
            Destroy(allPokemonModelDic[modelID]);
            allPokemonModelDic.Remove(modelID);
        }
        // 释放模型AB包
        _modelContainer.ReleaseAsset(modelID, releaseDep, true);
    }

    #endregion

    #region libmary 界面中使用
    public GameObject CurActiveModel { get; private set; }
    public bool IsInLoadModel { get { return isInLoadModel; } }
    private bool isInLoadModel = false;
    public List<GameObject> LibryPokeCache { get { return libryPokeCache; } }

    /// <summary>
    /// Gets the and set model.
    /// </summary>
    public void GetAndSetModel(int modelID, Vector3 offset,Transform parTrans,Action onComplete) {
        // isInLoadModel stays true until the load callback runs, so IsInLoadModel reports a
        // pending library load.
        isInLoadModel = true;
        AssetManager.Instance.GetAssetAsync<BattleModleContainer>(modelID, (go, arg2) => {
            if (go == null)
            {
                DYLogger.LogError("get model fail! modleID:" + modelID);
                return;
            }
            
            // Zeroing and then adding offset leaves localPosition equal to offset. These local
            // values survive SetParent(parTrans, false) below.
            go.transform.localPosition = Vector3.zero;
            go.transform.localPosition = new Vector3(go.transform.localPosition.x + offset.x,
                                                     go.transform.localPosition.y + offset.y,
                                                     go.transform.localPosition.z + offset.z);
            go.transform.localScale = Vector3.one;
            // 设置模型图层
            foreach (var item in go.GetComponentsInChildren<Transform>())
            {
                item.gameObject.layer = LayerMask.NameToLayer("Model");
            }
            // Both effect groups are hidden unconditionally here, with no counterpart to
            // GetModel's hideEffect flag.
            go.GetComponent<BattleModleElement>().HideAllSkillFixedEft();
            go.GetComponent<BattleModleElement>().HideAllSkillSpecialFixedEft();
            go.transform.SetParent(parTrans, false);
            CurActiveModel = go;
            libryPokeCache.Add(go);
            // The rotation helper on the main controller's PockSysCamera is seeded with the loaded
            // model's current Y rotation.
            _mainCtr.PockSysCamera.GetComponent<PokeModelRotate>().SetXVal(go.transform.eulerAngles.y);
            isInLoadModel = false;
            if (onComplete != null)
            {
                onComplete();
            }
        });
    }
    public void UnloadLibryUnuseModel(int modelID, bool releaseDep = false){
        // Every cached library model is destroyed before the bundle for modelID is released, not
        // only the model for that id.
        ClearAllCacheGO();
        _modelContainer.ReleaseAsset(modelID, releaseDep, true);
    }
    public void ClearAllCacheGO(){
        // Each non-null cached library model is destroyed, and Unity performs the destruction at
        // the end of the frame.
        for (int i = 0; i < libryPokeCache.Count; i++){
            if (libryPokeCache[i] != null){
                Destroy(libryPokeCache[i]);
            }
        }
    }
    /// <summary>
    /// Sets the Animator bool named by str, then queues resetting it after half the length of the
    /// clip with that name. For example, a 2-second clip is reset after 1 second. Nothing happens
    /// when there is no active model or no Animator.
    /// </summary>
    public void PlayModelCeleAni(){
        if (CurActiveModel != null) {
            Animator curAni = CurActiveModel.GetComponentInChildren<Animator>();
            string str = "delightfulness";
            if (curAni != null) {
                curAni.SetBool(str, true);
                float clipLenth = BattleUtil.Instance.GetClipLengthByClipName(curAni, str);
                Loom.QueueOnMainThreadWithDely (() => {
                    curAni.SetBool(str, false);
                },clipLenth / 2f);
            }
        }
    }

    #endregion
}
