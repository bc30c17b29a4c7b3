/*
 * Defines server-to-client Sproto message types for a gameplay session: a skill profile with a
 * nested damage record, and the request bodies for card confirmation, leader selection, event
 * response, standby completion and startup. Every type follows one pattern. Each property setter
 * stores its value and sets a presence bit in has_field at that field's tag index, and the Has*
 * getters read that bit. decode loops over incoming tags and assigns through the setters. encode
 * writes only the fields whose bit is set, in ascending tag order. An object is built empty for
 * the sender to fill, or from a byte buffer, which decodes at once.
 */
using Sproto;
using System.Collections.Generic;

namespace SprotoType {
	public partial class s2c {
		public partial class gameplay_pokemon_skill_profile : SprotoTypeBase {
			/// <summary>
			/// Kept equal to the number of tags the profile's decode and encode handle, 0 through
			/// 19, so every tag index has a presence bit.
			/// </summary>
			private static int max_field_count = 20;
			/// <summary>
			/// A two-field record pairing a damage type with an amount. The profile holds lists of
			/// it at tags 6, 9, 14 and 16 through 19, and each list element is encoded as its own
			/// nested Sproto object with these two tags.
			/// </summary>
			public class skill_damage_info : SprotoTypeBase {
				private static int max_field_count = 2;
				/// <summary>
				/// The parameterless constructor leaves both presence bits clear, so encode on a
				/// fresh instance writes no fields until a setter runs.
				/// </summary>
				public skill_damage_info () : base(max_field_count) {}
				/// <summary>
				/// Decodes inside the constructor, so the properties and their Has* flags are
				/// already filled when the caller receives the object.
				/// </summary>
				public skill_damage_info (byte[] buffer) : base(max_field_count, buffer) {decode();}

				public long damage_type {
					get { return _damage_type;}
					// Presence is independent of the value. Assigning damage_type = 0 makes
					// HasDamage_type true, and encode then writes tag 0 with value 0. Never
					// assigning it leaves tag 0 out of the output entirely.
					set {
						this.has_field.set_field(0, true);
						_damage_type = value;
					}
				}
				public bool HasDamage_type {
					get { return has_field.has_field(0); }
				}
				private long _damage_type;

				public long damage {
					get { return _damage;}
					set {
						this.has_field.set_field(1, true);
						_damage = value;
					}
				}
				public bool HasDamage {
					get { return has_field.has_field(1); }
				}
				private long _damage;

				/// <summary>
				/// Reads tags until read_tag returns -1. Known tags are assigned through their
				/// setters, so decoding sets exactly the presence bits of the fields that arrived.
				/// Any other tag goes to read_unknow_data instead of ending the loop.
				/// </summary>
				protected override void decode() {
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag())) {
						switch(tag) {
						case 0:
							damage_type = this.deserialize.read_integer();
							break;
						case 1:
							damage = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// Opens the serializer on the stream and writes each field only when its presence
				/// bit is set, then returns the result of close. Because decode sets the bits, a
				/// decoded record re-encodes only the tags it was received with.
				/// </summary>
				public override int encode(SprotoStream stream) {
					this.serialize.open(stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(damage_type, 0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(damage, 1);
					}
					return this.serialize.close();
				}
			}

			/// <summary>
			/// Like every Has* getter here, this reports whether skill_rarity was assigned (tag 4),
			/// not whether its value is nonzero.
			/// </summary>
			public bool HasSkill_rarity {
				get { return has_field.has_field(4); }
			}
			public long skill_energy_cost {
				get { return _skill_energy_cost;}
				set {
					this.has_field.set_field(5, true);
					_skill_energy_cost = value;
				}
			}
			public bool HasSkill_energy_cost {
				get { return has_field.has_field(5); }
			}
			/// <summary>
			/// The setter stores the list reference it is given and marks tag 6 present. Items
			/// added to that same list afterwards are still included when encode runs, since encode
			/// reads the property at that time.
			/// </summary>
			public List<skill_damage_info> skill_dmg_list {
				get { return _skill_dmg_list;}
				set {
					this.has_field.set_field(6, true);
					_skill_dmg_list = value;
				}
			}
			public bool HasSkill_dmg_list {
				get { return has_field.has_field(6); }
			}
			/// <summary>
			/// Integer fields such as this one are carried with read_integer and write_integer
			/// under their own tag, 7 here.
			/// </summary>
			public long skill_heal {
				get { return _skill_heal;}
				set {
					this.has_field.set_field(7, true);
					_skill_heal = value;
				}
			}
			public bool HasSkill_heal {
				get { return has_field.has_field(7); }
			}
			public long skill_recover {
				get { return _skill_recover;}
				set {
					this.has_field.set_field(8, true);
					_skill_recover = value;
				}
			}
			public bool HasSkill_recover {
				get { return has_field.has_field(8); }
			}
			/// <summary>
			/// A second list of skill_damage_info under tag 9. It is independent of skill_dmg_list:
			/// either list may be present without the other.
			/// </summary>
			public List<skill_damage_info> skill_dmg_modify {
				get { return _skill_dmg_modify;}
				set {
					this.has_field.set_field(9, true);
					_skill_dmg_modify = value;
				}
			}
			public bool HasSkill_dmg_modify {
				get { return has_field.has_field(9); }
			}
			public long skill_cost_modify {
				get { return _skill_cost_modify;}
				set {
					this.has_field.set_field(10, true);
					_skill_cost_modify = value;
				}
			}
			public bool HasSkill_cost_modify {
				get { return has_field.has_field(10); }
			}
			public long skill_max_hp_modify {
				get { return _skill_max_hp_modify;}
				set {
					this.has_field.set_field(11, true);
					_skill_max_hp_modify = value;
				}
			}
			public bool HasSkill_max_hp_modify {
				get { return has_field.has_field(11); }
			}
			public long skill_heal_modify {
				get { return _skill_heal_modify;}
				set {
					this.has_field.set_field(12, true);
					_skill_heal_modify = value;
				}
			}
			public bool HasSkill_heal_modify {
				get { return has_field.has_field(12); }
			}
			public long skill_armor_modify {
				get { return _skill_armor_modify;}
				set {
					this.has_field.set_field(13, true);
					_skill_armor_modify = value;
				}
			}
			public bool HasSkill_armor_modify {
				get { return has_field.has_field(13); }
			}
			/// <summary>
			/// Tag 14. It is decoded and encoded with the same list calls as the other damage
			/// lists, so adding another damage list means adding a matching case in both decode and
			/// encode.
			/// </summary>
			public List<skill_damage_info> skill_extra_damage_list {
				get { return _skill_extra_damage_list;}
				set {
					this.has_field.set_field(14, true);
					_skill_extra_damage_list = value;
				}
			}
			public bool HasSkill_extra_damage_list {
				get { return has_field.has_field(14); }
			}
			public long skill_kill_hp {
				get { return _skill_kill_hp;}
				set {
					this.has_field.set_field(15, true);
					_skill_kill_hp = value;
				}
			}
			public bool HasSkill_kill_hp {
				get { return has_field.has_field(15); }
			}
			/// <summary>
			/// Tag 16. It uses the same element type as the plain damage lists; the wire format
			/// does not distinguish them except by tag.
			/// </summary>
			public List<skill_damage_info> skill_dmg_modify_per_status {
				get { return _skill_dmg_modify_per_status;}
				set {
					this.has_field.set_field(16, true);
					_skill_dmg_modify_per_status = value;
				}
			}
			public bool HasSkill_dmg_modify_per_status {
				get { return has_field.has_field(16); }
			}
			public List<skill_damage_info> skill_sputtering_dmg_list {
				get { return _skill_sputtering_dmg_list;}
				set {
					this.has_field.set_field(17, true);
					_skill_sputtering_dmg_list = value;
				}
			}
			public bool HasSkill_sputtering_dmg_list {
				get { return has_field.has_field(17); }
			}
			/// <summary>
			/// Tags 18 and 19 are separate fields with separate presence bits. A receiver may find
			/// one of the pair set and the other not, so HasSkill_random_dmg_min and
			/// HasSkill_random_dmg_max should be checked individually.
			/// </summary>
			public List<skill_damage_info> skill_random_dmg_min {
				get { return _skill_random_dmg_min;}
				set {
					this.has_field.set_field(18, true);
					_skill_random_dmg_min = value;
				}
			}
			public bool HasSkill_random_dmg_min {
				get { return has_field.has_field(18); }
			}
			public List<skill_damage_info> skill_random_dmg_max {
				get { return _skill_random_dmg_max;}
				set {
					this.has_field.set_field(19, true);
					_skill_random_dmg_max = value;
				}
			}
			public bool HasSkill_random_dmg_max {
				get { return has_field.has_field(19); }
			}

			/// <summary>
			/// Each tag from 0 to 19 maps to one property. Integer tags use read_integer, and the
			/// list tags (6, 9, 14, 16, 17, 18, 19) use read_obj_list&lt;skill_damage_info&gt;.
			/// Trace: a message carrying tags 0, 6 and 19 leaves only skill_id, skill_dmg_list and
			/// skill_random_dmg_max marked present, so HasSkill_heal stays false.
			/// </summary>
			protected override void decode() {
				int tag = -1;
				while(-1 != (tag = this.deserialize.read_tag())) {
					switch(tag) {
					case 0:
						skill_id = this.deserialize.read_integer();
						break;
					case 1:
						skill_tag = this.deserialize.read_integer();
						break;
					case 2:
						skill_type = this.deserialize.read_integer();
						break;
					case 3:
						pokemon_id = this.deserialize.read_integer();
						break;
					case 4:
						skill_rarity = this.deserialize.read_integer();
						break;
					case 5:
						skill_energy_cost = this.deserialize.read_integer();
						break;
					case 6:
						skill_dmg_list = this.deserialize.read_obj_list<skill_damage_info>();
						break;
					case 7:
						skill_heal = this.deserialize.read_integer();
						break;
					case 8:
						skill_recover = this.deserialize.read_integer();
						break;
					case 9:
						skill_dmg_modify = this.deserialize.read_obj_list<skill_damage_info>();
						break;
					case 10:
						skill_cost_modify = this.deserialize.read_integer();
						break;
					case 11:
						skill_max_hp_modify = this.deserialize.read_integer();
						break;
					case 12:
						skill_heal_modify = this.deserialize.read_integer();
						break;
					case 13:
						skill_armor_modify = this.deserialize.read_integer();
						break;
					case 14:
						skill_extra_damage_list = this.deserialize.read_obj_list<skill_damage_info>();
						break;
					case 15:
						skill_kill_hp = this.deserialize.read_integer();
						break;
					case 16:
						skill_dmg_modify_per_status = this.deserialize.read_obj_list<skill_damage_info>();
						break;
					case 17:
						skill_sputtering_dmg_list = this.deserialize.read_obj_list<skill_damage_info>();
						break;
					case 18:
						skill_random_dmg_min = this.deserialize.read_obj_list<skill_damage_info>();
						break;
					case 19:
						skill_random_dmg_max = this.deserialize.read_obj_list<skill_damage_info>();
						break;
					default:
						// An unmatched tag is handed to read_unknow_data and the loop continues
						// with the next tag rather than failing.
						this.deserialize.read_unknow_data();
						break;
					}
				}
			}

			/// <summary>
			/// Writes tags in ascending order, 0 through 19, mirroring decode's cases. Integer
			/// fields go through write_integer, and each list field goes through one
			/// write_obj&lt;skill_damage_info&gt; call that takes the whole list under a single
			/// tag.
			/// </summary>
			public override int encode(SprotoStream stream) {
				this.serialize.open(stream);
				if (this.has_field.has_field(0)) {
					this.serialize.write_integer(skill_id, 0);
				}
				if (this.has_field.has_field(1)) {
					this.serialize.write_integer(skill_tag, 1);
				}
				if (this.has_field.has_field(2)) {
					this.serialize.write_integer(skill_type, 2);
				}
				if (this.has_field.has_field(3)) {
					this.serialize.write_integer(pokemon_id, 3);
				}
				if (this.has_field.has_field(4)) {
					this.serialize.write_integer(skill_rarity, 4);
				}
				if (this.has_field.has_field(5)) {
					this.serialize.write_integer(skill_energy_cost, 5);
				}
				if (this.has_field.has_field(6)) {
					// The list is written only when tag 6 was marked by its setter or by decode.
					this.serialize.write_obj<skill_damage_info>(skill_dmg_list, 6);
				}
				if (this.has_field.has_field(7)) {
					this.serialize.write_integer(skill_heal, 7);
				}
				if (this.has_field.has_field(8)) {
					this.serialize.write_integer(skill_recover, 8);
				}
				if (this.has_field.has_field(9)) {
					this.serialize.write_obj<skill_damage_info>(skill_dmg_modify, 9);
				}
				if (this.has_field.has_field(10)) {
					this.serialize.write_integer(skill_cost_modify, 10);
				}
				if (this.has_field.has_field(11)) {
					this.serialize.write_integer(skill_max_hp_modify, 11);
				}
				if (this.has_field.has_field(12)) {
					this.serialize.write_integer(skill_heal_modify, 12);
				}
				if (this.has_field.has_field(13)) {
					this.serialize.write_integer(skill_armor_modify, 13);
				}
				if (this.has_field.has_field(14)) {
					this.serialize.write_obj<skill_damage_info>(skill_extra_damage_list, 14);
				}
				if (this.has_field.has_field(15)) {
					this.serialize.write_integer(skill_kill_hp, 15);
				}
				if (this.has_field.has_field(16)) {
					this.serialize.write_obj<skill_damage_info>(skill_dmg_modify_per_status, 16);
				}
				if (this.has_field.has_field(17)) {
					this.serialize.write_obj<skill_damage_info>(skill_sputtering_dmg_list, 17);
				}
				if (this.has_field.has_field(18)) {
					this.serialize.write_obj<skill_damage_info>(skill_random_dmg_min, 18);
				}
				if (this.has_field.has_field(19)) {
					this.serialize.write_obj<skill_damage_info>(skill_random_dmg_max, 19);
				}
				return this.serialize.close();
			}
		}

		/// <summary>
		/// Holds only a request type with five integer fields at tags 0 through 4. The class has no
		/// response type.
		/// </summary>
		public class gameplay_require_confirm_init_card {
			public class request : SprotoTypeBase {
				/// <summary>
				/// Five presence bits, one for each of tags 0 through 4.
				/// </summary>
				private static int max_field_count = 5;
				public request () : base(max_field_count) {}
				/// <summary>
				/// Decodes the buffer immediately, so tags absent from the buffer report false from
				/// their Has* getters.
				/// </summary>
				public request (byte[] buffer) : base(max_field_count, buffer) {decode();}

				public long timeout {
					get { return _timeout;}
					set {
						this.has_field.set_field(0, true);
						_timeout = value;
					}
				}
				public bool HasTimeout {
					get { return has_field.has_field(0); }
				}
				private long _timeout;

				public long player_id {
					get { return _player_id;}
					set {
						this.has_field.set_field(1, true);
						_player_id = value;
					}
				}
				public bool HasPlayer_id {
					get { return has_field.has_field(1); }
				}
				private long _player_id;

				public long select_count {
					get { return _select_count;}
					set {
						this.has_field.set_field(2, true);
						_select_count = value;
					}
				}
				public bool HasSelect_count {
					get { return has_field.has_field(2); }
				}
				private long _select_count;

				/// <summary>
				/// start_click is tag 3 here and in the leader-selection request, but tag 8 in the
				/// event-response request. Code handling several of these messages should go by
				/// type, not assume a shared tag index.
				/// </summary>
				public long start_click {
					get { return _start_click;}
					set {
						this.has_field.set_field(3, true);
						_start_click = value;
					}
				}
				public bool HasStart_click {
					get { return has_field.has_field(3); }
				}
				private long _start_click;

				/// <summary>
				/// select_count and max_count are set and carried independently. Nothing in this
				/// type relates their values to each other, so any range check is left to the code
				/// that reads them.
				/// </summary>
				public long max_count {
					get { return _max_count;}
					set {
						this.has_field.set_field(4, true);
						_max_count = value;
					}
				}
				public bool HasMax_count {
					get { return has_field.has_field(4); }
				}
				private long _max_count;

				/// <summary>
				/// Same tag loop as the other types: tags 0 to 4 are assigned through their
				/// setters, and anything else goes to read_unknow_data.
				/// </summary>
				protected override void decode() {
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag())) {
						switch(tag) {
						case 0:
							timeout = this.deserialize.read_integer();
							break;
						case 1:
							player_id = this.deserialize.read_integer();
							break;
						case 2:
							select_count = this.deserialize.read_integer();
							break;
						case 3:
							start_click = this.deserialize.read_integer();
							break;
						case 4:
							max_count = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// Writes only the assigned fields among tags 0 through 4, in tag order.
				/// </summary>
				public override int encode(SprotoStream stream) {
					this.serialize.open(stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(timeout, 0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(player_id, 1);
					}
					if (this.has_field.has_field(2)) {
						this.serialize.write_integer(select_count, 2);
					}
					if (this.has_field.has_field(3)) {
						this.serialize.write_integer(start_click, 3);
					}
					if (this.has_field.has_field(4)) {
						this.serialize.write_integer(max_count, 4);
					}
					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// A four-field request whose tag 2 carries a list of gameplay_card_profile objects
		/// alongside three integer fields.
		/// </summary>
		public class gameplay_require_select_leader {
			public class request : SprotoTypeBase {
				/// <summary>
				/// Four presence bits for tags 0 through 3.
				/// </summary>
				private static int max_field_count = 4;
				public request () : base(max_field_count) {}
				public request (byte[] buffer) : base(max_field_count, buffer) {decode();}

				public long timeout {
					get { return _timeout;}
					set {
						this.has_field.set_field(0, true);
						_timeout = value;
					}
				}
				public bool HasTimeout {
					get { return has_field.has_field(0); }
				}
				private long _timeout;

				public long player_id {
					get { return _player_id;}
					set {
						this.has_field.set_field(1, true);
						_player_id = value;
					}
				}
				public bool HasPlayer_id {
					get { return has_field.has_field(1); }
				}
				private long _player_id;

				/// <summary>
				/// Decoded with read_obj_list&lt;s2c.gameplay_card_profile&gt; and encoded with
				/// write_obj&lt;s2c.gameplay_card_profile&gt;, the same list pairing used for the
				/// skill damage lists.
				/// </summary>
				public List<s2c.gameplay_card_profile> leader_sproto_card {
					get { return _leader_sproto_card;}
					set {
						this.has_field.set_field(2, true);
						_leader_sproto_card = value;
					}
				}
				public bool HasLeader_sproto_card {
					get { return has_field.has_field(2); }
				}
				private List<s2c.gameplay_card_profile> _leader_sproto_card;

				public long start_click {
					get { return _start_click;}
					set {
						this.has_field.set_field(3, true);
						_start_click = value;
					}
				}
				public bool HasStart_click {
					get { return has_field.has_field(3); }
				}
				private long _start_click;

				/// <summary>
				/// A card list arriving at tag 2 replaces the stored reference through the setter
				/// rather than merging with an earlier list.
				/// </summary>
				protected override void decode() {
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag())) {
						switch(tag) {
						case 0:
							timeout = this.deserialize.read_integer();
							break;
						case 1:
							player_id = this.deserialize.read_integer();
							break;
						case 2:
							leader_sproto_card = this.deserialize.read_obj_list<s2c.gameplay_card_profile>();
							break;
						case 3:
							start_click = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// The card list is written as one field under tag 2, between the integer tags 1
				/// and 3.
				/// </summary>
				public override int encode(SprotoStream stream) {
					this.serialize.open(stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(timeout, 0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(player_id, 1);
					}
					if (this.has_field.has_field(2)) {
						this.serialize.write_obj<s2c.gameplay_card_profile>(leader_sproto_card, 2);
					}
					if (this.has_field.has_field(3)) {
						this.serialize.write_integer(start_click, 3);
					}
					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// An eleven-field request, tags 0 through 10. It mixes integers, two strings, a boolean, a
		/// single nested card object and two object lists.
		/// </summary>
		public class gameplay_response_to_event {
			public class request : SprotoTypeBase {
				/// <summary>
				/// Eleven presence bits, one for each of tags 0 through 10.
				/// </summary>
				private static int max_field_count = 11;
				public request () : base(max_field_count) {}
				public request (byte[] buffer) : base(max_field_count, buffer) {decode();}

				public long timeout {
					get { return _timeout;}
					set {
						this.has_field.set_field(0, true);
						_timeout = value;
					}
				}
				public bool HasTimeout {
					get { return has_field.has_field(0); }
				}
				private long _timeout;

				public long player_id {
					get { return _player_id;}
					set {
						this.has_field.set_field(1, true);
						_player_id = value;
					}
				}
				public bool HasPlayer_id {
					get { return has_field.has_field(1); }
				}
				private long _player_id;

				/// <summary>
				/// String fields use read_string and write_string. The presence bit is set on any
				/// assignment, including an empty string.
				/// </summary>
				public string event_tag {
					get { return _event_tag;}
					set {
						this.has_field.set_field(2, true);
						_event_tag = value;
					}
				}
				public bool HasEvent_tag {
					get { return has_field.has_field(2); }
				}
				private string _event_tag;

				public long event_target {
					get { return _event_target;}
					set {
						this.has_field.set_field(3, true);
						_event_target = value;
					}
				}
				public bool HasEvent_target {
					get { return has_field.has_field(3); }
				}
				private long _event_target;

				public long event_source {
					get { return _event_source;}
					set {
						this.has_field.set_field(4, true);
						_event_source = value;
					}
				}
				public bool HasEvent_source {
					get { return has_field.has_field(4); }
				}
				private long _event_source;

				/// <summary>
				/// Unlike the list fields, this is a single nested object: decode uses read_obj and
				/// encode uses write_obj without a type argument.
				/// </summary>
				public s2c.gameplay_card_profile event_channel {
					get { return _event_channel;}
					set {
						this.has_field.set_field(5, true);
						_event_channel = value;
					}
				}
				public bool HasEvent_channel {
					get { return has_field.has_field(5); }
				}
				private s2c.gameplay_card_profile _event_channel;

				/// <summary>
				/// The presence bit and the value are separate. Assigning reset_timer = false still
				/// marks tag 6 present and encodes false. A sender that wants the tag omitted must
				/// leave the property unassigned.
				/// </summary>
				public bool reset_timer {
					get { return _reset_timer;}
					set {
						this.has_field.set_field(6, true);
						_reset_timer = value;
					}
				}
				public bool HasReset_timer {
					get { return has_field.has_field(6); }
				}
				private bool _reset_timer;

				/// <summary>
				/// A list of gameplay_generic_param under tag 7, carried with read_obj_list and
				/// write_obj of that element type.
				/// </summary>
				public List<s2c.gameplay_generic_param> addtion_param {
					get { return _addtion_param;}
					set {
						this.has_field.set_field(7, true);
						_addtion_param = value;
					}
				}
				public bool HasAddtion_param {
					get { return has_field.has_field(7); }
				}
				private List<s2c.gameplay_generic_param> _addtion_param;

				public long start_click {
					get { return _start_click;}
					set {
						this.has_field.set_field(8, true);
						_start_click = value;
					}
				}
				public bool HasStart_click {
					get { return has_field.has_field(8); }
				}
				private long _start_click;

				public string tip_tag {
					get { return _tip_tag;}
					set {
						this.has_field.set_field(9, true);
						_tip_tag = value;
					}
				}
				public bool HasTip_tag {
					get { return has_field.has_field(9); }
				}
				private string _tip_tag;

				/// <summary>
				/// A list of gameplay_avilable_action under tag 10, the highest tag in this
				/// request.
				/// </summary>
				public List<s2c.gameplay_avilable_action> avilable_action {
					get { return _avilable_action;}
					set {
						this.has_field.set_field(10, true);
						_avilable_action = value;
					}
				}
				public bool HasAvilable_action {
					get { return has_field.has_field(10); }
				}
				private List<s2c.gameplay_avilable_action> _avilable_action;

				/// <summary>
				/// Reads tags until -1. Each case picks the reader matching that field's kind:
				/// integer, string, boolean, single object or object list.
				/// </summary>
				protected override void decode() {
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag())) {
						switch(tag) {
						case 0:
							timeout = this.deserialize.read_integer();
							break;
						case 1:
							player_id = this.deserialize.read_integer();
							break;
						case 2:
							event_tag = this.deserialize.read_string();
							break;
						case 3:
							event_target = this.deserialize.read_integer();
							break;
						case 4:
							event_source = this.deserialize.read_integer();
							break;
						case 5:
							event_channel = this.deserialize.read_obj<s2c.gameplay_card_profile>();
							break;
						case 6:
							reset_timer = this.deserialize.read_boolean();
							break;
						case 7:
							addtion_param = this.deserialize.read_obj_list<s2c.gameplay_generic_param>();
							break;
						case 8:
							start_click = this.deserialize.read_integer();
							break;
						case 9:
							tip_tag = this.deserialize.read_string();
							break;
						case 10:
							avilable_action = this.deserialize.read_obj_list<s2c.gameplay_avilable_action>();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// Encodes the fields present among tags 0 through 10, in ascending order. Each
				/// writer call matches the reader that decode uses for the same tag.
				/// </summary>
				public override int encode(SprotoStream stream) {
					this.serialize.open(stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(timeout, 0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(player_id, 1);
					}
					if (this.has_field.has_field(2)) {
						this.serialize.write_string(event_tag, 2);
					}
					if (this.has_field.has_field(3)) {
						this.serialize.write_integer(event_target, 3);
					}
					if (this.has_field.has_field(4)) {
						this.serialize.write_integer(event_source, 4);
					}
					if (this.has_field.has_field(5)) {
						this.serialize.write_obj(event_channel, 5);
					}
					if (this.has_field.has_field(6)) {
						this.serialize.write_boolean(reset_timer, 6);
					}
					if (this.has_field.has_field(7)) {
						this.serialize.write_obj<s2c.gameplay_generic_param>(addtion_param, 7);
					}
					if (this.has_field.has_field(8)) {
						this.serialize.write_integer(start_click, 8);
					}
					if (this.has_field.has_field(9)) {
						this.serialize.write_string(tip_tag, 9);
					}
					if (this.has_field.has_field(10)) {
						this.serialize.write_obj<s2c.gameplay_avilable_action>(avilable_action, 10);
					}
					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// A single-field request carrying a list of player ids.
		/// </summary>
		public class gameplay_standby_complete {
			public class request : SprotoTypeBase {
				/// <summary>
				/// One presence bit, for tag 0.
				/// </summary>
				private static int max_field_count = 1;
				public request () : base(max_field_count) {}
				public request (byte[] buffer) : base(max_field_count, buffer) {decode();}

				public List<long> player_list {
					get { return _player_list;}
					set {
						this.has_field.set_field(0, true);
						_player_list = value;
					}
				}
				public bool HasPlayer_list {
					get { return has_field.has_field(0); }
				}
				private List<long> _player_list;

				protected override void decode() {
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag())) {
						switch(tag) {
						case 0:
							// read_integer_list yields a List<long>, which is stored by reference
							// through the setter.
							player_list = this.deserialize.read_integer_list();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream) {
					this.serialize.open(stream);
					if (this.has_field.has_field(0)) {
						// Passes the whole List<long> to write_integer under tag 0, pairing with
						// read_integer_list in decode.
						this.serialize.write_integer(player_list, 0);
					}
					return this.serialize.close();
				}
			}

		}

		public partial class gameplay_startup {
			public partial class request : SprotoTypeBase {
				/// <summary>
				/// A four-integer record, tags 0 through 3. Lists of it are held as the
				/// pokemon_list backing field of startup_addtion_info.
				/// </summary>
				public class addtion_pokemon_info : SprotoTypeBase {
					private static int max_field_count = 4;
					public addtion_pokemon_info () : base(max_field_count) {}
					/// <summary>
					/// Decodes the buffer at construction, as the other types do.
					/// </summary>
					public addtion_pokemon_info (byte[] buffer) : base(max_field_count, buffer) {decode();}

					public long pokemon_tag {
						get { return _pokemon_tag;}
						set {
							this.has_field.set_field(0, true);
							_pokemon_tag = value;
						}
					}
					public bool HasPokemon_tag {
						get { return has_field.has_field(0); }
					}
					private long _pokemon_tag;

					public long pokemon_rank {
						get { return _pokemon_rank;}
						set {
							this.has_field.set_field(1, true);
							_pokemon_rank = value;
						}
					}
					public bool HasPokemon_rank {
						get { return has_field.has_field(1); }
					}
					private long _pokemon_rank;

					public long pokemon_power {
						get { return _pokemon_power;}
						set {
							this.has_field.set_field(2, true);
							_pokemon_power = value;
						}
					}
					public bool HasPokemon_power {
						get { return has_field.has_field(2); }
					}
					private long _pokemon_power;

					public long pokemon_awake {
						get { return _pokemon_awake;}
						set {
							this.has_field.set_field(3, true);
							_pokemon_awake = value;
						}
					}
					public bool HasPokemon_awake {
						get { return has_field.has_field(3); }
					}
					private long _pokemon_awake;

					/// <summary>
					/// Assigns tags 0 to 3 through the setters and passes any other tag to
					/// read_unknow_data.
					/// </summary>
					protected override void decode() {
						int tag = -1;
						while(-1 != (tag = this.deserialize.read_tag())) {
							switch(tag) {
							case 0:
								pokemon_tag = this.deserialize.read_integer();
								break;
							case 1:
								pokemon_rank = this.deserialize.read_integer();
								break;
							case 2:
								pokemon_power = this.deserialize.read_integer();
								break;
							case 3:
								pokemon_awake = this.deserialize.read_integer();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
							}
						}
					}

					/// <summary>
					/// Writes only the assigned tags among 0 through 3, in order.
					/// </summary>
					public override int encode(SprotoStream stream) {
						this.serialize.open(stream);
						if (this.has_field.has_field(0)) {
							this.serialize.write_integer(pokemon_tag, 0);
						}
						if (this.has_field.has_field(1)) {
							this.serialize.write_integer(pokemon_rank, 1);
						}
						if (this.has_field.has_field(2)) {
							this.serialize.write_integer(pokemon_power, 2);
						}
						if (this.has_field.has_field(3)) {
							this.serialize.write_integer(pokemon_awake, 3);
						}
						return this.serialize.close();
					}
				}

				public partial class startup_addtion_info : SprotoTypeBase {
					/// <summary>
					/// Like the other types, it is built either empty or by decoding a buffer at
					/// once.
					/// </summary>
					public startup_addtion_info () : base(max_field_count) {}
					public startup_addtion_info (byte[] buffer) : base(max_field_count, buffer) {decode();}

					/// <summary>
					/// Backing storage for the per-player startup fields, with a nested list of
					/// addtion_pokemon_info records.
					/// </summary>
					private List<s2c.gameplay_startup.request.addtion_pokemon_info> _pokemon_list;
					private long _player_id;
					private string _player_name;
					private long _matchmaking_rank;
					private long _vip;
					private long _player_level;
					private string _guild_name;
					private long _icon_id;
					private long _area_id;
				}

				/// <summary>
				/// Seven presence bits for the startup request's tags 0 through 6.
				/// </summary>
				private static int max_field_count = 7;
				public request () : base(max_field_count) {}
				public request (byte[] buffer) : base(max_field_count, buffer) {decode();}

				/// <summary>
				/// The list of gameplay_player_profile entries under tag 0, carried with
				/// read_obj_list and write_obj of that type.
				/// </summary>
				public List<s2c.gameplay_player_profile> profile_list {
					get { return _profile_list;}
					set {
						this.has_field.set_field(0, true);
						_profile_list = value;
					}
				}
				public bool HasProfile_list {
					get { return has_field.has_field(0); }
				}
				private List<s2c.gameplay_player_profile> _profile_list;

				/// <summary>
				/// A boolean under tag 1. As with reset_timer, assigning false still marks it
				/// present and encodes it.
				/// </summary>
				public bool in_battle {
					get { return _in_battle;}
					set {
						this.has_field.set_field(1, true);
						_in_battle = value;
					}
				}
				public bool HasIn_battle {
					get { return has_field.has_field(1); }
				}
				private bool _in_battle;

				public long timeout {
					get { return _timeout;}
					set {
						this.has_field.set_field(2, true);
						_timeout = value;
					}
				}
				public bool HasTimeout {
					get { return has_field.has_field(2); }
				}
				private long _timeout;

				public long start_time {
					get { return _start_time;}
					set {
						this.has_field.set_field(3, true);
						_start_time = value;
					}
				}
				public bool HasStart_time {
					get { return has_field.has_field(3); }
				}
				private long _start_time;

				public long game_mode {
					get { return _game_mode;}
					set {
						this.has_field.set_field(4, true);
						_game_mode = value;
					}
				}
				public bool HasGame_mode {
					get { return has_field.has_field(4); }
				}
				private long _game_mode;

				/// <summary>
				/// A list of the nested startup_addtion_info type under tag 5, decoded with
				/// read_obj_list of that type and encoded with the matching write_obj call.
				/// </summary>
				public List<s2c.gameplay_startup.request.startup_addtion_info> addtion_info {
					get { return _addtion_info;}
					set {
						this.has_field.set_field(5, true);
						_addtion_info = value;
					}
				}
				public bool HasAddtion_info {
					get { return has_field.has_field(5); }
				}
				private List<s2c.gameplay_startup.request.startup_addtion_info> _addtion_info;

				/// <summary>
				/// player_id is tag 6 in this request but tag 1 in the other requests in this file.
				/// </summary>
				public long player_id {
					get { return _player_id;}
					set {
						this.has_field.set_field(6, true);
						_player_id = value;
					}
				}
				public bool HasPlayer_id {
					get { return has_field.has_field(6); }
				}
				private long _player_id;

				/// <summary>
				/// Tags 0 to 6 are assigned through their setters: two object lists, a boolean and
				/// four integers. Unmatched tags go to read_unknow_data.
				/// </summary>
				protected override void decode() {
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag())) {
						switch(tag) {
						case 0:
							profile_list = this.deserialize.read_obj_list<s2c.gameplay_player_profile>();
							break;
						case 1:
							in_battle = this.deserialize.read_boolean();
							break;
						case 2:
							timeout = this.deserialize.read_integer();
							break;
						case 3:
							start_time = this.deserialize.read_integer();
							break;
						case 4:
							game_mode = this.deserialize.read_integer();
							break;
						case 5:
							addtion_info = this.deserialize.read_obj_list<s2c.gameplay_startup.request.startup_addtion_info>();
							break;
						case 6:
							player_id = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// Writes the present fields among tags 0 through 6 in ascending order and returns
				/// the result of close.
				/// </summary>
				public override int encode(SprotoStream stream) {
					this.serialize.open(stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_obj<s2c.gameplay_player_profile>(profile_list, 0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_boolean(in_battle, 1);
					}
					if (this.has_field.has_field(2)) {
						this.serialize.write_integer(timeout, 2);
					}
					if (this.has_field.has_field(3)) {
						this.serialize.write_integer(start_time, 3);
					}
					if (this.has_field.has_field(4)) {
						this.serialize.write_integer(game_mode, 4);
					}
					if (this.has_field.has_field(5)) {
						this.serialize.write_obj<s2c.gameplay_startup.request.startup_addtion_info>(addtion_info, 5);
					}
					if (this.has_field.has_field(6)) {
						this.serialize.write_integer(player_id, 6);
					}
					return this.serialize.close();
				}
			}
		}
	}
}
