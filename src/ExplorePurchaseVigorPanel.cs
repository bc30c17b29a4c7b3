/*
 * Popup for running out of vigor. Purchase waits for ExploreManager's purchase callback, then adds
 * IncreaseVigorValue to CurVigor, copies it into LastVigor, closes the popup and dispatches
 * Explore_UpdateAdventureGO so ExplorePanel refreshes its vigor display. Search closes the popup
 * and dispatches Explore_AutoSearch instead.
 */
using UnityEngine.UI;
using UnityEngine;
using SprotoType;

/// <summary>
/// 购买体力
/// </summary>
public class ExplorePurchaseVigorPanel : BasePopupPanel
{
    public Button PurchaseBtn;
    public Button SearchBtn;

    [Header("购买体力增量")]
    public int IncreaseVigorValue = 100;

    protected override void InitEvent()
    {
        PurchaseBtn.onClick.AddListener(OnPurchaseVigor);
        SearchBtn.onClick.AddListener(OnStartSearch);
    }

    void OnPurchaseVigor()
    {
        ExploreManager.Instance.AdventurePurchaseVigorHandle(() =>
        {
            // For example, CurVigor 0 with the default IncreaseVigorValue of 100 becomes 100, and
            // LastVigor is set to 100.
            Singleton<ExploreModel>.Instance.CurVigor += IncreaseVigorValue;
            Singleton<ExploreModel>.Instance.LastVigor = Singleton<ExploreModel>.Instance.CurVigor;
            Show(false);
            EventDispatcher.Instance.DispatchEvent(SceneEventDef.Explore_UpdateAdventureGO);
        });
    }

    void OnStartSearch()
    {
        Show(false);
        EventDispatcher.Instance.DispatchEvent(SceneEventDef.Explore_AutoSearch);
    }
}
