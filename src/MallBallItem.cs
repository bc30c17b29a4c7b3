/*
 * Shop tile for a poke ball of one rarity: UpdateItem fills name, frame, background, icon and
 * price from Rarity and the config, and the buy button opens the detail panel passed to
 * InitSubPanel, handing it this tile. Rarity and IsCommonBall must be set before UpdateItem, since
 * both drive what it shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class MallBallItem : BaseUI
{
    [HideInInspector]
    public int Rarity;

    public Text BallName;
    public Image BallFrame;
    public Image BallBG;
    public Image BallIcon;
    public Image BallDisCount;
    public Button BallBuyBtn;
    public Text DiamondCost;

    private bool hasDiscount = false;

    /// <summary>
    /// Setting the property also shows or hides the discount badge, so assign through it rather
    /// than the field.
    /// </summary>
    public bool HasDiscount
    {
        get
        {
            return hasDiscount;
        }
        set
        {
            hasDiscount = value;
            BallDisCount.gameObject.SetActive(value);
        }
    }

    public MallPokeBallConfigData ballData;

    private MallBallDetailPanel detPanel;

    public bool IsCommonBall { get; set; }

    protected override void InitEvent()
    {
        base.InitEvent();
        BallBuyBtn.onClick.AddListener(delegate ()
        {
            if (detPanel != null)
            {
                detPanel.Show(true, this);
            }
        });
    }

    public void UpdateItem(MallPokeBallConfigData data)
    {
        ballData = data;
        string ballRarity = BaseDataConfig.Instance.GetMallPokeBall(Rarity);
        string ballNameIDCode = GameMsgManager.GetMsg("mall", ballRarity);

        BallName.text = ballNameIDCode;
        BallFrame.sprite = GenericResourceManager.Instance.GetSysItemFrame((GameConst.ItemPowerRank)Rarity);
        BallBG.sprite = GenericResourceManager.Instance.GetSysItemBG((GameConst.ItemPowerRank)Rarity);
        BallIcon.sprite = GenericResourceManager.Instance.GetPokemonBallSprite(Rarity.ToString());

        // Full price unless this is a common ball and the player has no prior common-ball
        // purchase; then the cost count is halved, e.g. 100 is shown as x50, and the badge is
        // shown.
        if (InfoManager.Instance.CurPlayerInfo.MallCommonBallBuyCount > 0 || !IsCommonBall)        //首次购买普通球支持打折
        {
            DiamondCost.text = string.Format("x{0}", data.GetCostInfoByRarity(Rarity).ItemCount.ToString());
            HasDiscount = false;
        }
        else
        {
            DiamondCost.text = string.Format("x{0}", data.GetCostInfoByRarity(Rarity).ItemCount / 2);
            HasDiscount = true;
        }
    }

    public void InitSubPanel(MallBallDetailPanel panel)
    {
        detPanel = panel;
    }


}
