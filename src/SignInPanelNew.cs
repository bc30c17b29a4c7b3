/*
 * Drives the seven-day consecutive sign-in popup from SignInManager. Init reloads the manager from
 * player info when the player has not signed in today. Each time the panel is shown, UpdatePanel
 * binds each SignInItem to config day i + 1 and works out which cell is today's. OnSignIn sends
 * the RPC. On success it advances the manager locally, shows the base rewards plus the VIP rewards
 * when VipLevel is above 0, and marks today's cell as claimed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SprotoType;

public class SignInPanelNew : BasePopupPanel
{
    public List<SignInItem> AllSignInItems;

    public Button CloseBtn;

    public Button BGCloseBtn;

    public Button SignInBtn;

    /// <summary>
    /// The cell chosen as today's in the last UpdatePanel. It is only ever assigned, never cleared,
    /// so it can still point to a cell from an earlier show.
    /// </summary>
    SignInItem TodaySignInItem;

    public override void Show(bool show)
    {
        base.Show(show);
        if (show)
        {
            UpdatePanel();
        }
    }

    public override void Init()
    {
        base.Init();
        
        //跨天，从后台获取数据 重置签到相关数据
        if (!SignInManager.Instance.HasSignIn())
        {
            // Mirrors SignInManager.Reset, but without its exception handling.
            SignInManager.Instance.LastSignInTime = InfoManager.Instance.CurPlayerInfo.LastSiginTime;
            SignInManager.Instance.ContiniueSignInTime = (InfoManager.Instance.CurPlayerInfo.TotalSiginCount >= SignInManager.MaxSignInDay) ? 0 : InfoManager.Instance.CurPlayerInfo.TotalSiginCount;
            USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kSign);
        }
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        CloseBtn.onClick.AddListener(OnClose);
        SignInBtn.onClick.AddListener(OnSignIn);
        BGCloseBtn.onClick.AddListener(OnClose);
    }

    void UpdatePanel()
    {
        //断签刷新
        if (SignInManager.Instance.HasSuspendSign())
        {
            // A gap of more than one calendar day restarts the streak locally, before any cell
            // state is worked out.
            SignInManager.Instance.ContiniueSignInTime = 0;
        }
        
        SignInBtn.interactable = !SignInManager.Instance.HasSignIn();
        Debug.Log("累计签到次数:" + SignInManager.Instance.ContiniueSignInTime);
        for (int i = 0; i < AllSignInItems.Count; i++)
        {
            SignInItem signInItem = AllSignInItems[i];
            //刷新数据
            signInItem.data = SignInConfig.Instance.GetSignInDataByDay(i+1);
            signInItem.UpdateItem();
            
            //刷新状态
            signInItem.IsSelected = (SignInManager.Instance.ContiniueSignInTime > 0 && SignInManager.Instance.ContiniueSignInTime < SignInManager.MaxSignInDay?
                                      i == SignInManager.Instance.ContiniueSignInTime :
                                      i == 0) && !SignInManager.Instance.HasSignIn();
            //2.7.0 只做连续签到  用 continue 判断是否已签到
            signInItem.AlredaySign = !signInItem.IsSelected && SignInManager.Instance.ContiniueSignInTime > i; 

            signInItem.CommonEffect.SetActive(signInItem.IsSelected && !signInItem.AlredaySign);
            // The VIP highlight also requires a VIP level above 0.
            signInItem.VipEffect.SetActive(signInItem.IsSelected && !signInItem.AlredaySign && InfoManager.Instance.CurPlayerInfo.VipLevel > 0);
            if (signInItem.IsSelected)
            {
                TodaySignInItem = signInItem;
            }
        }
    }

    private void OnClose()
    {
        Show(false);
        InfoManager.Instance.SetMSPrimaryGO(true);
    }

    private void OnSignIn()
    {

        InfoManager.Instance.RPCSystemEarnSignReward((rpcRsp) =>
        {
            c2s.system_earn_sign_reward.response retpc = rpcRsp as c2s.system_earn_sign_reward.response;
            if (retpc.result)
            {
                //签到成功
                SignInManager.Instance.LastSignInTime = Kernel.Instance.LogicTime;
                SignInManager.Instance.ContiniueSignInTime += 1;
                USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kSign);

                List<SystemItemInfo> rewards = new List<SystemItemInfo>();

                if(TodaySignInItem != null && TodaySignInItem.data != null)
                {
                    rewards.AddRange(TodaySignInItem.data.BaseSignRewards);
                    if(InfoManager.Instance.CurPlayerInfo.VipLevel > 0)
                    {
                        rewards.AddRange(TodaySignInItem.data.VipSignRewards);
                    }
                    //显示奖励
                    UIManager.Instance.ShowUI<GeneralAwardPanel>(true, rewards);
                    // Only today's cell is updated directly, without a full UpdatePanel. Its
                    // effects are switched off because the cell is now claimed.
                    TodaySignInItem.AlredaySign = true;
                    TodaySignInItem.CommonEffect.SetActive(TodaySignInItem.IsSelected && !TodaySignInItem.AlredaySign);
                    TodaySignInItem.VipEffect.SetActive(TodaySignInItem.IsSelected && !TodaySignInItem.AlredaySign && InfoManager.Instance.CurPlayerInfo.VipLevel > 0);
                }
                SignInBtn.interactable = false;
            }
            else
            {
                string dlgMsg = GameMsgManager.GetMsg("sign", "tips_sign_false");
                UIManager.Instance.ShowDialogTips(dlgMsg, true);
            }
        });
    }
}
