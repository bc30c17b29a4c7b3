/*
 * Top-level shop window that owns six tab panels, one per toggle, and shows one of them at a time.
 * Opening it selects the ball tab, asks listeners to refresh the shop's player info and switches
 * to the shop music. Closing it asks the main screen to refresh and restores the main scene music
 * through the controller given by SetupController. Each toggle handler hides every sub panel and
 * then shows its own. OnUpdateMallBuyGold reopens the window without those side effects and jumps
 * to the VIP, copper or bank tab named in its argument.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商城主面板
/// </summary>
public class MallPanel : BaseUI
{
    public Button CloseBtn;
    //商店分类面板
    public Toggle MallBallPanelTgl;
    public Toggle MallSpePanelTgl;
    public Toggle MallItemSalePanelTgl;
    public Toggle MallVipPanelTgl;
    public Toggle MallCopperPanelTgl;
    public Toggle MallBankPanelTgl;

    public GameObject MallBallPanelGO;
    public GameObject MallSpePanelGO;
    public GameObject MallItemSalePanelGO;
    public GameObject MallVipPanelGO;
    public GameObject MallCopChangePanelGO;
    public GameObject MallBankPanelGO;


    private MallBallPanel ballPanel;
    private MallSpeSalePanel speSalePanel;
    private MallItemSalePanel itemSalePanel;
    private MallVipPanel vipPanel;
    private MallCopperChangePanel copperPanel;
    private MallBankPanel bankPanel;
    // 主场景控制器
    private MainSceneController _controller;

    [Header("商店BGM")]
    public DYAudioItem MallBGM;


   

    public void SetupController(MainSceneController controller)
    {
        _controller = controller;
    }


    public override void Init()
    {
        base.Init();
        // The toggle handlers call these components without null checks, so each GameObject must
        // carry its panel component.
        ballPanel = MallBallPanelGO.GetComponent<MallBallPanel>();
        itemSalePanel = MallItemSalePanelGO.GetComponent<MallItemSalePanel>();
        speSalePanel = MallSpePanelGO.GetComponent<MallSpeSalePanel>();
        vipPanel = MallVipPanelGO.GetComponent<MallVipPanel>();
        copperPanel = MallCopChangePanelGO.GetComponent<MallCopperChangePanel>();
        bankPanel = MallBankPanelGO.GetComponent<MallBankPanel>();

    }

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            UpdatePanel();
            //更新商店宝的信息
            EventDispatcher.Instance.DispatchEvent(EventEnum.OnUpdateMallPlayerInfo);
            AudioManager.Instance.SwitchBGM(MallBGM, true);

        }
        else
        {
            //关闭界面更新主界面信息,确保金币数为最新的
            EventDispatcher.Instance.DispatchEvent(EventEnum.OnUpdateMailPanelInfo);
            if (_controller != null)
            {
                _controller.SwitchMainSceneBGM();
            }
        }
    }

    /// <summary>
    /// Shows the window through the base class only, skipping the UpdatePanel call, the refresh
    /// event and the music switch that Show(true) performs.
    /// </summary>
    public void ShowWithNoProtocol(bool show)
    {
        base.Show(show);
    }


    protected override void InitEvent()
    {
        base.InitEvent();
        // A Unity toggle's onValueChanged also fires with false when the toggle turns off, and the
        // handlers below ignore that case.
        MallBallPanelTgl.onValueChanged.AddListener(ShowPokemonBall);
        MallItemSalePanelTgl.onValueChanged.AddListener(ShowItemSale);
        MallSpePanelTgl.onValueChanged.AddListener(ShowSpecialSale);
        MallVipPanelTgl.onValueChanged.AddListener(ShowVipMember);
        MallCopperPanelTgl.onValueChanged.AddListener(ShowCopperExchange);
        MallBankPanelTgl.onValueChanged.AddListener(ShowBank);

        CloseBtn.onClick.AddListener(() => {
            EventDispatcher.Instance.DispatchEvent(EventEnum.OnMallClose);
            // This handler does not call Show(false) itself; closing is left to the listeners of
            // OnMallClose.
            InfoManager.Instance.SetMSPrimaryGO(true);
        }); 

        EventDispatcher.Instance.RegistEvent(EventEnum.OnUpdateMallBuyGold, OnUpdateMallBuyGold);

    }
    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(EventEnum.OnUpdateMallBuyGold, OnUpdateMallBuyGold);
    }

    private void UpdatePanel()
    {
        //有界面显示时默认显示【限时精灵球】面板
        MallBallPanelTgl.isOn = true;
        // Setting isOn fires ShowPokemonBall only when the value actually changes, so this direct
        // Show call covers the case where the ball toggle was already on.
        if (ballPanel != null)
            ballPanel.Show(true);

    }

    private void ShowPokemonBall(bool isToggleShow)
    {
        // Returns on the false call from the toggle being turned off, so only the newly selected
        // toggle switches panels.
        if (!isToggleShow)
            return;
        HideAllSubPanel();
        ballPanel.Show(true);
    }

    private void ShowItemSale(bool isToggleShow)
    {
        if (!isToggleShow)
            return;
        HideAllSubPanel();
        itemSalePanel.Show(true);
    }
    private void ShowSpecialSale(bool isToggleShow)
    {
        if (!isToggleShow)
            return;
        HideAllSubPanel();
        speSalePanel.Show(true);
    }

    private void ShowVipMember(bool isToggleShow)
    {
        if (!isToggleShow)
            return;
        HideAllSubPanel();
        vipPanel.Show(true);
    }

    private void ShowCopperExchange(bool isToggleShow)
    {
        if (!isToggleShow)
            return;
        HideAllSubPanel();
        copperPanel.Show(true);

    }

    private void ShowBank(bool isToggleShow)
    {
        if (!isToggleShow)
            return;
        HideAllSubPanel();
        bankPanel.Show(true);
    }


    /// <summary>
    /// Hides all six sub panels, including the one about to be shown, which the caller then shows
    /// again.
    /// </summary>
    private void HideAllSubPanel()
    {
        ballPanel.Show(false);
        itemSalePanel.Show(false);
        speSalePanel.Show(false);
        vipPanel.Show(false);
        copperPanel.Show(false);
        bankPanel.Show(false);
    }

    private void HideAllToggles()
    {
        MallBallPanelTgl.isOn = false;
        MallItemSalePanelTgl.isOn = false;
        MallSpePanelTgl.isOn = false;
        MallVipPanelTgl.isOn = false;
        MallCopperPanelTgl.isOn = false;
        MallBankPanelTgl.isOn = false;
    }

    private object OnUpdateMallBuyGold(string msg,params object[] args)
    {
        // args[0] must be a boxed int page type, because the unboxing cast below throws for any
        // other type. The window is shown without its usual opening side effects.
        ShowWithNoProtocol(true);

        //其他商城项更新完毕信息后，需要对应切换到相应商城界面
        switch ((int)args[0])
        {
            // As in UpdatePanel, the tab's Show call runs even if its toggle was already on; any
            // value other than these three cases only shows the window on its current tab.
            case (int)GameConst.MallPageType.VipMembber:
                MallVipPanelTgl.isOn = true;
                vipPanel.Show(true);

                break;
            case (int)GameConst.MallPageType.CopperOrder:
                MallCopperPanelTgl.isOn = true;
                copperPanel.Show(true);
                break;
            case (int)GameConst.MallPageType.BankOrder:
                MallBankPanelTgl.isOn = true;
                bankPanel.Show(true);
                break;
        }

        return null;
    }

}
