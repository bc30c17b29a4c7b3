/*
 * One slot of the team picker: it holds the picked member's ModelTag and mirrors its checked,
 * locked, arrow and glow flags onto an optional ExploreNormalTeamItem3D. UpdateItem loads the
 * member's model into the slot and unloads the slot's previous model when it changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExploreNormalTeamItem : BaseUI
{
    #region 字段
    /// <summary>
    /// 当前Item的Tag
    /// </summary>
    [Header("当前Item的Tag")]
    public int ModelTag;
    /// <summary>
    /// 是否已经勾选
    /// </summary>
    private bool isChecked;
    public bool IsChecked
    {
        get { return isChecked; }
        set
        {
            isChecked = value;
            // Skipped while locked so SetLocked's hidden check states are not turned back on.
            if (teamItem3D != null && !isLocked)
            {
                teamItem3D.SetChecked(value);
            }
        }
    }
    /// <summary>
    /// 是否锁定
    /// </summary>
    private bool isLocked;
    public bool IsLocked
    {
        get { return isLocked; }
        set
        {
            isLocked = value;
            // LockedHintText is toggled even before a 3D object is linked, so it must be assigned.
            LockedHintText.gameObject.SetActive(value);
            if (teamItem3D != null)
            {
                teamItem3D.SetLocked(value);
            }
        }
    }
    /// <summary>
    /// 箭头状态
    /// </summary>
    private bool showArrow;
    public bool ShowArrow
    {
        get { return showArrow; }
        set
        {
            showArrow = value;
            if (teamItem3D != null)
            {
                teamItem3D.SetArrowStatus(value);
            }
        }
    }
    /// <summary>
    /// 光效状态
    /// </summary>
    private bool showShineEffect;
    public bool ShowShineEffect
    {
        get { return showShineEffect; }
        set
        {
            showShineEffect = value;
            if (teamItem3D != null)
            {
                teamItem3D.SetShineEffectStatus(value);
            }
        }
    }
    /// <summary>
    /// 角色名称
    /// </summary>
    public Text ModelNameText;
    /// <summary>
    /// 锁定提示
    /// </summary>
    public Text LockedHintText;

    public Button ChangeBtn;

    /// <summary>
    /// 3D模型
    /// </summary>
    private ExploreNormalTeamItem3D teamItem3D;
    public ExploreNormalTeamItem3D TeamItem3D
    {
        get { return teamItem3D; }
        set { teamItem3D = value; }
    }

    /// <summary>
    /// 最近一次加载的模型
    /// </summary>
    private int lastLoadedModelID = 0;
    #endregion

    #region 方法
    public void UpdateItem(PokemonInfo info)
    {
        ModelNameText.text = string.Format("{0}", info.GetPokemonName());
        // Same key scheme that ClearUnusedModel divides by 10: tag 25 and rank 3 give 253.
        int modelID = info.PokemonTag * 10 + info.PokemonRank;
        USingleton<MainSceneModelController>.Instance.GetModel(modelID, (modelGO) =>
        {
            USingleton<MainSceneModelController>.Instance.ResetModelToBaseParentTrans(modelID);
            modelGO.transform.localScale = Vector3.one * 25;
            modelGO.transform.localEulerAngles = Vector3.zero;
            // The callback reads teamItem3D, so TeamItem3D must be set before UpdateItem.
            modelGO.transform.localPosition = teamItem3D.ModelOriginLocalPos;
        }, true);

        //当被替换的模型不为空，且与新模型不同时，卸载
        if (lastLoadedModelID > 0 && lastLoadedModelID != modelID)
        {
            USingleton<MainSceneModelController>.Instance.UnloadUnusedModel(lastLoadedModelID);
        }
        // Zero means no model loaded yet, which skips the unload above on the first call.
        lastLoadedModelID = modelID;
        // Marks the slot as filled, so OnCheckTeamItemArrowStatus passes over it.
        IsChecked = true;
        Singleton<ExploreTeamModel>.Instance.CheckModelDataInQueue();
    }

    #endregion
}
