/*
 * Daily-activity chest button with three visual states: claimable, locked and already claimed.
 * UpdateChestItem loads the sprites for the chest's point threshold. It sets AlredayGetReward
 * before CanGetReward, because the CanGetReward setter masks claimability with the claimed flag.
 * It then rebinds the button: if the chest is claimable, a click invokes GetChestAction; otherwise
 * it opens a preview of the chest's rewards.
 */
#region Using

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

#endregion

public class GeneralChestItem : BaseChestItem
{
    public Button OpenChestBtn;

    public GameObject ChestEffectGO;

    public GameObject CheckChestGO;

    public GameObject UnCheckChestGO;

    public GameObject AlredayGetRewardGO;

    public Image CheckChestImage;

    public Image UnCheckChestImage;

    public Image AlredayChestImage;

    [HideInInspector]
    public int CanCheckMinScore;    // 可以领取的最小点数

    public UnityAction GetChestAction;

    private bool canGetReward;

    public bool CanGetReward
    {
        get { return canGetReward; }
        set
        {
            // Once claimed, both the claimable and locked objects are hidden, whatever value is
            // passed. Setting AlredayGetReward afterwards does not refresh these objects.
            canGetReward = value && !alredayGetReward;
            CheckChestGO.SetActive(value && !alredayGetReward);
            if (ChestEffectGO != null)
            {
                ChestEffectGO.SetActive(value && !alredayGetReward);
            }
            UnCheckChestGO.SetActive(!value && !alredayGetReward);
        }
    }

    private bool alredayGetReward;

    public bool AlredayGetReward
    {
        get { return alredayGetReward; }
        set
        {
            alredayGetReward = value;
            AlredayGetRewardGO.SetActive(value);
        }
    }

    public void UpdateChestItem(DailyActiveRewardInfo info)
    {
        var sprItem = Singleton<DailyMissionModel>.Instance.GetDayChestSprItemByPoint(info.NeedActivePoint);

        if (CheckChestImage != null)
        {
            CheckChestImage.sprite = sprItem.canGetSprite;
        }
        if (UnCheckChestImage != null)
        {
            UnCheckChestImage.sprite = sprItem.closedSprite;
        }
        if (AlredayChestImage != null)
        {
            AlredayChestImage.sprite = sprItem.hasGetSprite;
        }

        AlredayGetReward = info.HasGetReward;
        CanGetReward = Singleton<DailyMissionModel>.Instance.DayActivePoint >= info.NeedActivePoint;

        // Clearing the listeners first means repeated updates leave a single listener, which
        // captures the latest info.
        OpenChestBtn.onClick.RemoveAllListeners();
        OpenChestBtn.onClick.AddListener(delegate
        {
            // Reads the field when the button is clicked, so a later change to CanGetReward
            // affects this existing listener.
            if (canGetReward)
            {
                if (GetChestAction != null)
                {
                    GetChestAction();
                }
            }
            else
            {
                UIManager.Instance.ShowUI<GeneralChestPreviewPanel>(true, info.ChestRewards);
            }
        });
    }

    public void UpdateChestItem(BaseChestShowInfo chestInfo)
    {

    }
}
