/*
 * Encodes messages with the generated SprotoType classes and decodes them again, either through
 * the Protocol registration or a type's byte constructor. The checks cover values that must
 * survive the trip, the Has flags of fields never set, and reading past tags the decoding type
 * doesn't know.
 */
using System.Collections.Generic;
using SprotoType;
using Xunit;

public class ProtocolTests
{
	[Fact]
	public void MailBoxPushRoundTripsThroughProtocolRegistration()
	{
		var item = new s2c.system_item_info();
		item.item_tag = 70001;
		item.num = 3;
		var mail = new s2c.system_notify_player_mail_box.request.mail_item();
		mail.mail_id = 1234567890123L;
		mail.recv_time = -5;
		mail.mail_read = true;
		mail.mail_title = "Welcome";
		mail.mail_content = "Ein Geschenk für dich";
		mail.mail_reward_item = new List<s2c.system_item_info> { item };
		var unread = new s2c.system_notify_player_mail_box.request.mail_item();
		unread.mail_id = 7;
		unread.mail_read = false;
		var push = new s2c.system_notify_player_mail_box.request();
		push.mail_box = new List<s2c.system_notify_player_mail_box.request.mail_item> { mail, unread };

		// The tag comes from the registration of the protocol type; GenRequest decodes the body
		// under that tag from offset 0.
		int tag = Protocol.Instance.Protocol[typeof(Protocol.s2c.system_notify_player_mail_box)];
		var back = (s2c.system_notify_player_mail_box.request)Protocol.Instance.Protocol.GenRequest(tag, push.encode(), 0);

		Assert.Equal(1004, tag);
		Assert.Equal(2, back.mail_box.Count);
		var m = back.mail_box[0];
		Assert.Equal(1234567890123L, m.mail_id);
		Assert.Equal(-5, m.recv_time);
		Assert.True(m.mail_read);
		Assert.Equal("Welcome", m.mail_title);
		Assert.Equal("Ein Geschenk für dich", m.mail_content);
		// A string never set reads back as absent and null.
		Assert.False(m.HasMail_sender);
		Assert.Null(m.mail_sender);
		Assert.Equal(70001, m.mail_reward_item[0].item_tag);
		Assert.Equal(3, m.mail_reward_item[0].num);
		Assert.False(m.mail_reward_item[0].HasOutdate);
		// A false that was set explicitly still counts as present.
		Assert.True(back.mail_box[1].HasMail_read);
		Assert.False(back.mail_box[1].mail_read);
		Assert.False(back.mail_box[1].HasRecv_time);
	}

	[Fact]
	public void IntegerListsKeepLargeAndNegativeValues()
	{
		var info = new s2c.system_notify_player_base_info.request.player_base_info();
		info.mission_legue_badge = new List<long> { 1, -2, 40000 };
		// 5000000000 needs more than 32 bits, and -2 checks the sign.
		info.mission_legue_info = new List<long> { 5000000000L, 0 };
		info.practice_complete_cache = new List<long>();
		info.name = "Ash";

		var back = new s2c.system_notify_player_base_info.request.player_base_info(info.encode());

		Assert.Equal(new List<long> { 1, -2, 40000 }, back.mission_legue_badge);
		Assert.Equal(new List<long> { 5000000000L, 0 }, back.mission_legue_info);
		// An empty list that was set reads back as empty, not null.
		Assert.Empty(back.practice_complete_cache);
		Assert.Equal("Ash", back.name);
		Assert.False(back.HasTrain_complete_tag);
	}

	[Fact]
	public void UnknownTagIsSkippedAndLaterFieldsStillRead()
	{
		// relation_player_info reads tags 0, 1, 2, 4 and 5; the detail info, with its status (tag 2)
		// left out, carries tag 3 as well, a data block here.
		var detail = new s2c.relation_init_friend_info.request.relation_friend_detail_info();
		detail.player_id = 42;
		detail.player_name = "Misty";
		detail.status_start_time = 99999;
		detail.game_exp = 1500;
		detail.vip = 2;

		// Fields match by tag, not by name, so the player info reads the detail's name as its
		// status.
		var player = new s2c.relation_init_friend_info.request.relation_player_info(detail.encode());

		Assert.Equal(42, player.player_id);
		Assert.Equal("Misty", player.status);
		Assert.Equal(1500, player.game_exp);
		Assert.Equal(2, player.vip);
	}
}
