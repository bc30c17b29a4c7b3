/*
 * A single day cell in the seven-day sign-in popup. It shows the first base reward and the first
 * VIP reward of its assigned SignInConfigData, and shows or hides the selection and
 * already-claimed markers through its properties. Tapping either reward icon opens an item
 * description popup for that reward. SignInPanelNew sets data, calls UpdateItem, then assigns
 * IsSelected and AlredaySign, in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SignInItem : BaseUI
{
    public GameObject SelectedGO;

    public GameObject AlredayGetGO;

    public Image CommonRewardImage;

    public Text CommonRewardCount;

    public Image VipRewardImage;

    public Text VipRewardCount;
    
    public GameObject CommonEffect;
    public GameObject VipEffect;

    /// <summary>
    /// Config for the day this cell shows. It is assigned from outside before UpdateItem is called.
    /// </summary>
    public SignInConfigData data;
    
    bool isSelected;

    bool alredaySign;
    
    public bool IsSelected
    {
        get
        {
            return isSelected;
        }

        // Keeps the flag and the selection highlight object in step.
        set
        {
            isSelected = value;
            SelectedGO.SetActive(value);
        }
    }
    
    public bool AlredaySign
    {
        get
        {
            return alredaySign;
        }

        // Shows the claimed marker. When the value is true, it also greys the whole cell through
        // Util.SetUIWidgetGrey.
        set
        {
            alredaySign = value;
            AlredayGetGO.SetActive(value);

            if (value)
            {
                Util.SetUIWidgetGrey(gameObject, true, true, false);
            }
        }
    }

    /// <summary>
    /// Does nothing when data is null. Otherwise both BaseSignRewards and VipSignRewards must
    /// contain at least one entry, because index 0 is read directly. Only the first reward of each
    /// list is shown, with icons scaled to 70%.
    /// </summary>
    public void UpdateItem()
    {
        if (data != null)
        {
            CommonRewardImage.sprite = GenericResourceManager.Instance.GetSysItemIcon(data.BaseSignRewards[0].ItemTag);
            CommonRewardImage.transform.localScale = Vector3.one * 0.7f;

            CommonRewardCount.text = data.BaseSignRewards[0].Num.ToString();

            VipRewardImage.sprite = GenericResourceManager.Instance.GetSysItemIcon(data.VipSignRewards[0].ItemTag);
            VipRewardImage.transform.localScale = Vector3.one * 0.7f;
            VipRewardCount.text = data.VipSignRewards[0].Num.ToString();

            // The click handlers are attached with +=, so every call to UpdateItem adds another
            // subscription on the same icons.
            UIEventTrigger.Get(CommonRewardImage.gameObject).OnClick += OnVisitCommonItemMsg;
            UIEventTrigger.Get(VipRewardImage.gameObject).OnClick += OnVisitVipItemMsg;
        }
    }

    void OnVisitCommonItemMsg(PointerEventData datas)
    {
        // Registers this cell with ReleasePanelManager before opening the description panel. The
        // panel receives the reward and the icon's RectTransform as its arguments.
        ReleasePanelManager.Instance.SetCurReleaseItedDesReward(this);
        UIManager.Instance.ShowUI<GeneralItemDescPanel>(true, new object[] { data.BaseSignRewards[0], CommonRewardImage.transform as RectTransform });
    }

    void OnVisitVipItemMsg(PointerEventData datas)
    {
        ReleasePanelManager.Instance.SetCurReleaseItedDesReward(this);
        UIManager.Instance.ShowUI<GeneralItemDescPanel>(true, new object[] { data.VipSignRewards[0], VipRewardImage.transform as RectTransform });
    }
}
