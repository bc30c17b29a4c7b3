/*
 * Popup of actions on a player, opened in two modes. ShowInGlobal shows Add and hides Delete;
 * ShowInFriend shows Delete and hides Add. Each entry stores the info its visible button reads.
 * Every button closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using SprotoType;

public class PopChatConfirmPanel : BaseUI
{
    public Text TextName;
    public Button BtnScan;
    public Button BtnDel;
    public Button BtnAdd;
    public Button BtnClose;

    private ChatMessageInfo CurChatMesgInfo;
    private PlayerBaseInfo CurPlayBInfo;
    /// <summary>
    /// Set by both entry points, so Scan works in either mode. Scan sends no request unless the ID
    /// is positive.
    /// </summary>
    private int CurTarPlayerID;

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnScan.onClick.AddListener(() =>
        {
            if (CurTarPlayerID > 0)
            {
                InfoManager.Instance.RPCSystemFetchPlayerOvervInfo(CurTarPlayerID, argRsp =>
                {
                    var response = argRsp as SprotoType.c2s.system_fetch_player_overview_info.response;
                    if (response.result)
                    {
                        var targetPlayerInfo = new PlayerOverviewInfo(response.overview_info);
                        targetPlayerInfo.SetID(CurTarPlayerID);

                        InfoManager.Instance.CurPlayerInfoPanel.ShowOverView(targetPlayerInfo);
                    }
                });
            }
            // Closes right away. The overview appears later, from the RPC callback, only if the
            // result is true.
            Show(false);
        });

        BtnDel.onClick.AddListener(() =>
        {
            RelationManager.Instance.DelFriend(CurPlayBInfo.PlayerID, CurPlayBInfo.PlayerName);
            Show(false);
        });

        BtnAdd.onClick.AddListener(() =>
        {
            // Compares the chat sender with the current player, so a player's own message cannot
            // be used to add themself.
            if (CurChatMesgInfo.sendID == InfoManager.Instance.CurPlayerInfo.PlayerID)
            {
                Util.ShowDialogTips("Can not add self!!");
                return;
            }
            RelationManager.Instance.AddFriend(CurChatMesgInfo.sendID, CurChatMesgInfo.sendName);
            Show(false);
        });

        BtnClose.onClick.AddListener(() =>
        {
            Show(false);
        });
    }

    public void ShowInGlobal(ChatMessageInfo info)
    {
        CurTarPlayerID = info.sendID;
        BtnDel.gameObject.SetActive(false);
        BtnAdd.gameObject.SetActive(true);
        CurChatMesgInfo = info;
        TextName.text = info.sendName;
        Show(true);
    }

    public void ShowInFriend(PlayerBaseInfo baseInfo)
    {
        CurTarPlayerID = baseInfo.PlayerID;
        BtnDel.gameObject.SetActive(true);
        BtnAdd.gameObject.SetActive(false);
        CurPlayBInfo = baseInfo;
        TextName.text = baseInfo.PlayerName;
        Show(true);
    }

}
