/*
 * A single reward entry that shows its item icon and a count such as "x5" for Num 5. A click
 * registers the entry with ReleasePanelManager, then opens the item description panel anchored at
 * its RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleRewardItem : BaseUI
{
    public Button ItemIntroBtn;
    public Image ImageItem;
    public Text TextCount;

    private SystemItemInfo sysInfo;

    protected override void InitEvent()
    {
        ItemIntroBtn.onClick.AddListener(()=> {

            ReleasePanelManager.Instance.SetCurReleaseItedDesReward(this);
            UIManager.Instance.ShowUI<GeneralItemDescPanel>(true, sysInfo, transform as RectTransform);
        });
    }

    public void UpdateItem(SystemItemInfo info)
    {
        sysInfo = info;
        ImageItem.sprite = GenericResourceManager.Instance.GetSysItemIcon(info.ItemTag);
        TextCount.text ="x" + info.Num.ToString();
    }
}
