/*
 * Defines the server-to-client Sproto message bodies for a rank notice, chat and system message
 * sync, a reward list, friend added, removed and invite-withdrawn notices, and the initial friend
 * data, along with a two-field package header. Each body class derives from SprotoTypeBase and
 * keeps its values in private fields, and each property setter also sets a presence bit in
 * has_field. encode opens the serializer on a stream, writes only the fields whose bits are set,
 * under their wire tags, and then closes it. decode loops over the tags in the deserializer and
 * sends each one to the matching setter, so decoded values are marked present as well. Nested
 * objects and lists go through write_obj, read_obj and read_obj_list, and in
 * relation_friend_req_info and relation_player_info the presence slot numbers differ from the wire
 * tags.
 */
using System.Collections.Generic;
namespace SprotoType
{
	public partial class s2c {
		public partial class matchmaking_tournament_require_confirm_match {
			public partial class request : global::Sproto.SprotoTypeBase {
				/// <summary>
				/// Writes start_time under tag 0 and timeout under tag 1, each only when its
				/// has_field bit is set. If neither bit is set, nothing is written between open and
				/// close.
				/// </summary>
				public override int encode(Sproto.SprotoStream stream)
				{
					// open has to run before any write_* call, and close has to run after the last
					// one, because every write in between goes through the serializer bound here
					// to this stream.
					this.serialize.open (stream);
					if(this.has_field.has_field(0)) {
						this.serialize.write_integer (this.start_time, 0);
					}
					if(this.has_field.has_field(1)) {
						this.serialize.write_integer (this.timeout, 1);
					}
					return this.serialize.close();
				}
				/// <summary>
				/// Field count for this body, one for each of the tags 0 and 1 written above.
				/// </summary>
				private static int max_field_count = 2;
			}
		}
		/// <summary>
		/// Wrapper that only scopes the nested request body. It holds no data, and its constructor
		/// does nothing.
		/// </summary>
		public class mission_notify_complete_rank {
			public mission_notify_complete_rank() {
			}
			public class request : global::Sproto.SprotoTypeBase {
				private long _level_tag;
				private long _rank;
				/// <summary>
				/// Creates an empty body with no presence bits set. Use the setters on it before
				/// calling encode.
				/// </summary>
				public request() : base(max_field_count)
				{
				}
				/// <summary>
				/// Builds the body from received bytes. The base constructor receives the buffer,
				/// and decode then fills the properties, so every field found on the wire ends up
				/// with its bit set.
				/// </summary>
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public long level_tag
				{
					get
					{
						return this._level_tag;
					}
					// Any assignment marks slot 0 as present, including 0, so encode will write
					// it. No code in this class clears the bit again.
					set 
					{
						this.has_field.set_field(0, true);
						this._level_tag = value;
					}
				}
				/// <summary>
				/// A level_tag of 0 with this returning false means the field was never assigned or
				/// was absent from the decoded bytes.
				/// </summary>
				public bool HasLevel_tag
				{
					get { return this.has_field.has_field(0); }
				}
				public long rank
				{
					get
					{
						return this._rank;
					}
					set 
					{
						this.has_field.set_field(1, true);
						this._rank = value;
					}
				}
				public bool HasRank
				{
					get { return this.has_field.has_field(1); }
				}
				/// <summary>
				/// Reads tags until read_tag returns -1 at the end of the body. Tags 0 and 1 go
				/// through the setters, which also mark presence. Any other tag lands in default,
				/// where read_unknow_data consumes that field so the loop can go on to the next
				/// tag.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						case 0:
							this.level_tag = this.deserialize.read_integer();
							break;
						case 1:
							this.rank = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Writes level_tag as tag 0 and rank as tag 1, skipping any field whose bit is
				/// unset. For example, if only rank = 3 was assigned, only tag 1 with the value 3
				/// is written.
				/// </summary>
				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open (stream);
					if(this.has_field.has_field(0)) {
						this.serialize.write_integer (this.level_tag, 0);
					}
					if(this.has_field.has_field(1)) {
						this.serialize.write_integer (this.rank, 1);
					}
					return this.serialize.close();
				}
				/// <summary>
				/// Slot count passed to both base constructors, one slot per tag.
				/// </summary>
				private static int max_field_count = 2;
			}
		}
		/// <summary>
		/// Wrapper around the chat sync body. The wrapper itself carries nothing.
		/// </summary>
		public class msgserver_sync_message {
			public msgserver_sync_message() {
			}
			/// <summary>
			/// Body with eight fields on tags 0 to 7. content and send_name are strings, and the
			/// other six are integers.
			/// </summary>
			public class request : global::Sproto.SprotoTypeBase {
				private long _recv_id;
				private string _content;
				private long _channel;
				private long _send_id;
				private string _send_name;
				private long _send_time;
				private long _send_game_exp;
				private long _send_vip;
				public request() : base(max_field_count)
				{
				}
				/// <summary>
				/// decode runs right after the base constructor has taken the buffer, so the
				/// instance is fully populated when construction returns.
				/// </summary>
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public long recv_id
				{
					get
					{
						return this._recv_id;
					}
					set 
					{
						// Throughout this class the presence slot equals the wire tag: 0 for
						// recv_id up to 7 for send_vip.
						this.has_field.set_field(0, true);
						this._recv_id = value;
					}
				}
				public bool HasRecv_id
				{
					get { return this.has_field.has_field(0); }
				}
				public string content
				{
					get
					{
						return this._content;
					}
					set 
					{
						// content is stored by reference, and assigning it marks slot 1 whatever
						// the value.
						this.has_field.set_field(1, true);
						this._content = value;
					}
				}
				public bool HasContent
				{
					get { return this.has_field.has_field(1); }
				}
				public long channel
				{
					get
					{
						return this._channel;
					}
					set 
					{
						this.has_field.set_field(2, true);
						this._channel = value;
					}
				}
				public bool HasChannel
				{
					get { return this.has_field.has_field(2); }
				}
				public long send_id
				{
					get
					{
						return this._send_id;
					}
					set 
					{
						this.has_field.set_field(3, true);
						this._send_id = value;
					}
				}
				public bool HasSend_id
				{
					get { return this.has_field.has_field(3); }
				}
				public string send_name
				{
					get
					{
						return this._send_name;
					}
					set 
					{
						this.has_field.set_field(4, true);
						this._send_name = value;
					}
				}
				public bool HasSend_name
				{
					get { return this.has_field.has_field(4); }
				}
				public long send_time
				{
					get
					{
						return this._send_time;
					}
					set 
					{
						this.has_field.set_field(5, true);
						this._send_time = value;
					}
				}
				public bool HasSend_time
				{
					get { return this.has_field.has_field(5); }
				}
				public long send_game_exp
				{
					get
					{
						return this._send_game_exp;
					}
					set 
					{
						this.has_field.set_field(6, true);
						this._send_game_exp = value;
					}
				}
				public bool HasSend_game_exp
				{
					get { return this.has_field.has_field(6); }
				}
				public long send_vip
				{
					get
					{
						return this._send_vip;
					}
					set 
					{
						this.has_field.set_field(7, true);
						this._send_vip = value;
					}
				}
				public bool HasSend_vip
				{
					get { return this.has_field.has_field(7); }
				}
				/// <summary>
				/// Each tag from 0 to 7 goes to the property with the same slot number. Tags 1 and
				/// 4 are read with read_string and the rest with read_integer, mirroring how encode
				/// writes them.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					// The assignment inside the condition fetches the next tag and tests it for
					// the -1 end marker in one step.
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						case 0:
							this.recv_id = this.deserialize.read_integer();
							break;
						case 1:
							this.content = this.deserialize.read_string();
							break;
						case 2:
							this.channel = this.deserialize.read_integer();
							break;
						case 3:
							this.send_id = this.deserialize.read_integer();
							break;
						case 4:
							this.send_name = this.deserialize.read_string();
							break;
						case 5:
							this.send_time = this.deserialize.read_integer();
							break;
						case 6:
							this.send_game_exp = this.deserialize.read_integer();
							break;
						case 7:
							this.send_vip = this.deserialize.read_integer();
							break;
						default:
							// Tags outside 0 to 7 are consumed here so that the fields after them
							// still decode.
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Walks slots 0 to 7 in order and writes each set field under the tag equal to its
				/// slot, using write_string for fields 1 and 4. For example, if only content and
				/// send_id are set, just tags 1 and 3 are written, in that order.
				/// </summary>
				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open (stream);
					if(this.has_field.has_field(0)) {
						this.serialize.write_integer (this.recv_id, 0);
					}
					if(this.has_field.has_field(1)) {
						this.serialize.write_string (this.content, 1);
					}
					if(this.has_field.has_field(2)) {
						this.serialize.write_integer (this.channel, 2);
					}
					if(this.has_field.has_field(3)) {
						this.serialize.write_integer (this.send_id, 3);
					}
					if(this.has_field.has_field(4)) {
						this.serialize.write_string (this.send_name, 4);
					}
					if(this.has_field.has_field(5)) {
						this.serialize.write_integer (this.send_time, 5);
					}
					if(this.has_field.has_field(6)) {
						this.serialize.write_integer (this.send_game_exp, 6);
					}
					if(this.has_field.has_field(7)) {
						this.serialize.write_integer (this.send_vip, 7);
					}
					return this.serialize.close();
				}
				/// <summary>
				/// Eight slots, one per tag 0 to 7.
				/// </summary>
				private static int max_field_count = 8;
			}
		}
		/// <summary>
		/// Wrapper around the system message body, with no data of its own.
		/// </summary>
		public class msgserver_sync_system_message {
			public msgserver_sync_system_message() {
			}
			/// <summary>
			/// Body with an integer on tag 0, a string on tag 1, and an embedded sys_msg_param_info
			/// object on tag 2.
			/// </summary>
			public class request : global::Sproto.SprotoTypeBase {
				private long _system_message_tag;
				private string _system_message_targe_name;
				/// <summary>
				/// Typed as the nested class declared inside this request, so it is encoded as one
				/// embedded object rather than as loose integers.
				/// </summary>
				private s2c.msgserver_sync_system_message.request.sys_msg_param_info _system_message_param;
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public long system_message_tag
				{
					get
					{
						return this._system_message_tag;
					}
					set 
					{
						this.has_field.set_field(0, true);
						this._system_message_tag = value;
					}
				}
				public bool HasSystem_message_tag
				{
					get { return this.has_field.has_field(0); }
				}
				public string system_message_targe_name
				{
					get
					{
						return this._system_message_targe_name;
					}
					set 
					{
						this.has_field.set_field(1, true);
						this._system_message_targe_name = value;
					}
				}
				public bool HasSystem_message_targe_name
				{
					get { return this.has_field.has_field(1); }
				}
				/// <summary>
				/// Assigning a sys_msg_param_info marks slot 2. The inner object keeps its own
				/// presence bits, which decide which of its fields get written.
				/// </summary>
				public s2c.msgserver_sync_system_message.request.sys_msg_param_info system_message_param
				{
					get
					{
						return this._system_message_param;
					}
					set 
					{
						this.has_field.set_field(2, true);
						this._system_message_param = value;
					}
				}
				public bool HasSystem_message_param
				{
					get { return this.has_field.has_field(2); }
				}
				/// <summary>
				/// Tag 2 is read with read_obj, which yields a sys_msg_param_info decoded from the
				/// embedded bytes. Tags 0 and 1 are plain integer and string reads.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						case 0:
							this.system_message_tag = this.deserialize.read_integer();
							break;
						case 1:
							this.system_message_targe_name = this.deserialize.read_string();
							break;
						case 2:
							this.system_message_param = this.deserialize.read_obj<s2c.msgserver_sync_system_message.request.sys_msg_param_info>();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Tag 2 is written through write_obj, so the embedded object is encoded with its
				/// own encode and only the inner fields whose bits are set appear.
				/// </summary>
				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open (stream);
					if(this.has_field.has_field(0)) {
						this.serialize.write_integer (this.system_message_tag, 0);
					}
					if(this.has_field.has_field(1)) {
						this.serialize.write_string (this.system_message_targe_name, 1);
					}
					if(this.has_field.has_field(2)) {
						this.serialize.write_obj (this.system_message_param, 2);
					}
					return this.serialize.close();
				}
				/// <summary>
				/// Three slots, matching tags 0 to 2.
				/// </summary>
				private static int max_field_count = 3;
				/// <summary>
				/// Nested body of five integers on tags 0 to 4, with slots equal to tags. Its
				/// has_field bits are independent of the outer request's bits.
				/// </summary>
				public class sys_msg_param_info : global::Sproto.SprotoTypeBase {
					private long _card_tag;
					private long _shu;
					private long _wei;
					private long _wu;
					private long _time;
					public sys_msg_param_info() : base(max_field_count)
					{
					}
					/// <summary>
					/// Same pattern as the other buffer constructors: base takes the bytes, then
					/// decode fills and marks the fields.
					/// </summary>
					public sys_msg_param_info(byte[] buffer) : base(max_field_count, buffer)
					{
						this.decode ();
					}
					public long card_tag
					{
						get
						{
							return this._card_tag;
						}
						set 
						{
							this.has_field.set_field(0, true);
							this._card_tag = value;
						}
					}
					public bool HasCard_tag
					{
						get { return this.has_field.has_field(0); }
					}
					public long shu
					{
						get
						{
							return this._shu;
						}
						set 
						{
							this.has_field.set_field(1, true);
							this._shu = value;
						}
					}
					public bool HasShu
					{
						get { return this.has_field.has_field(1); }
					}
					public long wei
					{
						get
						{
							return this._wei;
						}
						set 
						{
							this.has_field.set_field(2, true);
							this._wei = value;
						}
					}
					public bool HasWei
					{
						get { return this.has_field.has_field(2); }
					}
					public long wu
					{
						get
						{
							return this._wu;
						}
						set 
						{
							this.has_field.set_field(3, true);
							this._wu = value;
						}
					}
					public bool HasWu
					{
						get { return this.has_field.has_field(3); }
					}
					public long time
					{
						get
						{
							return this._time;
						}
						set 
						{
							this.has_field.set_field(4, true);
							this._time = value;
						}
					}
					public bool HasTime
					{
						get { return this.has_field.has_field(4); }
					}
					/// <summary>
					/// Tags 0 to 4 set card_tag, shu, wei, wu and time in that order. Anything else
					/// is skipped via read_unknow_data.
					/// </summary>
					protected override void decode()
					{
						int tag = -1;
						while(-1 != (tag = this.deserialize.read_tag()))
						{
							switch (tag)
							{
							case 0:
								this.card_tag = this.deserialize.read_integer();
								break;
							case 1:
								this.shu = this.deserialize.read_integer();
								break;
							case 2:
								this.wei = this.deserialize.read_integer();
								break;
							case 3:
								this.wu = this.deserialize.read_integer();
								break;
							case 4:
								this.time = this.deserialize.read_integer();
								break;
							default:
								this.deserialize.read_unknow_data ();
								break;
							}
						}
					}
					/// <summary>
					/// Writes each set integer under its own slot number as the tag. For instance,
					/// with only wei = 7 set, just tag 2 carrying 7 is written.
					/// </summary>
					public override int encode(Sproto.SprotoStream stream)
					{
						this.serialize.open (stream);
						if(this.has_field.has_field(0)) {
							this.serialize.write_integer (this.card_tag, 0);
						}
						if(this.has_field.has_field(1)) {
							this.serialize.write_integer (this.shu, 1);
						}
						if(this.has_field.has_field(2)) {
							this.serialize.write_integer (this.wei, 2);
						}
						if(this.has_field.has_field(3)) {
							this.serialize.write_integer (this.wu, 3);
						}
						if(this.has_field.has_field(4)) {
							this.serialize.write_integer (this.time, 4);
						}
						return this.serialize.close();
					}
					/// <summary>
					/// Five slots for tags 0 to 4.
					/// </summary>
					private static int max_field_count = 5;
				}
			}
		}
		/// <summary>
		/// Top-level body with two integers, type on tag 0 and session on tag 1. Unlike the
		/// notices, it has no wrapper class and derives from SprotoTypeBase directly.
		/// </summary>
		public class package : global::Sproto.SprotoTypeBase {
			private long _type;
			private long _session;
			public package() : base(max_field_count)
			{
			}
			/// <summary>
			/// Decoding from a buffer sets HasType and HasSession only for the tags actually
			/// present in the bytes.
			/// </summary>
			public package(byte[] buffer) : base(max_field_count, buffer)
			{
				this.decode ();
			}
			public long type
			{
				get
				{
					return this._type;
				}
				set 
				{
					this.has_field.set_field(0, true);
					this._type = value;
				}
			}
			public bool HasType
			{
				get { return this.has_field.has_field(0); }
			}
			public long session
			{
				get
				{
					return this._session;
				}
				set 
				{
					this.has_field.set_field(1, true);
					this._session = value;
				}
			}
			public bool HasSession
			{
				get { return this.has_field.has_field(1); }
			}
			/// <summary>
			/// Tag 0 sets type and tag 1 sets session. Other tags are consumed and dropped.
			/// </summary>
			protected override void decode()
			{
				int tag = -1;
				while(-1 != (tag = this.deserialize.read_tag()))
				{
					switch (tag)
					{
					case 0:
						this.type = this.deserialize.read_integer();
						break;
					case 1:
						this.session = this.deserialize.read_integer();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}
			}
			/// <summary>
			/// Either field is omitted when its bit is unset. A package with only type assigned
			/// encodes tag 0 alone.
			/// </summary>
			public override int encode(Sproto.SprotoStream stream)
			{
				this.serialize.open (stream);
				if(this.has_field.has_field(0)) {
					this.serialize.write_integer (this.type, 0);
				}
				if(this.has_field.has_field(1)) {
					this.serialize.write_integer (this.session, 1);
				}
				return this.serialize.close();
			}
			/// <summary>
			/// Two slots, for tags 0 and 1.
			/// </summary>
			private static int max_field_count = 2;
		}
		/// <summary>
		/// Wrapper for the reward notice body.
		/// </summary>
		public class practice_notify_complete_reward {
			public practice_notify_complete_reward() {
			}
			public class request : global::Sproto.SprotoTypeBase {
				/// <summary>
				/// List of s2c.item_info entries, each a Sproto object encoded on its own.
				/// </summary>
				private List<s2c.item_info> _reward_item_list;
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public List<s2c.item_info> reward_item_list
				{
					get
					{
						return this._reward_item_list;
					}
					// The setter stores the list reference and marks slot 0. Items added to that
					// same list later are still seen by encode, since no copy is made here.
					set 
					{
						this.has_field.set_field(0, true);
						this._reward_item_list = value;
					}
				}
				public bool HasReward_item_list
				{
					get { return this.has_field.has_field(0); }
				}
				/// <summary>
				/// Tag 0 is read with read_obj_list, which produces a new List of s2c.item_info.
				/// Any other tag is skipped.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						case 0:
							this.reward_item_list = this.deserialize.read_obj_list<s2c.item_info>();
								break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// The whole list goes into write_obj as a single tag 0 field, with each item
				/// encoded in turn. If the setter was never called, tag 0 is left out entirely.
				/// </summary>
				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open (stream);
					if(this.has_field.has_field(0)) {
							this.serialize.write_obj (this.reward_item_list, 0);
					}
					return this.serialize.close();
				}
				/// <summary>
				/// One slot, for tag 0.
				/// </summary>
				private static int max_field_count = 1;
			}
		}
		/// <summary>
		/// Wrapper for the friend-added notice.
		/// </summary>
		public class relation_add_new_friend {
			public relation_add_new_friend() {
			}
			public class request : global::Sproto.SprotoTypeBase {
				/// <summary>
				/// Holds the nested sync_info object declared in this request.
				/// </summary>
				private s2c.relation_add_new_friend.request.sync_info _friend_info;
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public s2c.relation_add_new_friend.request.sync_info friend_info
				{
					get
					{
						return this._friend_info;
					}
					set 
					{
						this.has_field.set_field(0, true);
						this._friend_info = value;
					}
				}
				public bool HasFriend_info
				{
					get { return this.has_field.has_field(0); }
				}
				/// <summary>
				/// Tag 0 is read as an embedded sync_info through read_obj. Unknown tags are
				/// skipped.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						case 0:
							this.friend_info = this.deserialize.read_obj<s2c.relation_add_new_friend.request.sync_info>();
								break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Writes friend_info as an embedded object under tag 0 when slot 0 is set, and
				/// writes nothing otherwise.
				/// </summary>
				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open (stream);
					if(this.has_field.has_field(0)) {
						this.serialize.write_obj (this.friend_info, 0);
					}
					return this.serialize.close();
				}
				/// <summary>
				/// One slot, for tag 0.
				/// </summary>
				private static int max_field_count = 1;
				/// <summary>
				/// Nested friend record with player_id (tag 0), player_name (tag 1), status (tag 2,
				/// a string) and status_start_time (tag 3). Slots equal tags.
				/// </summary>
				public class sync_info : global::Sproto.SprotoTypeBase {
					private long _player_id;
					private string _player_name;
					private string _status;
					private long _status_start_time;
					public sync_info() : base(max_field_count)
					{
					}
					public sync_info(byte[] buffer) : base(max_field_count, buffer)
					{
						this.decode ();
					}
					public long player_id
					{
						get
						{
							return this._player_id;
						}
						set 
						{
							this.has_field.set_field(0, true);
							this._player_id = value;
						}
					}
					public bool HasPlayer_id
					{
						get { return this.has_field.has_field(0); }
					}
					public string player_name
					{
						get
						{
							return this._player_name;
						}
						set 
						{
							this.has_field.set_field(1, true);
							this._player_name = value;
						}
					}
					public bool HasPlayer_name
					{
						get { return this.has_field.has_field(1); }
					}
					public string status
					{
						get
						{
							return this._status;
						}
						set 
						{
							this.has_field.set_field(2, true);
							this._status = value;
						}
					}
					public bool HasStatus
					{
						get { return this.has_field.has_field(2); }
					}
					public long status_start_time
					{
						get
						{
							return this._status_start_time;
						}
						set 
						{
							this.has_field.set_field(3, true);
							this._status_start_time = value;
						}
					}
					public bool HasStatus_start_time
					{
						get { return this.has_field.has_field(3); }
					}
					/// <summary>
					/// Tags 1 and 2 are strings and tags 0 and 3 are integers. The reader used for
					/// each must match the writer used in encode.
					/// </summary>
					protected override void decode()
					{
						int tag = -1;
						while(-1 != (tag = this.deserialize.read_tag()))
						{
							switch (tag)
							{
							case 0:
								this.player_id = this.deserialize.read_integer();
								break;
							case 1:
								this.player_name = this.deserialize.read_string();
								break;
							case 2:
								this.status = this.deserialize.read_string();
								break;
							case 3:
								this.status_start_time = this.deserialize.read_integer();
								break;
							default:
								this.deserialize.read_unknow_data ();
								break;
							}
						}
					}
					/// <summary>
					/// Writes the set fields in slot order 0 to 3, under tags equal to their slots.
					/// For example, player_id = 42 with status set writes tags 0 and 2.
					/// </summary>
					public override int encode(Sproto.SprotoStream stream)
					{
						this.serialize.open (stream);
						if(this.has_field.has_field(0)) {
							this.serialize.write_integer (this.player_id, 0);
						}
						if(this.has_field.has_field(1)) {
							this.serialize.write_string (this.player_name, 1);
						}
						if(this.has_field.has_field(2)) {
							this.serialize.write_string (this.status, 2);
						}
						if(this.has_field.has_field(3)) {
							this.serialize.write_integer (this.status_start_time, 3);
						}
						return this.serialize.close();
					}
					/// <summary>
					/// Four slots, for tags 0 to 3.
					/// </summary>
					private static int max_field_count = 4;
				}
			}
		}
		/// <summary>
		/// Wrapper for the friend-removed notice. Its body wraps the id in a del_info_set object
		/// instead of carrying it directly.
		/// </summary>
		public class relation_del_friend {
			public relation_del_friend() {
			}
			public class request : global::Sproto.SprotoTypeBase {
				/// <summary>
				/// Embedded object on tag 0, compared with relation_friend_invite_join_game_del,
				/// which puts player_id straight on tag 0.
				/// </summary>
				private s2c.relation_del_friend.request.del_info_set _del_info;
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public s2c.relation_del_friend.request.del_info_set del_info
				{
					get
					{
						return this._del_info;
					}
					set 
					{
						this.has_field.set_field(0, true);
						this._del_info = value;
					}
				}
				public bool HasDel_info
				{
					get { return this.has_field.has_field(0); }
				}
				protected override void decode()
				{
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						case 0:
							// Reads tag 0 as a del_info_set through read_obj. Other tags are
							// skipped.
							this.del_info = this.deserialize.read_obj<s2c.relation_del_friend.request.del_info_set>();
								break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open (stream);
					if(this.has_field.has_field(0)) {
						// del_info is written as an embedded object, so the id ends up one level
						// deeper in the encoded bytes.
						this.serialize.write_obj (this.del_info, 0);
					}
					return this.serialize.close();
				}
				private static int max_field_count = 1;
				/// <summary>
				/// Single-field nested body: player_id on tag 0, with slot equal to tag.
				/// </summary>
				public class del_info_set : global::Sproto.SprotoTypeBase {
					private long _player_id;
					public del_info_set() : base(max_field_count)
					{
					}
					public del_info_set(byte[] buffer) : base(max_field_count, buffer)
					{
						this.decode ();
					}
					public long player_id
					{
						get
						{
							return this._player_id;
						}
						set 
						{
							this.has_field.set_field(0, true);
							this._player_id = value;
						}
					}
					public bool HasPlayer_id
					{
						get { return this.has_field.has_field(0); }
					}
					/// <summary>
					/// Tag 0 sets player_id. Every other tag is consumed and dropped.
					/// </summary>
					protected override void decode()
					{
						int tag = -1;
						while(-1 != (tag = this.deserialize.read_tag()))
						{
							switch (tag)
							{
							case 0:
								this.player_id = this.deserialize.read_integer();
								break;
							default:
								this.deserialize.read_unknow_data ();
								break;
							}
						}
					}
					/// <summary>
					/// Writes player_id under tag 0 only when it was assigned or decoded.
					/// </summary>
					public override int encode(Sproto.SprotoStream stream)
					{
						this.serialize.open (stream);
						if(this.has_field.has_field(0)) {
							this.serialize.write_integer (this.player_id, 0);
						}
						return this.serialize.close();
					}
					private static int max_field_count = 1;
				}
			}
		}
		/// <summary>
		/// Wrapper for the invite-withdrawn notice, whose body is a single integer.
		/// </summary>
		public class relation_friend_invite_join_game_del {
			public relation_friend_invite_join_game_del() {
			}
			public class request : global::Sproto.SprotoTypeBase {
				/// <summary>
				/// Unlike the friend-removed notice, the id is a direct integer field on tag 0, not
				/// an embedded object.
				/// </summary>
				private long _player_id;
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public long player_id
				{
					get
					{
						return this._player_id;
					}
					set 
					{
						this.has_field.set_field(0, true);
						this._player_id = value;
					}
				}
				public bool HasPlayer_id
				{
					get { return this.has_field.has_field(0); }
				}
				/// <summary>
				/// Tag 0 fills player_id, and other tags are skipped.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						case 0:
							this.player_id = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Writes player_id under tag 0 when its bit is set.
				/// </summary>
				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open (stream);
					if(this.has_field.has_field(0)) {
						this.serialize.write_integer (this.player_id, 0);
					}
					return this.serialize.close();
				}
				private static int max_field_count = 1;
			}
		}
		/// <summary>
		/// Top-level friend-request record, also used as the element type of
		/// relation_init_friend_info's req_info list. Its five presence slots 0 to 4 map to wire
		/// tags 0, 1, 3, 4 and 5, so no field uses tag 2.
		/// </summary>
		public class relation_friend_req_info : global::Sproto.SprotoTypeBase {
			private long _player_id;
			private string _player_name;
			private long _status_start_time;
			private long _game_exp;
			private long _vip;
			/// <summary>
			/// Creates an empty record. Its slots are indexed 0 to 4 regardless of the wire tags
			/// used in encode and decode.
			/// </summary>
			public relation_friend_req_info() : base(max_field_count)
			{
			}
			public relation_friend_req_info(byte[] buffer) : base(max_field_count, buffer)
			{
				this.decode ();
			}
			public long player_id
			{
				get
				{
					return this._player_id;
				}
				set 
				{
					this.has_field.set_field(0, true);
					this._player_id = value;
				}
			}
			public bool HasPlayer_id
			{
				get { return this.has_field.has_field(0); }
			}
			public string player_name
			{
				get
				{
					return this._player_name;
				}
				set 
				{
					this.has_field.set_field(1, true);
					this._player_name = value;
				}
			}
			public bool HasPlayer_name
			{
				get { return this.has_field.has_field(1); }
			}
			public long status_start_time
			{
				get
				{
					return this._status_start_time;
				}
				set 
				{
					// status_start_time sits in presence slot 2 but travels on the wire as tag 3.
					this.has_field.set_field(2, true);
					this._status_start_time = value;
				}
			}
			public bool HasStatus_start_time
			{
				get { return this.has_field.has_field(2); }
			}
			public long game_exp
			{
				get
				{
					return this._game_exp;
				}
				set 
				{
					// game_exp uses slot 3 and wire tag 4. vip below uses slot 4 and wire tag 5.
					this.has_field.set_field(3, true);
					this._game_exp = value;
				}
			}
			public bool HasGame_exp
			{
				get { return this.has_field.has_field(3); }
			}
			public long vip
			{
				get
				{
					return this._vip;
				}
				set 
				{
					this.has_field.set_field(4, true);
					this._vip = value;
				}
			}
			public bool HasVip
			{
				get { return this.has_field.has_field(4); }
			}
			/// <summary>
			/// Switches on wire tags, not slots. Tag 3 sets status_start_time (slot 2), tag 4 sets
			/// game_exp (slot 3), and tag 5 sets vip (slot 4). A tag 2 in the input matches no case
			/// and is skipped via read_unknow_data.
			/// </summary>
			protected override void decode()
			{
				int tag = -1;
				while(-1 != (tag = this.deserialize.read_tag()))
				{
					switch (tag)
					{
					case 0:
						this.player_id = this.deserialize.read_integer();
						break;
					case 1:
						this.player_name = this.deserialize.read_string();
						break;
					case 3:
						this.status_start_time = this.deserialize.read_integer();
						break;
					case 4:
						this.game_exp = this.deserialize.read_integer();
						break;
					case 5:
						this.vip = this.deserialize.read_integer();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}
			}
			/// <summary>
			/// Tests slot bits but writes wire tags. For example, with game_exp = 120, slot 3 is
			/// set and 120 goes out as tag 4, which case 4 in decode sends back to game_exp, so the
			/// round trip keeps both the value and its slot.
			/// </summary>
			public override int encode(Sproto.SprotoStream stream)
			{
				this.serialize.open (stream);
				if(this.has_field.has_field(0)) {
					this.serialize.write_integer (this.player_id, 0);
				}
				if(this.has_field.has_field(1)) {
					this.serialize.write_string (this.player_name, 1);
				}
				// Slot 2 is written as tag 3. When editing, change this pairing together with case
				// 3 in decode, or the field will decode into the default branch.
				if(this.has_field.has_field(2)) {
					this.serialize.write_integer (this.status_start_time, 3);
				}
				if(this.has_field.has_field(3)) {
					this.serialize.write_integer (this.game_exp, 4);
				}
				if(this.has_field.has_field(4)) {
					this.serialize.write_integer (this.vip, 5);
				}
				return this.serialize.close();
			}
			/// <summary>
			/// Six, while the presence slots in use run from 0 to 4.
			/// </summary>
			private static int max_field_count = 6;
		}
		public partial class relation_init_friend_info {
			/// <summary>
			/// Wrapper for the initial friend data body.
			/// </summary>
			public relation_init_friend_info() {
			}
			public partial class request : global::Sproto.SprotoTypeBase {
				/// <summary>
				/// Embedded relation_player_info object on tag 0.
				/// </summary>
				private s2c.relation_init_friend_info.request.relation_player_info _player_info;
				/// <summary>
				/// List of nested relation_friend_detail_info entries on tag 1.
				/// </summary>
				private List<s2c.relation_init_friend_info.request.relation_friend_detail_info> _friend_info;
				/// <summary>
				/// List of top-level relation_friend_req_info entries on tag 2, using that class's
				/// shifted tag layout for each element.
				/// </summary>
				private List<s2c.relation_friend_req_info> _req_info;
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public s2c.relation_init_friend_info.request.relation_player_info player_info
				{
					get
					{
						return this._player_info;
					}
					set 
					{
						// Each of the three setters marks its own slot, 0 to 2, which here equals
						// the wire tag.
						this.has_field.set_field(0, true);
						this._player_info = value;
					}
				}
				public bool HasPlayer_info
				{
					get { return this.has_field.has_field(0); }
				}
				public List<s2c.relation_init_friend_info.request.relation_friend_detail_info> friend_info
				{
					get
					{
						return this._friend_info;
					}
					set 
					{
						this.has_field.set_field(1, true);
						this._friend_info = value;
					}
				}
				public bool HasFriend_info
				{
					get { return this.has_field.has_field(1); }
				}
				public List<s2c.relation_friend_req_info> req_info
				{
					get
					{
						return this._req_info;
					}
					set 
					{
						this.has_field.set_field(2, true);
						this._req_info = value;
					}
				}
				public bool HasReq_info
				{
					get { return this.has_field.has_field(2); }
				}
				/// <summary>
				/// Tag 0 is read as one object. Tags 1 and 2 are read as lists with read_obj_list,
				/// each element decoded with its own class's decode. Other tags are skipped.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						case 0:
							this.player_info = this.deserialize.read_obj<s2c.relation_init_friend_info.request.relation_player_info>();
							break;
						case 1:
							this.friend_info = this.deserialize.read_obj_list<s2c.relation_init_friend_info.request.relation_friend_detail_info>();
							break;
						case 2:
							this.req_info = this.deserialize.read_obj_list<s2c.relation_friend_req_info>();
								break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Writes player_info as an object and the two lists through write_obj, each under
				/// the tag equal to its slot. A list that was never assigned is left out rather
				/// than written as empty.
				/// </summary>
				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open (stream);
					if(this.has_field.has_field(0)) {
						this.serialize.write_obj (this.player_info, 0);
					}
					if(this.has_field.has_field(1)) {
							this.serialize.write_obj (this.friend_info, 1);
					}
					if(this.has_field.has_field(2)) {
							this.serialize.write_obj (this.req_info, 2);
					}
					return this.serialize.close();
				}
				/// <summary>
				/// Three slots, for tags 0 to 2.
				/// </summary>
				private static int max_field_count = 3;
				/// <summary>
				/// Nested friend entry with six fields on tags 0 to 5 and slots equal to tags.
				/// Unlike relation_friend_req_info, it includes status on tag 2 and leaves no gap
				/// in the tag numbers.
				/// </summary>
				public class relation_friend_detail_info : global::Sproto.SprotoTypeBase {
					private long _player_id;
					private string _player_name;
					private string _status;
					private long _status_start_time;
					private long _game_exp;
					private long _vip;
					public relation_friend_detail_info() : base(max_field_count)
					{
					}
					public relation_friend_detail_info(byte[] buffer) : base(max_field_count, buffer)
					{
						this.decode ();
					}
					public long player_id
					{
						get
						{
							return this._player_id;
						}
						set 
						{
							this.has_field.set_field(0, true);
							this._player_id = value;
						}
					}
					public bool HasPlayer_id
					{
						get { return this.has_field.has_field(0); }
					}
					public string player_name
					{
						get
						{
							return this._player_name;
						}
						set 
						{
							this.has_field.set_field(1, true);
							this._player_name = value;
						}
					}
					public bool HasPlayer_name
					{
						get { return this.has_field.has_field(1); }
					}
					public string status
					{
						get
						{
							return this._status;
						}
						set 
						{
							this.has_field.set_field(2, true);
							this._status = value;
						}
					}
					public bool HasStatus
					{
						get { return this.has_field.has_field(2); }
					}
					public long status_start_time
					{
						get
						{
							return this._status_start_time;
						}
						set 
						{
							this.has_field.set_field(3, true);
							this._status_start_time = value;
						}
					}
					public bool HasStatus_start_time
					{
						get { return this.has_field.has_field(3); }
					}
					public long game_exp
					{
						get
						{
							return this._game_exp;
						}
						set 
						{
							this.has_field.set_field(4, true);
							this._game_exp = value;
						}
					}
					public bool HasGame_exp
					{
						get { return this.has_field.has_field(4); }
					}
					public long vip
					{
						get
						{
							return this._vip;
						}
						set 
						{
							this.has_field.set_field(5, true);
							this._vip = value;
						}
					}
					public bool HasVip
					{
						get { return this.has_field.has_field(5); }
					}
					/// <summary>
					/// Strings come from tags 1 and 2, and integers from tags 0 and 3 to 5. Other
					/// tags are skipped.
					/// </summary>
					protected override void decode()
					{
						int tag = -1;
						while(-1 != (tag = this.deserialize.read_tag()))
						{
							switch (tag)
							{
							case 0:
								this.player_id = this.deserialize.read_integer();
								break;
							case 1:
								this.player_name = this.deserialize.read_string();
								break;
							case 2:
								this.status = this.deserialize.read_string();
								break;
							case 3:
								this.status_start_time = this.deserialize.read_integer();
								break;
							case 4:
								this.game_exp = this.deserialize.read_integer();
								break;
							case 5:
								this.vip = this.deserialize.read_integer();
								break;
							default:
								this.deserialize.read_unknow_data ();
								break;
							}
						}
					}
					/// <summary>
					/// Writes each set field under the tag matching its slot. For example, with
					/// player_id = 9 and vip = 1 set, tags 0 and 5 are written.
					/// </summary>
					public override int encode(Sproto.SprotoStream stream)
					{
						this.serialize.open (stream);
						if(this.has_field.has_field(0)) {
							this.serialize.write_integer (this.player_id, 0);
						}
						if(this.has_field.has_field(1)) {
							this.serialize.write_string (this.player_name, 1);
						}
						if(this.has_field.has_field(2)) {
							this.serialize.write_string (this.status, 2);
						}
						if(this.has_field.has_field(3)) {
							this.serialize.write_integer (this.status_start_time, 3);
						}
						if(this.has_field.has_field(4)) {
							this.serialize.write_integer (this.game_exp, 4);
						}
						if(this.has_field.has_field(5)) {
							this.serialize.write_integer (this.vip, 5);
						}
						return this.serialize.close();
					}
					/// <summary>
					/// Six slots, for tags 0 to 5.
					/// </summary>
					private static int max_field_count = 6;
				}
				public partial class relation_player_info : global::Sproto.SprotoTypeBase {
					/// <summary>
					/// relation_player_info has no player_name. Its five presence slots map to wire
					/// tags 0, 1, 2, 4 and 5, leaving tag 3 unused.
					/// </summary>
					private long _player_id;
					private string _status;
					private long _status_start_time;
					private long _game_exp;
					private long _vip;
					public relation_player_info() : base(max_field_count)
					{
					}
					public relation_player_info(byte[] buffer) : base(max_field_count, buffer)
					{
						this.decode ();
					}
					public long player_id
					{
						get
						{
							return this._player_id;
						}
						set 
						{
							this.has_field.set_field(0, true);
							this._player_id = value;
						}
					}
					public bool HasPlayer_id
					{
						get { return this.has_field.has_field(0); }
					}
					public string status
					{
						get
						{
							return this._status;
						}
						set 
						{
							this.has_field.set_field(1, true);
							this._status = value;
						}
					}
					public bool HasStatus
					{
						get { return this.has_field.has_field(1); }
					}
					public long status_start_time
					{
						get
						{
							return this._status_start_time;
						}
						set 
						{
							this.has_field.set_field(2, true);
							this._status_start_time = value;
						}
					}
					public bool HasStatus_start_time
					{
						get { return this.has_field.has_field(2); }
					}
					public long game_exp
					{
						get
						{
							return this._game_exp;
						}
						set 
						{
							// game_exp occupies slot 3 but is sent as tag 4. vip below occupies
							// slot 4 and is sent as tag 5.
							this.has_field.set_field(3, true);
							this._game_exp = value;
						}
					}
					public bool HasGame_exp
					{
						get { return this.has_field.has_field(3); }
					}
					public long vip
					{
						get
						{
							return this._vip;
						}
						set 
						{
							this.has_field.set_field(4, true);
							this._vip = value;
						}
					}
					public bool HasVip
					{
						get { return this.has_field.has_field(4); }
					}
					/// <summary>
					/// Tags 0 to 2 line up with slots 0 to 2. A tag 3 falls to default and is
					/// skipped, and tags 4 and 5 fill game_exp and vip, which sit in slots 3 and 4.
					/// </summary>
					protected override void decode()
					{
						int tag = -1;
						while(-1 != (tag = this.deserialize.read_tag()))
						{
							switch (tag)
							{
							case 0:
								this.player_id = this.deserialize.read_integer();
								break;
							case 1:
								this.status = this.deserialize.read_string();
								break;
							case 2:
								this.status_start_time = this.deserialize.read_integer();
								break;
							case 4:
								this.game_exp = this.deserialize.read_integer();
								break;
							case 5:
								this.vip = this.deserialize.read_integer();
								break;
							default:
								this.deserialize.read_unknow_data ();
								break;
							}
						}
					}
					/// <summary>
					/// Tests slot bits and writes shifted tags for the last two fields. For
					/// example, vip = 2 sets slot 4 and is written as tag 5, which case 5 in decode
					/// maps back to vip.
					/// </summary>
					public override int encode(Sproto.SprotoStream stream)
					{
						this.serialize.open (stream);
						if (this.has_field.has_field(0)) {
							this.serialize.write_integer (this.player_id, 0);
						}
						if (this.has_field.has_field(1)) {
							this.serialize.write_string (this.status, 1);
						}
						if (this.has_field.has_field(2)) {
							this.serialize.write_integer (this.status_start_time, 2);
						}
						// Slot 3 is written as tag 4, matching case 4 in decode. Keep the two in
						// step when changing either one.
						if (this.has_field.has_field(3)) {
							this.serialize.write_integer (this.game_exp, 4);
						}
						if (this.has_field.has_field(4)) {
							this.serialize.write_integer (this.vip, 5);
						}
						return this.serialize.close();
					}
					/// <summary>
					/// Five, one per presence slot 0 to 4.
					/// </summary>
					private static int max_field_count = 5;
				}
			}
		}
	}
}
