/*
 * Renders one mail row with sender, title, read state and a relative receive time that refreshes
 * on a timer. A click on an unread mail marks it read on the server and shows any returned
 * rewards. Every click opens the detail view through the owning MailPanel, so Init must run first.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using System;

public class MailItem : BaseUI
{
    #region Variable

    public Text TextTitle;
    public Text TextName;
    public Text TextTime;
    public Image ImgHead;

    public Button BtnMail;
    public GameObject ReadMarkGO;


    private MailPanel _mailPanel;
    private MailItemInfo _info;

    /// <summary>
    /// Refresh interval returned by Util.GetTimeMsg, compared against the seconds accumulated in
    /// _cachedUpdateStatTime.
    /// </summary>
    private int _updateStatTimeGap;
    private float _cachedUpdateStatTime;

    #endregion

    #region Property

    public MailItemInfo Info
    {
        get
        {
            return _info;
        }
    }

    #endregion

    #region Init

    protected override void InitEvent()
    {
        BtnMail.onClick.AddListener(OnBtnMail);
        base.InitEvent();
    }

    public void Init(MailPanel mailPanel)
    {
        _mailPanel = mailPanel;
    }

    #endregion

    #region Update

    public void UpdateData(MailItemInfo info)
    {
        bool showHead = true;

        TextTitle.text = info.MailTitle;
        TextName.text = info.MailSender;

        // With showHead fixed to true, the head image shows only for read mail, and the read mark
        // only for unread mail.
        ImgHead.gameObject.SetActive(showHead == info.IsRead);
        ReadMarkGO.SetActive(!info.IsRead);
        // _info must be stored before UpdateTimeStat, which reads the receive time through Info.
        _info = info;
        UpdateTimeStat();
    }

    private void UpdateTimeStat()
    {
        TextTime.text = Util.GetTimeMsg(Info.RecvTimeStamp, out _updateStatTimeGap);
    }

    #endregion

    #region EventHandler

    private void Update()
    {
        // Accumulates frame time, re-formats the time text once the total exceeds the last
        // returned interval, then restarts the count.
        _cachedUpdateStatTime += Time.deltaTime;
        if (_cachedUpdateStatTime > _updateStatTimeGap)
        {
            UpdateTimeStat();
            _cachedUpdateStatTime = 0;
        }
    }

    #endregion

    #region Listener


    private void OnBtnMail()
    {
        if (!Info.IsRead)
        {
            MailManager.Instance.RPCSystemReadPlayerMail(Info.MailID, (rpcRsp) =>
            {
                var request = rpcRsp as SprotoType.c2s.system_read_player_mail.response;
                if (request.result && request.HasReward_list)
                {
                    List<SystemItemInfo> itemList = new List<SystemItemInfo>();
                    SystemItemInfo itemInfo = null;
                    for (int i = 0; i < request.reward_list.Count; i++)
                    {
                        itemInfo = new SystemItemInfo(request.reward_list[i]);
                        itemList.Add(itemInfo);
                    }
                    UIManager.Instance.ShowUI<GeneralAwardPanel>(true, itemList);
                }
            });
        }

        // The detail view opens right away, without waiting for the read response.
        _mailPanel.ShowMailDetailPanel(true, Info);
    }

    #endregion
}
