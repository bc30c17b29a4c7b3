using System;
using System.Collections.Generic;
using SprotoType;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using MailBox = SprotoType.s2c.system_notify_player_mail_box.request;

public class SocialTests : KernelGame
{
	// A read mail and an unread one: the box lists both, oldest first, and offers no claim-all.
	// Opening the unread one sends its read request and shows it; the reply's reward shows.
	[Fact]
	public void TheBoxListsTheMailAndOpeningOneReadsIt()
	{
		var read = new MailBox.mail_item { mail_id = 1, mail_title = "old", mail_content = "first", mail_read = true, recv_time = 100 };
		var unread = new MailBox.mail_item { mail_id = 2, mail_title = "new", mail_content = "second", recv_time = 200 };
		peer.Push<Protocol.s2c.system_notify_player_mail_box>(new MailBox { mail_box = new List<MailBox.mail_item> { unread, read } });
		MailPanel panel = Open<MailPanel>(EnterMainScene(NewPlayer()).BtnMail);
		MailItem[] rows = panel.MailItemContainer.GetComponentsInChildren<MailItem>();
		Assert.Equal(new[] { "old", "new" }, Array.ConvertAll(rows, row => row.TextTitle.text));
		Assert.False(panel.BtnGetAllMailReward.gameObject.activeSelf);

		rows[1].BtnMail.onClick.Invoke();
		var (_, session, request) = peer.Read();
		Assert.Equal(2, ((c2s.system_read_player_mail.request)request).mail_id);
		Assert.Equal("second", panel.MailDetailPanelPrefab.GetComponent<MailDetailPanel>().TextContent.text);
		var coins = new c2s.system_read_player_mail.response.mail_item_info { item_tag = 1, num = 10 };
		peer.Reply(session, new c2s.system_read_player_mail.response { result = true, reward_list = new List<c2s.system_read_player_mail.response.mail_item_info> { coins } });
		Shown<GeneralAwardPanel>();
	}

	// A search by name that finds player 8 asks to send the request; yes sends it for player 8.
	[Fact]
	public void AFoundPlayerIsAskedForAsAFriend()
	{
		GlobalChatPanel chat = Open<GlobalChatPanel>(EnterMainScene(NewPlayer()).BtnFriend);
		chat.CurFriendPanel.InputSearch.text = "eight";
		chat.CurFriendPanel.BtnSearch.onClick.Invoke();
		var (_, session, request) = peer.Read();
		Assert.Equal("eight", ((c2s.relation_search_player.request)request).target_label);
		peer.Reply(session, new c2s.relation_search_player.response { result = 1, target_id = 8, target_name = "eight" });

		DialogConfirmable ask = Shown<DialogConfirmable>();
		Assert.Equal("Send a friend request?", ask.LabelContent.text);
		ask.BtnYes.onClick.Invoke();
		Assert.Equal("8", ((c2s.relation_add_friend.request)peer.Read().request).target_label);
	}

	// Player 9 asks to be friends: accepting sends the confirmation, and the server's new-friend
	// push lists 9. Deleting 9 from its row asks first, sends the deletion, and the server's
	// push takes the row away.
	[Fact]
	public void AnAcceptedRequestListsTheFriendAndADeletionRemovesIt()
	{
		GlobalChatPanel chat = Open<GlobalChatPanel>(EnterMainScene(NewPlayer()).BtnFriend);
		var asking = new s2c.relation_friend_req_info { player_id = 9, player_name = "nine" };
		peer.Push<Protocol.s2c.relation_refresh_friend_req_list>(new s2c.relation_refresh_friend_req_list.request { req_list = new List<s2c.relation_friend_req_info> { asking } });
		chat.CurFriendPanel.ToggleFriendInvitation.isOn = true;
		Shown<FriendInviteItem>().BtnYes.onClick.Invoke();
		Assert.Equal(9, ((c2s.relation_add_friend_confirm.request)peer.Read().request).req_id);

		var friend = new s2c.relation_add_new_friend.request.sync_info { player_id = 9, player_name = "nine", status = "online" };
		peer.Push<Protocol.s2c.relation_add_new_friend>(new s2c.relation_add_new_friend.request { friend_info = friend });
		chat.CurFriendPanel.ToggleFriendList.isOn = true;
		FriendItem row = Shown<FriendItem>();
		Assert.Equal(9, row.CurPlayerBaseInfo.PlayerID);
		row.ExtraArrowGO.GetComponent<Button>().onClick.Invoke();
		chat.CurPopConfirmPanel.BtnDel.onClick.Invoke();
		Shown<DialogConfirmable>().BtnYes.onClick.Invoke();
		Assert.Equal(9, ((c2s.relation_del_friend.request)peer.Read().request).target_id);

		peer.Push<Protocol.s2c.relation_del_friend>(new s2c.relation_del_friend.request { del_info = new s2c.relation_del_friend.request.del_info_set { player_id = 9 } });
		RunUntil(() => !row.gameObject.activeSelf);
	}

	// A world message goes out on the world channel to no one; once sent, the send button waits
	// out its cooldown, and the message the server hands back shows in the world chat.
	[Fact]
	public void AWorldMessageGoesOutAndShowsInTheWorldChat()
	{
		GlobalChatPanel chat = Open<GlobalChatPanel>(EnterMainScene(NewPlayer()).BtnChat);
		chat.InpuFld.text = "hi all";
		chat.BtnSend.onClick.Invoke();
		var (_, session, request) = peer.Read();
		var sent = ((c2s.msgserver_send_message_req.request)request).message;
		Assert.Equal(new long[] { (int)GameConst.ChannelType.kChannelGlobal, 0 }, new[] { sent.channel, sent.recv_id });
		peer.Reply(session, new c2s.msgserver_send_message_req.response { result = 0 });
		RunUntil(() => !chat.BtnSend.gameObject.activeSelf);

		peer.Push<Protocol.s2c.msgserver_sync_message>(new s2c.msgserver_sync_message.request { send_id = 7, send_name = "seven", content = sent.content, channel = sent.channel });
		Assert.Equal("hi all", Shown<GlobalChatItem>().TextSelfCont.text);
		StandInEngine.RunFrame(chat.GetCountTime());
		RunUntil(() => chat.BtnSend.gameObject.activeSelf);
	}
}
