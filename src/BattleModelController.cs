/*
 * Creates the battle model container and loads battle models by ID through the AssetManager.
 * ShowModel requests the model with the container type registered in InitModleCtr. The loaded
 * model is re-initialised and parented under the given transform, keeping its local values. Init,
 * InitEvent and RemoveEvent are currently empty hooks called from Start and OnDestroy.
 */
using UnityEngine;

public class BattleModelController : ImplMonoBehaviour
{
    [Header("战斗模型Container预设")]
    public GameObject BattleModelContainerPrefab;  //战斗模型Container预设

    private BattleModleContainer _modelContainer;//战斗模型Container


    protected override void Start()
    {
        base.Start();
        Init();
        InitEvent();
    }


    /// <summary>
    /// 初始化容器
    /// </summary>
    public void InitModleCtr()
    {
        _modelContainer = Util.Instantiate<BattleModleContainer>(BattleModelContainerPrefab, transform);
        AssetManager.Instance.InitContainer<BattleModleContainer>(_modelContainer);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        RemoveEvent();
    }

    //放在初始化场景方法中
    public void Init()
    {

    }

    private void InitEvent()
    {
    }

    private void RemoveEvent()
    {
    }

    public void ShowModel(int modelID, Transform tarPos, System.Action done = null)
    {
        if (modelID == 0 && done != null)
        {
            done();
        }
        // Loading is asynchronous. If no object comes back, the failure is logged and done is not
        // called; otherwise done runs after the model has been parented.
        AssetManager.Instance.GetAssetAsync<BattleModleContainer>(modelID, delegate (GameObject go, object[] arg2)
        {
            if (go == null)
            {
                DYLogger.LogError("get model fail! modleID:" + modelID);
                return;
            }
            var col = go.GetComponent<BattleModleElement>();
            col.Init();
            go.transform.SetParent(tarPos, false);
            if(done != null)
            {
                done();
            }
        });
    }
}
