/*
 * Main-screen star chest entry. The button opens StarChestPanel with chest info ID 1. Event 13005
 * toggles between the locked hint and star progress out of 10.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面，常驻：明星箱子
/// </summary>
public class StarChestCV : BaseUI {

    public Button StarChestBtn;
    public Text StarChestProgressText;
    public Slider StarChestSlider;
    public GameObject StarHintGO;
    public GameObject StarSliderGO;

    protected override void InitEvent()
    {
        StarChestBtn.onClick.AddListener(() =>
        {
            GeneralChestShowInfo info = Singleton<StarChestModel>.Instance.GetChestShowInfoByID(1);
            UIManager.Instance.ShowUI<StarChestPanel>(true, info);
        });
        EventDispatcher.Instance.RegistEvent(13005, OnUpdateStarChestData);
        base.InitEvent();
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(13005, OnUpdateStarChestData);

    }

    /// <summary>
    /// The display refreshes only when this event arrives. Example: 4 stars gives "4/10" and a
    /// slider value of 0.4.
    /// </summary>
    private object OnUpdateStarChestData(string eventName, params object[] args)
    {
        StarHintGO.SetActive(Singleton<StarChestModel>.Instance.IsLocked);
        StarSliderGO.SetActive(!Singleton<StarChestModel>.Instance.IsLocked);
        if (StarSliderGO.activeSelf)
        {
            StarChestProgressText.text = Singleton<StarChestModel>.Instance.TotalStarCount + "/" + 10;
            StarChestSlider.value = Singleton<StarChestModel>.Instance.TotalStarCount / 10f;
        }
        return null;
    }
}
