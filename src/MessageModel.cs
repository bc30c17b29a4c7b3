/*
 * Holds client-side records built from server messages: chat lines, system notifications with
 * their parameter block, and friend game invitations. Each type copies fields from its protocol
 * request in the constructor, narrowing numbers to int. Apart from the invitation's cached dialog,
 * they are plain data holders.
 */
using SprotoType;
using UnityEngine;

/// <summary>
/// 聊天消息   システム情報(系統情報)
/// </summary>
public class ChatMessageInfo 
{
	/// <summary>
	/// -1 and the empty string mark fields the chosen constructor did not fill. The three-argument
	/// constructor leaves every sender field at these values and leaves sendGameExp and sendVip at
	/// 0.
	/// </summary>
	public int receiveID = -1;
	public string content = string.Empty;
	public int channel = -1;
	public int sendID = -1;
	public string sendName = string.Empty;
	public int sendTimes = -1;

	public int sendGameExp;
	public int sendVip;

	public ChatMessageInfo()
	{ }

	public ChatMessageInfo(int receiveID, string content, int channel)
	{
		this.receiveID = receiveID;
		this.content = content;
		this.channel = channel;
	}

	public ChatMessageInfo(s2c.msgserver_sync_message.request req)
	{
		this.receiveID = (int)req.recv_id;
		this.content = req.content;
		this.channel = (int)req.channel;
		this.sendID = (int)req.send_id;
		this.sendName = req.send_name;
		this.sendTimes = (int)req.send_time;
		this.sendGameExp = (int)req.send_game_exp;
		this.sendVip = (int)req.send_vip;
	}
}

public class SysMsgInfo
{
	public GameConst.SystemNotifyMsgType msg_tag;
	public string msg_targe_name;
	public MsgParamInfo msg_param_info;

	public SysMsgInfo(s2c.msgserver_sync_system_message.request rsq)
	{
		// The protocol tag is narrowed to int before the enum cast, so the wire value maps
		// directly onto a SystemNotifyMsgType member.
		this.msg_tag = (GameConst.SystemNotifyMsgType)(int)rsq.system_message_tag;
		this.msg_targe_name = rsq.system_message_targe_name;
		this.msg_param_info = new MsgParamInfo(rsq.system_message_param);
	}

	public class MsgParamInfo
	{
		public int cardTag;

		/// <summary>
		/// Setters are private, so these counts and the timestamp stay fixed once the constructor
		/// has copied them from the parameter block.
		/// </summary>
		public int FactionWarDominatedCount_shu { get; private set; }
		public int FactionWarDominatedCount_wei { get; private set; }
		public int FactionWarDominatedCount_wu { get; private set; }
		public int FactionWarRefreshTimeStamp { get; private set; }

		public MsgParamInfo(s2c.msgserver_sync_system_message.request.sys_msg_param_info info)
		{
			this.cardTag = (int)info.card_tag;
			this.FactionWarDominatedCount_shu = (int)info.shu;
			this.FactionWarDominatedCount_wei = (int)info.wei;
			this.FactionWarDominatedCount_wu = (int)info.wu;
			this.FactionWarRefreshTimeStamp = (int)info.time;
		}
	}
}

public class FriendGameInvitationInfo : IReleasable
{
	public int PlayerID { get; private set; }
	public string PlayerName { get; private set; }
	public int Timeout { get; private set; }

	private DialogConfirmable _cachedDialogPanel;
	/// <summary>
	/// True while a dialog panel reference is cached in _cachedDialogPanel.
	/// </summary>
	public bool IsShowingDialog { get { return null != _cachedDialogPanel; } }

	public FriendGameInvitationInfo(s2c.relation_invite_join_req.request info)
	{
		this.PlayerID = (int)info.invite_id;
		this.PlayerName = info.player_name;
		this.Timeout = (int)info.timeout;
	}

	public DialogConfirmable ShowDialog()
	{
		DialogConfirmable result = null;
		return result;
	}

	public void Release()
	{
		// Destroys the cached panel only when one exists. With no dialog, the call does nothing.
		if (null != _cachedDialogPanel)
		{
			_cachedDialogPanel.DestroySelf();
		}
	}
}
