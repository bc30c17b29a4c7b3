/*
 * Defines client-to-server message types for the Sproto serializer: request and response pairs,
 * plus a few standalone record types. Each field lives in a private backing value and has a
 * presence flag kept in has_field. A setter stores the value and marks its tag. encode opens the
 * serializer on a stream, writes only the marked fields in ascending tag order, and returns the
 * int from close. The byte[] constructors call decode straight away; it reads tags until read_tag
 * yields -1 and sends each value through its setter, so decoded fields end up marked as well,
 * while unknown tags go to read_unknow_data.
 */
using Sproto;
using System.Collections.Generic;

namespace SprotoType {
	public partial class c2s {
		// base { 0: integer 1: integer 2: integer 3: integer 4: integer 5: integer }
		public partial class adventure_shop_item : SprotoTypeBase {
			/// <summary>
			/// Six is the number of tags, 0 through 5, that decode and encode below handle. Adding
			/// a tag to this record means raising this count along with the new switch case and the
			/// new encode branch.
			/// </summary>
			static int max_field_count = 6;

			/// <summary>
			/// Reports presence bit 0, the same bit encode tests before it writes item_tag. A false
			/// result means tag 0 will be left out of the encoded bytes.
			/// </summary>
			public bool HasItem_tag{ get { return has_field.has_field(0); } }

			/// <summary>
			/// The setter marks tag 1 for any value, 0 included, so an explicit zero is still
			/// encoded. Nothing in this class clears the mark once it is set.
			/// </summary>
			public long item_count{ 
				get { return _item_count; } 
				set { _item_count = value; has_field.set_field(1, true); } 
			}
			public bool HasItem_count{ get { return has_field.has_field(1); } }

			public long score_price{ 
				get { return _score_price; } 
				set { _score_price = value; has_field.set_field(2, true); } 
			}
			public bool HasScore_price{ get { return has_field.has_field(2); } }

			/// <summary>
			/// Like the other setters, this couples the value with presence bit 3. Reading the
			/// getter on an unmarked object returns the long default of 0, which cannot be told
			/// apart from a real 0 without HasAvailable_buy_count.
			/// </summary>
			public long available_buy_count{ 
				get { return _available_buy_count; } 
				set { _available_buy_count = value; has_field.set_field(3, true); } 
			}
			public bool HasAvailable_buy_count{ get { return has_field.has_field(3); } }

			public long discount{ 
				get { return _discount; } 
				set { _discount = value; has_field.set_field(4, true); } 
			}
			public bool HasDiscount{ get { return has_field.has_field(4); } }

			public long item_id{ 
				get { return _item_id; } 
				set { _item_id = value; has_field.set_field(5, true); } 
			}
			public bool HasItem_id{ get { return has_field.has_field(5); } }

			/// <summary>
			/// Fills the object from the buffer by reading one tag at a time and dispatching on its
			/// number. Every assignment goes through a property, so each field found in the data
			/// has its presence bit set by the time the loop ends.
			/// </summary>
			protected override void decode(){
				int tag = -1;
				// The loop keeps reading tags until read_tag returns -1. Tags may arrive in any
				// order; a tag that repeats goes through the setter again and the last value read
				// wins.
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						// Tag 0 is always read as an integer. The reader for each case has to
						// match the type the wire schema gives that tag, or the rest of the stream
						// would be read out of step.
						item_tag = this.deserialize.read_integer();
						break;
					case 1:
						item_count = this.deserialize.read_integer();
						break;
					case 2:
						score_price = this.deserialize.read_integer();
						break;
					case 3:
						available_buy_count = this.deserialize.read_integer();
						break;
					case 4:
						discount = this.deserialize.read_integer();
						break;
					case 5:
						item_id = this.deserialize.read_integer();
						break;
					// Any tag outside 0 to 5 is handed to read_unknow_data instead of throwing, so
					// a buffer carrying extra fields still decodes its known ones.
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}
			}

			/// <summary>
			/// Serializes only the marked fields. For example, if only item_count = 3 and discount
			/// = 50 were set, just tags 1 and 4 are written, and decoding those bytes yields an
			/// object where HasItem_count and HasDiscount are true and every other Has flag is
			/// false.
			/// </summary>
			public override int encode(SprotoStream stream){
				this.serialize.open (stream);
				// Each branch checks its own bit, so fields that were never set add nothing to the
				// output instead of being written as zero.
				if (has_field.has_field (0)) {
					this.serialize.write_integer(item_tag, 0);
				}
				if (has_field.has_field (1)) {
					this.serialize.write_integer(item_count, 1);
				}
				if (has_field.has_field (2)) {
					this.serialize.write_integer(score_price, 2);
				}
				if (has_field.has_field (3)) {
					this.serialize.write_integer(available_buy_count, 3);
				}
				if (has_field.has_field (4)) {
					this.serialize.write_integer(discount, 4);
				}
				if (has_field.has_field (5)) {
					this.serialize.write_integer(item_id, 5);
				}
				// close ends the write begun by open on this stream, and its int result is
				// returned to the caller unchanged.
				return this.serialize.close ();
			}
		}

		/// <summary>
		/// Groups the request and response messages for one call. The outer class holds no fields
		/// of its own.
		/// </summary>
		public class adventure_start_game {
			// request {0: integer}
			public class request : SprotoTypeBase {
				/// <summary>
				/// One field, tag 0, so the count is 1.
				/// </summary>
				static int max_field_count = 1;

				/// <summary>
				/// Builds an empty request with no bits marked; encoding it before setting map_tag
				/// writes no fields.
				/// </summary>
				public request() : base(max_field_count){
				}

				/// <summary>
				/// Gives the buffer to the base constructor, then runs decode at once, so the new
				/// object already holds the values parsed from those bytes.
				/// </summary>
				public request(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				private long _map_tag;
				public long map_tag{ 
					get { return _map_tag; } 
					set { _map_tag = value; has_field.set_field(0, true); } 
				}
				/// <summary>
				/// Lets the receiver tell a map_tag that was really sent as 0 from one that was
				/// never sent, since both read back as 0.
				/// </summary>
				public bool HasMap_tag{ get { return has_field.has_field(0); } }

				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							map_tag = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_integer(map_tag, 0);
					}
					return this.serialize.close ();
				}
			}

			// response {0: boolean 1: integer 2: integer 3: integer 4: array <power_reward> 5: integer 6: array <event_info> 7: integer 8: array <transport_info> 9: array <adventure_mission_info> }
			public class response : SprotoTypeBase {
				/// <summary>
				/// The count is 10 because the response uses tags 0 through 9, four of them lists
				/// of the nested record types declared below.
				/// </summary>
				static int max_field_count = 10;

				public response() : base(max_field_count){
				}

				/// <summary>
				/// Decoding this response also decodes every nested list element of the four record
				/// types through read_obj_list.
				/// </summary>
				public response(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				// adventure_mission_info {0: string 1: integer 2: integer }
				public class adventure_mission_info : SprotoTypeBase {
					static int max_field_count = 3;

					public adventure_mission_info() : base(max_field_count){
					}

					public adventure_mission_info(byte[] buffer) : base(max_field_count, buffer){
						decode ();
					}

					/// <summary>
					/// Assigning null still marks tag 0 as present, because the setter marks the
					/// bit without checking the value.
					/// </summary>
					private string _mission_tag;
					public string mission_tag{ 
						get { return _mission_tag; } 
						set { _mission_tag = value; has_field.set_field(0, true); } 
					}
					public bool HasMission_tag{ get { return has_field.has_field(0); } }

					private long _mission_progress;
					public long mission_progress{ 
						get { return _mission_progress; } 
						set { _mission_progress = value; has_field.set_field(1, true); } 
					}
					public bool HasMission_progress{ get { return has_field.has_field(1); } }

					private long _mission_goal;
					public long mission_goal{ 
						get { return _mission_goal; } 
						set { _mission_goal = value; has_field.set_field(2, true); } 
					}
					public bool HasMission_goal{ get { return has_field.has_field(2); } }

					/// <summary>
					/// Tag 0 is read as a string while tags 1 and 2 are read as integers, following
					/// the schema comment above the class.
					/// </summary>
					protected override void decode(){
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
							case 0:
								mission_tag = this.deserialize.read_string();
								break;
							case 1:
								mission_progress = this.deserialize.read_integer();
								break;
							case 2:
								mission_goal = this.deserialize.read_integer();
								break;
							default:
								this.deserialize.read_unknow_data ();
								break;
							}
						}
					}

					public override int encode(SprotoStream stream){
						this.serialize.open (stream);
						if (has_field.has_field (0)) {
							this.serialize.write_string(mission_tag, 0);
						}
						if (has_field.has_field (1)) {
							this.serialize.write_integer(mission_progress, 1);
						}
						if (has_field.has_field (2)) {
							this.serialize.write_integer(mission_goal, 2);
						}
						return this.serialize.close ();
					}
				}

				// event_info {0: integer 1: integer 2: string 3: string 4: integer }
				public class event_info : SprotoTypeBase {
					static int max_field_count = 5;

					public event_info() : base(max_field_count){
					}

					public event_info(byte[] buffer) : base(max_field_count, buffer){
						decode ();
					}

					private long _event_tag;
					public long event_tag{ 
						get { return _event_tag; } 
						set { _event_tag = value; has_field.set_field(0, true); } 
					}
					public bool HasEvent_tag{ get { return has_field.has_field(0); } }

					private long _event_id;
					public long event_id{ 
						get { return _event_id; } 
						set { _event_id = value; has_field.set_field(1, true); } 
					}
					public bool HasEvent_id{ get { return has_field.has_field(1); } }

					private string _event_position;
					public string event_position{ 
						get { return _event_position; } 
						set { _event_position = value; has_field.set_field(2, true); } 
					}
					public bool HasEvent_position{ get { return has_field.has_field(2); } }

					private string _event_patrol;
					public string event_patrol{ 
						get { return _event_patrol; } 
						set { _event_patrol = value; has_field.set_field(3, true); } 
					}
					public bool HasEvent_patrol{ get { return has_field.has_field(3); } }

					private long _event_type;
					public long event_type{ 
						get { return _event_type; } 
						set { _event_type = value; has_field.set_field(4, true); } 
					}
					public bool HasEvent_type{ get { return has_field.has_field(4); } }

					/// <summary>
					/// Uses the same dispatch loop as the other records: five known tags, and
					/// anything else is skipped through read_unknow_data.
					/// </summary>
					protected override void decode(){
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
							case 0:
								event_tag = this.deserialize.read_integer();
								break;
							case 1:
								event_id = this.deserialize.read_integer();
								break;
							case 2:
								event_position = this.deserialize.read_string();
								break;
							case 3:
								event_patrol = this.deserialize.read_string();
								break;
							case 4:
								event_type = this.deserialize.read_integer();
								break;
							default:
								this.deserialize.read_unknow_data ();
								break;
							}
						}
					}

					/// <summary>
					/// Marked fields are written in tag order 0 to 4, each with the writer that
					/// matches its type, so string tags 2 and 3 go through write_string.
					/// </summary>
					public override int encode(SprotoStream stream){
						this.serialize.open (stream);
						if (has_field.has_field (0)) {
							this.serialize.write_integer(event_tag, 0);
						}
						if (has_field.has_field (1)) {
							this.serialize.write_integer(event_id, 1);
						}
						if (has_field.has_field (2)) {
							this.serialize.write_string(event_position, 2);
						}
						if (has_field.has_field (3)) {
							this.serialize.write_string(event_patrol, 3);
						}
						if (has_field.has_field (4)) {
							this.serialize.write_integer(event_type, 4);
						}
						return this.serialize.close ();
					}
				}

				// power_reward {0: integer 1: integer }
				public class power_reward : SprotoTypeBase {
					static int max_field_count = 2;

					public power_reward() : base(max_field_count){
					}

					public power_reward(byte[] buffer) : base(max_field_count, buffer){
						decode ();
					}

					private long _reward_id;
					public long reward_id{ 
						get { return _reward_id; } 
						set { _reward_id = value; has_field.set_field(0, true); } 
					}
					public bool HasReward_id{ get { return has_field.has_field(0); } }

					private long _reward_tag;
					public long reward_tag{ 
						get { return _reward_tag; } 
						set { _reward_tag = value; has_field.set_field(1, true); } 
					}
					public bool HasReward_tag{ get { return has_field.has_field(1); } }

					protected override void decode(){
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
							case 0:
								reward_id = this.deserialize.read_integer();
								break;
							case 1:
								reward_tag = this.deserialize.read_integer();
								break;
							default:
								this.deserialize.read_unknow_data ();
								break;
							}
						}
					}

					public override int encode(SprotoStream stream){
						this.serialize.open (stream);
						if (has_field.has_field (0)) {
							this.serialize.write_integer(reward_id, 0);
						}
						if (has_field.has_field (1)) {
							this.serialize.write_integer(reward_tag, 1);
						}
						return this.serialize.close ();
					}
				}

				// transport_info {0: string 1: boolean }
				public class transport_info : SprotoTypeBase {
					static int max_field_count = 2;

					public transport_info() : base(max_field_count){
					}

					public transport_info(byte[] buffer) : base(max_field_count, buffer){
						decode ();
					}

					private string _transport_tag;
					public string transport_tag{ 
						get { return _transport_tag; } 
						set { _transport_tag = value; has_field.set_field(0, true); } 
					}
					public bool HasTransport_tag{ get { return has_field.has_field(0); } }

					private bool _active;
					/// <summary>
					/// Setting active to false still marks tag 1, so an explicit false is encoded
					/// and stays distinct from an absent flag, which HasActive reports as false.
					/// </summary>
					public bool active{ 
						get { return _active; } 
						set { _active = value; has_field.set_field(1, true); } 
					}
					public bool HasActive{ get { return has_field.has_field(1); } }

					protected override void decode(){
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
							case 0:
								transport_tag = this.deserialize.read_string();
								break;
							case 1:
								// The boolean tag is read with read_boolean, and encode writes it
								// with write_boolean at the same tag.
								active = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data ();
								break;
							}
						}
					}

					public override int encode(SprotoStream stream){
						this.serialize.open (stream);
						if (has_field.has_field (0)) {
							this.serialize.write_string(transport_tag, 0);
						}
						if (has_field.has_field (1)) {
							this.serialize.write_boolean(active, 1);
						}
						return this.serialize.close ();
					}
				}

				/// <summary>
				/// Tag 0 carries the boolean outcome of the call. Like the other fields it is only
				/// written when marked, so a response that never sets it encodes without it.
				/// </summary>
				private bool _result;
				public bool result{ 
					get { return _result; } 
					set { _result = value; has_field.set_field(0, true); } 
				}
				public bool HasResult{ get { return has_field.has_field(0); } }

				private long _map_id;
				public long map_id{ 
					get { return _map_id; } 
					set { _map_id = value; has_field.set_field(1, true); } 
				}
				public bool HasMap_id{ get { return has_field.has_field(1); } }

				private long _map_tag;
				public long map_tag{ 
					get { return _map_tag; } 
					set { _map_tag = value; has_field.set_field(2, true); } 
				}
				public bool HasMap_tag{ get { return has_field.has_field(2); } }

				private long _random_reward_num;
				public long random_reward_num{ 
					get { return _random_reward_num; } 
					set { _random_reward_num = value; has_field.set_field(3, true); } 
				}
				public bool HasRandom_reward_num{ get { return has_field.has_field(3); } }

				/// <summary>
				/// The setter keeps the list reference it is given rather than a copy, so changes
				/// made to that list after assignment are what encode will see.
				/// </summary>
				private List<SprotoType.c2s.adventure_start_game.response.power_reward> _power_reward_list;
				public List<SprotoType.c2s.adventure_start_game.response.power_reward> power_reward_list{ 
					get { return _power_reward_list; } 
					set { _power_reward_list = value; has_field.set_field(4, true); } 
				}
				public bool HasPower_reward_list{ get { return has_field.has_field(4); } }

				private long _max_strength;
				public long max_strength{ 
					get { return _max_strength; } 
					set { _max_strength = value; has_field.set_field(5, true); } 
				}
				public bool HasMax_strength{ get { return has_field.has_field(5); } }

				private List<SprotoType.c2s.adventure_start_game.response.event_info> _adventure_event_list;
				public List<SprotoType.c2s.adventure_start_game.response.event_info> adventure_event_list{ 
					get { return _adventure_event_list; } 
					set { _adventure_event_list = value; has_field.set_field(6, true); } 
				}
				public bool HasAdventure_event_list{ get { return has_field.has_field(6); } }

				private long _adventure_max_power;
				public long adventure_max_power{ 
					get { return _adventure_max_power; } 
					set { _adventure_max_power = value; has_field.set_field(7, true); } 
				}
				public bool HasAdventure_max_power{ get { return has_field.has_field(7); } }

				private List<SprotoType.c2s.adventure_start_game.response.transport_info> _adventure_transport;
				public List<SprotoType.c2s.adventure_start_game.response.transport_info> adventure_transport{ 
					get { return _adventure_transport; } 
					set { _adventure_transport = value; has_field.set_field(8, true); } 
				}
				public bool HasAdventure_transport{ get { return has_field.has_field(8); } }

				private List<SprotoType.c2s.adventure_start_game.response.adventure_mission_info> _adventure_mission;
				public List<SprotoType.c2s.adventure_start_game.response.adventure_mission_info> adventure_mission{ 
					get { return _adventure_mission; } 
					set { _adventure_mission = value; has_field.set_field(9, true); } 
				}
				public bool HasAdventure_mission{ get { return has_field.has_field(9); } }

				/// <summary>
				/// Routes each tag to the reader for its schema type: a boolean for 0, integers for
				/// 1, 2, 3, 5 and 7, and object lists of the nested records for 4, 6, 8 and 9.
				/// </summary>
				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = this.deserialize.read_boolean();
							break;
						case 1:
							map_id = this.deserialize.read_integer();
							break;
						case 2:
							map_tag = this.deserialize.read_integer();
							break;
						case 3:
							random_reward_num = this.deserialize.read_integer();
							break;
						case 4:
							// read_obj_list is given the element type, so tag 4 becomes a list of
							// power_reward that is assigned through the setter and marks bit 4.
							power_reward_list = this.deserialize.read_obj_list<SprotoType.c2s.adventure_start_game.response.power_reward>();
							break;
						case 5:
							max_strength = this.deserialize.read_integer();
							break;
						case 6:
							adventure_event_list = this.deserialize.read_obj_list<SprotoType.c2s.adventure_start_game.response.event_info>();
							break;
						case 7:
							adventure_max_power = this.deserialize.read_integer();
							break;
						case 8:
							adventure_transport = this.deserialize.read_obj_list<SprotoType.c2s.adventure_start_game.response.transport_info>();
							break;
						case 9:
							adventure_mission = this.deserialize.read_obj_list<SprotoType.c2s.adventure_start_game.response.adventure_mission_info>();
							break;
						// Unknown tags are skipped, so a response from a peer with more fields
						// than tags 0 to 9 still decodes.
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				/// <summary>
				/// Writes the marked fields in ascending tag order, mixing scalar writers and
				/// write_obj for the four list-valued tags.
				/// </summary>
				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_boolean(result, 0);
					}
					if (has_field.has_field (1)) {
						this.serialize.write_integer(map_id, 1);
					}
					if (has_field.has_field (2)) {
						this.serialize.write_integer(map_tag, 2);
					}
					if (has_field.has_field (3)) {
						this.serialize.write_integer(random_reward_num, 3);
					}
					if (has_field.has_field (4)) {
						// write_obj takes the whole list together with its tag, and the type
						// argument matches the element type that decode passes to read_obj_list
						// for tag 4.
						this.serialize.write_obj<SprotoType.c2s.adventure_start_game.response.power_reward>(power_reward_list, 4);
					}
					if (has_field.has_field (5)) {
						this.serialize.write_integer(max_strength, 5);
					}
					if (has_field.has_field (6)) {
						this.serialize.write_obj<SprotoType.c2s.adventure_start_game.response.event_info>(adventure_event_list, 6);
					}
					if (has_field.has_field (7)) {
						this.serialize.write_integer(adventure_max_power, 7);
					}
					if (has_field.has_field (8)) {
						this.serialize.write_obj<SprotoType.c2s.adventure_start_game.response.transport_info>(adventure_transport, 8);
					}
					if (has_field.has_field (9)) {
						this.serialize.write_obj<SprotoType.c2s.adventure_start_game.response.adventure_mission_info>(adventure_mission, 9);
					}
					return this.serialize.close ();
				}
			}
		}

		/// <summary>
		/// Request and response for one call: the request carries one integer tag and the response
		/// one boolean result.
		/// </summary>
		public class beginner_earn_clear_reward {
			// request {0: integer}
			public class request : SprotoTypeBase {
				static int max_field_count = 1;

				public request() : base(max_field_count){
				}

				/// <summary>
				/// Decodes at once from the given bytes; a buffer without tag 0 leaves
				/// HasBeginner_tag false and beginner_tag at 0.
				/// </summary>
				public request(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				private long _beginner_tag;
				public long beginner_tag{ 
					get { return _beginner_tag; } 
					set { _beginner_tag = value; has_field.set_field(0, true); } 
				}
				public bool HasBeginner_tag{ get { return has_field.has_field(0); } }

				/// <summary>
				/// Same tag loop as the other messages, reduced to a single known tag.
				/// </summary>
				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							beginner_tag = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_integer(beginner_tag, 0);
					}
					return this.serialize.close ();
				}
			}

			// response {0: boolean}
			public class response : SprotoTypeBase {
				static int max_field_count = 1;

				public response() : base(max_field_count){
				}

				/// <summary>
				/// Parses the reply bytes right away, so result and HasResult can be read as soon
				/// as the constructor returns.
				/// </summary>
				public response(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				private bool _result;
				public bool result{ 
					get { return _result; } 
					set { _result = value; has_field.set_field(0, true); } 
				}
				public bool HasResult{ get { return has_field.has_field(0); } }

				/// <summary>
				/// A reply without tag 0 leaves result false and HasResult false, so callers can
				/// only tell a missing result from a false one through HasResult.
				/// </summary>
				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = this.deserialize.read_boolean();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_boolean(result, 0);
					}
					return this.serialize.close ();
				}
			}
		}

		/// <summary>
		/// Same shape as beginner_earn_clear_reward: an integer tag in the request and a boolean
		/// result in the response.
		/// </summary>
		public class beginner_start_solo_game {
			// request {0: integer}
			public class request : SprotoTypeBase {
				static int max_field_count = 1;

				public request() : base(max_field_count){
				}

				public request(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				private long _beginner_tag;
				public long beginner_tag{ 
					get { return _beginner_tag; } 
					set { _beginner_tag = value; has_field.set_field(0, true); } 
				}
				public bool HasBeginner_tag{ get { return has_field.has_field(0); } }

				/// <summary>
				/// Reads only tag 0 as an integer; every other tag goes to read_unknow_data.
				/// </summary>
				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							beginner_tag = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_integer(beginner_tag, 0);
					}
					return this.serialize.close ();
				}
			}

			// response {0: boolean}
			public class response : SprotoTypeBase {
				static int max_field_count = 1;

				public response() : base(max_field_count){
				}

				public response(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				private bool _result;
				public bool result{ 
					get { return _result; } 
					set { _result = value; has_field.set_field(0, true); } 
				}
				public bool HasResult{ get { return has_field.has_field(0); } }

				/// <summary>
				/// Sets result through its setter, which marks bit 0 whenever the buffer carries
				/// tag 0.
				/// </summary>
				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = this.deserialize.read_boolean();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_boolean(result, 0);
					}
					return this.serialize.close ();
				}
			}
		}

		/// <summary>
		/// Request and response for one call: an integer at tag 0 in the request and a boolean
		/// result in the response.
		/// </summary>
		public class buy_shop_discount_item {
			// request {0: integer}
			public class request : SprotoTypeBase {
				static int max_field_count = 1;

				public request() : base(max_field_count){
				}

				public request(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				private long _shop_item_tag;
				public long shop_item_tag{ 
					get { return _shop_item_tag; } 
					set { _shop_item_tag = value; has_field.set_field(0, true); } 
				}
				public bool HasShop_item_tag{ get { return has_field.has_field(0); } }

				/// <summary>
				/// The single known tag is read as an integer into shop_item_tag; any other tag is
				/// skipped.
				/// </summary>
				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							shop_item_tag = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				/// <summary>
				/// If shop_item_tag was never assigned, the encoded request carries no fields at
				/// all.
				/// </summary>
				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_integer(shop_item_tag, 0);
					}
					return this.serialize.close ();
				}
			}

			// response {0: boolean}
			public class response : SprotoTypeBase {
				static int max_field_count = 1;

				public response() : base(max_field_count){
				}

				public response(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				private bool _result;
				public bool result{ 
					get { return _result; } 
					set { _result = value; has_field.set_field(0, true); } 
				}
				public bool HasResult{ get { return has_field.has_field(0); } }

				/// <summary>
				/// Same single-boolean decode as the other result-only responses in this file.
				/// </summary>
				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = this.deserialize.read_boolean();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_boolean(result, 0);
					}
					return this.serialize.close ();
				}
			}
		}

		/// <summary>
		/// Same request and response shape as buy_shop_discount_item, with the request field named
		/// special_item_id.
		/// </summary>
		public class buy_shop_item_specail {
			// request {0: integer}
			public class request : SprotoTypeBase {
				static int max_field_count = 1;

				public request() : base(max_field_count){
				}

				public request(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				private long _special_item_id;
				public long special_item_id{ 
					get { return _special_item_id; } 
					set { _special_item_id = value; has_field.set_field(0, true); } 
				}
				public bool HasSpecial_item_id{ get { return has_field.has_field(0); } }

				/// <summary>
				/// Tag 0 is read as an integer into special_item_id; other tags are skipped.
				/// </summary>
				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							special_item_id = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_integer(special_item_id, 0);
					}
					return this.serialize.close ();
				}
			}

			// response {0: boolean}
			public class response : SprotoTypeBase {
				static int max_field_count = 1;

				public response() : base(max_field_count){
				}

				public response(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				private bool _result;
				public bool result{ 
					get { return _result; } 
					set { _result = value; has_field.set_field(0, true); } 
				}
				public bool HasResult{ get { return has_field.has_field(0); } }

				/// <summary>
				/// Reads the boolean result at tag 0 and skips any other tag.
				/// </summary>
				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = this.deserialize.read_boolean();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_boolean(result, 0);
					}
					return this.serialize.close ();
				}
			}
		}

		/// <summary>
		/// Standalone record with two integer fields. It is not nested in a request or response
		/// here, so other messages can refer to it as an element type.
		/// </summary>
		public class card_package_num_info : SprotoTypeBase {
			static int max_field_count = 2;

			public card_package_num_info() : base(max_field_count){
			}

			public card_package_num_info(byte[] buffer) : base(max_field_count, buffer){
				decode ();
			}

			private long _package_type;
			public long package_type{ 
				get { return _package_type; } 
				set { _package_type = value; has_field.set_field(0, true); } 
			}
			public bool HasPackage_type{ get { return has_field.has_field(0); } }

			private long _num;
			public long num{ 
				get { return _num; } 
				set { _num = value; has_field.set_field(1, true); } 
			}
			public bool HasNum{ get { return has_field.has_field(1); } }

			/// <summary>
			/// Reads tag 0 into package_type and tag 1 into num, in whatever order they arrive.
			/// </summary>
			protected override void decode(){
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						package_type = this.deserialize.read_integer();
						break;
					case 1:
						num = this.deserialize.read_integer();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}
			}

			/// <summary>
			/// Writes package_type and num only if marked, so a record with just num set encodes
			/// tag 1 alone.
			/// </summary>
			public override int encode(SprotoStream stream){
				this.serialize.open (stream);
				if (has_field.has_field (0)) {
					this.serialize.write_integer(package_type, 0);
				}
				if (has_field.has_field (1)) {
					this.serialize.write_integer(num, 1);
				}
				return this.serialize.close ();
			}
		}

		/// <summary>
		/// The response is declared before the request here; nested class order has no effect on
		/// encoding, since only tag numbers reach the wire.
		/// </summary>
		public class client_complete_order {
			// response {0: boolean}
			public class response : SprotoTypeBase {
				static int max_field_count = 1;

				public response() : base(max_field_count){
				}

				public response(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				private bool _result;
				public bool result{ 
					get { return _result; } 
					set { _result = value; has_field.set_field(0, true); } 
				}
				public bool HasResult{ get { return has_field.has_field(0); } }

				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							result = this.deserialize.read_boolean();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_boolean(result, 0);
					}
					return this.serialize.close ();
				}
			}

			// request {0: string 1: string }
			public class request : SprotoTypeBase {
				static int max_field_count = 2;

				public request() : base(max_field_count){
				}

				/// <summary>
				/// Decodes both string tags from the buffer straight away; a tag missing from the
				/// data leaves its string null and its Has flag false.
				/// </summary>
				public request(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				/// <summary>
				/// Tag 0 holds a string. Assigning an empty string or null still marks it present.
				/// </summary>
				private string _payment_no;
				public string payment_no{ 
					get { return _payment_no; } 
					set { _payment_no = value; has_field.set_field(0, true); } 
				}
				public bool HasPayment_no{ get { return has_field.has_field(0); } }

				private string _information;
				public string information{ 
					get { return _information; } 
					set { _information = value; has_field.set_field(1, true); } 
				}
				public bool HasInformation{ get { return has_field.has_field(1); } }

				/// <summary>
				/// Both tags are read with read_string, matching the two string entries in the
				/// schema comment.
				/// </summary>
				protected override void decode(){
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
						case 0:
							payment_no = this.deserialize.read_string();
							break;
						case 1:
							information = this.deserialize.read_string();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				/// <summary>
				/// Writes payment_no before information, in ascending tag order, and only the
				/// fields that were set.
				/// </summary>
				public override int encode(SprotoStream stream){
					this.serialize.open (stream);
					if (has_field.has_field (0)) {
						this.serialize.write_string(payment_no, 0);
					}
					if (has_field.has_field (1)) {
						this.serialize.write_string(information, 1);
					}
					return this.serialize.close ();
				}
			}
		}

		/// <summary>
		/// Standalone record with two integer fields, tag 0 for the type and tag 1 for the amount.
		/// </summary>
		public class damage_info : SprotoTypeBase {
			static int max_field_count = 2;

			public damage_info() : base(max_field_count){
			}

			public damage_info(byte[] buffer) : base(max_field_count, buffer){
				decode ();
			}

			private long _damage_type;
			public long damage_type{ 
				get { return _damage_type; } 
				set { _damage_type = value; has_field.set_field(0, true); } 
			}
			public bool HasDamage_type{ get { return has_field.has_field(0); } }

			private long _damage;
			public long damage{ 
				get { return _damage; } 
				set { _damage = value; has_field.set_field(1, true); } 
			}
			public bool HasDamage{ get { return has_field.has_field(1); } }

			/// <summary>
			/// Reads damage_type and damage by tag number, and tags other than 0 and 1 are skipped
			/// through read_unknow_data.
			/// </summary>
			protected override void decode(){
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						damage_type = this.deserialize.read_integer();
						break;
					case 1:
						damage = this.deserialize.read_integer();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}
			}

			/// <summary>
			/// Encodes whichever of the two integer tags is marked; with neither set, the output
			/// has no fields.
			/// </summary>
			public override int encode(SprotoStream stream){
				this.serialize.open (stream);
				if (has_field.has_field (0)) {
					this.serialize.write_integer(damage_type, 0);
				}
				if (has_field.has_field (1)) {
					this.serialize.write_integer(damage, 1);
				}
				return this.serialize.close ();
			}
		}

		public partial class debug_increase_pokemon_rank {
			// request {0: integer}
			public partial class request : SprotoTypeBase {
				/// <summary>
				/// Builds an empty request with no tags marked.
				/// </summary>
				public request() : base(max_field_count){
				}

				/// <summary>
				/// Passes the bytes to the base constructor and then runs decode, so the request
				/// comes back filled from the buffer.
				/// </summary>
				public request(byte[] buffer) : base(max_field_count, buffer){
					decode ();
				}

				private long _pokemon_tag;
				/// <summary>
				/// The setter marks tag 0 for any value, so an explicit 0 counts as present and
				/// HasPokemon_tag becomes true.
				/// </summary>
				public long pokemon_tag{ 
					get { return _pokemon_tag; } 
					set { _pokemon_tag = value; has_field.set_field(0, true); } 
				}
				public bool HasPokemon_tag{ get { return has_field.has_field(0); } }
			}
		}
	}
}
