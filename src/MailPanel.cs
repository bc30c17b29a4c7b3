/*
 * Lists every mail from MailManager and offers deleting all read mail and claiming all rewards at
 * once. Showing the panel or receiving a mailbox notification rebuilds the list, destroying old
 * rows and creating one MailItem per mail. Each row opens the shared detail panel through
 * ShowMailDetailPanel. Closing hides the panel and calls InfoManager's SetMSPrimaryGO(true).
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using System;

public class MailPanel : BasePopupPanel
{
    #region Variable

    public Button BtnDelAllReadMail;
    public Button BtnClose;
    public Button BtnBGClose;
    public Button BtnGetAllMailReward;
    public Transform MailItemContainer;

    public GameObject MailItemPrefab;
    [Space(5)]
    public GameObject MailDetailPanelPrefab;

    public GameObject NoAnyMailGO;

    private MailDetailPanel _mailDetailPanel;

    #endregion

    #region Init

    protected override void InitUI()
    {
        base.InitUI();
        // The component is taken from MailDetailPanelPrefab as is, without instantiating, so one
        // detail panel serves every row.
        _mailDetailPanel = MailDetailPanelPrefab.GetComponent<MailDetailPanel>();
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnDelAllReadMail.onClick.AddListener(OnBtnDelAllReadMail);
        BtnClose.onClick.AddListener(OnBtnCloseClock);
        BtnBGClose.onClick.AddListener(OnBtnCloseClock);
        BtnGetAllMailReward.onClick.AddListener(OnBtnGetAllMailReward);

        EventDispatcher.Instance.RegistEvent<Protocol.s2c.system_notify_player_mail_box>(OnUpdateMail);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        EventDispatcher.Instance.RemoveEvent<Protocol.s2c.system_notify_player_mail_box>(OnUpdateMail);
    }

    public override void Show(bool show)
    {
        // The list is rebuilt before the base Show, so the rows are current when the panel
        // appears.
        if (show)
        {
            UpdatePanel();
        }
        base.Show(show);
    }

    public void ShowMailDetailPanel(bool show, MailItemInfo info)
    {
        if (show)
        {
            // Content is filled only when opening; closing just hides whatever is shown.
            _mailDetailPanel.UpdatePanel(info);
        }
        _mailDetailPanel.Show(show);
    }

    #endregion

    #region Update

    private void UpdatePanel()
    {
        Util.ClearChild(MailItemContainer);
        List<MailItemInfo> allMailList = MailManager.Instance.AllMailItemList;
        for (int i = 0, count = allMailList.Count; i < count; i++)
        {
            CreateMailItem(allMailList[i], MailItemContainer);
        }

        NoAnyMailGO.SetActive(allMailList.Count <= 0);

        // The claim-all button needs at least one mail and HasReadMail returning false, while the
        // delete button needs HasReadMail returning true. So at most one of the two is visible.
        BtnGetAllMailReward.gameObject.SetActive(!MailManager.Instance.HasReadMail() && allMailList.Count > 0);
        BtnDelAllReadMail.gameObject.SetActive(MailManager.Instance.HasReadMail());
    }


    private MailItem CreateMailItem(MailItemInfo info, Transform parent)
    {
        MailItem item = UIManager.Instance.CreateUI<MailItem>(MailItemPrefab, parent);
        item.Init(this);
        item.UpdateData(info);
        return item;
    }


    #endregion

    #region EventHandler

    #endregion

    #region Listener

    private void OnBtnDelAllReadMail()
    {
        List<MailItemInfo> allMailList = MailManager.Instance.AllMailItemList;
        List<int> mailIdList = new List<int>();

        // Collects the IDs of read mail. The request is sent only if there is at least one, and
        // its result picks the success or failure tip.
        for (int i = allMailList.Count - 1; i >= 0; i--)
        {
            var mailItem = allMailList[i];
            if (mailItem.IsRead)
            {
                mailIdList.Add(mailItem.MailID);
            }
        }

        if (mailIdList.Count > 0)
        {
            MailManager.Instance.RPCSystemRemoveMail(mailIdList, (rpcRsp) =>
            {
                var request = rpcRsp as SprotoType.c2s.system_remove_mail.response;
                string text = request.result ? "mail_del_successful_tip" : "mail_del_fail_tip";
                Util.ShowDialogTips("mail", text);
            });
        }
    }

    private void OnBtnCloseClock()
    {
        Show(false);
        InfoManager.Instance.SetMSPrimaryGO(true);
    }

    /// <summary>
    /// 领取全部邮件
    /// </summary>
    private void OnBtnGetAllMailReward()
    {
        // On success, the rewards of every mail in AllMailItemList are gathered into one list for
        // the award panel; a failure is only logged.
        MailManager.Instance.RPCSystemReadAllMail((rpcRsp) =>
        {
            var request = rpcRsp as SprotoType.c2s.system_read_all_player_mail.response;

            if (request.result)
            {
                DYLogger.Log("一键领取成功");
                List<SystemItemInfo> itemList = new List<SystemItemInfo>();
                List<MailItemInfo> infoList = MailManager.Instance.AllMailItemList;
                for (int i = 0; i < infoList.Count; i++)
                {
                    itemList.AddRange(infoList[i].MailRewardItemList);
                }
                UIManager.Instance.ShowUI<GeneralAwardPanel>(true, itemList);
            }
            else
            {
                DYLogger.Log("一键领取失败");
            }
        });
    }

    private object OnUpdateMail(string eventName, params object[] args)
    {
        UpdatePanel();
        // After the rebuild, the mail red point is re-checked so the indicator follows the new
        // mailbox state.
        USingleton<RedPointController>.Instance.CheckUpdateRedPoint(GameConst.SysTag.kMail);
        return null;
    }

    #endregion
}
