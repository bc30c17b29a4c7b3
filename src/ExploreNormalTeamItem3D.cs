using UnityEngine;

/// <summary>
/// Scene-side visuals for one team slot; it is driven only through the setters.
/// </summary>
public class ExploreNormalTeamItem3D : ImplMonoBehaviour
{
    #region 字段
    /// <summary>
    /// 模型锁定
    /// </summary>
    public GameObject LockedGO;
    /// <summary>
    /// 未选中
    /// </summary>
    public GameObject UnCheckedGO;
    /// <summary>
    /// 选中
    /// </summary>
    public GameObject CheckedGO;
    /// <summary>
    /// 箭头
    /// </summary>
    public GameObject ArrowGO;
    /// <summary>
    /// 特效
    /// </summary>
    public GameObject EffectGO;
    /// <summary>
    /// 位置
    /// </summary>
    public Vector3 ModelOriginLocalPos;

    #endregion

    #region 方法

    /// <summary>
    /// 设置图片按钮的显示隐藏
    /// </summary>
    /// <param name="isChecked">If set to <c>true</c> is checked.</param>
    public void SetChecked(bool isChecked)
    {
        UnCheckedGO.SetActive(!isChecked);
        CheckedGO.SetActive(isChecked);
    }

    /// <summary>
    /// 设置箭头显示隐藏
    /// </summary>
    /// <param name="isShowArrow">If set to <c>true</c> is show arrow.</param>
    public void SetArrowStatus(bool isShowArrow)
    {
        ArrowGO.SetActive(isShowArrow);
    }

    /// <summary>
    /// 设置模型的隐藏显示
    /// </summary>
    /// <param name="isLocked">If set to <c>true</c> is locked.</param>
    public void SetLocked(bool isLocked)
    {
        // Locking hides both the checked and the unchecked markers; unlocking shows both until
        // SetChecked runs.
        LockedGO.SetActive(isLocked);
        UnCheckedGO.SetActive(!isLocked);
        CheckedGO.SetActive(!isLocked);
    }

    /// <summary>
    /// 设置光效状态
    /// </summary>
    /// <param name="isShowEffect">If set to <c>true</c> is show effect.</param>
    public void SetShineEffectStatus(bool isShowEffect)
    {
        EffectGO.SetActive(isShowEffect);
    }
    #endregion
}
