/*
 * Keeps the player's mailbox on the client. A lazily created singleton registers a handler for the
 * server's mailbox notification, and that handler replaces the cached list with new MailItemInfo
 * objects sorted by receive time. The remove, read-one and read-all requests are sent through
 * NetworkManager with the caller's response handler, and none of them changes the cached list.
 * Helper queries scan the cached list for read state.
 */
using System;
using System.Collections.Generic;
using static Protocol.c2s;
using static Protocol.s2c;
using SprotoType;


public class MailManager : Manager 
{
    private MailManager() 
    {
    }

    private static MailManager _instance = null;

    public static MailManager Instance
    {
        get 
        {
            if (null == _instance)
            {
                _instance = new MailManager();
            }

            return _instance;
        }
    }

    /// <summary>
    /// 所有邮件列表，每一项是MailItemInfo
    /// </summary>
    private List<MailItemInfo> _allMailItemList = new List<MailItemInfo>();
    /// <summary>
    /// Returns the live list rather than a copy, so edits by callers change the cache and the next
    /// notification replaces its contents.
    /// </summary>
    public List<MailItemInfo> AllMailItemList { get { return _allMailItemList; } }

    protected override void InitEvent()
    {
        // Without this registration the mailbox notification is never handled and the list stays
        // empty.
        NetworkManager.Instance.AddRpcHandler<system_notify_player_mail_box>(RPCSystemNotifyPlayerMailBox);

        base.InitEvent();
    }

    #region c2s

    /// <summary>
    /// 删除邮件
    /// </summary>
    public void RPCSystemRemoveMail(List<int> mailIDList, RpcRspHandler onResponse)
    {
        SprotoType.c2s.system_remove_mail.request req = new SprotoType.c2s.system_remove_mail.request();
        req.mail_id_list = Util.ConvertList(mailIDList, true);

        NetworkManager.Instance.SendRpcMsg<system_remove_mail>(req, onResponse);
    }

    /// <summary>
    /// 阅读邮件
    /// </summary>
    public void RPCSystemReadPlayerMail(int mailID, RpcRspHandler onResponse)
    {
        SprotoType.c2s.system_read_player_mail.request req = new SprotoType.c2s.system_read_player_mail.request();
        req.mail_id = mailID;

        NetworkManager.Instance.SendRpcMsg<system_read_player_mail>(req, onResponse);
    }

    /// <summary>
    /// 一键阅读所有邮件
    /// </summary>
    /// <param name="onResponse"></param>
    public void RPCSystemReadAllMail(RpcRspHandler onResponse)
    {
        // Read-all sends no request body; the server decides which mails are affected.
        NetworkManager.Instance.SendRpcMsg<system_read_all_player_mail>(null, onResponse);
    }

    #endregion

    #region s2c

    /// <summary>
    /// 更新邮箱内的内容
    /// </summary>
    /// <param name="args"></param>
    void RPCSystemNotifyPlayerMailBox(Sproto.SprotoTypeBase args)
    {
        SprotoType.s2c.system_notify_player_mail_box.request req = args as SprotoType.s2c.system_notify_player_mail_box.request;
        // Clearing first means a notification with no mail_box field leaves the list empty instead
        // of keeping old mails.
        _allMailItemList.Clear();
        if (req.HasMail_box)
        {
            int len = req.mail_box.Count;
            for (int i = 0; i < len; ++i)
            {
                MailItemInfo mailItemInfo = new MailItemInfo(req.mail_box[i]);
                _allMailItemList.Add(mailItemInfo);
            }

            // Sorts ascending by RecvTimeStamp, so mails received at 300 and 100 end up in the
            // order 100, 300, oldest first.
            _allMailItemList.Sort(SortMailFunc);
        }
    }

    #endregion

    public int SortMailFunc(MailItemInfo a, MailItemInfo b)
    {
        return a.RecvTimeStamp.CompareTo(b.RecvTimeStamp);
    }

    /// <summary>
    /// 是否有已阅读的邮件
    /// </summary>
    /// <returns></returns>
    public bool HasReadMail()
    {
        // Scans from the end and returns on the first read mail; an empty list returns false.
        for (var i = AllMailItemList.Count - 1; i >= 0; i--)
        {
            var mailItem = AllMailItemList[i];
            if (mailItem.IsRead)
                return true;
        }
        return false;
    }

    /// <summary>
    /// 返回已读或者未读的数量
    /// </summary>
    /// <param name="isRead">是否是读过的</param>
    /// <returns></returns>
    public int GetReadOrNotReadCount(bool isRead)
    {
        // For example, with three mails of which two are read, passing true gives 2 and passing
        // false gives 1.
        int num = 0;
        for (int i = 0; i < AllMailItemList.Count; i++)
        {
            var mailItem = AllMailItemList[i];
            if (mailItem.IsRead == isRead)
               num ++;
        }
        return num;
    }
}
