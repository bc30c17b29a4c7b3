/*
 * Star-rated reward chest in the explore reward screen. IsLocked and IsOpened each store a flag
 * and switch the matching locked or unlocked and front or back objects. Clicking an unlocked chest
 * that is not yet open spins it half a turn. Once the spin passes 90 degrees, the chest is marked
 * open and a confirm-reward event is raised. UpdateItem adds one reward sub-item and sets the
 * chest name.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 探险模式星级宝箱Item显示
/// </summary>
public class ExploreStarRewardItem : BaseUI
{
    /// <summary>
    /// 宝箱是否上锁
    /// </summary>
    private bool isLocked;

    /// <summary>
    /// 宝箱是否已经打开
    /// </summary>
    private bool isOpened;

    /// <summary>
    /// 限制星级
    /// </summary>
    [HideInInspector]
    public int limitStarRank;

    /// <summary>
    /// 宝箱打开特效容器
    /// </summary>
    public Transform EffectContainer;

    /// <summary>
    /// 宝箱奖励小Item预制
    /// </summary>
    public GameObject RewardSubPrefab;

    /// <summary>
    /// 宝箱奖励小Item容器
    /// </summary>
    public Transform RewardSubContainer;

    /// <summary>
    /// 宝箱名字Text
    /// </summary>
    public Text RewardNameText;

    /// <summary>
    /// 宝箱锁定提示信息Text
    /// </summary>
    public Text RewardLockHintText;

    /// <summary>
    /// 宝箱解除锁定提示信息Text
    /// </summary>
    public Text RewardUnLockHintText;

    /// <summary>
    /// 宝箱锁定GameObject
    /// </summary>
    public GameObject LockedGO;

    /// <summary>
    /// 宝箱解锁GameObject
    /// </summary>
    public GameObject UnLockedGO;

    /// <summary>
    /// 宝箱正面图片
    /// </summary>
    public GameObject frontGO;

    /// <summary>
    /// 宝箱背面图片
    /// </summary>
    public GameObject backGO;

    /// <summary>
    /// 获取宝箱按钮
    /// </summary>
    public Button GetRewardBtn;

    public bool IsLocked
    {
        get { return isLocked; }
        // Setting the flag keeps the visuals in step: true shows the locked art and hint, false
        // shows the unlocked art and hint.
        set
        {
            isLocked = value;
            LockedGO.SetActive(value);
            RewardLockHintText.gameObject.SetActive(value);
            UnLockedGO.SetActive(!value);
            RewardUnLockHintText.gameObject.SetActive(!value);
        }
    }

    public bool IsOpened
    {
        get { return isOpened;  }
        // The front is shown only when the chest is opened, and the back only while it is closed.
        set
        {
            isOpened = value;
            frontGO.SetActive(value);
            backGO.SetActive(!value);
        }
    }
    protected override void InitEvent()
    {
        base.InitEvent();
        GetRewardBtn.onClick.AddListener(OnGetStarReward);
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void UpdateItem(AdventureCompleteRewardInfo info)
    {
        DYLogger.Log("更新Item");
        //获取对应物品信息
        SysItemConfigData itemData = BaseDataConfig.Instance.GetSysItemConfigDataByID(info.finalItemTag);
        // Each call creates one more sub-item in the container and never removes earlier ones. The
        // name text ends up showing the item from the latest call.
        ExploreStarRewardSubItem newItem = ItemManager.Instance.CreateExploreRewardSubItem(RewardSubPrefab, RewardSubContainer);
        newItem.UpdateItem(itemData.ItemIconName,info.finalItemCount);
        RewardNameText.text = itemData.ItemName;
    }

    /// <summary>
    /// 获取星级奖励或打开宝箱弹出对话框
    /// </summary>
    private void OnGetStarReward()
    {
        // A locked chest ignores clicks, and an opened one does nothing further.
        if (isLocked)
        {
            return;
        }

        if (!isOpened)
        {
            RotateItemSelf();
        }
    }

    /// <summary>
    /// 旋转item自己
    /// </summary>
    private void RotateItemSelf()
    {
        // The unlocked object turns to 180 degrees on Y over 0.4 seconds. Its open state is
        // switched partway through the turn, not when the tween completes.
        UnLockedGO.transform.DORotate(new Vector3(0, 180, 0), 0.4f).OnUpdate(()=>
        {
            // At the midpoint of the turn, the chest flips to its front so the face changes while
            // edge-on. The !IsOpened check keeps the event to one dispatch during the later
            // updates.
            if (UnLockedGO.transform.eulerAngles.y >= 90 && !IsOpened)
            {
                IsOpened = true;
                EventDispatcher.Instance.DispatchEvent(ExploreEvent.OnConfirmGetStarRewardEvent);
            }
        });
    }

    /// <summary>
    /// 播放开启特效
    /// </summary>
    private void PlayEffect()
    {

    }
}
