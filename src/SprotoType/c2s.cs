/*
 * Defines the request and response message types for a set of client-to-server adventure calls,
 * each built on SprotoTypeBase from the Sproto library. Every message keeps a presence bitmap in
 * has_field, and each property setter marks its bit, so a field counts as present whenever it was
 * assigned, even to 0, false or an empty list. encode opens the serializer, writes only the fields
 * whose bits are set under their tag numbers, then closes it. decode reads tags until read_tag
 * returns -1, sends each known tag to the matching setter, and skips tags it does not recognise.
 * Nested types such as player_position and qustion_info are written and read as embedded objects
 * through write_obj and read_obj.
 */
using System.Collections.Generic;
using Sproto;


namespace SprotoType
{
	public partial class c2s {
		public c2s() {}
		/// <summary>
		/// Container for the adventure_active_event call; its request and response classes hold the
		/// data, and this outer class has no state of its own.
		/// </summary>
		public class adventure_active_event {
			public adventure_active_event() {}
			/// <summary>
			/// Four-field request; the bit index a setter marks, the tag encode writes and the case
			/// decode matches are the same number for each field, so renumbering one without the
			/// other two breaks round trips.
			/// </summary>
			public class request : SprotoTypeBase {
				/// <summary>
				/// Passed to the base constructor to size the field bookkeeping; it equals the
				/// number of tags 0 to 3 handled below, so a new field needs this count raised as
				/// well.
				/// </summary>
				private static int max_field_count = 4;
				public request() : base(max_field_count) {}
				/// <summary>
				/// The base constructor takes the raw bytes first, and decode then runs inside this
				/// constructor, so the object is fully filled in when construction returns.
				/// </summary>
				public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private long _event_id;
				public long event_id {
					get { return _event_id; }
					// Marking bit 0 in the setter is what lets encode include this field; a value
					// written straight into _event_id would keep the bit clear and never be sent.
					set { has_field.set_field(0, true); _event_id = value; }
				}
				/// <summary>
				/// Tells an unset field apart from one set to 0: a fresh request reports false here
				/// and event_id reads 0, while after event_id = 0 the getter still reads 0 but this
				/// reports true.
				/// </summary>
				public bool HasEvent_id {
					get { return has_field.has_field(0); }
				}
				private long _strength_modify;
				public long strength_modify {
					get { return _strength_modify; }
					set { has_field.set_field(1, true); _strength_modify = value; }
				}
				public bool HasStrength_modify {
					get { return has_field.has_field(1); }
				}
				/// <summary>
				/// Written with the same write_integer call as the scalar fields; the overload
				/// taking List&lt;long&gt; picks the list encoding for it.
				/// </summary>
				private List<long> _pokemon_list;
				public List<long> pokemon_list {
					get { return _pokemon_list; }
					set { has_field.set_field(2, true); _pokemon_list = value; }
				}
				public bool HasPokemon_list {
					get { return has_field.has_field(2); }
				}
				/// <summary>
				/// Embedded object using the nested player_position type; encode hands it to
				/// write_obj and decode rebuilds it with read_obj&lt;player_position&gt;.
				/// </summary>
				private player_position _position;
				public player_position position {
					get { return _position; }
					set { has_field.set_field(3, true); _position = value; }
				}
				public bool HasPosition {
					get { return has_field.has_field(3); }
				}

				/// <summary>
				/// Assigns through the public setters instead of the backing fields, so every
				/// decoded field also gets its presence bit and re-encoding the object sends the
				/// same set of tags.
				/// </summary>
				protected override void decode () {
					int tag = -1;
					// read_tag returns -1 once the input is used up, which ends the loop; an empty
					// buffer therefore leaves every Has property false and all fields at their
					// defaults.
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							event_id = deserialize.read_integer ();
							break;
						case 1:
							strength_modify = deserialize.read_integer ();
							break;
						case 2:
							pokemon_list = deserialize.read_integer_list ();
							break;
						case 3:
							position = deserialize.read_obj<player_position> ();
							break;
						// A tag outside 0 to 3, for example a 4 from a longer schema, lands here;
						// read_unknow_data consumes it so the next read_tag starts at the
						// following field instead of in the middle of this one.
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// For a request with event_id = 5 and position set but nothing else assigned, only
				/// tags 0 and 3 are written, and a peer decoding it sees HasStrength_modify and
				/// HasPokemon_list as false.
				/// </summary>
				public override int encode (SprotoStream stream) {
					// open must come before any write, and close must come after the last one; the
					// writes in between are checked in tag order 0 to 3.
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_integer (event_id, 0);
					}
					if(has_field.has_field(1)) {
						this.serialize.write_integer (strength_modify, 1);
					}
					if(has_field.has_field(2)) {
						this.serialize.write_integer (pokemon_list, 2);
					}
					if(has_field.has_field(3)) {
						this.serialize.write_obj (position, 3);
					}
					// The value close returns becomes encode's result for the caller.
					return this.serialize.close ();
				}

				/// <summary>
				/// Three-field object carried inside the request under tag 3; it follows the same
				/// bitmap, encode and decode pattern as its parent, with all three coordinates held
				/// as strings.
				/// </summary>
				public class player_position : SprotoTypeBase {
					private static int max_field_count = 3;
					public player_position() : base(max_field_count) {}
					public player_position(byte[] buffer) : base(max_field_count, buffer) { decode (); }

					/// <summary>
					/// Stored and sent as a string through write_string and read_string, not as a
					/// number, so callers produce and parse the text themselves.
					/// </summary>
					private string _x;
					public string x {
						get { return _x; }
						set { has_field.set_field(0, true); _x = value; }
					}
					public bool HasX {
						get { return has_field.has_field(0); }
					}
					private string _y;
					public string y {
						get { return _y; }
						set { has_field.set_field(1, true); _y = value; }
					}
					public bool HasY {
						get { return has_field.has_field(1); }
					}
					private string _z;
					public string z {
						get { return _z; }
						set { has_field.set_field(2, true); _z = value; }
					}
					public bool HasZ {
						get { return has_field.has_field(2); }
					}

					/// <summary>
					/// Same tag loop as the parent's decode, limited to tags 0 to 2, with any other
					/// tag skipped by read_unknow_data.
					/// </summary>
					protected override void decode () {
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
							case 0:
								x = deserialize.read_string ();
								break;
							case 1:
								y = deserialize.read_string ();
								break;
							case 2:
								z = deserialize.read_string ();
								break;
							default:
								deserialize.read_unknow_data ();
								break;
							}
						}
					}
					/// <summary>
					/// Writes only the coordinates whose bits are set; a position where only x was
					/// assigned goes out with tag 0 alone.
					/// </summary>
					public override int encode (SprotoStream stream) {
						this.serialize.open (stream);
						if(has_field.has_field(0)) {
							this.serialize.write_string (x, 0);
						}
						if(has_field.has_field(1)) {
							this.serialize.write_string (y, 1);
						}
						if(has_field.has_field(2)) {
							this.serialize.write_string (z, 2);
						}
						return this.serialize.close ();
					}
				}
			}
			/// <summary>
			/// Two-field reply: a boolean under tag 0 and an embedded qustion_info under tag 1,
			/// each written only when its bit is set.
			/// </summary>
			public class response : SprotoTypeBase {
				private static int max_field_count = 2;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}
				/// <summary>
				/// Set only when assigned or decoded from tag 1; while HasQustion_data is false the
				/// getter returns whatever _qustion_data holds, which is null for a new response.
				/// </summary>
				private qustion_info _qustion_data;
				public qustion_info qustion_data {
					get { return _qustion_data; }
					set { has_field.set_field(1, true); _qustion_data = value; }
				}
				public bool HasQustion_data {
					get { return has_field.has_field(1); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						case 1:
							// Builds a new qustion_info from the embedded bytes and stores it
							// through the setter, which also marks bit 1.
							qustion_data = deserialize.read_obj<qustion_info> ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					if(has_field.has_field(1)) {
						this.serialize.write_obj (qustion_data, 1);
					}
					return this.serialize.close ();
				}

				/// <summary>
				/// Nested object holding one integer under tag 0 and a list of integers under tag
				/// 1; the list is encoded with the List&lt;long&gt; overload of write_integer.
				/// </summary>
				public class qustion_info : SprotoTypeBase {
					private static int max_field_count = 2;
					public qustion_info() : base(max_field_count) {}
					public qustion_info(byte[] buffer) : base(max_field_count, buffer) { decode (); }

					private long _question_tag;
					public long question_tag {
						get { return _question_tag; }
						set { has_field.set_field(0, true); _question_tag = value; }
					}
					public bool HasQuestion_tag {
						get { return has_field.has_field(0); }
					}
					/// <summary>
					/// A list here, while the request of adventure_answer_question declares a field
					/// of the same name as a single long.
					/// </summary>
					private List<long> _choice_tag;
					public List<long> choice_tag {
						get { return _choice_tag; }
						set { has_field.set_field(1, true); _choice_tag = value; }
					}
					public bool HasChoice_tag {
						get { return has_field.has_field(1); }
					}

					protected override void decode () {
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
							case 0:
								question_tag = deserialize.read_integer ();
								break;
							case 1:
								choice_tag = deserialize.read_integer_list ();
								break;
							default:
								deserialize.read_unknow_data ();
								break;
							}
						}
					}
					public override int encode (SprotoStream stream) {
						this.serialize.open (stream);
						if(has_field.has_field(0)) {
							this.serialize.write_integer (question_tag, 0);
						}
						if(has_field.has_field(1)) {
							this.serialize.write_integer (choice_tag, 1);
						}
						return this.serialize.close ();
					}
				}
			}
		}
		/// <summary>
		/// Container for adventure_answer_question; its request carries one integer and its
		/// response two booleans.
		/// </summary>
		public class adventure_answer_question {
			public adventure_answer_question() {}
			public class request : SprotoTypeBase {
				private static int max_field_count = 1;
				public request() : base(max_field_count) {}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				/// <summary>
				/// Tag 0 and the only field, so max_field_count is 1; encoding a request that never
				/// had this set writes no fields at all.
				/// </summary>
				private long _choice_tag;
				public long choice_tag {
					get { return _choice_tag; }
					set { has_field.set_field(0, true); _choice_tag = value; }
				}
				public bool HasChoice_tag {
					get { return has_field.has_field(0); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							choice_tag = deserialize.read_integer ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_integer (choice_tag, 0);
					}
					return this.serialize.close ();
				}
			}
			/// <summary>
			/// Both fields are booleans read with read_boolean; HasResult and HasQustion_success
			/// tell a false value apart from one that was never sent.
			/// </summary>
			public class response : SprotoTypeBase {
				private static int max_field_count = 2;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}
				private bool _qustion_success;
				public bool qustion_success {
					get { return _qustion_success; }
					set { has_field.set_field(1, true); _qustion_success = value; }
				}
				public bool HasQustion_success {
					get { return has_field.has_field(1); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						case 1:
							qustion_success = deserialize.read_boolean ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					if(has_field.has_field(1)) {
						this.serialize.write_boolean (qustion_success, 1);
					}
					return this.serialize.close ();
				}
			}
		}
		/// <summary>
		/// Container for adventure_begin_match; the request sends a list and an integer, and the
		/// response returns one boolean.
		/// </summary>
		public class adventure_begin_match {
			public adventure_begin_match() {}
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count) {}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				/// <summary>
				/// Unlike in adventure_active_event, the list sits at tag 0 here, so tag numbers
				/// are local to each message type and cannot be shared between them.
				/// </summary>
				private List<long> _pokemon_list;
				public List<long> pokemon_list {
					get { return _pokemon_list; }
					set { has_field.set_field(0, true); _pokemon_list = value; }
				}
				public bool HasPokemon_list {
					get { return has_field.has_field(0); }
				}
				private long _area_id;
				public long area_id {
					get { return _area_id; }
					set { has_field.set_field(1, true); _area_id = value; }
				}
				public bool HasArea_id {
					get { return has_field.has_field(1); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							pokemon_list = deserialize.read_integer_list ();
							break;
						case 1:
							area_id = deserialize.read_integer ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Writes tag 0 as a list and tag 1 as a single integer, each only when its bit is
				/// set, between the same open and close pair.
				/// </summary>
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_integer (pokemon_list, 0);
					}
					if(has_field.has_field(1)) {
						this.serialize.write_integer (area_id, 1);
					}
					return this.serialize.close ();
				}
			}
			/// <summary>
			/// One-field reply; a response decoded from an empty buffer has HasResult false and
			/// result false.
			/// </summary>
			public class response : SprotoTypeBase {
				private static int max_field_count = 1;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					return this.serialize.close ();
				}
			}
		}
		/// <summary>
		/// Only a response type is declared under this class, so no request fields are defined for
		/// this call here.
		/// </summary>
		public class adventure_buy_proportion_count {
			public adventure_buy_proportion_count() {}
			public class response : SprotoTypeBase {
				private static int max_field_count = 1;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}

				/// <summary>
				/// Reads tag 0 as a boolean and skips any other tag, the same loop every
				/// single-field response in this file uses.
				/// </summary>
				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					return this.serialize.close ();
				}
			}
		}
		/// <summary>
		/// Container for adventure_buy_shop_item; the request names one item by a long under tag 0
		/// and the response returns one boolean.
		/// </summary>
		public class adventure_buy_shop_item {
			public adventure_buy_shop_item() {}
			public class request : SprotoTypeBase {
				private static int max_field_count = 1;
				public request() : base(max_field_count) {}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private long _item_id;
				public long item_id {
					get { return _item_id; }
					set { has_field.set_field(0, true); _item_id = value; }
				}
				public bool HasItem_id {
					get { return has_field.has_field(0); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							item_id = deserialize.read_integer ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Sends item_id only when its bit is set; a request built with the empty
				/// constructor and never assigned is written with no fields.
				/// </summary>
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_integer (item_id, 0);
					}
					return this.serialize.close ();
				}
			}
			public class response : SprotoTypeBase {
				private static int max_field_count = 1;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					return this.serialize.close ();
				}
			}
		}
		/// <summary>
		/// Only a response type is declared under this class, with a single boolean under tag 0.
		/// </summary>
		public class adventure_buy_strength {
			public adventure_buy_strength() {}
			public class response : SprotoTypeBase {
				private static int max_field_count = 1;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					return this.serialize.close ();
				}
			}
		}
		/// <summary>
		/// Container for adventure_complete_game, which has only a response; that response carries
		/// a boolean, an integer, a list of complete_reward_info and one complete_status_info.
		/// </summary>
		public class adventure_complete_game {
			public adventure_complete_game() {}
			public class response : SprotoTypeBase {
				private static int max_field_count = 4;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}
				private long _rank;
				public long rank {
					get { return _rank; }
					set { has_field.set_field(1, true); _rank = value; }
				}
				public bool HasRank {
					get { return has_field.has_field(1); }
				}
				/// <summary>
				/// Each element is a nested complete_reward_info; the list is read with
				/// read_obj_list and written with write_obj, the same call used for single objects.
				/// </summary>
				private List<complete_reward_info> _finial_reward;
				public List<complete_reward_info> finial_reward {
					get { return _finial_reward; }
					set { has_field.set_field(2, true); _finial_reward = value; }
				}
				public bool HasFinial_reward {
					get { return has_field.has_field(2); }
				}
				private complete_status_info _update_status;
				public complete_status_info update_status {
					get { return _update_status; }
					set { has_field.set_field(3, true); _update_status = value; }
				}
				public bool HasUpdate_status {
					get { return has_field.has_field(3); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						case 1:
							rank = deserialize.read_integer ();
							break;
						case 2:
							// Replaces any earlier list with a new one built from the tag 2 bytes,
							// and the setter marks bit 2.
							finial_reward = deserialize.read_obj_list<complete_reward_info> ();
							break;
						case 3:
							update_status = deserialize.read_obj<complete_status_info> ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					if(has_field.has_field(1)) {
						this.serialize.write_integer (rank, 1);
					}
					if(has_field.has_field(2)) {
						// The list overload of write_obj; a list that was assigned but is empty
						// still has bit 2 set and is still written under tag 2.
						this.serialize.write_obj (finial_reward, 2);
					}
					if(has_field.has_field(3)) {
						this.serialize.write_obj (update_status, 3);
					}
					return this.serialize.close ();
				}

				/// <summary>
				/// Reward entry with three integers under tags 0 to 2, used only as an element of
				/// the finial_reward list above.
				/// </summary>
				public class complete_reward_info : SprotoTypeBase {
					private static int max_field_count = 3;
					public complete_reward_info() : base(max_field_count) {}
					public complete_reward_info(byte[] buffer) : base(max_field_count, buffer) { decode (); }

					private long _item_tag;
					public long item_tag {
						get { return _item_tag; }
						set { has_field.set_field(0, true); _item_tag = value; }
					}
					public bool HasItem_tag {
						get { return has_field.has_field(0); }
					}
					private long _item_count;
					public long item_count {
						get { return _item_count; }
						set { has_field.set_field(1, true); _item_count = value; }
					}
					public bool HasItem_count {
						get { return has_field.has_field(1); }
					}
					/// <summary>
					/// Belongs to each reward entry and is separate from the rank field of the
					/// enclosing response; each has its own bit in its own object.
					/// </summary>
					private long _rank;
					public long rank {
						get { return _rank; }
						set { has_field.set_field(2, true); _rank = value; }
					}
					public bool HasRank {
						get { return has_field.has_field(2); }
					}

					protected override void decode () {
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
							case 0:
								item_tag = deserialize.read_integer ();
								break;
							case 1:
								item_count = deserialize.read_integer ();
								break;
							case 2:
								rank = deserialize.read_integer ();
								break;
							default:
								deserialize.read_unknow_data ();
								break;
							}
						}
					}
					public override int encode (SprotoStream stream) {
						this.serialize.open (stream);
						if(has_field.has_field(0)) {
							this.serialize.write_integer (item_tag, 0);
						}
						if(has_field.has_field(1)) {
							this.serialize.write_integer (item_count, 1);
						}
						if(has_field.has_field(2)) {
							this.serialize.write_integer (rank, 2);
						}
						return this.serialize.close ();
					}
				}
				/// <summary>
				/// Two-integer object sent under tag 3 of the response; it has its own presence
				/// bitmap, so either field may be missing on its own.
				/// </summary>
				public class complete_status_info : SprotoTypeBase {
					private static int max_field_count = 2;
					public complete_status_info() : base(max_field_count) {}
					public complete_status_info(byte[] buffer) : base(max_field_count, buffer) { decode (); }

					private long _adventure_total_score;
					public long adventure_total_score {
						get { return _adventure_total_score; }
						set { has_field.set_field(0, true); _adventure_total_score = value; }
					}
					public bool HasAdventure_total_score {
						get { return has_field.has_field(0); }
					}
					/// <summary>
					/// Tag 1 of this nested object; decode stores it through the setter so
					/// HasAdventure_prefet_count turns true only when the tag was present.
					/// </summary>
					private long _adventure_prefet_count;
					public long adventure_prefet_count {
						get { return _adventure_prefet_count; }
						set { has_field.set_field(1, true); _adventure_prefet_count = value; }
					}
					public bool HasAdventure_prefet_count {
						get { return has_field.has_field(1); }
					}

					protected override void decode () {
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
							case 0:
								adventure_total_score = deserialize.read_integer ();
								break;
							case 1:
								adventure_prefet_count = deserialize.read_integer ();
								break;
							default:
								deserialize.read_unknow_data ();
								break;
							}
						}
					}
					public override int encode (SprotoStream stream) {
						this.serialize.open (stream);
						if(has_field.has_field(0)) {
							this.serialize.write_integer (adventure_total_score, 0);
						}
						if(has_field.has_field(1)) {
							this.serialize.write_integer (adventure_prefet_count, 1);
						}
						return this.serialize.close ();
					}
				}
			}
		}
		/// <summary>
		/// Only a response type is declared under this class: a boolean under tag 0 and a list of
		/// item_info objects under tag 1.
		/// </summary>
		public class adventure_earn_first_win_reward {
			public adventure_earn_first_win_reward() {}
			public class response : SprotoTypeBase {
				private static int max_field_count = 2;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}
				private List<item_info> _reward_item;
				public List<item_info> reward_item {
					get { return _reward_item; }
					set { has_field.set_field(1, true); _reward_item = value; }
				}
				public bool HasReward_item {
					get { return has_field.has_field(1); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						case 1:
							// read_obj_list<item_info> decodes every element from the tag 1 bytes
							// and the setter stores the resulting list and marks bit 1.
							reward_item = deserialize.read_obj_list<item_info> ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					if(has_field.has_field(1)) {
						this.serialize.write_obj (reward_item, 1);
					}
					return this.serialize.close ();
				}
			}
		}
		/// <summary>
		/// Same two-field shape as adventure_earn_first_win_reward, with the same tags and types,
		/// declared as a separate class.
		/// </summary>
		public class adventure_earn_season_reward {
			public adventure_earn_season_reward() {}
			public class response : SprotoTypeBase {
				private static int max_field_count = 2;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}
				private List<item_info> _reward_item;
				public List<item_info> reward_item {
					get { return _reward_item; }
					set { has_field.set_field(1, true); _reward_item = value; }
				}
				public bool HasReward_item {
					get { return has_field.has_field(1); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						case 1:
							reward_item = deserialize.read_obj_list<item_info> ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					if(has_field.has_field(1)) {
						this.serialize.write_obj (reward_item, 1);
					}
					return this.serialize.close ();
				}
			}
		}
		/// <summary>
		/// Only a response type is declared here: a boolean and a list of adventure_shop_item, the
		/// partial class declared at the end of this file.
		/// </summary>
		public class adventure_fetch_shop_item {
			public adventure_fetch_shop_item() {}
			public class response : SprotoTypeBase {
				private static int max_field_count = 2;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}
				/// <summary>
				/// Elements are adventure_shop_item objects, each rebuilt on decode through its
				/// byte[] constructor path inside read_obj_list.
				/// </summary>
				private List<adventure_shop_item> _shop_items;
				public List<adventure_shop_item> shop_items {
					get { return _shop_items; }
					set { has_field.set_field(1, true); _shop_items = value; }
				}
				public bool HasShop_items {
					get { return has_field.has_field(1); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						case 1:
							shop_items = deserialize.read_obj_list<adventure_shop_item> ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					if(has_field.has_field(1)) {
						this.serialize.write_obj (shop_items, 1);
					}
					return this.serialize.close ();
				}
			}
		}
		/// <summary>
		/// Same fields, tags and types as adventure_fetch_shop_item's response, declared as a
		/// separate class.
		/// </summary>
		public class adventure_force_refrash_shop_item {
			public adventure_force_refrash_shop_item() {}
			public class response : SprotoTypeBase {
				private static int max_field_count = 2;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}
				private List<adventure_shop_item> _shop_items;
				public List<adventure_shop_item> shop_items {
					get { return _shop_items; }
					set { has_field.set_field(1, true); _shop_items = value; }
				}
				public bool HasShop_items {
					get { return has_field.has_field(1); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						case 1:
							shop_items = deserialize.read_obj_list<adventure_shop_item> ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					if(has_field.has_field(1)) {
						this.serialize.write_obj (shop_items, 1);
					}
					return this.serialize.close ();
				}
			}
		}
		/// <summary>
		/// Only a response type is declared here: a boolean under tag 0 and a long under tag 1.
		/// </summary>
		public class adventure_get_predict_match_time {
			public adventure_get_predict_match_time() {}
			public class response : SprotoTypeBase {
				private static int max_field_count = 2;
				public response() : base(max_field_count) {}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

				private bool _result;
				public bool result {
					get { return _result; }
					set { has_field.set_field(0, true); _result = value; }
				}
				public bool HasResult {
					get { return has_field.has_field(0); }
				}
				/// <summary>
				/// Sent with write_integer under tag 1 only when its bit is set, so a reply with
				/// only result assigned carries no time value and HasPredict_time reads false after
				/// decoding.
				/// </summary>
				private long _predict_time;
				public long predict_time {
					get { return _predict_time; }
					set { has_field.set_field(1, true); _predict_time = value; }
				}
				public bool HasPredict_time {
					get { return has_field.has_field(1); }
				}

				protected override void decode () {
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = deserialize.read_boolean ();
							break;
						case 1:
							predict_time = deserialize.read_integer ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream) {
					this.serialize.open (stream);
					if(has_field.has_field(0)) {
						this.serialize.write_boolean (result, 0);
					}
					if(has_field.has_field(1)) {
						this.serialize.write_integer (predict_time, 1);
					}
					return this.serialize.close ();
				}
			}
		}
		public partial class adventure_shop_item : SprotoTypeBase {
			/// <summary>
			/// Uses max_field_count like every other message type here, passing it to the base
			/// constructor to size the presence bitmap.
			/// </summary>
			public adventure_shop_item() : base(max_field_count) {}
			/// <summary>
			/// Hands the bytes to the base constructor and then calls decode, so the fields are
			/// populated before the constructor returns.
			/// </summary>
			public adventure_shop_item(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			/// <summary>
			/// Six backing fields are declared; of these, item_tag is the one with a property in
			/// this part of the class.
			/// </summary>
			private long _item_tag;
			private long _item_count;
			private long _score_price;
			private long _available_buy_count;
			private long _discount;
			private long _item_id;
			/// <summary>
			/// Marks bit 0 on every assignment, so encode can tell this field was set even when the
			/// value is 0.
			/// </summary>
			public long item_tag {
				get { return _item_tag; }
				set { has_field.set_field(0, true); _item_tag = value; }
			}
		}
	}
}
