/*
 * Converts one mail entry from the server's mailbox notification into a client-side record.
 * Numeric fields are narrowed to int, and each attached reward becomes a SystemItemInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailItemInfo 
{
	/// <summary>
	/// 邮件ID
	/// </summary>
	public int MailID;

	/// <summary>
	/// 收到的时间戳
	/// </summary>
	public int RecvTimeStamp;

	/// <summary>
	/// 邮件是否已读
	/// </summary>
	public bool IsRead;

	/// <summary>
	/// 邮件内容标题
	/// </summary>
	public string MailTitle;

	/// <summary>
	/// 邮件内容
	/// </summary>
	public string MailContent;

	/// <summary>
	/// 附件中的物品
	/// </summary>
	public List<SystemItemInfo> MailRewardItemList;

	/// <summary>
	/// 发送不详
	/// </summary>
	public string MailSender;



	public MailItemInfo(SprotoType.s2c.system_notify_player_mail_box.request.mail_item info)
	{
		MailID = (int)info.mail_id;
		RecvTimeStamp = (int)info.recv_time;
		IsRead = info.mail_read;
		MailTitle = info.mail_title;
		MailContent = info.mail_content;
		// MailRewardItemList is never null. It holds the converted rewards in server order,
		// presized to their count, or is an empty list when the message carries none.
		if (info.HasMail_reward_item)
		{
			MailRewardItemList = new List<SystemItemInfo>(info.mail_reward_item.Count);
			SystemItemInfo itme;
			for (int i = 0, count = info.mail_reward_item.Count; i < count; i++)
			{
				itme = new SystemItemInfo(info.mail_reward_item[i]);
				MailRewardItemList.Add(itme);
			}
		}
		else
		{
			MailRewardItemList = new List<SystemItemInfo>(0);
		}
		MailSender = info.mail_sender;
	}
}
