/*
 * Star chest popup. It fills reward ranges and guaranteed card counts from the
 * GeneralChestShowInfo passed as args[0]. The bottom section then shows the unlock prompt, the
 * star progress slider or the claim button, based on StarChestModel state.
 */
using static Protocol.c2s;
using static Protocol.s2c;
using SprotoType;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 明星宝箱界面
/// </summary>
public class StarChestPanel : BasePopupPanel {

    [Header("默认金币")]
    public Text NormalGoldNumText;
    [Header("默认卡牌")]
    public Text NormalCardNumText;
    [Header("保底卡牌")]
    public GameObject LeastBlueCardGO;//蓝卡
    public GameObject LeastPurCardGO;//紫卡
    public GameObject LeastGoldCardGO;//金卡
    public Text LeastBlueCardNumText;//蓝卡数
    public Text LeastPurCardNumText;//紫卡数
    public Text LeastGoldCardNumText;//金卡数

    [Header("底部对象")]
    public GameObject SliderGO;
    public Slider StarProgress;
    public Text StarProgressText;
    public GameObject GetRewardGO;
    public Button GetRewardBtn;
    public GameObject UnlockGO;
    public Button UnlockBtn;
    public Text LeftRefreshTimeText;
    public Text NextVipHintText;
    public Text RefreshedNeedNumText;

    protected override void InitEvent()
    {
        base.InitEvent();
    }

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
        if (show)
        {
            // Showing without arguments skips the update and leaves the previous content.
            if (args.Length > 0)
            {
                GeneralChestShowInfo info = args[0] as GeneralChestShowInfo;
                UpdatePanel(info);
            }
        }
    }

    private void UpdatePanel(GeneralChestShowInfo showInfo)
    {
        NormalGoldNumText.text = string.Format("{0}~{1}", showInfo.copperMinNum, showInfo.copperMaxNum);
        NormalCardNumText.text = string.Format("{0}" , showInfo.cardNum);

        LeastBlueCardNumText.text = showInfo.leastBlueCardNum.ToString();
        LeastPurCardNumText.text = showInfo.leastPurCardNum.ToString();
        LeastGoldCardNumText.text = showInfo.leastGoldCardNum.ToString();

        // Each guaranteed card row is shown only when its count is at least 1.
        LeastBlueCardGO.SetActive(showInfo.leastBlueCardNum >= 1);
        LeastPurCardGO.SetActive(showInfo.leastPurCardNum >= 1);
        LeastGoldCardGO.SetActive(showInfo.leastGoldCardNum >= 1);
        UpdateBottomPart();
    }

    private void UpdateBottomPart()
    {
        //第一次的时候不刷解锁信息，直接显示积分领取处
        if (Singleton<StarChestModel>.Instance.IsFirstGetStar)
        {
            UpdateUnlockedStatus();
        }
        else
        {
            // A new day clears the star data before the lock state is read, so the lock check sees
            // the reset values.
            Singleton<SiginResetManager>.Instance.AcrossDay("first_star_chest_current_date_day",
                () =>
                {
                    Singleton<StarChestModel>.Instance.ClearData();
                });
            //如果是上锁的情况
            if (Singleton<StarChestModel>.Instance.IsLocked)
            {
                SliderGO.SetActive(false);
                GetRewardGO.SetActive(false);
                UnlockGO.SetActive(true);
                // Refreshes left = daily maximum minus refreshes used. Example: 3 − 1 = 2 keeps
                // the unlock button enabled; 0 disables it.
                int leftTime = Singleton<StarChestModel>.Instance.MaxDayUnlockedCount - Singleton<StarChestModel>.Instance.RefreshedCount;
                LeftRefreshTimeText.text = string.Format(GameMsgManager.GetMsg("chest", "text_star_chest_tips1"), leftTime);
                NextVipHintText.text = string.Format(GameMsgManager.GetMsg("chest", "text_star_chest_tips2"), 1);
                UnlockBtn.interactable = leftTime > 0;
                UnlockBtn.onClick.AddListener(() =>
                {
                });
            }
            else
            {
                UpdateUnlockedStatus();
            }
        }
    }

    private void UpdateUnlockedStatus()
    {
        //普通sskan情况
        UnlockGO.SetActive(false);
        // Below 10 stars only the slider shows; at 10 or more only the claim object shows.
        // Example: 7 stars shows "7/10" at 0.7.
        SliderGO.SetActive(Singleton<StarChestModel>.Instance.TotalStarCount < 10);
        if (SliderGO.activeSelf)
        {
            StarProgress.value = Singleton<StarChestModel>.Instance.TotalStarCount / 10f;
            StarProgressText.text = string.Format("{0}/{1}", Singleton<StarChestModel>.Instance.TotalStarCount, 10);
        }
        GetRewardGO.SetActive(Singleton<StarChestModel>.Instance.TotalStarCount >= 10);
        if (GetRewardGO.activeSelf)
        {
            GetRewardBtn.onClick.AddListener(() => {
            });
        }
    }

}
