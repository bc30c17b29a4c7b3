/*
 * Defines sproto message records for a player-info notification. Each wire field is a private
 * backing variable with a property whose setter flags that field's tag in has_field, plus a Has
 * property that reads the flag back. Decoding reads tags until read_tag returns -1 and sends each
 * value through its setter, so every decoded field ends up flagged. Encoding opens the serializer
 * on a stream, writes only the flagged fields in ascending tag order and then closes it.
 * player_base_info holds lists of payment_count_info and mission_recode_info records.
 */
namespace SprotoType {

	public partial class s2c {
		public partial class system_notify_player_base_info {
			public partial class request : Sproto.SprotoTypeBase {
				public partial class mission_recode_info : Sproto.SprotoTypeBase {
					/// <summary>
					/// Number of tags this record tracks. decode and encode use tags 0 through 4,
					/// so 5 covers them; a new field on tag 5 would need this raised to 6.
					/// </summary>
					static int max_field_count = 5;

					/// <summary>
					/// Reads true once tag 1 has been flagged, either by assignment or by decode. A
					/// complete_rank that was never set reads false here even though the value is
					/// 0, which is how a missing rank is told apart from a real 0.
					/// </summary>
					public bool HasComplete_rank {
						get { return has_field.has_field (1); }
					}

					public bool earn_clear_reward {
						get {
							return _earn_clear_reward;
						}

						// The setter flags tag 2 before storing the value, so even assigning false
						// marks the field present. encode will then write an explicit false
						// instead of leaving the field out.
						set {
							has_field.set_field (2, true);
							_earn_clear_reward = value;
						}
					}

					/// <summary>
					/// After a decode, this is true only if the buffer carried tag 2. Otherwise
					/// earn_clear_reward still holds its default of false.
					/// </summary>
					public bool HasEarn_clear_reward {
						get { return has_field.has_field (2); }
					}

					public bool earn_perfect_reward {
						get {
							return _earn_perfect_reward;
						}

						// Same rule as the other flags: any assignment sets tag 3 as present. This
						// property offers no way to clear the flag again.
						set {
							has_field.set_field (3, true);
							_earn_perfect_reward = value;
						}
					}

					public bool HasEarn_perfect_reward {
						get { return has_field.has_field (3); }
					}

					public bool earn_normal_reward {
						get {
							return _earn_normal_reward;
						}

						// Tag 4 is the highest tag in this record. It must stay below
						// max_field_count for the flag to be tracked.
						set {
							has_field.set_field (4, true);
							_earn_normal_reward = value;
						}
					}

					public bool HasEarn_normal_reward {
						get { return has_field.has_field (4); }
					}

					/// <summary>
					/// Reads tag and value pairs until read_tag returns -1, which ends the field
					/// list. Known tags are assigned through their properties, so each one is
					/// flagged as a side effect and a later encode writes the same fields back.
					/// Tags may arrive in any order. A repeated tag overwrites the earlier value.
					/// </summary>
					protected override void decode ()
					{
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
								// Tags 0 and 1 are read as integers and tags 2 to 4 as booleans.
								// This has to match how each tag is written, which encode below
								// does with the same types.
								case 0:
									this.level_tag = this.deserialize.read_integer ();
									break;
								case 1:
									this.complete_rank = this.deserialize.read_integer ();
									break;
								case 2:
									this.earn_clear_reward = this.deserialize.read_boolean ();
									break;
								case 3:
									this.earn_perfect_reward = this.deserialize.read_boolean ();
									break;
								case 4:
									this.earn_normal_reward = this.deserialize.read_boolean ();
									break;
								// An unknown tag's data must still be consumed, or the next
								// read_tag would start inside that data. Skipping it lets a record
								// with extra fields load, while the extra values are dropped.
								default:
									this.deserialize.read_unknow_data ();
									break;
							}
						}
					}

					/// <summary>
					/// Serializes only flagged fields, in tag order 0 to 4, between open and close
					/// on the same serializer, and returns whatever close reports. Example: after
					/// only earn_perfect_reward = true, just tag 3 is written; decoding that output
					/// leaves HasComplete_rank and the other Has properties false.
					/// </summary>
					public override int encode(Sproto.SprotoStream stream){
						// open must come before any write so that the writes below go to this
						// stream.
						this.serialize.open(stream);
						// Unflagged fields are skipped entirely, so a default value that was never
						// assigned never reaches the output.
						if (this.has_field.has_field (0)) { this.serialize.write_integer (this.level_tag, 0); }
						if (this.has_field.has_field (1)) { this.serialize.write_integer (this.complete_rank, 1); }
						if (this.has_field.has_field (2)) { this.serialize.write_boolean (this.earn_clear_reward, 2); }
						if (this.has_field.has_field (3)) { this.serialize.write_boolean (this.earn_perfect_reward, 3); }
						if (this.has_field.has_field (4)) { this.serialize.write_boolean (this.earn_normal_reward, 4); }
						// close ends the record that open started; its return value is passed
						// straight back to the caller.
						return this.serialize.close();
					}
				}

				/// <summary>
				/// Record pairing a payment_id with a count, both 64-bit integers on tags 0 and 1.
				/// player_base_info keeps lists of these in _payment_count, _daily_payment_count
				/// and _week_payment_count.
				/// </summary>
				public class payment_count_info : Sproto.SprotoTypeBase {
					/// <summary>
					/// Tags 0 and 1 are used, so 2 covers both.
					/// </summary>
					static int max_field_count = 2;

					/// <summary>
					/// Starts with nothing flagged, so encode writes no fields until a property is
					/// assigned.
					/// </summary>
					public payment_count_info() : base(max_field_count) {}
					/// <summary>
					/// Decodes straight away from the buffer handed to the base class, so the
					/// object is filled in by the time the constructor returns. The buffer alone
					/// decides which Has properties read true.
					/// </summary>
					public payment_count_info(byte[] buffer) : base(max_field_count, buffer) { this.decode (); }

					private long _payment_id;

					public long payment_id {
						get {
							return _payment_id;
						}

						set {
							// Flags tag 0 on any assignment, including 0, so an explicit zero id
							// is still written by encode.
							has_field.set_field (0, true);
							_payment_id = value;
						}
					}

					public bool HasPayment_id {
						get { return has_field.has_field (0); }
					}

					private long _count;

					public long count {
						get {
							return _count;
						}

						set {
							// Tag 1. Like payment_id, the setter does no range check, so negative
							// counts are stored as given.
							has_field.set_field (1, true);
							_count = value;
						}
					}

					public bool HasCount {
						get { return has_field.has_field (1); }
					}

					/// <summary>
					/// Same loop shape as mission_recode_info.decode. Tags 0 and 1 land in
					/// payment_id and count through their setters, and anything else is skipped.
					/// </summary>
					protected override void decode ()
					{
						int tag = -1;
						while (-1 != (tag = deserialize.read_tag ())) {
							switch (tag) {
								case 0:
									this.payment_id = this.deserialize.read_integer ();
									break;
								case 1:
									this.count = this.deserialize.read_integer ();
									break;
								default:
									this.deserialize.read_unknow_data ();
									break;
							}
						}
					}

					/// <summary>
					/// Example: a record with only count = 3 set writes tag 1 alone. A receiver
					/// decoding it sees HasPayment_id false and payment_id at its default of 0.
					/// </summary>
					public override int encode(Sproto.SprotoStream stream){
						this.serialize.open(stream);
						if (this.has_field.has_field (0)) { this.serialize.write_integer (this.payment_id, 0); }
						if (this.has_field.has_field (1)) { this.serialize.write_integer (this.count, 1); }
						return this.serialize.close();
					}
				}

				public partial class player_base_info : Sproto.SprotoTypeBase {
					/// <summary>
					/// The setters below flag tags 0 through 71, so the max_field_count passed here
					/// has to be greater than 71 for every tag to be tracked.
					/// </summary>
					public player_base_info() : base(max_field_count) {}
					/// <summary>
					/// Decodes during construction. Fields absent from the buffer keep their
					/// defaults (0, false or null), and their Has properties read false.
					/// </summary>
					public player_base_info(byte[] buffer) : base(max_field_count, buffer) { this.decode (); }

					private string _name;

					public string name {
						get {
							return _name;
						}

						// Flags tag 0 even when the value is null, so HasName cannot be used to
						// test for a non-null name.
						set {
							has_field.set_field (0, true);
							_name = value;
						}
					}

					public bool HasName {
						get { return has_field.has_field (0); }
					}

					private long _player_id;

					public long player_id {
						get {
							return _player_id;
						}

						set {
							// Tag 1. The id is stored as given, with no check against other
							// fields.
							has_field.set_field (1, true);
							_player_id = value;
						}
					}

					public bool HasPlayer_id {
						get { return has_field.has_field (1); }
					}

					/// <summary>
					/// copper and gold (tags 2 and 3) are flagged on any assignment. A balance
					/// explicitly set to 0 is therefore present, unlike one that was never touched.
					/// </summary>
					private long _copper;

					public long copper {
						get {
							return _copper;
						}

						set {
							has_field.set_field (2, true);
							_copper = value;
						}
					}

					public bool HasCopper {
						get { return has_field.has_field (2); }
					}

					private long _gold;

					public long gold {
						get {
							return _gold;
						}

						set {
							has_field.set_field (3, true);
							_gold = value;
						}
					}

					public bool HasGold {
						get { return has_field.has_field (3); }
					}

					/// <summary>
					/// Stored as a raw long; this class applies no unit or range check to it.
					/// </summary>
					private long _last_sign_time;

					public long last_sign_time {
						get {
							return _last_sign_time;
						}

						set {
							has_field.set_field (4, true);
							_last_sign_time = value;
						}
					}

					public bool HasLast_sign_time {
						get { return has_field.has_field (4); }
					}

					private long _continue_sign_reward;

					public long continue_sign_reward {
						get {
							return _continue_sign_reward;
						}

						set {
							// Tag 5. It is set on its own, independently of last_sign_time at tag
							// 4.
							has_field.set_field (5, true);
							_continue_sign_reward = value;
						}
					}

					public bool HasContinue_sign_reward {
						get { return has_field.has_field (5); }
					}

					private long _vip;

					public long vip {
						get {
							return _vip;
						}

						set {
							// Tag 6. Like every scalar here, reading vip on an object that never
							// set it returns 0, so check HasVip first.
							has_field.set_field (6, true);
							_vip = value;
						}
					}

					public bool HasVip {
						get { return has_field.has_field (6); }
					}

					private long _pokeball_key_fragment;

					public long pokeball_key_fragment {
						get {
							return _pokeball_key_fragment;
						}

						set {
							// Tag 7.
							has_field.set_field (7, true);
							_pokeball_key_fragment = value;
						}
					}

					public bool HasPokeball_key_fragment {
						get { return has_field.has_field (7); }
					}

					/// <summary>
					/// List fields keep the reference they are given, not a copy. Editing the list
					/// afterwards changes what this object carries, but it does not touch the tag 8
					/// flag, which only the setter sets.
					/// </summary>
					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.pokemon_info> _pokemon_list;

					public System.Collections.Generic.List<s2c.system_notify_player_base_info.request.pokemon_info> pokemon_list {
						get {
							return _pokemon_list;
						}

						// Assigning an empty list still flags tag 8, so presence and emptiness are
						// separate questions; assigning null flags it too.
						set {
							has_field.set_field (8, true);
							_pokemon_list = value;
						}
					}

					public bool HasPokemon_list {
						get { return has_field.has_field (8); }
					}

					private long _matchmaking_normal_rank;

					public long matchmaking_normal_rank {
						get {
							return _matchmaking_normal_rank;
						}

						set {
							// Tag 9.
							has_field.set_field (9, true);
							_matchmaking_normal_rank = value;
						}
					}

					public bool HasMatchmaking_normal_rank {
						get { return has_field.has_field (9); }
					}

					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.adventure_event_info> _adventure_event_list;

					public System.Collections.Generic.List<s2c.system_notify_player_base_info.request.adventure_event_info> adventure_event_list {
						get {
							return _adventure_event_list;
						}

						// Tag 10. The same reference rule as pokemon_list applies to every list
						// property in this class.
						set {
							has_field.set_field (10, true);
							_adventure_event_list = value;
						}
					}

					public bool HasAdventure_event_list {
						get { return has_field.has_field (10); }
					}

					/// <summary>
					/// Tags 11 through 20 hold the adventure_ scalars, each flagged on its own.
					/// Setting one does not flag its neighbours, so code reading a pair such as
					/// adventure_strength and adventure_max_strength should check both Has
					/// properties.
					/// </summary>
					private long _adventure_map_tag;

					public long adventure_map_tag {
						get {
							return _adventure_map_tag;
						}

						set {
							has_field.set_field (11, true);
							_adventure_map_tag = value;
						}
					}

					public bool HasAdventure_map_tag {
						get { return has_field.has_field (11); }
					}

					private long _adventure_map_id;

					public long adventure_map_id {
						get {
							return _adventure_map_id;
						}

						set {
							has_field.set_field (12, true);
							_adventure_map_id = value;
						}
					}

					public bool HasAdventure_map_id {
						get { return has_field.has_field (12); }
					}

					/// <summary>
					/// adventure_random_reward (tag 13) and adventure_current_random_reward (tag
					/// 14) are stored separately; neither is derived from the other here.
					/// </summary>
					private long _adventure_random_reward;

					public long adventure_random_reward {
						get {
							return _adventure_random_reward;
						}

						set {
							has_field.set_field (13, true);
							_adventure_random_reward = value;
						}
					}

					public bool HasAdventure_random_reward {
						get { return has_field.has_field (13); }
					}

					private long _adventure_current_random_reward;

					public long adventure_current_random_reward {
						get {
							return _adventure_current_random_reward;
						}

						set {
							has_field.set_field (14, true);
							_adventure_current_random_reward = value;
						}
					}

					public bool HasAdventure_current_random_reward {
						get { return has_field.has_field (14); }
					}

					private long _adventure_score;

					public long adventure_score {
						get {
							return _adventure_score;
						}

						set {
							has_field.set_field (15, true);
							_adventure_score = value;
						}
					}

					public bool HasAdventure_score {
						get { return has_field.has_field (15); }
					}

					/// <summary>
					/// The same holds for the final-reward pair on tags 16 and 17: each value is
					/// stored exactly as assigned.
					/// </summary>
					private long _adventure_finial_reward_num;

					public long adventure_finial_reward_num {
						get {
							return _adventure_finial_reward_num;
						}

						set {
							has_field.set_field (16, true);
							_adventure_finial_reward_num = value;
						}
					}

					public bool HasAdventure_finial_reward_num {
						get { return has_field.has_field (16); }
					}

					private long _adventure_current_finial_reward_num;

					public long adventure_current_finial_reward_num {
						get {
							return _adventure_current_finial_reward_num;
						}

						set {
							has_field.set_field (17, true);
							_adventure_current_finial_reward_num = value;
						}
					}

					public bool HasAdventure_current_finial_reward_num {
						get { return has_field.has_field (17); }
					}

					private long _adventure_strength;

					public long adventure_strength {
						get {
							return _adventure_strength;
						}

						set {
							has_field.set_field (18, true);
							_adventure_strength = value;
						}
					}

					public bool HasAdventure_strength {
						get { return has_field.has_field (18); }
					}

					/// <summary>
					/// Nothing here relates this value to adventure_strength at tag 18; each is
					/// stored as assigned.
					/// </summary>
					private long _adventure_max_strength;

					public long adventure_max_strength {
						get {
							return _adventure_max_strength;
						}

						set {
							has_field.set_field (19, true);
							_adventure_max_strength = value;
						}
					}

					public bool HasAdventure_max_strength {
						get { return has_field.has_field (19); }
					}

					private long _adventure_power;

					public long adventure_power {
						get {
							return _adventure_power;
						}

						set {
							has_field.set_field (20, true);
							_adventure_power = value;
						}
					}

					public bool HasAdventure_power {
						get { return has_field.has_field (20); }
					}

					/// <summary>
					/// Boolean on tag 21. Assigning false still flags it present.
					/// </summary>
					private bool _matchmaking_earn_season_reward;

					public bool matchmaking_earn_season_reward {
						get {
							return _matchmaking_earn_season_reward;
						}

						set {
							has_field.set_field (21, true);
							_matchmaking_earn_season_reward = value;
						}
					}

					public bool HasMatchmaking_earn_season_reward {
						get { return has_field.has_field (21); }
					}

					/// <summary>
					/// Tag 22. It is separate from the other matchmaking scalars, each of which
					/// needs its own Has check.
					/// </summary>
					private long _last_matchmaking_total_score;

					public long last_matchmaking_total_score {
						get {
							return _last_matchmaking_total_score;
						}

						set {
							has_field.set_field (22, true);
							_last_matchmaking_total_score = value;
						}
					}

					public bool HasLast_matchmaking_total_score {
						get { return has_field.has_field (22); }
					}

					private long _shop_pokeball_buy_count;

					/// <summary>
					/// Tags 23 and 24 are plain longs stored as given.
					/// </summary>
					public long shop_pokeball_buy_count {
						get {
							return _shop_pokeball_buy_count;
						}

						set {
							has_field.set_field (23, true);
							_shop_pokeball_buy_count = value;
						}
					}

					public bool HasShop_pokeball_buy_count {
						get { return has_field.has_field (23); }
					}

					private long _shop_pokemon_random_tag;

					public long shop_pokemon_random_tag {
						get {
							return _shop_pokemon_random_tag;
						}

						set {
							has_field.set_field (24, true);
							_shop_pokemon_random_tag = value;
						}
					}

					public bool HasShop_pokemon_random_tag {
						get { return has_field.has_field (24); }
					}

					/// <summary>
					/// Tag 25 holds a list of player_item_info records. Each element carries its
					/// own presence flags, separate from this object's tag 25 flag.
					/// </summary>
					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.player_item_info> _item_box;

					public System.Collections.Generic.List<s2c.system_notify_player_base_info.request.player_item_info> item_box {
						get {
							return _item_box;
						}

						set {
							has_field.set_field (25, true);
							_item_box = value;
						}
					}

					public bool HasItem_box {
						get { return has_field.has_field (25); }
					}

					private long _game_exp;

					/// <summary>
					/// Tag 26.
					/// </summary>
					public long game_exp {
						get {
							return _game_exp;
						}

						set {
							has_field.set_field (26, true);
							_game_exp = value;
						}
					}

					public bool HasGame_exp {
						get { return has_field.has_field (26); }
					}

					/// <summary>
					/// Tag 27. It is a list like item_box, so it is null until assigned or decoded.
					/// </summary>
					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.item_buff_info> _item_buff;

					public System.Collections.Generic.List<s2c.system_notify_player_base_info.request.item_buff_info> item_buff {
						get {
							return _item_buff;
						}

						set {
							has_field.set_field (27, true);
							_item_buff = value;
						}
					}

					public bool HasItem_buff {
						get { return has_field.has_field (27); }
					}

					/// <summary>
					/// Its element type sits directly under s2c rather than under this request,
					/// unlike most of the other record lists here. Tag 28.
					/// </summary>
					private System.Collections.Generic.List<s2c.awake_quest_info> _pokemon_awake_quest;

					public System.Collections.Generic.List<s2c.awake_quest_info> pokemon_awake_quest {
						get {
							return _pokemon_awake_quest;
						}

						set {
							has_field.set_field (28, true);
							_pokemon_awake_quest = value;
						}
					}

					public bool HasPokemon_awake_quest {
						get { return has_field.has_field (28); }
					}

					/// <summary>
					/// Tags 29, 30 and 31 are record lists whose element types are nested under
					/// this request.
					/// </summary>
					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.adventure_transport_info> _adventure_transport;

					public System.Collections.Generic.List<s2c.system_notify_player_base_info.request.adventure_transport_info> adventure_transport {
						get {
							return _adventure_transport;
						}

						set {
							has_field.set_field (29, true);
							_adventure_transport = value;
						}
					}

					public bool HasAdventure_transport {
						get { return has_field.has_field (29); }
					}

					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.adventure_mission_info> _adventure_mission;

					public System.Collections.Generic.List<s2c.system_notify_player_base_info.request.adventure_mission_info> adventure_mission {
						get {
							return _adventure_mission;
						}

						set {
							has_field.set_field (30, true);
							_adventure_mission = value;
						}
					}

					public bool HasAdventure_mission {
						get { return has_field.has_field (30); }
					}

					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.board_quest_info> _board_quest_list;

					public System.Collections.Generic.List<s2c.system_notify_player_base_info.request.board_quest_info> board_quest_list {
						get {
							return _board_quest_list;
						}

						set {
							has_field.set_field (31, true);
							_board_quest_list = value;
						}
					}

					public bool HasBoard_quest_list {
						get { return has_field.has_field (31); }
					}

					/// <summary>
					/// Tag 32, stored as a raw long with no unit conversion.
					/// </summary>
					private long _last_free_quest_refrash_time;

					public long last_free_quest_refrash_time {
						get {
							return _last_free_quest_refrash_time;
						}

						set {
							has_field.set_field (32, true);
							_last_free_quest_refrash_time = value;
						}
					}

					public bool HasLast_free_quest_refrash_time {
						get { return has_field.has_field (32); }
					}

					/// <summary>
					/// max_process_quest_num (tag 33) and buy_increase_quest_num (tag 34) are
					/// independent values; neither is computed from the other in this class.
					/// </summary>
					private long _max_process_quest_num;

					public long max_process_quest_num {
						get {
							return _max_process_quest_num;
						}

						set {
							has_field.set_field (33, true);
							_max_process_quest_num = value;
						}
					}

					public bool HasMax_process_quest_num {
						get { return has_field.has_field (33); }
					}

					private long _buy_increase_quest_num;

					public long buy_increase_quest_num {
						get {
							return _buy_increase_quest_num;
						}

						set {
							has_field.set_field (34, true);
							_buy_increase_quest_num = value;
						}
					}

					public bool HasBuy_increase_quest_num {
						get { return has_field.has_field (34); }
					}

					/// <summary>
					/// Tag 35, a list of equipment_info records.
					/// </summary>
					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.equipment_info> _equipment_box;

					public System.Collections.Generic.List<s2c.system_notify_player_base_info.request.equipment_info> equipment_box {
						get {
							return _equipment_box;
						}

						set {
							has_field.set_field (35, true);
							_equipment_box = value;
						}
					}

					public bool HasEquipment_box {
						get { return has_field.has_field (35); }
					}

					private long _player_skin_tag;

					/// <summary>
					/// Tag 36.
					/// </summary>
					public long player_skin_tag {
						get {
							return _player_skin_tag;
						}

						set {
							has_field.set_field (36, true);
							_player_skin_tag = value;
						}
					}

					public bool HasPlayer_skin_tag {
						get { return has_field.has_field (36); }
					}

					/// <summary>
					/// Tags 37 through 41 are adventure counters, each stored on its own. For
					/// example, adventure_matched_win_count is not checked against
					/// adventure_matched_count.
					/// </summary>
					private long _adventure_matched_count;

					public long adventure_matched_count {
						get {
							return _adventure_matched_count;
						}

						set {
							has_field.set_field (37, true);
							_adventure_matched_count = value;
						}
					}

					public bool HasAdventure_matched_count {
						get { return has_field.has_field (37); }
					}

					private long _adventure_matched_win_count;

					public long adventure_matched_win_count {
						get {
							return _adventure_matched_win_count;
						}

						set {
							has_field.set_field (38, true);
							_adventure_matched_win_count = value;
						}
					}

					public bool HasAdventure_matched_win_count {
						get { return has_field.has_field (38); }
					}

					private long _adventure_total_score;

					public long adventure_total_score {
						get {
							return _adventure_total_score;
						}

						set {
							has_field.set_field (39, true);
							_adventure_total_score = value;
						}
					}

					public bool HasAdventure_total_score {
						get { return has_field.has_field (39); }
					}

					private long _adventure_prefet_count;

					public long adventure_prefet_count {
						get {
							return _adventure_prefet_count;
						}

						set {
							has_field.set_field (40, true);
							_adventure_prefet_count = value;
						}
					}

					public bool HasAdventure_prefet_count {
						get { return has_field.has_field (40); }
					}

					private long _adventure_total_defeat;

					public long adventure_total_defeat {
						get {
							return _adventure_total_defeat;
						}

						set {
							has_field.set_field (41, true);
							_adventure_total_defeat = value;
						}
					}

					public bool HasAdventure_total_defeat {
						get { return has_field.has_field (41); }
					}

					/// <summary>
					/// A list of the mission_recode_info records defined above. Each element's own
					/// Has properties report which of its five tags it carries, independently of
					/// the tag 42 flag here.
					/// </summary>
					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.mission_recode_info> _mission_recode;

					public System.Collections.Generic.List<s2c.system_notify_player_base_info.request.mission_recode_info> mission_recode {
						get {
							return _mission_recode;
						}

						set {
							has_field.set_field (42, true);
							_mission_recode = value;
						}
					}

					public bool HasMission_recode {
						get { return has_field.has_field (42); }
					}

					/// <summary>
					/// Tags 43 and 44 are plain lists of longs, null until assigned or decoded.
					/// </summary>
					private System.Collections.Generic.List<long> _mission_legue_badge;

					public System.Collections.Generic.List<long> mission_legue_badge {
						get {
							return _mission_legue_badge;
						}

						set {
							has_field.set_field (43, true);
							_mission_legue_badge = value;
						}
					}

					public bool HasMission_legue_badge {
						get { return has_field.has_field (43); }
					}

					private System.Collections.Generic.List<long> _mission_legue_info;

					public System.Collections.Generic.List<long> mission_legue_info {
						get {
							return _mission_legue_info;
						}

						set {
							has_field.set_field (44, true);
							_mission_legue_info = value;
						}
					}

					public bool HasMission_legue_info {
						get { return has_field.has_field (44); }
					}

					/// <summary>
					/// Tag 45 holds a list of longs.
					/// </summary>
					private System.Collections.Generic.List<long> _train_double_reward_pokemon;

					public System.Collections.Generic.List<long> train_double_reward_pokemon {
						get {
							return _train_double_reward_pokemon;
						}

						set {
							has_field.set_field (45, true);
							_train_double_reward_pokemon = value;
						}
					}

					public bool HasTrain_double_reward_pokemon {
						get { return has_field.has_field (45); }
					}

					/// <summary>
					/// This count on tag 46 is stored separately from the list on tag 45; it is not
					/// taken from that list's Count.
					/// </summary>
					private long _train_double_reward_pokemon_num;

					public long train_double_reward_pokemon_num {
						get {
							return _train_double_reward_pokemon_num;
						}

						set {
							has_field.set_field (46, true);
							_train_double_reward_pokemon_num = value;
						}
					}

					public bool HasTrain_double_reward_pokemon_num {
						get { return has_field.has_field (46); }
					}

					/// <summary>
					/// train_remain_count (tag 47) and train_max_remain_count (tag 48) are set
					/// independently; no bound between them is applied here.
					/// </summary>
					private long _train_remain_count;

					public long train_remain_count {
						get {
							return _train_remain_count;
						}

						set {
							has_field.set_field (47, true);
							_train_remain_count = value;
						}
					}

					public bool HasTrain_remain_count {
						get { return has_field.has_field (47); }
					}

					private long _train_max_remain_count;

					public long train_max_remain_count {
						get {
							return _train_max_remain_count;
						}

						set {
							has_field.set_field (48, true);
							_train_max_remain_count = value;
						}
					}

					public bool HasTrain_max_remain_count {
						get { return has_field.has_field (48); }
					}

					/// <summary>
					/// Tag 49, a list of longs.
					/// </summary>
					private System.Collections.Generic.List<long> _train_complete_tag;

					public System.Collections.Generic.List<long> train_complete_tag {
						get {
							return _train_complete_tag;
						}

						set {
							has_field.set_field (49, true);
							_train_complete_tag = value;
						}
					}

					public bool HasTrain_complete_tag {
						get { return has_field.has_field (49); }
					}

					/// <summary>
					/// Tags 50 and 51 are plain longs stored as given.
					/// </summary>
					private long _train_last_refrash_time;

					public long train_last_refrash_time {
						get {
							return _train_last_refrash_time;
						}

						set {
							has_field.set_field (50, true);
							_train_last_refrash_time = value;
						}
					}

					public bool HasTrain_last_refrash_time {
						get { return has_field.has_field (50); }
					}

					private long _train_pool_tag;

					public long train_pool_tag {
						get {
							return _train_pool_tag;
						}

						set {
							has_field.set_field (51, true);
							_train_pool_tag = value;
						}
					}

					public bool HasTrain_pool_tag {
						get { return has_field.has_field (51); }
					}

					/// <summary>
					/// Tag 52, a list of longs, null until set.
					/// </summary>
					private System.Collections.Generic.List<long> _practice_complete_cache;

					public System.Collections.Generic.List<long> practice_complete_cache {
						get {
							return _practice_complete_cache;
						}

						set {
							has_field.set_field (52, true);
							_practice_complete_cache = value;
						}
					}

					public bool HasPractice_complete_cache {
						get { return has_field.has_field (52); }
					}

					/// <summary>
					/// Tags 53 and 54 are lists whose element types sit directly under s2c.
					/// </summary>
					private System.Collections.Generic.List<s2c.achievement_info> _task_achievement_list;

					public System.Collections.Generic.List<s2c.achievement_info> task_achievement_list {
						get {
							return _task_achievement_list;
						}

						set {
							has_field.set_field (53, true);
							_task_achievement_list = value;
						}
					}

					public bool HasTask_achievement_list {
						get { return has_field.has_field (53); }
					}

					private System.Collections.Generic.List<s2c.research_solt_info> _player_research_solt;

					public System.Collections.Generic.List<s2c.research_solt_info> player_research_solt {
						get {
							return _player_research_solt;
						}

						set {
							has_field.set_field (54, true);
							_player_research_solt = value;
						}
					}

					public bool HasPlayer_research_solt {
						get { return has_field.has_field (54); }
					}

					/// <summary>
					/// Tags 55 and 56 are booleans. Like every setter here, assigning false still
					/// marks them present.
					/// </summary>
					private bool _enable_research_queue;

					public bool enable_research_queue {
						get {
							return _enable_research_queue;
						}

						set {
							has_field.set_field (55, true);
							_enable_research_queue = value;
						}
					}

					public bool HasEnable_research_queue {
						get { return has_field.has_field (55); }
					}

					private bool _adventure_trie_travel_active;

					public bool adventure_trie_travel_active {
						get {
							return _adventure_trie_travel_active;
						}

						set {
							has_field.set_field (56, true);
							_adventure_trie_travel_active = value;
						}
					}

					public bool HasAdventure_trie_travel_active {
						get { return has_field.has_field (56); }
					}

					/// <summary>
					/// Tag 57.
					/// </summary>
					private long _research_direct_earn_count;

					public long research_direct_earn_count {
						get {
							return _research_direct_earn_count;
						}

						set {
							has_field.set_field (57, true);
							_research_direct_earn_count = value;
						}
					}

					public bool HasResearch_direct_earn_count {
						get { return has_field.has_field (57); }
					}

					/// <summary>
					/// Tags 58 and 59 are record lists nested under this request.
					/// </summary>
					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.beginner_recode_info> _beginner_level_recode;

					public System.Collections.Generic.List<s2c.system_notify_player_base_info.request.beginner_recode_info> beginner_level_recode {
						get {
							return _beginner_level_recode;
						}

						set {
							has_field.set_field (58, true);
							_beginner_level_recode = value;
						}
					}

					public bool HasBeginner_level_recode {
						get { return has_field.has_field (58); }
					}

					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.daily_active_reward_info> _daily_mission_active_reward;

					public System.Collections.Generic.List<s2c.system_notify_player_base_info.request.daily_active_reward_info> daily_mission_active_reward {
						get {
							return _daily_mission_active_reward;
						}

						set {
							has_field.set_field (59, true);
							_daily_mission_active_reward = value;
						}
					}

					public bool HasDaily_mission_active_reward {
						get { return has_field.has_field (59); }
					}

					/// <summary>
					/// Tag 60; its element type sits directly under s2c.
					/// </summary>
					private System.Collections.Generic.List<s2c.daily_mission_info> _daily_mission_list;

					public System.Collections.Generic.List<s2c.daily_mission_info> daily_mission_list {
						get {
							return _daily_mission_list;
						}

						set {
							has_field.set_field (60, true);
							_daily_mission_list = value;
						}
					}

					public bool HasDaily_mission_list {
						get { return has_field.has_field (60); }
					}

					/// <summary>
					/// Stored separately from daily_mission_list; nothing here recomputes it from
					/// that list's contents.
					/// </summary>
					private long _daily_mission_active;

					public long daily_mission_active {
						get {
							return _daily_mission_active;
						}

						set {
							has_field.set_field (61, true);
							_daily_mission_active = value;
						}
					}

					public bool HasDaily_mission_active {
						get { return has_field.has_field (61); }
					}

					/// <summary>
					/// task_achievement_score (tag 62) and rewarded_achievement_score (tag 63) are
					/// independent values; no relation between them is enforced here.
					/// </summary>
					private long _task_achievement_score;

					public long task_achievement_score {
						get {
							return _task_achievement_score;
						}

						set {
							has_field.set_field (62, true);
							_task_achievement_score = value;
						}
					}

					public bool HasTask_achievement_score {
						get { return has_field.has_field (62); }
					}

					private long _rewarded_achievement_score;

					public long rewarded_achievement_score {
						get {
							return _rewarded_achievement_score;
						}

						set {
							has_field.set_field (63, true);
							_rewarded_achievement_score = value;
						}
					}

					public bool HasRewarded_achievement_score {
						get { return has_field.has_field (63); }
					}

					/// <summary>
					/// The guide fields on tags 64 through 67 are each flagged on their own.
					/// guide_all_finished being true does not change guide_current_index or its
					/// flag.
					/// </summary>
					private bool _guide_enable;

					public bool guide_enable {
						get {
							return _guide_enable;
						}

						set {
							has_field.set_field (64, true);
							_guide_enable = value;
						}
					}

					public bool HasGuide_enable {
						get { return has_field.has_field (64); }
					}

					private bool _guide_all_finished;

					public bool guide_all_finished {
						get {
							return _guide_all_finished;
						}

						set {
							has_field.set_field (65, true);
							_guide_all_finished = value;
						}
					}

					public bool HasGuide_all_finished {
						get { return has_field.has_field (65); }
					}

					private long _guide_current_index;

					public long guide_current_index {
						get {
							return _guide_current_index;
						}

						set {
							has_field.set_field (66, true);
							_guide_current_index = value;
						}
					}

					public bool HasGuide_current_index {
						get { return has_field.has_field (66); }
					}

					private long _guide_battle_level;

					public long guide_battle_level {
						get {
							return _guide_battle_level;
						}

						set {
							has_field.set_field (67, true);
							_guide_battle_level = value;
						}
					}

					public bool HasGuide_battle_level {
						get { return has_field.has_field (67); }
					}

					/// <summary>
					/// Tags 68 and 69 are separate counters, like the all-time pair on tags 37 and
					/// 38.
					/// </summary>
					private long _adventure_season_metched_count;

					public long adventure_season_metched_count {
						get {
							return _adventure_season_metched_count;
						}

						set {
							has_field.set_field (68, true);
							_adventure_season_metched_count = value;
						}
					}

					public bool HasAdventure_season_metched_count {
						get { return has_field.has_field (68); }
					}

					private long _adventure_season_metched_win_count;

					public long adventure_season_metched_win_count {
						get {
							return _adventure_season_metched_win_count;
						}

						set {
							has_field.set_field (69, true);
							_adventure_season_metched_win_count = value;
						}
					}

					public bool HasAdventure_season_metched_win_count {
						get { return has_field.has_field (69); }
					}

					/// <summary>
					/// Tag 70.
					/// </summary>
					private long _daily_remain_shop_num;

					public long daily_remain_shop_num {
						get {
							return _daily_remain_shop_num;
						}

						set {
							has_field.set_field (70, true);
							_daily_remain_shop_num = value;
						}
					}

					public bool HasDaily_remain_shop_num {
						get { return has_field.has_field (70); }
					}

					/// <summary>
					/// Tag 71 is the highest tag flagged by any setter in this class, which sets
					/// the lower bound for max_field_count.
					/// </summary>
					private long _matchmaking_shop_score;

					public long matchmaking_shop_score {
						get {
							return _matchmaking_shop_score;
						}

						set {
							has_field.set_field (71, true);
							_matchmaking_shop_score = value;
						}
					}

					private System.Collections.Generic.List<s2c.adventure_proportion> _daily_adventure_proportion_list;

					private long _matchmaking_continue_win;

					private long _matchmaking_continue_lost;

					private long _matchmaking_total_score;

					private long _daily_adventure_proportion_remain_buy_count;

					private long _daily_first_win_reward_status;

					private long _vip_end_time;

					private bool _first_payment;

					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.payment_count_info> _payment_count;

					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.payment_count_info> _daily_payment_count;

					private System.Collections.Generic.List<s2c.system_notify_player_base_info.request.payment_count_info> _week_payment_count;

					private long _matchmaking_shop_auto_refresh_time;

					private System.Collections.Generic.List<s2c.active_task_info> _active_task_list;

					private long _profile_create_time;

					private bool _game_fund_available;

					private long _game_fund_buying_deathline;

					private System.Collections.Generic.List<long> _game_fund_earned_list;

					private long _first_payment_pokemon_reward_available;

				}

			}

		}

	}

}
