using System.Collections.Generic;
using SprotoType;
using UnityEngine;
using Xunit;
using Friends = SprotoType.s2c.relation_init_friend_info.request;

public class ChatTests : ConnectedGame
{
	// Player 7 writes to friend 8 on the chat's friend tab; the server hands the message back on
	// the channel it came in on, and the game files it in the chat with friend 8.
	[Fact]
	public void FriendMessageGoesOutAndComesBackOnTheFriendChannel()
	{
		var friends = new Friends { player_info = new Friends.relation_player_info { player_id = 7, status = "online" } };
		friends.friend_info = new List<Friends.relation_friend_detail_info> { new Friends.relation_friend_detail_info { player_id = 8, player_name = "eight", status = "online" } };
		peer.Push<Protocol.s2c.relation_init_friend_info>(friends);
		RunUntil(() => RelationManager.Instance.FriendBaseInfoList.Count == 1);
		var chat = new GameObject("chat").AddComponent<GlobalChatPanel>();
		chat.Show(true, 2);
		chat.CurFriendPanel.SetSelectedBaseItem(chat.CurFriendPanel.FriendItemList[0]);

		chat.InpuFld.text = "hello";
		chat.BtnSend.onClick.Invoke();
		var sent = Assert.IsType<c2s.msgserver_send_message_req.request>(peer.Read().request).message;
		Assert.Equal(8, sent.recv_id);
		peer.Push<Protocol.s2c.msgserver_sync_message>(new s2c.msgserver_sync_message.request { send_id = 7, recv_id = 8, content = sent.content, channel = sent.channel });

		RunUntil(() => RelationManager.Instance.GetCachedChatInfoByReiveID(8).Count == 1);
		Assert.DoesNotContain(RelationManager.Instance.GlobalChatHistory, message => message.content == "hello"); // (it keeps other tests' world messages)
	}
}
