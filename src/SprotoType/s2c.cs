/*
 * Defines server-to-client message records for the Sproto wire format; each record subclasses
 * Sproto.SprotoTypeBase and uses numbered field tags. Every property setter stores its value and
 * marks that tag in the base class's has_field set, and the matching Has* property reads the mark
 * back, so whether a field is present is tracked apart from its value. Building a record from a
 * byte array calls decode at once; decode reads tags until read_tag returns -1 and sends each tag
 * to its setter, which marks the decoded fields present. encode writes only the marked fields, in
 * tag order, between serialize.open and serialize.close. Nested records and lists follow the same
 * pattern through read_obj, read_obj_list and write_obj.
 */
namespace SprotoType
{
	public partial class s2c
	{
		/// <summary>
		/// Record with four tags: three integers (0, 1, 3) and a boolean (2).
		/// </summary>
		public class achievement_info : Sproto.SprotoTypeBase
		{
			/// <summary>
			/// Number of field tags this type uses, 0 through 3, passed to the base constructor by
			/// both constructors.
			/// </summary>
			private static int max_field_count = 4;
			/// <summary>
			/// Starts with no field marked, so encoding a fresh instance writes no fields until
			/// properties are assigned.
			/// </summary>
			public achievement_info() : base(max_field_count) {}

			/// <summary>
			/// Decodes inside the constructor, so the properties hold the buffer's values as soon
			/// as it returns; tags missing from the buffer stay unmarked and read as 0 or false.
			/// </summary>
			public achievement_info(byte[] buffer) : base(max_field_count, buffer)
			{
				decode ();
			}

			/// <summary>
			/// Backing value for tag 0; it stays 0 until assigned or decoded.
			/// </summary>
			private long _achievement_tag;
			public long achievement_tag {
				get { return _achievement_tag; }
				// The mark is set before the value is stored and no shown setter ever clears it,
				// so assigning 0 still counts as present and will be encoded.
				set { base.has_field.set_field(0, true); _achievement_tag = value; }
			}
			/// <summary>
			/// The getter alone can't tell an absent tag 0 from a decoded 0; this check can.
			/// </summary>
			public bool HasAchievement_tag {
				get { return base.has_field.has_field(0); }
			}
			private long _current_process;
			public long current_process {
				get { return _current_process; }
				set { base.has_field.set_field(1, true); _current_process = value; }
			}
			public bool HasCurrent_process {
				get { return base.has_field.has_field(1); }
			}
			private bool _complete;
			public bool complete {
				get { return _complete; }
				set { base.has_field.set_field(2, true); _complete = value; }
			}
			public bool HasComplete {
				get { return base.has_field.has_field(2); }
			}
			private long _current_difficulty;
			public long current_difficulty {
				get { return _current_difficulty; }
				set { base.has_field.set_field(3, true); _current_difficulty = value; }
			}
			public bool HasCurrent_difficulty {
				get { return base.has_field.has_field(3); }
			}
			/// <summary>
			/// Runs once from the byte-array constructor; each known tag is read with the reader
			/// for its type and stored through its setter, so the field is also marked present.
			/// </summary>
			protected override void decode ()
			{
				int tag = -1;
				// read_tag returning -1 ends the loop; any other value, including tags above 3, is
				// handled by the switch.
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
						case 0:
						achievement_tag = deserialize.read_integer();
						break;
						case 1:
						current_process = deserialize.read_integer();
						break;
						case 2:
						complete = deserialize.read_boolean();
						break;
						case 3:
						current_difficulty = deserialize.read_integer();
						break;
					// Unknown tags are consumed by read_unknow_data so the reader stays in step
					// with the stream; none of the properties keep their data, so a re-encode
					// leaves them out.
					default:
						deserialize.read_unknow_data ();
						break;
					}
				}
			}
			/// <summary>
			/// For example, with achievement_tag = 7 and complete = true assigned, only tags 0 and
			/// 2 are written; current_process is left out even though it holds 0. Returns the value
			/// of serialize.close.
			/// </summary>
			public override int encode (Sproto.SprotoStream stream)
			{
				// open must come before any write and close after the last one; every write in
				// between goes to the given stream.
				serialize.open (stream);
				if(base.has_field.has_field(0))	{
					serialize.write_integer (achievement_tag, 0);
				}
				if(base.has_field.has_field(1))	{
					serialize.write_integer (current_process, 1);
				}
				if(base.has_field.has_field(2))	{
					serialize.write_boolean (complete, 2);
				}
				if(base.has_field.has_field(3))	{
					serialize.write_integer (current_difficulty, 3);
				}
				return serialize.close ();
			}
		}
		/// <summary>
		/// Task record with six tags; tag 4 is a list of item_info records, tag 5 a boolean, and
		/// the others integers.
		/// </summary>
		public class active_task_info : Sproto.SprotoTypeBase
		{
			/// <summary>
			/// Six slots, for tags 0 through 5.
			/// </summary>
			private static int max_field_count = 6;
			public active_task_info() : base(max_field_count) {}

			public active_task_info(byte[] buffer) : base(max_field_count, buffer)
			{
				// Fills the properties from the buffer; undecoded tags keep their defaults and
				// stay unmarked.
				decode ();
			}

			private long _active_task_tag;
			public long active_task_tag {
				get { return _active_task_tag; }
				set { base.has_field.set_field(0, true); _active_task_tag = value; }
			}
			public bool HasActive_task_tag {
				get { return base.has_field.has_field(0); }
			}
			private long _progress;
			public long progress {
				get { return _progress; }
				set { base.has_field.set_field(1, true); _progress = value; }
			}
			public bool HasProgress {
				get { return base.has_field.has_field(1); }
			}
			private long _goal;
			public long goal {
				get { return _goal; }
				set { base.has_field.set_field(2, true); _goal = value; }
			}
			public bool HasGoal {
				get { return base.has_field.has_field(2); }
			}
			private long _available_day;
			public long available_day {
				get { return _available_day; }
				set { base.has_field.set_field(3, true); _available_day = value; }
			}
			public bool HasAvailable_day {
				get { return base.has_field.has_field(3); }
			}
			/// <summary>
			/// Tag 4 list; it reads as null until assigned or decoded, and assigning null still
			/// marks the tag present.
			/// </summary>
			private System.Collections.Generic.List<s2c.item_info> _reward_item;
			public System.Collections.Generic.List<s2c.item_info> reward_item {
				get { return _reward_item; }
				set { base.has_field.set_field(4, true); _reward_item = value; }
			}
			public bool HasReward_item {
				get { return base.has_field.has_field(4); }
			}
			private bool _complete;
			public bool complete {
				get { return _complete; }
				set { base.has_field.set_field(5, true); _complete = value; }
			}
			public bool HasComplete {
				get { return base.has_field.has_field(5); }
			}
			/// <summary>
			/// Same loop as the other records; the only tag that is not a scalar is tag 4.
			/// </summary>
			protected override void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
						case 0:
						active_task_tag = deserialize.read_integer();
						break;
						case 1:
						progress = deserialize.read_integer();
						break;
						case 2:
						goal = deserialize.read_integer();
						break;
						case 3:
						available_day = deserialize.read_integer();
						break;
						case 4:
						// read_obj_list builds a new list in which each item_info is decoded by
						// that type.
						reward_item = deserialize.read_obj_list<s2c.item_info>();
						break;
						case 5:
						complete = deserialize.read_boolean();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
					}
				}
			}
			/// <summary>
			/// Writes the set tags from 0 to 5 in order; for example, with only progress and goal
			/// set, the output holds tags 1 and 2.
			/// </summary>
			public override int encode (Sproto.SprotoStream stream)
			{
				serialize.open (stream);
				if(base.has_field.has_field(0))	{
					serialize.write_integer (active_task_tag, 0);
				}
				if(base.has_field.has_field(1))	{
					serialize.write_integer (progress, 1);
				}
				if(base.has_field.has_field(2))	{
					serialize.write_integer (goal, 2);
				}
				if(base.has_field.has_field(3))	{
					serialize.write_integer (available_day, 3);
				}
				if(base.has_field.has_field(4))	{
					// The whole list goes to write_obj under tag 4; decode reads it back with
					// read_obj_list.
					serialize.write_obj (reward_item, 4);
				}
				if(base.has_field.has_field(5))	{
					serialize.write_boolean (complete, 5);
				}
				return serialize.close ();
			}
		}
		/// <summary>
		/// Holds only the nested request type and its records; it has no fields of its own.
		/// </summary>
		public class adventure_notify_event_reward
		{
			/// <summary>
			/// Message with four tags: two event_reward_info records (0 and 1), an integer id (2)
			/// and a flag (3).
			/// </summary>
			public class request : Sproto.SprotoTypeBase
			{
				/// <summary>
				/// Record nested in this request; it is the type of both event_reward and
				/// travel_result.
				/// </summary>
				public class event_reward_info : Sproto.SprotoTypeBase
				{
					/// <summary>
					/// Four slots, for this record's own tags 0 through 3, which are counted apart
					/// from the enclosing request's tags.
					/// </summary>
					private static int max_field_count = 4;
					public event_reward_info() : base(max_field_count) {}

					public event_reward_info(byte[] buffer) : base(max_field_count, buffer)
					{
						decode ();
					}

					private long _reward_strength;
					public long reward_strength {
						get { return _reward_strength; }
						set { base.has_field.set_field(0, true); _reward_strength = value; }
					}
					public bool HasReward_strength {
						get { return base.has_field.has_field(0); }
					}
					private long _reward_power;
					public long reward_power {
						get { return _reward_power; }
						set { base.has_field.set_field(1, true); _reward_power = value; }
					}
					public bool HasReward_power {
						get { return base.has_field.has_field(1); }
					}
					private long _reward_score;
					public long reward_score {
						get { return _reward_score; }
						set { base.has_field.set_field(2, true); _reward_score = value; }
					}
					public bool HasReward_score {
						get { return base.has_field.has_field(2); }
					}
					/// <summary>
					/// Tag 3 holds a list of strings and reads as null until assigned or decoded.
					/// </summary>
					private System.Collections.Generic.List<string> _active_transport;
					public System.Collections.Generic.List<string> active_transport {
						get { return _active_transport; }
						set { base.has_field.set_field(3, true); _active_transport = value; }
					}
					public bool HasActive_transport {
						get { return base.has_field.has_field(3); }
					}
					/// <summary>
					/// Tags 0 to 2 are integers; tag 3 is read as a string list.
					/// </summary>
					protected override void decode ()
					{
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
								case 0:
								reward_strength = deserialize.read_integer();
								break;
								case 1:
								reward_power = deserialize.read_integer();
								break;
								case 2:
								reward_score = deserialize.read_integer();
								break;
								case 3:
								// read_string_list supplies the whole list for tag 3 in one call.
								active_transport = deserialize.read_string_list();
								break;
							default:
								deserialize.read_unknow_data ();
								break;
							}
						}
					}
					/// <summary>
					/// Writes the set tags in order from 0 to 3; a record with nothing set writes
					/// no fields.
					/// </summary>
					public override int encode (Sproto.SprotoStream stream)
					{
						serialize.open (stream);
						if(base.has_field.has_field(0))	{
							serialize.write_integer (reward_strength, 0);
						}
						if(base.has_field.has_field(1))	{
							serialize.write_integer (reward_power, 1);
						}
						if(base.has_field.has_field(2))	{
							serialize.write_integer (reward_score, 2);
						}
						if(base.has_field.has_field(3))	{
							// The string list is passed to write_string under tag 3; decode reads
							// it back with read_string_list.
							serialize.write_string (active_transport, 3);
						}
						return serialize.close ();
					}
				}
				/// <summary>
				/// Four slots for the request's tags 0 through 3; the nested record keeps its own
				/// count.
				/// </summary>
				private static int max_field_count = 4;
				public request() : base(max_field_count) {}

				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					decode ();
				}

				/// <summary>
				/// Tags 0 and 1 share the event_reward_info type but are stored, marked and encoded
				/// separately.
				/// </summary>
				private s2c.adventure_notify_event_reward.request.event_reward_info _event_reward;
				public s2c.adventure_notify_event_reward.request.event_reward_info event_reward {
					get { return _event_reward; }
					set { base.has_field.set_field(0, true); _event_reward = value; }
				}
				public bool HasEvent_reward {
					get { return base.has_field.has_field(0); }
				}
				private s2c.adventure_notify_event_reward.request.event_reward_info _travel_result;
				public s2c.adventure_notify_event_reward.request.event_reward_info travel_result {
					get { return _travel_result; }
					set { base.has_field.set_field(1, true); _travel_result = value; }
				}
				public bool HasTravel_result {
					get { return base.has_field.has_field(1); }
				}
				private long _event_id;
				public long event_id {
					get { return _event_id; }
					set { base.has_field.set_field(2, true); _event_id = value; }
				}
				public bool HasEvent_id {
					get { return base.has_field.has_field(2); }
				}
				/// <summary>
				/// Tag 3 boolean; an unmarked flag reads as false, so HasTravel_active tells a
				/// missing flag from a false one.
				/// </summary>
				private bool _travel_active;
				public bool travel_active {
					get { return _travel_active; }
					set { base.has_field.set_field(3, true); _travel_active = value; }
				}
				public bool HasTravel_active {
					get { return base.has_field.has_field(3); }
				}
				/// <summary>
				/// Nested records are decoded by read_obj, which runs event_reward_info's own tag
				/// loop.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
							case 0:
							// The object read under tag 0 becomes event_reward; the same call
							// under tag 1 fills travel_result instead.
							event_reward = deserialize.read_obj<s2c.adventure_notify_event_reward.request.event_reward_info> ();
							break;
							case 1:
							travel_result = deserialize.read_obj<s2c.adventure_notify_event_reward.request.event_reward_info> ();
							break;
							case 2:
							event_id = deserialize.read_integer();
							break;
							case 3:
							travel_active = deserialize.read_boolean();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Each nested record is handed whole to write_obj only if its tag is marked; an
				/// assigned null record still counts as marked.
				/// </summary>
				public override int encode (Sproto.SprotoStream stream)
				{
					serialize.open (stream);
					if(base.has_field.has_field(0))	{
						serialize.write_obj (event_reward, 0);
					}
					if(base.has_field.has_field(1))	{
						serialize.write_obj (travel_result, 1);
					}
					if(base.has_field.has_field(2))	{
						serialize.write_integer (event_id, 2);
					}
					if(base.has_field.has_field(3))	{
						serialize.write_boolean (travel_active, 3);
					}
					return serialize.close ();
				}
			}
		}
		/// <summary>
		/// Holds only the nested request type and its three record types.
		/// </summary>
		public class adventure_notify_match_reward
		{
			/// <summary>
			/// Message with four tags: a list of system_item_info (0), a list of mission_info (1),
			/// one update_status_info (2) and one pokeball_status_info (3).
			/// </summary>
			public class request : Sproto.SprotoTypeBase
			{
				/// <summary>
				/// Record with three integer tags, 0 to 2.
				/// </summary>
				public class pokeball_status_info : Sproto.SprotoTypeBase
				{
					private static int max_field_count = 3;
					public pokeball_status_info() : base(max_field_count) {}

					public pokeball_status_info(byte[] buffer) : base(max_field_count, buffer)
					{
						decode ();
					}

					private long _reward_pokemon_tag;
					public long reward_pokemon_tag {
						get { return _reward_pokemon_tag; }
						set { base.has_field.set_field(0, true); _reward_pokemon_tag = value; }
					}
					public bool HasReward_pokemon_tag {
						get { return base.has_field.has_field(0); }
					}
					private long _reward_pokemon_rank;
					public long reward_pokemon_rank {
						get { return _reward_pokemon_rank; }
						set { base.has_field.set_field(1, true); _reward_pokemon_rank = value; }
					}
					public bool HasReward_pokemon_rank {
						get { return base.has_field.has_field(1); }
					}
					private long _pokeball_reward_status;
					public long pokeball_reward_status {
						get { return _pokeball_reward_status; }
						set { base.has_field.set_field(2, true); _pokeball_reward_status = value; }
					}
					public bool HasPokeball_reward_status {
						get { return base.has_field.has_field(2); }
					}
					/// <summary>
					/// Tags 0 to 2 are integers; any other tag is skipped.
					/// </summary>
					protected override void decode ()
					{
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
								case 0:
								reward_pokemon_tag = deserialize.read_integer();
								break;
								case 1:
								reward_pokemon_rank = deserialize.read_integer();
								break;
								case 2:
								pokeball_reward_status = deserialize.read_integer();
								break;
							default:
								deserialize.read_unknow_data ();
								break;
							}
						}
					}
					/// <summary>
					/// Writes only the marked integers, in tag order.
					/// </summary>
					public override int encode (Sproto.SprotoStream stream)
					{
						serialize.open (stream);
						if(base.has_field.has_field(0))	{
							serialize.write_integer (reward_pokemon_tag, 0);
						}
						if(base.has_field.has_field(1))	{
							serialize.write_integer (reward_pokemon_rank, 1);
						}
						if(base.has_field.has_field(2))	{
							serialize.write_integer (pokeball_reward_status, 2);
						}
						return serialize.close ();
					}
				}
				/// <summary>
				/// Record with a string tag (0) and two integer tags (1 and 2).
				/// </summary>
				public class mission_info : Sproto.SprotoTypeBase
				{
					private static int max_field_count = 3;
					public mission_info() : base(max_field_count) {}

					public mission_info(byte[] buffer) : base(max_field_count, buffer)
					{
						decode ();
					}

					/// <summary>
					/// Being a string, this field reads as null rather than 0 when it is unset.
					/// </summary>
					private string _mission_tag;
					public string mission_tag {
						get { return _mission_tag; }
						set { base.has_field.set_field(0, true); _mission_tag = value; }
					}
					public bool HasMission_tag {
						get { return base.has_field.has_field(0); }
					}
					private long _mission_progress;
					public long mission_progress {
						get { return _mission_progress; }
						set { base.has_field.set_field(1, true); _mission_progress = value; }
					}
					public bool HasMission_progress {
						get { return base.has_field.has_field(1); }
					}
					private long _mission_goal;
					public long mission_goal {
						get { return _mission_goal; }
						set { base.has_field.set_field(2, true); _mission_goal = value; }
					}
					public bool HasMission_goal {
						get { return base.has_field.has_field(2); }
					}
					/// <summary>
					/// Tag 0 is read with read_string; tags 1 and 2 are read as integers.
					/// </summary>
					protected override void decode ()
					{
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
								case 0:
								mission_tag = deserialize.read_string();
								break;
								case 1:
								mission_progress = deserialize.read_integer();
								break;
								case 2:
								mission_goal = deserialize.read_integer();
								break;
							default:
								deserialize.read_unknow_data ();
								break;
							}
						}
					}
					/// <summary>
					/// Writes the marked tags in order; mission_tag goes through write_string.
					/// </summary>
					public override int encode (Sproto.SprotoStream stream)
					{
						serialize.open (stream);
						if(base.has_field.has_field(0))	{
							serialize.write_string (mission_tag, 0);
						}
						if(base.has_field.has_field(1))	{
							serialize.write_integer (mission_progress, 1);
						}
						if(base.has_field.has_field(2))	{
							serialize.write_integer (mission_goal, 2);
						}
						return serialize.close ();
					}
				}
				/// <summary>
				/// Record with fourteen tags, 0 to 13: a list at tag 7, a string at tag 12, and
				/// integers at the others.
				/// </summary>
				public class update_status_info : Sproto.SprotoTypeBase
				{
					/// <summary>
					/// Fourteen slots, one for each tag from 0 to 13.
					/// </summary>
					private static int max_field_count = 14;
					public update_status_info() : base(max_field_count) {}

					public update_status_info(byte[] buffer) : base(max_field_count, buffer)
					{
						decode ();
					}

					private long _adventure_matched_count;
					public long adventure_matched_count {
						get { return _adventure_matched_count; }
						set { base.has_field.set_field(0, true); _adventure_matched_count = value; }
					}
					public bool HasAdventure_matched_count {
						get { return base.has_field.has_field(0); }
					}
					private long _adventure_matched_win_count;
					public long adventure_matched_win_count {
						get { return _adventure_matched_win_count; }
						set { base.has_field.set_field(1, true); _adventure_matched_win_count = value; }
					}
					public bool HasAdventure_matched_win_count {
						get { return base.has_field.has_field(1); }
					}
					private long _adventure_total_defeat;
					public long adventure_total_defeat {
						get { return _adventure_total_defeat; }
						set { base.has_field.set_field(2, true); _adventure_total_defeat = value; }
					}
					public bool HasAdventure_total_defeat {
						get { return base.has_field.has_field(2); }
					}
					private long _adventure_season_metched_count;
					public long adventure_season_metched_count {
						get { return _adventure_season_metched_count; }
						set { base.has_field.set_field(3, true); _adventure_season_metched_count = value; }
					}
					public bool HasAdventure_season_metched_count {
						get { return base.has_field.has_field(3); }
					}
					private long _adventure_season_metched_win_count;
					public long adventure_season_metched_win_count {
						get { return _adventure_season_metched_win_count; }
						set { base.has_field.set_field(4, true); _adventure_season_metched_win_count = value; }
					}
					public bool HasAdventure_season_metched_win_count {
						get { return base.has_field.has_field(4); }
					}
					private long _remain_shop_num;
					public long remain_shop_num {
						get { return _remain_shop_num; }
						set { base.has_field.set_field(5, true); _remain_shop_num = value; }
					}
					public bool HasRemain_shop_num {
						get { return base.has_field.has_field(5); }
					}
					private long _total_shop_score;
					public long total_shop_score {
						get { return _total_shop_score; }
						set { base.has_field.set_field(6, true); _total_shop_score = value; }
					}
					public bool HasTotal_shop_score {
						get { return base.has_field.has_field(6); }
					}
					/// <summary>
					/// Tag 7 is a list of the adventure_proportion records defined further on; it
					/// reads as null until set.
					/// </summary>
					private System.Collections.Generic.List<s2c.adventure_proportion> _proportion_list;
					public System.Collections.Generic.List<s2c.adventure_proportion> proportion_list {
						get { return _proportion_list; }
						set { base.has_field.set_field(7, true); _proportion_list = value; }
					}
					public bool HasProportion_list {
						get { return base.has_field.has_field(7); }
					}
					private long _continue_win_num;
					public long continue_win_num {
						get { return _continue_win_num; }
						set { base.has_field.set_field(8, true); _continue_win_num = value; }
					}
					public bool HasContinue_win_num {
						get { return base.has_field.has_field(8); }
					}
					private long _continue_lost_num;
					public long continue_lost_num {
						get { return _continue_lost_num; }
						set { base.has_field.set_field(9, true); _continue_lost_num = value; }
					}
					public bool HasContinue_lost_num {
						get { return base.has_field.has_field(9); }
					}
					private long _matchmaking_total_score;
					public long matchmaking_total_score {
						get { return _matchmaking_total_score; }
						set { base.has_field.set_field(10, true); _matchmaking_total_score = value; }
					}
					public bool HasMatchmaking_total_score {
						get { return base.has_field.has_field(10); }
					}
					private long _reward_exp;
					public long reward_exp {
						get { return _reward_exp; }
						set { base.has_field.set_field(11, true); _reward_exp = value; }
					}
					public bool HasReward_exp {
						get { return base.has_field.has_field(11); }
					}
					/// <summary>
					/// Tag 12 is the only string field in this record.
					/// </summary>
					private string _target_propertion;
					public string target_propertion {
						get { return _target_propertion; }
						set { base.has_field.set_field(12, true); _target_propertion = value; }
					}
					public bool HasTarget_propertion {
						get { return base.has_field.has_field(12); }
					}
					private long _daily_first_win_reward_status;
					public long daily_first_win_reward_status {
						get { return _daily_first_win_reward_status; }
						set { base.has_field.set_field(13, true); _daily_first_win_reward_status = value; }
					}
					public bool HasDaily_first_win_reward_status {
						get { return base.has_field.has_field(13); }
					}
					/// <summary>
					/// Each tag goes to its setter, so only the tags present in the stream end up
					/// marked.
					/// </summary>
					protected override void decode ()
					{
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
								case 0:
								adventure_matched_count = deserialize.read_integer();
								break;
								case 1:
								adventure_matched_win_count = deserialize.read_integer();
								break;
								case 2:
								adventure_total_defeat = deserialize.read_integer();
								break;
								case 3:
								adventure_season_metched_count = deserialize.read_integer();
								break;
								case 4:
								adventure_season_metched_win_count = deserialize.read_integer();
								break;
								case 5:
								remain_shop_num = deserialize.read_integer();
								break;
								case 6:
								total_shop_score = deserialize.read_integer();
								break;
								case 7:
								// Each adventure_proportion in the list runs its own two-tag
								// decode.
								proportion_list = deserialize.read_obj_list<s2c.adventure_proportion>();
								break;
								case 8:
								continue_win_num = deserialize.read_integer();
								break;
								case 9:
								continue_lost_num = deserialize.read_integer();
								break;
								case 10:
								matchmaking_total_score = deserialize.read_integer();
								break;
								case 11:
								reward_exp = deserialize.read_integer();
								break;
								case 12:
								target_propertion = deserialize.read_string();
								break;
								case 13:
								daily_first_win_reward_status = deserialize.read_integer();
								break;
							default:
								deserialize.read_unknow_data ();
								break;
							}
						}
					}
					/// <summary>
					/// Writes each marked tag from 0 to 13 in turn; for example, with only
					/// reward_exp and the tag 13 status set, the output holds tags 11 and 13.
					/// </summary>
					public override int encode (Sproto.SprotoStream stream)
					{
						serialize.open (stream);
						if(base.has_field.has_field(0))	{
							serialize.write_integer (adventure_matched_count, 0);
						}
						if(base.has_field.has_field(1))	{
							serialize.write_integer (adventure_matched_win_count, 1);
						}
						if(base.has_field.has_field(2))	{
							serialize.write_integer (adventure_total_defeat, 2);
						}
						if(base.has_field.has_field(3))	{
							serialize.write_integer (adventure_season_metched_count, 3);
						}
						if(base.has_field.has_field(4))	{
							serialize.write_integer (adventure_season_metched_win_count, 4);
						}
						if(base.has_field.has_field(5))	{
							serialize.write_integer (remain_shop_num, 5);
						}
						if(base.has_field.has_field(6))	{
							serialize.write_integer (total_shop_score, 6);
						}
						if(base.has_field.has_field(7))	{
							// The tag 7 list is passed whole to write_obj.
							serialize.write_obj (proportion_list, 7);
						}
						if(base.has_field.has_field(8))	{
							serialize.write_integer (continue_win_num, 8);
						}
						if(base.has_field.has_field(9))	{
							serialize.write_integer (continue_lost_num, 9);
						}
						if(base.has_field.has_field(10))	{
							serialize.write_integer (matchmaking_total_score, 10);
						}
						if(base.has_field.has_field(11))	{
							serialize.write_integer (reward_exp, 11);
						}
						if(base.has_field.has_field(12))	{
							serialize.write_string (target_propertion, 12);
						}
						if(base.has_field.has_field(13))	{
							serialize.write_integer (daily_first_win_reward_status, 13);
						}
						return serialize.close ();
					}
				}
				/// <summary>
				/// Four slots for the request's tags 0 through 3; each nested record keeps its own
				/// count.
				/// </summary>
				private static int max_field_count = 4;
				public request() : base(max_field_count) {}

				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					decode ();
				}

				/// <summary>
				/// Tag 0 list of system_item_info records.
				/// </summary>
				private System.Collections.Generic.List<s2c.system_item_info> _reward_item;
				public System.Collections.Generic.List<s2c.system_item_info> reward_item {
					get { return _reward_item; }
					set { base.has_field.set_field(0, true); _reward_item = value; }
				}
				public bool HasReward_item {
					get { return base.has_field.has_field(0); }
				}
				/// <summary>
				/// Tag 1 list of mission_info records.
				/// </summary>
				private System.Collections.Generic.List<s2c.adventure_notify_match_reward.request.mission_info> _update_mission;
				public System.Collections.Generic.List<s2c.adventure_notify_match_reward.request.mission_info> update_mission {
					get { return _update_mission; }
					set { base.has_field.set_field(1, true); _update_mission = value; }
				}
				public bool HasUpdate_mission {
					get { return base.has_field.has_field(1); }
				}
				/// <summary>
				/// Tag 2 single record; being a reference, it reads as null until assigned or
				/// decoded.
				/// </summary>
				private s2c.adventure_notify_match_reward.request.update_status_info _update_status;
				public s2c.adventure_notify_match_reward.request.update_status_info update_status {
					get { return _update_status; }
					set { base.has_field.set_field(2, true); _update_status = value; }
				}
				public bool HasUpdate_status {
					get { return base.has_field.has_field(2); }
				}
				private s2c.adventure_notify_match_reward.request.pokeball_status_info _pokeball_status;
				public s2c.adventure_notify_match_reward.request.pokeball_status_info pokeball_status {
					get { return _pokeball_status; }
					set { base.has_field.set_field(3, true); _pokeball_status = value; }
				}
				public bool HasPokeball_status {
					get { return base.has_field.has_field(3); }
				}
				/// <summary>
				/// Tags 0 and 1 are decoded as lists and tags 2 and 3 as single nested records.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
							case 0:
							reward_item = deserialize.read_obj_list<s2c.system_item_info>();
							break;
							case 1:
							// Each mission_info in the list runs its own tag loop.
							update_mission = deserialize.read_obj_list<s2c.adventure_notify_match_reward.request.mission_info>();
							break;
							case 2:
							update_status = deserialize.read_obj<s2c.adventure_notify_match_reward.request.update_status_info> ();
							break;
							case 3:
							pokeball_status = deserialize.read_obj<s2c.adventure_notify_match_reward.request.pokeball_status_info> ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// All four tags go through write_obj, both the lists and the single records;
				/// unmarked tags are skipped.
				/// </summary>
				public override int encode (Sproto.SprotoStream stream)
				{
					serialize.open (stream);
					if(base.has_field.has_field(0))	{
						serialize.write_obj (reward_item, 0);
					}
					if(base.has_field.has_field(1))	{
						serialize.write_obj (update_mission, 1);
					}
					if(base.has_field.has_field(2))	{
						serialize.write_obj (update_status, 2);
					}
					if(base.has_field.has_field(3))	{
						serialize.write_obj (pokeball_status, 3);
					}
					return serialize.close ();
				}
			}
		}
		/// <summary>
		/// Record with two integer tags; it is the element type of update_status_info's tag 7 list.
		/// </summary>
		public class adventure_proportion : Sproto.SprotoTypeBase
		{
			/// <summary>
			/// Two slots, for tags 0 and 1.
			/// </summary>
			private static int max_field_count = 2;
			public adventure_proportion() : base(max_field_count) {}

			public adventure_proportion(byte[] buffer) : base(max_field_count, buffer)
			{
				decode ();
			}

			private long _proportion;
			public long proportion {
				get { return _proportion; }
				set { base.has_field.set_field(0, true); _proportion = value; }
			}
			public bool HasProportion {
				get { return base.has_field.has_field(0); }
			}
			private long _remain;
			public long remain {
				get { return _remain; }
				set { base.has_field.set_field(1, true); _remain = value; }
			}
			public bool HasRemain {
				get { return base.has_field.has_field(1); }
			}
			/// <summary>
			/// Reads tags 0 and 1 as integers and skips any others.
			/// </summary>
			protected override void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
						case 0:
						proportion = deserialize.read_integer();
						break;
						case 1:
						remain = deserialize.read_integer();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
					}
				}
			}
			/// <summary>
			/// Writes the marked tags in order; for example, with only remain set, the output holds
			/// tag 1 alone.
			/// </summary>
			public override int encode (Sproto.SprotoStream stream)
			{
				serialize.open (stream);
				if(base.has_field.has_field(0))	{
					serialize.write_integer (proportion, 0);
				}
				if(base.has_field.has_field(1))	{
					serialize.write_integer (remain, 1);
				}
				return serialize.close ();
			}
		}
		public partial class adventure_update_season_info
		{
			public partial class request : Sproto.SprotoTypeBase
			{
				public partial class adventure_season_info : Sproto.SprotoTypeBase
				{
					/// <summary>
					/// Starts with no field marked.
					/// </summary>
					public adventure_season_info() : base(max_field_count) {}

					/// <summary>
					/// Fills the five season fields from the buffer at construction.
					/// </summary>
					public adventure_season_info(byte[] buffer) : base(max_field_count, buffer)
					{
						decode ();
					}

					/// <summary>
					/// Tag 0 integer; it reads as 0 until assigned or decoded.
					/// </summary>
					private long _season_id;
					public long season_id {
						get { return _season_id; }
						set { base.has_field.set_field(0, true); _season_id = value; }
					}
					public bool HasSeason_id {
						get { return base.has_field.has_field(0); }
					}
					private long _server_start_day;
					public long server_start_day {
						get { return _server_start_day; }
						set { base.has_field.set_field(1, true); _server_start_day = value; }
					}
					public bool HasServer_start_day {
						get { return base.has_field.has_field(1); }
					}
					/// <summary>
					/// Tag 2, though start_time at tag 4 holds the other end of the range; position
					/// on the wire follows tag numbers, not the order of the names.
					/// </summary>
					private long _finish_time;
					public long finish_time {
						get { return _finish_time; }
						set { base.has_field.set_field(2, true); _finish_time = value; }
					}
					public bool HasFinish_time {
						get { return base.has_field.has_field(2); }
					}
					private long _reward_set;
					public long reward_set {
						get { return _reward_set; }
						set { base.has_field.set_field(3, true); _reward_set = value; }
					}
					public bool HasReward_set {
						get { return base.has_field.has_field(3); }
					}
					private long _start_time;
					public long start_time {
						get { return _start_time; }
						set { base.has_field.set_field(4, true); _start_time = value; }
					}
					public bool HasStart_time {
						get { return base.has_field.has_field(4); }
					}
					/// <summary>
					/// Reads tags 0 to 4 as integers and skips any others.
					/// </summary>
					protected override void decode ()
					{
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
								case 0:
								season_id = deserialize.read_integer();
								break;
								case 1:
								server_start_day = deserialize.read_integer();
								break;
								case 2:
								finish_time = deserialize.read_integer();
								break;
								case 3:
								reward_set = deserialize.read_integer();
								break;
								case 4:
								start_time = deserialize.read_integer();
								break;
							default:
								deserialize.read_unknow_data ();
								break;
							}
						}
					}
				}
				/// <summary>
				/// One slot, for tag 0.
				/// </summary>
				private static int max_field_count = 1;
				public request() : base(max_field_count) {}

				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					// Decodes the single nested record, if the buffer holds one.
					decode ();
				}

				/// <summary>
				/// Tag 0 is the request's only field: a nested adventure_season_info record.
				/// </summary>
				private s2c.adventure_update_season_info.request.adventure_season_info _season_info;
				public s2c.adventure_update_season_info.request.adventure_season_info season_info {
					get { return _season_info; }
					set { base.has_field.set_field(0, true); _season_info = value; }
				}
				public bool HasSeason_info {
					get { return base.has_field.has_field(0); }
				}
				/// <summary>
				/// read_obj runs adventure_season_info's decode for tag 0; any other tag is
				/// skipped.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ())) {
						switch (tag) {
							case 0:
							season_info = deserialize.read_obj<s2c.adventure_update_season_info.request.adventure_season_info> ();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Writes season_info only if it is marked; a request with nothing assigned encodes
				/// with no fields.
				/// </summary>
				public override int encode (Sproto.SprotoStream stream)
				{
					serialize.open (stream);
					if(base.has_field.has_field(0))	{
						serialize.write_obj (season_info, 0);
					}
					return serialize.close ();
				}
			}
		}
	}
}
