/*
 * Fills the top banner with the current player's name, level, experience progress and VIP and
 * weekly card states, and wires its buttons. InitUI draws the banner once. The handler registered
 * in InitEvent redraws it on each player info update event until RemoveEvent unregisters it. Both
 * VIP buttons make the same purchase call. The language buttons switch language but start hidden,
 * and the player info button opens that panel after a short delay.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TopInfoBannerPanel : BaseUI
{
    #region 属性
    //等级
    public Text TextLevel;
    //玩家名字
    public Text TextPlayerName;
    //团体
    public Text TextSociaty;
    //天梯积分
    public Text TextCup;
    //当前时间
    public Text TextCurTime;
    //玩家信息按钮
    public Button BtnPlayerInfo;
    //对战记录按钮
    public Button BtnRecord;
    //经验条
    public Slider SliderExp;
    //头顶信息
    public Image ImageHeader;
    //Wifi状态
    public Image ImageWifiState;
    //Vip按钮
    public Button BtnVip;
    public GameObject VipGO;
    public GameObject DisVipGO;
    //Vip按钮
    public Button BtnWeekVip;
    public GameObject WeekVipGO;
    public GameObject DisWeekVipGO;
    //中文切换
    public Button BtnChsL;
    //英文切换
    public Button BtnEngL;
    #endregion

    protected override void InitUI()
    {
        base.InitUI();
        UpdatePanel();
        // Only the buttons are hidden; the listeners added in InitEvent stay attached, so showing
        // the buttons again makes language switching work.
        BtnChsL.gameObject.SetActive(false);
        BtnEngL.gameObject.SetActive(false);
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnPlayerInfo.onClick.AddListener(OnBtnPlayerInfoClick);
        BtnRecord.onClick.AddListener(OnBtnRecordClick);
        BtnVip.onClick.AddListener(delegate()
        {
            MallManager.Instance.BuyVip();
        });
        BtnWeekVip.onClick.AddListener(delegate ()
        {
            MallManager.Instance.BuyVip();
        });

        BtnChsL.onClick.AddListener(delegate ()
        {
            LanguageManager.Instance.Init(LanguageType.CHS, false);
        });
        BtnEngL.onClick.AddListener(delegate ()
        {
            LanguageManager.Instance.Init(LanguageType.ENG, false);
        });

        // Paired with the RemoveEvent call below, which must pass the same handler so this panel
        // stops receiving updates.
        EventDispatcher.Instance.RegistEvent(GameEventConst.kOnUpdatePlayerInfo,OnUpdatePalyerInfo);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(GameEventConst.kOnUpdatePlayerInfo, OnUpdatePalyerInfo);
    }

    private void UpdatePanel()
    {
        PlayerInfo info = InfoManager.Instance.CurPlayerInfo;
        // With no current player nothing is written, so the banner keeps what it showed before.
        if(info != null)
        {
            TextPlayerName.text = info.PlayerName;
            TextLevel.text = InfoManager.Instance.CurPlayerInfo.GetPlayerLv().ToString();

            int levelExp = PlayerLevelConfig.Instance.GetNearExp(info.GetPlayerLv());
            int lastExp = PlayerLevelConfig.Instance.GetNearExp(info.GetPlayerLv() - 1);

            // Progress within the current level band, with 1.0f forcing float division; e.g. the
            // previous level needs 100, this level 300 and the player has 200, giving
            // (200-100)/(300-100) = 0.5.
            SliderExp.value = 1.0f * (info.PlayerEXP - lastExp) / (levelExp - lastExp);

            bool isVip = info.VipLevel > 0;
            VipGO.SetActive(isVip);
            DisVipGO.SetActive(!isVip);

            Debug.Log("周卡时间:" + Singleton<MallModel>.Instance.VipWeekEndTime);
            // The week card counts as active only while its end time is above zero; zero or less
            // shows the inactive object.
            bool isWeekVip = Singleton<MallModel>.Instance.VipWeekEndTime > 0;
            WeekVipGO.SetActive(isWeekVip);
            DisWeekVipGO.SetActive(!isWeekVip);
        }
    }

    /// <summary>
    /// Ignores the message and arguments and returns null; it only redraws the banner.
    /// </summary>
    private object OnUpdatePalyerInfo(string msg, params object[] args)
    {
        UpdatePanel();
        return null;
    }

    private void OnBtnPlayerInfoClick()
    {
        // When the UI manager does not allow the scale tween for PlayerInfoPanel, the click does
        // nothing.
        if (UIManager.Instance.IsAllowMainUIScaleTween(typeof(PlayerInfoPanel)))
        {
            // 移动其他界面
            EventDispatcher.Instance.DispatchEvent(15006);

            // After 0.5 seconds on the main thread, the player info panel is shown and
            // SetMSPrimaryGO(false) is called; TrainGroundPanel's close button calls
            // SetMSPrimaryGO(true).
            Loom.QueueOnMainThreadWithDely(()=> {
                InfoManager.Instance.CurPlayerInfoPanel.ShowNormal();
                InfoManager.Instance.SetMSPrimaryGO(false);
            },0.5f);
        }
    }

    private void OnBtnRecordClick()
    {
    }

}
