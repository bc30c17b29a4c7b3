/*
 * Shows the shop's ball tab, which has a normal-ball part, a rotating-ball part and an activity
 * part; the current tab is held in MallModel's currentBallIndex, which counts from 1. Each time
 * the panel is shown, UpdatePanel fills the two ball containers from MallPokeBallConfig, but only
 * the first time, and then shows the part for the current index. The arrow buttons step that index
 * with wrap-around and redraw through ShowCurrentBallType. The draw buttons send a purchase RPC
 * for the activity tag stored in MallModel and open a chest panel with the rewards. An
 * UpdateMallBalls event refreshes the normal ball items.
 */
using System;
using System.Collections.Generic;
using Sproto;
using SprotoType;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商城精灵球面板
/// </summary>
public class MallBallPanel : BaseUI
{

    public Button LeftArrowBtn;
    public Button RightArrowBtn;
    public Text NormalBuyDiscount;
    //部分划分
    public GameObject NormalPart;
    public GameObject TakeTurnPart;
    public GameObject ActPart;
    //Title
    public Text NormalTitle;
    public Text TakeTurnTitle;
    public Text ActTitle;

    //普通精灵球
    public GameObject MallBallPrefab;
    public Transform CommonContainer;
    /// <summary>
    /// Holds one page marker per tab, indexed from zero; ShowCurrentBallType lights only the marker
    /// at currentBallIndex - 1.
    /// </summary>
    private List<PagePoint> PagePoints = new List<PagePoint>();
    //轮换精灵球
    public Transform RotateContainer;
    //页码下标容器
    public GameObject PagePointPrefab;
    public Transform PageContainer;
    //限时精灵球
    public Text ActDesc;
    public Text ActDesc2;
    public Text ActDesc3;
    public Text ActTime;
    public Text ActDrawOne;
    public Text ActDrawFive;
    public Button ActDrawOneBtn;
    public Button ActDrawFiveBtn;
    public Image ActPokeImg;

    //详情界面
    public MallBallDetailPanel detPanel;

    #region 按键响应事件

    protected override void InitEvent()
    {
        base.InitEvent();
        LeftArrowBtn.onClick.AddListener(OnMoveToLeft);
        RightArrowBtn.onClick.AddListener(OnMoveToRight);
        ActDrawOneBtn.onClick.AddListener(OnDrawOne);
        ActDrawFiveBtn.onClick.AddListener(OnDrawFive);

        // RemoveEvent unregisters this same handler, so the pair must stay matched or the
        // dispatcher keeps calling a removed panel.
        EventDispatcher.Instance.RegistEvent(EventEnum.UpdateMallBalls, OnUpdateAllBalls);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent(EventEnum.UpdateMallBalls, OnUpdateAllBalls);

    }

    #endregion


    #region 界面显示

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
            UpdatePanel();
    }

    private void UpdatePanel()
    {
        // Requests the activity ball data from the manager on every opening; the rest of this
        // method reads only config and player info.
        MallManager.Instance.FetchActivePokeBall();

        ShowCurrentBallType();
        // The first-buy discount line takes the player's common-ball purchase count as its only
        // format argument.
        NormalBuyDiscount.text = string.Format(GameMsgManager.GetMsg("mall", "mall_ball_first_buy_discount"),
            InfoManager.Instance.CurPlayerInfo.MallCommonBallBuyCount);
       // Items are built only while the container is empty, so later openings reuse them. One item
       // is made per CostItemInfos entry, and its Rarity is its position plus one, so three
       // entries give rarities 1, 2 and 3.
       if(CommonContainer.childCount<=0)
        {
            // Normal balls take their config from the player's experience, while the rotating
            // balls below take theirs from MallBallRandomTag.
            var commonBallDatas = MallPokeBallConfig.Ins.GetDataByPlayerExp();
            for (int i = 0; i < commonBallDatas.CostItemInfos.Count; i++)
            {
                MallBallItem ball = UIManager.Instance.CreateUIPrefab<MallBallItem>(MallBallPrefab,
                CommonContainer);
                ball.Rarity = i + 1;
                ball.IsCommonBall = true;
                ball.UpdateItem(commonBallDatas);
                ball.InitSubPanel(detPanel);
            }
        }


        // The rotating container follows the same build-once rule, so a change of
        // MallBallRandomTag is not picked up while its items exist.
        if (RotateContainer.childCount<=0)
        {
            int tag = InfoManager.Instance.CurPlayerInfo.MallBallRandomTag;
            Debug.Log("轮换精灵球Tag:" + tag);
            var rotateBallDatas = MallPokeBallConfig.Ins.GetDataByPokeTag(tag);
            for (int i = 0; i < rotateBallDatas.CostItemInfos.Count; i++)
            {
                MallBallItem ball2 = UIManager.Instance.CreateUIPrefab<MallBallItem>(MallBallPrefab,
                   RotateContainer);
                ball2.Rarity = i + 1;
                ball2.IsCommonBall = false;
                ball2.UpdateItem(rotateBallDatas);
                ball2.InitSubPanel(detPanel);
            }
        }
    }
    
    private object OnUpdateAllBalls(string eventName, object[] args)
    {
        // Refreshes only the normal ball items, each with config re-read by player experience;
        // rotating items keep their data. The discount text is reset inside the loop, so it stays
        // unchanged when the container is empty.
        for (int i = 0; i < CommonContainer.childCount; i++)
        {
            var data = MallPokeBallConfig.Ins.GetDataByPlayerExp();
            MallBallItem ball = CommonContainer.GetChild(i).GetComponent<MallBallItem>();
            ball.UpdateItem(data);
            NormalBuyDiscount.text = string.Format(GameMsgManager.GetMsg("mall", "mall_ball_first_buy_discount"),
            InfoManager.Instance.CurPlayerInfo.MallCommonBallBuyCount);
        }

        // The dispatcher's handler signature needs a return value; this handler has nothing to
        // report.
        return null;
    }

    private void OnMoveToLeft()
    {
        Debug.Log("转向左边");
        // With a total of 3, repeated left presses move the index 3 → 2 → 1 and then wrap from 1
        // back to 3.
        if (Singleton<MallModel>.Instance.currentBallIndex > 1)
        {
            Singleton<MallModel>.Instance.currentBallIndex--;
        }
        else
        {
            Singleton<MallModel>.Instance.currentBallIndex = Singleton<MallModel>.Instance.totalBallIndex;

        }

        ShowCurrentBallType();
    }
    private void OnMoveToRight()
    {
        Debug.Log("转向右边");
        // With a total of 3, repeated right presses move the index 1 → 2 → 3 and then wrap from 3
        // back to 1.
        if (Singleton<MallModel>.Instance.currentBallIndex < Singleton<MallModel>.Instance.totalBallIndex)
        {
            Singleton<MallModel>.Instance.currentBallIndex++;
        }
        else
        {
            Singleton<MallModel>.Instance.currentBallIndex = 1;
        }
        ShowCurrentBallType();
    }

    private void OnDrawOne()
    {
        // Draws once for the tag that UpdateActPart stored in curActBallTag. On success, the
        // reward items of every returned entry are merged into one list for the chest panel.
        MallManager.Instance.RpcBuyActivityPokeBall(Singleton<MallModel>.Instance.curActBallTag, 1, 
            (rpcRsp) => {
                var response = rpcRsp as SprotoType.c2s.shop_buy_active_pokeball.response;
                if (response.result)
                {
                    List<ItemInfo> itemInfos = new List<ItemInfo>();
                    ResearchRewardInfo info = null;
                    for (int i = 0; i < response.reward.Count; i++)
                    {
                        info = new ResearchRewardInfo(response.reward[i]);
                        itemInfos.AddRange(info.RewardItem);
                    }
                    UIManager.Instance.ShowUI<GeneralChestOpenPanel>(true, itemInfos,4);
                    // Logs the single-draw price from the first activity cost entry; the five-draw
                    // handler uses the second entry.
                    FBLogEHelper.Ins.LogDiaBuyChest(MallActBallCostConfig.Ins.ActiveBallCostInfos[0].ItemCount);
                }
            });
    }

    private void OnDrawFive()
    {
        // Same flow as OnDrawOne, but with a count of 5 and the second cost entry.
        MallManager.Instance.RpcBuyActivityPokeBall(Singleton<MallModel>.Instance.curActBallTag, 5,
          (rpcRsp) => {
              var response = rpcRsp as SprotoType.c2s.shop_buy_active_pokeball.response;
              if (response.result)
              {
                  List<ItemInfo> itemInfos = new List<ItemInfo>();
                  ResearchRewardInfo info = null;
                  for (int i = 0; i < response.reward.Count; i++)
                  {
                      info = new ResearchRewardInfo(response.reward[i]);
                      itemInfos.AddRange(info.RewardItem);
                  }
                  UIManager.Instance.ShowUI<GeneralChestOpenPanel>(true, itemInfos, 4);
                  FBLogEHelper.Ins.LogDiaBuyChest(MallActBallCostConfig.Ins.ActiveBallCostInfos[1].ItemCount);
              }
          });
    }




    #endregion


    #region 商店界面显示
    private void ShowCurrentBallType()
    {
        // Hides every title and part first, so only the one chosen below stays visible.
        HideAllTitle();
        HideAllPart();
        if (Singleton<MallModel>.Instance.currentBallIndex == (int)BallTab.NormalBall)
        {
            NormalPart.SetActive(true);
            NormalTitle.gameObject.SetActive(true);
        }
        else if (Singleton<MallModel>.Instance.currentBallIndex == (int)BallTab.TakeTurnBall)
        {
            TakeTurnPart.SetActive(true);
            TakeTurnTitle.gameObject.SetActive(true);
        }
        else if (Singleton<MallModel>.Instance.currentBallIndex >= (int)BallTab.ActivedBall)
        {
            // An index at or past the activity tab is written back as 1 and the normal part is
            // shown, so the pager also restarts from the first tab.
            Singleton<MallModel>.Instance.currentBallIndex = 1;
            NormalPart.SetActive(true);
            NormalTitle.gameObject.SetActive(true);
        }

        if (PagePoints.Count > 0)
        {
            PagePoints.ForEach((point) =>
            {
                point.IsActivated = false;
            });
            // currentBallIndex counts from 1 and the list from 0, so index 2 lights PagePoints[1].
            PagePoints[Singleton<MallModel>.Instance.currentBallIndex - 1].IsActivated = true;
        }

    }

    private void UpdateActPart()
    {
        // Activity entries are counted after the first three tabs: currentBallIndex 3 gives entry
        // 0 and 4 gives entry 1.
        int actBallIndex = Singleton<MallModel>.Instance.currentBallIndex - 3;
        Debug.Log("actBallIndex=" + actBallIndex);
        if (MallManager.Instance.CurMallActivePokeBallInfo != null &&
            MallManager.Instance.CurMallActivePokeBallInfo.Count > 0)
        {
            // Stores the tag that OnDrawOne and OnDrawFive later send to the server.
            Singleton<MallModel>.Instance.curActBallTag = MallManager.Instance.
                CurMallActivePokeBallInfo[actBallIndex].ActivePokeBallTag;

            // Start and end arrive as Unix times and are shown below with the "m" month-day
            // pattern.
            DateTime startTime = Util.GetUnixDateTime(
            MallManager.Instance.CurMallActivePokeBallInfo[actBallIndex].ActiveStartTime);

            DateTime endTime = Util.GetUnixDateTime(
                MallManager.Instance.CurMallActivePokeBallInfo[actBallIndex].ActiveEndTime);


           var list = MallActBallCostConfig.Ins.ActiveBallCostInfos;

            Debug.LogFormat("开始时间:{0}/结束时间:{1}", startTime, endTime);

            ActDesc.text = GameMsgManager.GetMsg("mall", "mall_active_pokeball_intro_1");
           
            ActDesc2.text = GameMsgManager.GetMsg("mall", "mall_active_pokeball_intro_2");

            ActDesc3.text = GameMsgManager.GetMsg("mall", "mall_active_pokeball_intro_3");
           
            ActTime.text = string.Format(GameMsgManager.GetMsg(
                "mall", "mall_active_pokeball_duration"), 
                startTime.ToString("m"),
                endTime.ToString("m"));
            // The cost labels read the first two activity cost entries, entry 0 for one draw and
            // entry 1 for five, which are the same entries the draw handlers log.
            ActDrawOne.text = string.Format("x{0}", list[0].ItemCount.ToString());
            ActDrawFive.text= string.Format("x{0}", list[1].ItemCount.ToString());
        }
    }

    #endregion

    #region 辅助方法
    /// <summary>
    /// Used together with HideAllPart before each tab switch.
    /// </summary>
    private void HideAllTitle()
    {
        NormalTitle.gameObject.SetActive(false);
        TakeTurnTitle.gameObject.SetActive(false);
        ActTitle.gameObject.SetActive(false);
    }
    private void HideAllPart()
    {
        NormalPart.SetActive(false);
        TakeTurnPart.SetActive(false);
        ActPart.SetActive(false);
    }






    #endregion
}
