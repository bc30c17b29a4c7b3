/*
 * List entry for the older achievement panel. UpdateItem stores the player's achievement record,
 * looks up its config by tag and fills in the name and description, while Init keeps a reference
 * to the owning panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchiItem : BaseUI
{
    public Image ImageIcon;
    public Text TextName;
    public Text TextDes;
    public Slider SliderPro;
    public Text TextSlider;
    public Button BtnGetReward;
    public Button BtnScan;
    public GameObject CanGetGO;

    private AchievementPanel _achPanel;
    public AchievementInfo CacheInfo { get; private set; }
    public AchiConfigData ConfigData { get; private set; }

    public void Init(AchievementPanel panel)
    {
        _achPanel = panel;
    }


    protected override void InitEvent()
    {
        base.InitEvent();

        BtnGetReward.onClick.AddListener(() =>
        {
        });

        BtnScan.onClick.AddListener(() =>
        {
        });
    }



    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public void UpdateItem(AchievementInfo info)
    {
        CacheInfo = info;
        // The config is looked up on every update; when no config matches the tag, ConfigData
        // stays null and the texts keep their earlier values.
        ConfigData = AchiConfig.Ins.GetAchiConfigDataByTag(info.AchiTag);

        if(ConfigData != null)
        {
            TextName.text = ConfigData.AchiName;
            TextDes.text = ConfigData.AchiDes;
        }
    }
}
