/*
 * Shows the upgrade preview for the chest held by a parent TimeChestPanel: the cost of raising its
 * rank and the research time at the current and next rank. SetParPanel must be called before
 * Show(true) because UpdatePanel reads the parent's ConfigData and CacheInfo. Confirming forwards
 * to the parent's OnUpgrateConfirm and then hides this panel.
 */
using UnityEngine.UI;
using UnityEngine;

public class TimeChestUpScanPanel : BaseUI
{
    public Text TextTimeLft;
    public Text TextGoldLft, TextCardLft, TextFlegLft, TextTimeRig, TextGoldRig, TextCardRig, TextFlegRig;
    public Text TextUpNeed;
    public Text TextCurHas;
    public Button BtnUpGra, BntClose;
    /// <summary>
    /// The parent panel set by SetParPanel; both the confirm button and every UpdatePanel call go
    /// through it.
    /// </summary>
    private TimeChestPanel _cacheTimeChestPanel;
    protected override void InitEvent()
    {
        base.InitEvent();
        BtnUpGra.onClick.AddListener(() => {
            _cacheTimeChestPanel.OnUpgrateConfirm();
            Show(false);
        });
        BntClose.onClick.AddListener(() => {
            Show(false);
        });
    }
    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public void SetParPanel(TimeChestPanel panel)
    {
        _cacheTimeChestPanel = panel;
    }
    /// <summary>
    /// The texts are filled before base.Show, so the panel already shows current values when it
    /// appears.
    /// </summary>
    public override void Show(bool show)
    {
        if (show)
        {
            UpdatePanel();
        }
        base.Show(show);
    }
    public void UpdatePanel()
    {
        // The cost of improving from the current rank, as given by the parent's config.
        TextUpNeed.text = string.Format("x{0}", _cacheTimeChestPanel.ConfigData.GetImproveCost(_cacheTimeChestPanel.CacheInfo.PokeBallRank).ItemCount);
        int curHas = 1000;
        TextCurHas.text = string.Format("x{0}", curHas);

        int timeAra = _cacheTimeChestPanel.ConfigData.GetResearchTimeByRank(
            _cacheTimeChestPanel.CacheInfo.PokeBallRank);

        TextTimeLft.text = Util.GetFormatTime(timeAra);
        MallBallRandomWeightConfigData randomCfg = MallBallRandomWeightConfig.Ins.GetRandomWConfigData(_cacheTimeChestPanel.CacheInfo.PokeBallTag,
                                                       _cacheTimeChestPanel.CacheInfo.PokeBallRank);
        // The next rank's research time is read by passing rank + 1 to the same config lookup.
        int timeAraRig = _cacheTimeChestPanel.ConfigData.GetResearchTimeByRank(
                             _cacheTimeChestPanel.CacheInfo.PokeBallRank + 1);
        TextTimeRig.text = Util.GetFormatTime(timeAraRig);
        MallBallRandomWeightConfigData randomCfgRig = MallBallRandomWeightConfig.Ins.GetRandomWConfigData(_cacheTimeChestPanel.CacheInfo.PokeBallTag,
                                                          _cacheTimeChestPanel.CacheInfo.PokeBallRank + 1);
    }
}
