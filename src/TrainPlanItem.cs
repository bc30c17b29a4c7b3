using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level of the growth fund in TrainPlanPanel: the level to reach, the diamonds it returns and
/// its state. The panel sets the fields, then calls UpdateItem.
/// </summary>
public class TrainPlanItem : BaseUI
{
    public Text TextLevelLimit;
    public Text TextDiamondCost;
    /// <summary> 已领取</summary>
    public GameObject AlredayGetGO;
    /// <summary> 已达成, 等待发放</summary>
    public GameObject CanGetGO;
    /// <summary> 未购买基金或等级未达到</summary>
    public GameObject LockGO;

    [HideInInspector]
    public int TargetLevel;
    [HideInInspector]
    public int DiamondCost;
    [HideInInspector]
    public bool AlredayGetReward;
    [HideInInspector]
    public bool HasPurchusePlan;

    public void UpdateItem()
    {
        TextLevelLimit.text = GameMsgManager.GetMsg("common", "train_plan_level_limit", TargetLevel);
        TextDiamondCost.text = string.Format("x{0}", DiamondCost);

        // A level counts as reached only with the fund bought; a claimed level shows claimed only.
        bool reached = HasPurchusePlan && InfoManager.Instance.CurPlayerInfo.GetPlayerLv() >= TargetLevel;
        AlredayGetGO.SetActive(AlredayGetReward);
        CanGetGO.SetActive(!AlredayGetReward && reached);
        LockGO.SetActive(!AlredayGetReward && !reached);
    }
}
