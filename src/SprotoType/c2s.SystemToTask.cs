/*
 * Encodes and decodes sproto messages for account and token login, mail reading and removal, deck
 * updates and removal, player renaming, task reward replies, and a player overview block nested in
 * a reply. Each message class keeps one private backing field per tag. A setter marks that tag's
 * presence bit before storing, and a matching Has* property reads the bit back. The byte[]
 * constructors run decode at once; decode reads tags until read_tag returns -1, stores each known
 * tag through its setter and skips the others. encode goes the other way: between open and close
 * it writes only the fields whose bits are set, in ascending tag order. Nested objects and object
 * lists are read and written through their own classes with read_obj, read_obj_list and write_obj.
 */
namespace SprotoType {
	public partial class c2s {
		public partial class system_fetch_player_overview_info {
			public partial class response : Sproto.SprotoTypeBase {
				public partial class player_overview_info : Sproto.SprotoTypeBase {
					/// <summary>
					/// Backing store for tag 7. It holds 0 until the setter runs, so a decoded 0
					/// and an absent tag look the same here, and only HasVip tells them apart.
					/// </summary>
					private long _vip;
					public long vip {
						get {
							return this._vip;
						}
						set {
							// Each setter marks its tag as present before storing, and that is
							// what makes encode send the field. Assigning 0 still sends it.
							// Leaving the property unset omits it, and the setters offer no way to
							// clear the mark again.
							base.has_field.set_field(7, true);
							this._vip = value;
						}
					}
					/// <summary>
					/// Reads the bit that the vip setter marks. On the receiving side, a sender
					/// that set vip to 0 gives HasVip true and vip 0. A sender that never set it
					/// gives HasVip false with the same vip 0.
					/// </summary>
					public bool HasVip {
						get {
							return base.has_field.has_field(7);
						}
					}
					/// <summary>
					/// Tag 8 value, read and written with the integer calls. Like vip, it stays 0
					/// when the tag never arrives.
					/// </summary>
					private long _task_achievement_score;
					public long task_achievement_score {
						get {
							return this._task_achievement_score;
						}
						set {
							// Marks bit 8 before storing. The bit index must equal the tag that
							// encode passes to write_integer, or Has* and the wire would disagree.
							base.has_field.set_field(8, true);
							this._task_achievement_score = value;
						}
					}
					public bool HasTask_achievement_score {
						get {
							return base.has_field.has_field(8);
						}
					}
					/// <summary>
					/// Tag 9 value. When the tag is absent it stays 0 and
					/// HasMatchmaking_total_score is false.
					/// </summary>
					private long _matchmaking_total_score;
					public long matchmaking_total_score {
						get {
							return this._matchmaking_total_score;
						}
						set {
							base.has_field.set_field(9, true);
							this._matchmaking_total_score = value;
						}
					}
					public bool HasMatchmaking_total_score {
						get {
							return base.has_field.has_field(9);
						}
					}
					/// <summary>
					/// Tag 10 nested object, kept by reference. The setter stores the very instance
					/// it is given, and decode replaces it with a freshly decoded one.
					/// </summary>
					private c2s.system_fetch_player_overview_info.response.overview_pokemon_info _best_pokmeon_info;
					public c2s.system_fetch_player_overview_info.response.overview_pokemon_info best_pokmeon_info {
						get {
							return this._best_pokmeon_info;
						}
						set {
							// Marks bit 10 even when value is null, so assigning null makes encode
							// reach write_obj for tag 10 with a null object.
							base.has_field.set_field(10, true);
							this._best_pokmeon_info = value;
						}
					}
					public bool HasBest_pokmeon_info {
						get {
							return base.has_field.has_field(10);
						}
					}
					/// <summary>
					/// Runs once over the buffer given to the byte[] constructor. Assignments go
					/// through the setters, so afterwards each Has* property tells whether that tag
					/// arrived. A missing tag leaves its value at the type default.
					/// </summary>
					protected override void decode() {
						// Holds the tag of the field just read. -1 is only a starting value; the
						// loop test overwrites it before any case runs.
						int num = -1;
						// read_tag returns -1 when the buffer holds no more fields, which ends the
						// loop. An empty message decodes to an object with nothing marked present.
						while ((num = base.deserialize.read_tag()) != -1) {
							// Each case must use the read call that matches the type the peer
							// wrote under that tag. For example, tag 5 pairs read_string here with
							// write_string in encode.
							switch (num) {
							case 0:
								// Tags 0 to 6 are stored through their properties just like the
								// later tags, so they also set their presence bits as they decode.
								this.adventure_matched_count = base.deserialize.read_integer();
								continue;
							case 1:
								this.adventure_matched_win_count = base.deserialize.read_integer();
								continue;
							case 2:
								this.adventure_prefet_count = base.deserialize.read_integer();
								continue;
							case 3:
								this.adventure_total_defeat = base.deserialize.read_integer();
								continue;
							case 4:
								this.player_skin_tag = base.deserialize.read_integer();
								continue;
							case 5:
								// Tag 5 is the one string among these cases; every other scalar
								// tag here uses read_integer.
								this.name = base.deserialize.read_string();
								continue;
							case 6:
								this.game_exp = base.deserialize.read_integer();
								continue;
							case 7:
								// The integer read from tag 7 is stored through the vip setter, so
								// HasVip turns true at this point.
								this.vip = base.deserialize.read_integer();
								continue;
							case 8:
								this.task_achievement_score = base.deserialize.read_integer();
								continue;
							case 9:
								this.matchmaking_total_score = base.deserialize.read_integer();
								continue;
							case 10:
								// The nested object is decoded through its own type. An absent tag
								// 10 leaves best_pokmeon_info null, so check HasBest_pokmeon_info
								// before reading it.
								this.best_pokmeon_info = base.deserialize.read_obj<c2s.system_fetch_player_overview_info.response.overview_pokemon_info>();
								continue;
							}
							// Only tags without a case reach this line. The unknown field's data
							// is skipped so that reading stays aligned and a peer with a newer
							// schema can still be decoded. Dropping this call would leave the next
							// read_tag starting inside the unread payload.
							base.deserialize.read_unknow_data();
						}
					}
					/// <summary>
					/// Writes the present fields in ascending tag order and returns the value from
					/// close. The tag numbers passed here must match those in decode and in the
					/// peer's schema, or the peer will store values in the wrong fields.
					/// </summary>
					public override int encode(Sproto.SprotoStream stream) {
						// open binds the serializer to the caller's stream. The write calls that
						// follow add to that message until close.
						base.serialize.open(stream);
						// Every field is guarded by its presence bit, so an object built with the
						// parameterless constructor and given no values encodes as an empty
						// message.
						if (base.has_field.has_field(0)) {
							base.serialize.write_integer(this.adventure_matched_count, 0);
						}
						if (base.has_field.has_field(1)) {
							base.serialize.write_integer(this.adventure_matched_win_count, 1);
						}
						if (base.has_field.has_field(2)) {
							base.serialize.write_integer(this.adventure_prefet_count, 2);
						}
						if (base.has_field.has_field(3)) {
							base.serialize.write_integer(this.adventure_total_defeat, 3);
						}
						if (base.has_field.has_field(4)) {
							base.serialize.write_integer(this.player_skin_tag, 4);
						}
						if (base.has_field.has_field(5)) {
							// The name is written only if it was assigned. An assigned null still
							// passes this guard.
							base.serialize.write_string(this.name, 5);
						}
						if (base.has_field.has_field(6)) {
							base.serialize.write_integer(this.game_exp, 6);
						}
						if (base.has_field.has_field(7)) {
							base.serialize.write_integer(this.vip, 7);
						}
						if (base.has_field.has_field(8)) {
							base.serialize.write_integer(this.task_achievement_score, 8);
						}
						if (base.has_field.has_field(9)) {
							base.serialize.write_integer(this.matchmaking_total_score, 9);
						}
						if (base.has_field.has_field(10)) {
							// write_obj writes the nested object under tag 10. A decoded object
							// that lacked tag 10 skips this branch, because its bit was never set.
							base.serialize.write_obj(this.best_pokmeon_info, 10);
						}
						// close finishes the message started by open. Every encode must pair the
						// two calls on the same stream.
						return base.serialize.close();
					}
					/// <summary>
					/// Sizes the presence bitmap for tags 0 through 10. A new tag needs this
					/// raised, or set_field and has_field on that tag fall outside the bitmap.
					/// </summary>
					private static int max_field_count = 11;
				}
			}
		}
		/// <summary>
		/// A reply that carries only a success flag in tag 0.
		/// </summary>
		public class system_get_test_item {
			/// <summary>
			/// A reply whose whole payload is the bool in tag 0. max_field_count of 1 sizes the
			/// presence bitmap for that single tag.
			/// </summary>
			public class response : Sproto.SprotoTypeBase {
				/// <summary>
				/// Defaults to false, so a reply without tag 0 reads as false; HasResult separates
				/// that from an explicit false.
				/// </summary>
				private bool _result;
				private static int max_field_count = 1;
				/// <summary>
				/// Builds an empty message for encoding: no presence bit is set until a setter
				/// runs.
				/// </summary>
				public response() : base(c2s.system_get_test_item.response.max_field_count) {
				}
				/// <summary>
				/// Decodes the buffer while constructing, so the object is filled in as soon as
				/// this constructor returns.
				/// </summary>
				public response(byte[] buffer) : base(c2s.system_get_test_item.response.max_field_count, buffer) {
					this.decode();
				}
				public bool result {
					get {
						return this._result;
					}
					set {
						base.has_field.set_field(0, true);
						this._result = value;
					}
				}
				public bool HasResult {
					get {
						return base.has_field.has_field(0);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						// A one-field message needs no switch: any tag other than 0 is skipped, so
						// unknown fields are tolerated here too.
						if (num != 0) {
							base.deserialize.read_unknow_data();
						}
						else {
							this.result = base.deserialize.read_boolean();
						}
					}
				}
				/// <summary>
				/// An unset result writes nothing, and the peer then decodes result as false with
				/// HasResult false.
				/// </summary>
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_boolean(this.result, 0);
					}
					return base.serialize.close();
				}
			}
		}
		/// <summary>
		/// Login by account. The request carries six string tags numbered 0 to 5, and
		/// max_field_count must stay equal to that count.
		/// </summary>
		public class system_login {
			/// <summary>
			/// Account login request. The six strings are written under tags 0 to 5 in the order
			/// they are declared.
			/// </summary>
			public class request : Sproto.SprotoTypeBase {
				/// <summary>
				/// These backing fields stay null until their setters run. A null field whose bit
				/// is unset is left off the wire.
				/// </summary>
				private string _version;
				private string _account_id;
				private string _uid;
				private string _device_identify;
				private string _platform;
				private string _channel;
				/// <summary>
				/// Equals the number of tags 0 to 5. The same limit rule applies to every
				/// max_field_count in this file.
				/// </summary>
				private static int max_field_count = 6;
				/// <summary>
				/// Builds an outgoing login. Callers set the fields they want sent, and the rest
				/// stay off the wire.
				/// </summary>
				public request() : base(c2s.system_login.request.max_field_count) {
				}
				/// <summary>
				/// Decodes a login body in place. Fields whose tags were absent stay null, and
				/// their Has* properties stay false.
				/// </summary>
				public request(byte[] buffer) : base(c2s.system_login.request.max_field_count, buffer) {
					this.decode();
				}
				/// <summary>
				/// Tag 0 in set_field, has_field, decode and encode alike. Changing it in only one
				/// of these places would split the field across two tags.
				/// </summary>
				public string version {
					get {
						return this._version;
					}
					set {
						base.has_field.set_field(0, true);
						this._version = value;
					}
				}
				public bool HasVersion {
					get {
						return base.has_field.has_field(0);
					}
				}
				/// <summary>
				/// Tag 1. It is marked by set_field(1) here and written by write_string with 1 in
				/// encode.
				/// </summary>
				public string account_id {
					get {
						return this._account_id;
					}
					set {
						base.has_field.set_field(1, true);
						this._account_id = value;
					}
				}
				public bool HasAccount_id {
					get {
						return base.has_field.has_field(1);
					}
				}
				/// <summary>
				/// Tag 2, the third string written.
				/// </summary>
				public string uid {
					get {
						return this._uid;
					}
					set {
						base.has_field.set_field(2, true);
						this._uid = value;
					}
				}
				public bool HasUid {
					get {
						return base.has_field.has_field(2);
					}
				}
				/// <summary>
				/// Tag 3 in this layout.
				/// </summary>
				public string device_identify {
					get {
						return this._device_identify;
					}
					set {
						base.has_field.set_field(3, true);
						this._device_identify = value;
					}
				}
				public bool HasDevice_identify {
					get {
						return base.has_field.has_field(3);
					}
				}
				/// <summary>
				/// Tag 4, marked and written under the same number.
				/// </summary>
				public string platform {
					get {
						return this._platform;
					}
					set {
						base.has_field.set_field(4, true);
						this._platform = value;
					}
				}
				public bool HasPlatform {
					get {
						return base.has_field.has_field(4);
					}
				}
				/// <summary>
				/// Tag 5 is the highest tag, which is why max_field_count is 5 + 1 = 6.
				/// </summary>
				public string channel {
					get {
						return this._channel;
					}
					set {
						base.has_field.set_field(5, true);
						this._channel = value;
					}
				}
				public bool HasChannel {
					get {
						return base.has_field.has_field(5);
					}
				}
				/// <summary>
				/// Tags 0 to 5 map one to one onto the six string properties. A tag of 6 or more
				/// falls out of the switch to the skip below.
				/// </summary>
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						switch (num) {
						case 0:
							this.version = base.deserialize.read_string();
							continue;
						case 1:
							this.account_id = base.deserialize.read_string();
							continue;
						case 2:
							this.uid = base.deserialize.read_string();
							continue;
						case 3:
							this.device_identify = base.deserialize.read_string();
							continue;
						case 4:
							this.platform = base.deserialize.read_string();
							continue;
						case 5:
							this.channel = base.deserialize.read_string();
							continue;
						}
						base.deserialize.read_unknow_data();
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					// A string field is written only when its setter was called. Setting null
					// still marks the field present, and what write_string then does with null
					// depends on the library.
					if (base.has_field.has_field(0)) {
						base.serialize.write_string(this.version, 0);
					}
					if (base.has_field.has_field(1)) {
						base.serialize.write_string(this.account_id, 1);
					}
					if (base.has_field.has_field(2)) {
						base.serialize.write_string(this.uid, 2);
					}
					if (base.has_field.has_field(3)) {
						base.serialize.write_string(this.device_identify, 3);
					}
					if (base.has_field.has_field(4)) {
						base.serialize.write_string(this.platform, 4);
					}
					if (base.has_field.has_field(5)) {
						base.serialize.write_string(this.channel, 5);
					}
					return base.serialize.close();
				}
			}
			/// <summary>
			/// Unlike most replies here, which carry a bool, the login result is an integer code in
			/// tag 0, so a caller can tell more than success from failure. in_battle in tag 1 is a
			/// separate flag.
			/// </summary>
			public class response : Sproto.SprotoTypeBase {
				/// <summary>
				/// 0 when tag 0 is absent, so read HasResult before treating 0 as a returned code.
				/// </summary>
				private long _result;
				/// <summary>
				/// Defaults to false. Without tag 1 the reply reads as false, with HasIn_battle
				/// false.
				/// </summary>
				private bool _in_battle;
				/// <summary>
				/// Two tags, 0 and 1, give a bitmap size of 2.
				/// </summary>
				private static int max_field_count = 2;
				public response() : base(c2s.system_login.response.max_field_count) {
				}
				public response(byte[] buffer) : base(c2s.system_login.response.max_field_count, buffer) {
					this.decode();
				}
				public long result {
					get {
						return this._result;
					}
					set {
						base.has_field.set_field(0, true);
						this._result = value;
					}
				}
				public bool HasResult {
					get {
						return base.has_field.has_field(0);
					}
				}
				public bool in_battle {
					get {
						return this._in_battle;
					}
					set {
						base.has_field.set_field(1, true);
						this._in_battle = value;
					}
				}
				public bool HasIn_battle {
					get {
						return base.has_field.has_field(1);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						// break inside the switch only leaves the switch and the loop goes on to
						// the next tag, so this behaves the same as the continue form used in
						// other decoders.
						switch (num) {
						case 0:
							this.result = base.deserialize.read_integer();
							break;
						case 1:
							this.in_battle = base.deserialize.read_boolean();
							break;
						default:
							base.deserialize.read_unknow_data();
							break;
						}
					}
				}
				/// <summary>
				/// result goes out through write_integer and in_battle through write_boolean,
				/// matching the read_integer and read_boolean calls in decode for tags 0 and 1.
				/// </summary>
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_integer(this.result, 0);
					}
					if (base.has_field.has_field(1)) {
						base.serialize.write_boolean(this.in_battle, 1);
					}
					return base.serialize.close();
				}
			}
		}
		/// <summary>
		/// A reply with a single bool in tag 0, handled by the same decoder as
		/// system_get_test_item: read tag 0, skip anything else.
		/// </summary>
		public class system_notify_watch_playback {
			public class response : Sproto.SprotoTypeBase {
				private bool _result;
				private static int max_field_count = 1;
				public response() : base(c2s.system_notify_watch_playback.response.max_field_count) {
				}
				/// <summary>
				/// Decodes the bool during construction. A body without tag 0 leaves result false
				/// and HasResult false.
				/// </summary>
				public response(byte[] buffer) : base(c2s.system_notify_watch_playback.response.max_field_count, buffer) {
					this.decode();
				}
				public bool result {
					get {
						return this._result;
					}
					set {
						base.has_field.set_field(0, true);
						this._result = value;
					}
				}
				public bool HasResult {
					get {
						return base.has_field.has_field(0);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						if (num != 0) {
							base.deserialize.read_unknow_data();
						}
						else {
							this.result = base.deserialize.read_boolean();
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_boolean(this.result, 0);
					}
					return base.serialize.close();
				}
			}
		}
		/// <summary>
		/// Reply to reading all mail. It carries only a bool result in tag 0, with no reward list,
		/// unlike the reply to system_read_player_mail.
		/// </summary>
		public class system_read_all_player_mail {
			public class response : Sproto.SprotoTypeBase {
				private bool _result;
				private static int max_field_count = 1;
				public response() : base(c2s.system_read_all_player_mail.response.max_field_count) {
				}
				public response(byte[] buffer) : base(c2s.system_read_all_player_mail.response.max_field_count, buffer) {
					this.decode();
				}
				public bool result {
					get {
						return this._result;
					}
					set {
						base.has_field.set_field(0, true);
						this._result = value;
					}
				}
				public bool HasResult {
					get {
						return base.has_field.has_field(0);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						if (num != 0) {
							base.deserialize.read_unknow_data();
						}
						else {
							this.result = base.deserialize.read_boolean();
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_boolean(this.result, 0);
					}
					return base.serialize.close();
				}
			}
		}
		/// <summary>
		/// Request naming one mail by its 64-bit id in tag 0.
		/// </summary>
		public class system_read_player_mail {
			public class request : Sproto.SprotoTypeBase {
				private long _mail_id;
				private static int max_field_count = 1;
				public request() : base(c2s.system_read_player_mail.request.max_field_count) {
				}
				public request(byte[] buffer) : base(c2s.system_read_player_mail.request.max_field_count, buffer) {
					this.decode();
				}
				/// <summary>
				/// Setting mail_id marks tag 0, so an assigned id of 0 is still sent.
				/// </summary>
				public long mail_id {
					get {
						return this._mail_id;
					}
					set {
						base.has_field.set_field(0, true);
						this._mail_id = value;
					}
				}
				public bool HasMail_id {
					get {
						return base.has_field.has_field(0);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						if (num != 0) {
							base.deserialize.read_unknow_data();
						}
						else {
							// The id is stored through the setter, so HasMail_id is true after
							// decode whenever tag 0 arrived.
							this.mail_id = base.deserialize.read_integer();
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_integer(this.mail_id, 0);
					}
					return base.serialize.close();
				}
			}
			/// <summary>
			/// Reply to reading one mail. reward_list is only set when tag 1 arrives. Otherwise it
			/// stays null, not an empty list.
			/// </summary>
			public class response : Sproto.SprotoTypeBase {
				/// <summary>
				/// False, with HasResult false, when tag 0 is absent.
				/// </summary>
				private bool _result;
				/// <summary>
				/// Holds the decoded list or the list a caller assigned.
				/// </summary>
				private System.Collections.Generic.List<c2s.system_read_player_mail.response.mail_item_info> _reward_list;
				private static int max_field_count = 2;
				public response() : base(c2s.system_read_player_mail.response.max_field_count) {
				}
				public response(byte[] buffer) : base(c2s.system_read_player_mail.response.max_field_count, buffer) {
					this.decode();
				}
				public bool result {
					get {
						return this._result;
					}
					set {
						base.has_field.set_field(0, true);
						this._result = value;
					}
				}
				public bool HasResult {
					get {
						return base.has_field.has_field(0);
					}
				}
				/// <summary>
				/// The setter stores the caller's list by reference, so entries added to that list
				/// before encode are written too.
				/// </summary>
				public System.Collections.Generic.List<c2s.system_read_player_mail.response.mail_item_info> reward_list {
					get {
						return this._reward_list;
					}
					set {
						base.has_field.set_field(1, true);
						this._reward_list = value;
					}
				}
				public bool HasReward_list {
					get {
						return base.has_field.has_field(1);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						switch (num) {
						case 0:
							this.result = base.deserialize.read_boolean();
							break;
						case 1:
							// Decodes an array of mail_item_info objects. Each element runs its
							// own decode and skips its own unknown tags.
							this.reward_list = base.deserialize.read_obj_list<c2s.system_read_player_mail.response.mail_item_info>();
							break;
						default:
							base.deserialize.read_unknow_data();
							break;
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_boolean(this.result, 0);
					}
					if (base.has_field.has_field(1)) {
						// Writes the whole list under tag 1. The list must be non-null whenever
						// its field is marked present.
						base.serialize.write_obj<c2s.system_read_player_mail.response.mail_item_info>(this.reward_list, 1);
					}
					return base.serialize.close();
				}
				/// <summary>
				/// One reward entry: an item tag and a count, both 64-bit integers on the wire.
				/// </summary>
				public class mail_item_info : Sproto.SprotoTypeBase {
					/// <summary>
					/// Item tag in tag 0, 0 when absent.
					/// </summary>
					private long _item_tag;
					/// <summary>
					/// The count in tag 1. Its property shares the name num with the tag variable
					/// that decode declares.
					/// </summary>
					private long _num;
					private static int max_field_count = 2;
					public mail_item_info() : base(c2s.system_read_player_mail.response.mail_item_info.max_field_count) {
					}
					public mail_item_info(byte[] buffer) : base(c2s.system_read_player_mail.response.mail_item_info.max_field_count, buffer) {
						this.decode();
					}
					public long item_tag {
						get {
							return this._item_tag;
						}
						set {
							base.has_field.set_field(0, true);
							this._item_tag = value;
						}
					}
					public bool HasItem_tag {
						get {
							return base.has_field.has_field(0);
						}
					}
					public long num {
						get {
							return this._num;
						}
						set {
							base.has_field.set_field(1, true);
							this._num = value;
						}
					}
					public bool HasNum {
						get {
							return base.has_field.has_field(1);
						}
					}
					protected override void decode() {
						// This local num holds the current tag and hides the num property inside
						// decode, which is why the tag 1 case assigns through this.num.
						int num = -1;
						while ((num = base.deserialize.read_tag()) != -1) {
							switch (num) {
							case 0:
								this.item_tag = base.deserialize.read_integer();
								break;
							case 1:
								// this.num targets the count property; a bare num here would name
								// the local tag variable declared above.
								this.num = base.deserialize.read_integer();
								break;
							default:
								base.deserialize.read_unknow_data();
								break;
							}
						}
					}
					/// <summary>
					/// Writes item_tag and num only when set. An entry with only item_tag set
					/// reaches the peer with HasNum false and num 0.
					/// </summary>
					public override int encode(Sproto.SprotoStream stream) {
						base.serialize.open(stream);
						if (base.has_field.has_field(0)) {
							base.serialize.write_integer(this.item_tag, 0);
						}
						if (base.has_field.has_field(1)) {
							base.serialize.write_integer(this.num, 1);
						}
						return base.serialize.close();
					}
				}
			}
		}
		/// <summary>
		/// Removes several mails in one request. The ids travel as a single integer array under tag
		/// 0.
		/// </summary>
		public class system_remove_mail {
			/// <summary>
			/// All ids go into one field, so removing three mails is a single request with a
			/// three-element list under tag 0.
			/// </summary>
			public class request : Sproto.SprotoTypeBase {
				/// <summary>
				/// Null until it is assigned or decoded. Assigning null still marks tag 0 present.
				/// </summary>
				private System.Collections.Generic.List<long> _mail_id_list;
				private static int max_field_count = 1;
				public request() : base(c2s.system_remove_mail.request.max_field_count) {
				}
				public request(byte[] buffer) : base(c2s.system_remove_mail.request.max_field_count, buffer) {
					this.decode();
				}
				/// <summary>
				/// The setter keeps the caller's list object, so ids added to it after assignment
				/// but before encode are sent as well.
				/// </summary>
				public System.Collections.Generic.List<long> mail_id_list {
					get {
						return this._mail_id_list;
					}
					set {
						base.has_field.set_field(0, true);
						this._mail_id_list = value;
					}
				}
				public bool HasMail_id_list {
					get {
						return base.has_field.has_field(0);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						if (num != 0) {
							base.deserialize.read_unknow_data();
						}
						else {
							// The list object comes from the deserializer and replaces any earlier
							// list. Duplicate ids are kept as sent.
							this.mail_id_list = base.deserialize.read_integer_list();
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						// Writes mail_id_list as an integer array. This overload takes a
						// List<long>, unlike the scalar write_integer calls.
						base.serialize.write_integer(this.mail_id_list, 0);
					}
					return base.serialize.close();
				}
			}
			/// <summary>
			/// Bool reply to the removal. It carries only result in tag 0, with no outcome for each
			/// id.
			/// </summary>
			public class response : Sproto.SprotoTypeBase {
				private bool _result;
				private static int max_field_count = 1;
				public response() : base(c2s.system_remove_mail.response.max_field_count) {
				}
				public response(byte[] buffer) : base(c2s.system_remove_mail.response.max_field_count, buffer) {
					this.decode();
				}
				public bool result {
					get {
						return this._result;
					}
					set {
						base.has_field.set_field(0, true);
						this._result = value;
					}
				}
				public bool HasResult {
					get {
						return base.has_field.has_field(0);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						if (num != 0) {
							base.deserialize.read_unknow_data();
						}
						else {
							this.result = base.deserialize.read_boolean();
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_boolean(this.result, 0);
					}
					return base.serialize.close();
				}
			}
		}
		/// <summary>
		/// Request that removes one deck, named by the 64-bit card_set_id in tag 0.
		/// </summary>
		public class system_remove_personal_card_set {
			public class request : Sproto.SprotoTypeBase {
				private long _card_set_id;
				private static int max_field_count = 1;
				public request() : base(c2s.system_remove_personal_card_set.request.max_field_count) {
				}
				public request(byte[] buffer) : base(c2s.system_remove_personal_card_set.request.max_field_count, buffer) {
					this.decode();
				}
				public long card_set_id {
					get {
						return this._card_set_id;
					}
					set {
						base.has_field.set_field(0, true);
						// Marks tag 0 before storing, so a deck id of 0 is still written once
						// assigned.
						this._card_set_id = value;
					}
				}
				public bool HasCard_set_id {
					get {
						return base.has_field.has_field(0);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						if (num != 0) {
							base.deserialize.read_unknow_data();
						}
						else {
							this.card_set_id = base.deserialize.read_integer();
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_integer(this.card_set_id, 0);
					}
					return base.serialize.close();
				}
			}
			/// <summary>
			/// Bool reply to the deck removal, decoded the same way: read tag 0, skip anything
			/// else.
			/// </summary>
			public class response : Sproto.SprotoTypeBase {
				private bool _result;
				private static int max_field_count = 1;
				public response() : base(c2s.system_remove_personal_card_set.response.max_field_count) {
				}
				public response(byte[] buffer) : base(c2s.system_remove_personal_card_set.response.max_field_count, buffer) {
					this.decode();
				}
				public bool result {
					get {
						return this._result;
					}
					set {
						base.has_field.set_field(0, true);
						this._result = value;
					}
				}
				public bool HasResult {
					get {
						return base.has_field.has_field(0);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						if (num != 0) {
							base.deserialize.read_unknow_data();
						}
						else {
							this.result = base.deserialize.read_boolean();
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_boolean(this.result, 0);
					}
					return base.serialize.close();
				}
			}
		}
		/// <summary>
		/// Login by token. The field layout matches system_login except that account_id and uid are
		/// replaced by token, so every later tag shifts down by one: device_identify is 2 here but
		/// 3 in system_login.
		/// </summary>
		public class system_token_login {
			/// <summary>
			/// Token login request: five strings under tags 0 to 4.
			/// </summary>
			public class request : Sproto.SprotoTypeBase {
				private string _version;
				private string _token;
				private string _device_identify;
				private string _platform;
				private string _channel;
				/// <summary>
				/// Five tags, numbered 0 to 4, give a bitmap size of 4 + 1 = 5.
				/// </summary>
				private static int max_field_count = 5;
				public request() : base(c2s.system_token_login.request.max_field_count) {
				}
				public request(byte[] buffer) : base(c2s.system_token_login.request.max_field_count, buffer) {
					this.decode();
				}
				public string version {
					get {
						return this._version;
					}
					set {
						base.has_field.set_field(0, true);
						this._version = value;
					}
				}
				public bool HasVersion {
					get {
						return base.has_field.has_field(0);
					}
				}
				/// <summary>
				/// Tag 1 holds the token string, and it is sent only if the setter ran.
				/// </summary>
				public string token {
					get {
						return this._token;
					}
					set {
						base.has_field.set_field(1, true);
						this._token = value;
					}
				}
				public bool HasToken {
					get {
						return base.has_field.has_field(1);
					}
				}
				public string device_identify {
					get {
						return this._device_identify;
					}
					set {
						base.has_field.set_field(2, true);
						this._device_identify = value;
					}
				}
				public bool HasDevice_identify {
					get {
						return base.has_field.has_field(2);
					}
				}
				public string platform {
					get {
						return this._platform;
					}
					set {
						base.has_field.set_field(3, true);
						this._platform = value;
					}
				}
				public bool HasPlatform {
					get {
						return base.has_field.has_field(3);
					}
				}
				public string channel {
					get {
						return this._channel;
					}
					set {
						base.has_field.set_field(4, true);
						this._channel = value;
					}
				}
				public bool HasChannel {
					get {
						return base.has_field.has_field(4);
					}
				}
				/// <summary>
				/// A body written in the system_login layout would decode here with its tag 1 read
				/// as token and its tag 5 skipped by read_unknow_data, since this switch stops at
				/// tag 4.
				/// </summary>
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						switch (num) {
						case 0:
							this.version = base.deserialize.read_string();
							continue;
						case 1:
							this.token = base.deserialize.read_string();
							continue;
						case 2:
							this.device_identify = base.deserialize.read_string();
							continue;
						case 3:
							this.platform = base.deserialize.read_string();
							continue;
						case 4:
							this.channel = base.deserialize.read_string();
							continue;
						}
						base.deserialize.read_unknow_data();
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_string(this.version, 0);
					}
					if (base.has_field.has_field(1)) {
						base.serialize.write_string(this.token, 1);
					}
					if (base.has_field.has_field(2)) {
						base.serialize.write_string(this.device_identify, 2);
					}
					if (base.has_field.has_field(3)) {
						base.serialize.write_string(this.platform, 3);
					}
					if (base.has_field.has_field(4)) {
						base.serialize.write_string(this.channel, 4);
					}
					return base.serialize.close();
				}
			}
			/// <summary>
			/// The same shape as the system_login reply: an integer result and an in_battle flag.
			/// </summary>
			public class response : Sproto.SprotoTypeBase {
				/// <summary>
				/// Same defaults as the account login reply: result is 0 and in_battle is false
				/// when their tags are absent.
				/// </summary>
				private long _result;
				private bool _in_battle;
				private static int max_field_count = 2;
				public response() : base(c2s.system_token_login.response.max_field_count) {
				}
				public response(byte[] buffer) : base(c2s.system_token_login.response.max_field_count, buffer) {
					this.decode();
				}
				public long result {
					get {
						return this._result;
					}
					set {
						base.has_field.set_field(0, true);
						this._result = value;
					}
				}
				public bool HasResult {
					get {
						return base.has_field.has_field(0);
					}
				}
				public bool in_battle {
					get {
						return this._in_battle;
					}
					set {
						base.has_field.set_field(1, true);
						this._in_battle = value;
					}
				}
				public bool HasIn_battle {
					get {
						return base.has_field.has_field(1);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						switch (num) {
						case 0:
							this.result = base.deserialize.read_integer();
							break;
						case 1:
							this.in_battle = base.deserialize.read_boolean();
							break;
						default:
							base.deserialize.read_unknow_data();
							break;
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_integer(this.result, 0);
					}
					if (base.has_field.has_field(1)) {
						base.serialize.write_boolean(this.in_battle, 1);
					}
					return base.serialize.close();
				}
			}
		}
		/// <summary>
		/// Sends a full deck object together with the id of the deck it belongs to. Both are
		/// optional on the wire, so the receiver must check the Has* properties.
		/// </summary>
		public class system_update_personal_card_set {
			/// <summary>
			/// Deck update request: the deck body in tag 0 and its id in tag 1.
			/// </summary>
			public class request : Sproto.SprotoTypeBase {
				/// <summary>
				/// A nested c2s.system_card_set kept by reference, so encode writes whatever state
				/// that object holds at the moment encode runs.
				/// </summary>
				private c2s.system_card_set _card_set_info;
				private long _card_set_id;
				private static int max_field_count = 2;
				public request() : base(c2s.system_update_personal_card_set.request.max_field_count) {
				}
				public request(byte[] buffer) : base(c2s.system_update_personal_card_set.request.max_field_count, buffer) {
					this.decode();
				}
				public c2s.system_card_set card_set_info {
					get {
						return this._card_set_info;
					}
					set {
						base.has_field.set_field(0, true);
						this._card_set_info = value;
					}
				}
				public bool HasCard_set_info {
					get {
						return base.has_field.has_field(0);
					}
				}
				public long card_set_id {
					get {
						return this._card_set_id;
					}
					set {
						base.has_field.set_field(1, true);
						// Marks tag 1 before storing, so an assigned id of 0 is still sent.
						this._card_set_id = value;
					}
				}
				public bool HasCard_set_id {
					get {
						return base.has_field.has_field(1);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						switch (num) {
						case 0:
							// The deck body is decoded as a nested c2s.system_card_set and stays
							// null when tag 0 is absent.
							this.card_set_info = base.deserialize.read_obj<c2s.system_card_set>();
							break;
						case 1:
							this.card_set_id = base.deserialize.read_integer();
							break;
						default:
							base.deserialize.read_unknow_data();
							break;
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						// Writes the nested deck with write_obj under tag 0. Assigning null to
						// card_set_info still sets the bit, so the null reaches this call.
						base.serialize.write_obj(this.card_set_info, 0);
					}
					if (base.has_field.has_field(1)) {
						base.serialize.write_integer(this.card_set_id, 1);
					}
					return base.serialize.close();
				}
			}
			/// <summary>
			/// When result is false, error_code in tag 1 may carry the reason. It is present only
			/// if the sender set it.
			/// </summary>
			public class response : Sproto.SprotoTypeBase {
				/// <summary>
				/// A reply that carries only tag 0 leaves error_code at 0, with HasError_code
				/// false.
				/// </summary>
				private bool _result;
				private long _error_code;
				private static int max_field_count = 2;
				public response() : base(c2s.system_update_personal_card_set.response.max_field_count) {
				}
				public response(byte[] buffer) : base(c2s.system_update_personal_card_set.response.max_field_count, buffer) {
					this.decode();
				}
				public bool result {
					get {
						return this._result;
					}
					set {
						base.has_field.set_field(0, true);
						this._result = value;
					}
				}
				public bool HasResult {
					get {
						return base.has_field.has_field(0);
					}
				}
				public long error_code {
					get {
						return this._error_code;
					}
					set {
						base.has_field.set_field(1, true);
						this._error_code = value;
					}
				}
				public bool HasError_code {
					get {
						return base.has_field.has_field(1);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						switch (num) {
						case 0:
							this.result = base.deserialize.read_boolean();
							break;
						case 1:
							// The code is stored through its setter, so HasError_code is true only
							// when tag 1 was in the body.
							this.error_code = base.deserialize.read_integer();
							break;
						default:
							base.deserialize.read_unknow_data();
							break;
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_boolean(this.result, 0);
					}
					if (base.has_field.has_field(1)) {
						base.serialize.write_integer(this.error_code, 1);
					}
					return base.serialize.close();
				}
			}
		}
		/// <summary>
		/// Rename request carrying the new name as the string in tag 0.
		/// </summary>
		public class system_update_player_name {
			public class request : Sproto.SprotoTypeBase {
				private string _player_name;
				private static int max_field_count = 1;
				public request() : base(c2s.system_update_player_name.request.max_field_count) {
				}
				public request(byte[] buffer) : base(c2s.system_update_player_name.request.max_field_count, buffer) {
					this.decode();
				}
				public string player_name {
					get {
						return this._player_name;
					}
					set {
						base.has_field.set_field(0, true);
						// Marks tag 0 before storing, so an assigned empty or null name still
						// passes the guard in encode.
						this._player_name = value;
					}
				}
				public bool HasPlayer_name {
					get {
						return base.has_field.has_field(0);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						if (num != 0) {
							base.deserialize.read_unknow_data();
						}
						else {
							this.player_name = base.deserialize.read_string();
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_string(this.player_name, 0);
					}
					return base.serialize.close();
				}
			}
			/// <summary>
			/// The rename reply reports an integer result code rather than a bool.
			/// </summary>
			public class response : Sproto.SprotoTypeBase {
				/// <summary>
				/// 0 when absent. HasResult tells a sent 0 from a missing tag.
				/// </summary>
				private long _result;
				private static int max_field_count = 1;
				public response() : base(c2s.system_update_player_name.response.max_field_count) {
				}
				public response(byte[] buffer) : base(c2s.system_update_player_name.response.max_field_count, buffer) {
					this.decode();
				}
				public long result {
					get {
						return this._result;
					}
					set {
						base.has_field.set_field(0, true);
						this._result = value;
					}
				}
				public bool HasResult {
					get {
						return base.has_field.has_field(0);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						if (num != 0) {
							base.deserialize.read_unknow_data();
						}
						else {
							// Stored through the setter, so HasResult becomes true here.
							this.result = base.deserialize.read_integer();
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_integer(this.result, 0);
					}
					return base.serialize.close();
				}
			}
		}
		/// <summary>
		/// reward_item is null unless tag 1 was received, even when result is true.
		/// </summary>
		public class task_earn_achievement_level_reward {
			/// <summary>
			/// Reply with a bool in tag 0 and a list of items in tag 1.
			/// </summary>
			public class response : Sproto.SprotoTypeBase {
				private bool _result;
				/// <summary>
				/// A list of c2s.item_info, decoded element by element through read_obj_list.
				/// </summary>
				private System.Collections.Generic.List<c2s.item_info> _reward_item;
				private static int max_field_count = 2;
				public response() : base(c2s.task_earn_achievement_level_reward.response.max_field_count) {
				}
				public response(byte[] buffer) : base(c2s.task_earn_achievement_level_reward.response.max_field_count, buffer) {
					this.decode();
				}
				public bool result {
					get {
						return this._result;
					}
					set {
						base.has_field.set_field(0, true);
						this._result = value;
					}
				}
				public bool HasResult {
					get {
						return base.has_field.has_field(0);
					}
				}
				public System.Collections.Generic.List<c2s.item_info> reward_item {
					get {
						return this._reward_item;
					}
					set {
						base.has_field.set_field(1, true);
						this._reward_item = value;
					}
				}
				public bool HasReward_item {
					get {
						return base.has_field.has_field(1);
					}
				}
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						switch (num) {
						case 0:
							this.result = base.deserialize.read_boolean();
							break;
						case 1:
							// Replaces any list assigned earlier with the decoded one, and marks
							// tag 1 present.
							this.reward_item = base.deserialize.read_obj_list<c2s.item_info>();
							break;
						default:
							base.deserialize.read_unknow_data();
							break;
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream) {
					base.serialize.open(stream);
					if (base.has_field.has_field(0)) {
						base.serialize.write_boolean(this.result, 0);
					}
					if (base.has_field.has_field(1)) {
						// Writes the reward list with write_obj under tag 1 when its bit is set.
						// The same guard keeps a list that was never assigned off the wire.
						base.serialize.write_obj<c2s.item_info>(this.reward_item, 1);
					}
					return base.serialize.close();
				}
			}
		}
		public partial class task_earn_achievement_reward {
			public partial class request : Sproto.SprotoTypeBase {
				/// <summary>
				/// Achievement identifier in tag 0, 0 when absent.
				/// </summary>
				private long _achievement_tag;
				/// <summary>
				/// Difficulty identifier in tag 1, read and stored the same way as the achievement
				/// identifier.
				/// </summary>
				private long _difficulty_tag;
				/// <summary>
				/// The constructors read max_field_count, which must cover tags 0 and 1 used below.
				/// </summary>
				public request() : base(c2s.task_earn_achievement_reward.request.max_field_count) {
				}
				/// <summary>
				/// Decodes the body while constructing, and fills achievement_tag and
				/// difficulty_tag only for the tags present in the buffer.
				/// </summary>
				public request(byte[] buffer) : base(c2s.task_earn_achievement_reward.request.max_field_count, buffer) {
					this.decode();
				}
				public long achievement_tag {
					get {
						return this._achievement_tag;
					}
					set {
						base.has_field.set_field(0, true);
						this._achievement_tag = value;
					}
				}
				public bool HasAchievement_tag {
					get {
						return base.has_field.has_field(0);
					}
				}
				public long difficulty_tag {
					get {
						return this._difficulty_tag;
					}
					set {
						base.has_field.set_field(1, true);
						this._difficulty_tag = value;
					}
				}
				public bool HasDifficulty_tag {
					get {
						return base.has_field.has_field(1);
					}
				}
				/// <summary>
				/// This part of the class shows only decode for the two integer tags. Any other tag
				/// is skipped.
				/// </summary>
				protected override void decode() {
					int num = -1;
					while ((num = base.deserialize.read_tag()) != -1) {
						switch (num) {
						case 0:
							this.achievement_tag = base.deserialize.read_integer();
							break;
						case 1:
							this.difficulty_tag = base.deserialize.read_integer();
							break;
						default:
							base.deserialize.read_unknow_data();
							break;
						}
					}
				}
			}
		}
	}
}
