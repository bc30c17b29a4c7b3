/*
 * Defines the message types the server sends to describe gameplay events, each able to turn itself
 * into Sproto bytes and back. Every message tracks which of its fields have been set in a presence
 * bitmap (has_field), and each field has a fixed index that serves as its wire tag. Building a
 * message from a byte buffer runs decode, which reads tags in turn and assigns matching properties
 * through their setters, so the presence bits end up matching what the buffer held. encode opens
 * the serializer, writes only the present fields in index order, and returns the result of close.
 * Most log types are an empty outer class that holds a nested request type carrying the payload.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType{	public partial class s2c{
		/// <summary>
		/// A key/value pair of two strings at tags 0 and 1, used directly as a message rather than
		/// through a nested request.
		/// </summary>
		public class gameplay_generic_param : SprotoTypeBase {
			/// <summary>
			/// The base is sized from this count, so it must be at least the highest field index
			/// plus one: here indices 0 and 1 give 2.
			/// </summary>
			private static int max_field_count = 2;
			public gameplay_generic_param() : base(max_field_count)
			{}
			/// <summary>
			/// The buffer goes to the base first, and decode runs after that, so the deserializer
			/// is ready to read by the time decode starts.
			/// </summary>
			public gameplay_generic_param(byte[] buffer) : base(max_field_count, buffer) 
			{
				decode();
			}

			private string _key;
			public string key
			{
				get {
					return _key;
				}
				set {
					// Any assignment marks index 0 present, even null or an empty string, and
					// nothing here clears the bit again, so encode will then write the field.
					this.has_field.set_field(0, true);
					_key = value;
				}
			}

			/// <summary>
			/// Reports whether key was assigned or decoded, which is the only way to tell an absent
			/// key from one set to null.
			/// </summary>
			public bool HasKey{
				get {
					return this.has_field.has_field(0);	
				}
			}
			private string _value;
			public string value
			{
				get {
					return _value;
				}
				set {
					this.has_field.set_field(1, true);
					_value = value;
				}
			}

			public bool HasValue{
				get {
					return this.has_field.has_field(1);	
				}
			}

			/// <summary>
			/// Reads tags until read_tag returns -1 and maps each tag to its property, so HasKey
			/// and HasValue afterwards reflect exactly which tags the buffer held.
			/// </summary>
			protected override void decode()
			{
				int tag = -1;
				// The assignment sits inside the condition so each loop step fetches one tag and
				// stops at -1; the case that follows must then read that tag's value.
				while (-1 != (tag = this.deserialize.read_tag())) {
					switch (tag) {
					case 0:
						this.key = this.deserialize.read_string();
						break;
					case 1:
						this.value = this.deserialize.read_string();
						break;
					// Any tag other than 0 and 1 goes to read_unknow_data rather than being
					// assigned, so a buffer with extra tags still decodes the known fields.
					default:
						this.deserialize.read_unknow_data();
						break;
					}
				}
			}


			/// <summary>
			/// open, the conditional writes and close must come in this order, and the int returned
			/// is whatever close gives back once the last present field is written.
			/// </summary>
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				// The index checked here must match the tag passed to the write and the case
				// number in decode; renumbering one without the others maps values to the wrong
				// fields.
				if (this.has_field.has_field(0)) {
					this.serialize.write_string(key,0);
				}
				if (this.has_field.has_field(1)) {
					this.serialize.write_string(value,1);
				}


				return this.serialize.close ();
			}

		}
		/// <summary>
		/// Holds no state of its own; the payload is the nested request, which pairs a player id
		/// with an energy amount.
		/// </summary>
		public class gameplay_log_gain_energy{
			public gameplay_log_gain_energy(){
			}
			/// <summary>
			/// Both fields are long integers at tags 0 and 1, so max_field_count is 2.
			/// </summary>
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _player_id;
				public long player_id
				{
					get {
						return _player_id;
					}
					set {
						this.has_field.set_field(0, true);
						_player_id = value;
					}
				}

				public bool HasPlayer_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private long _energy;
				public long energy
				{
					get {
						return _energy;
					}
					set {
						this.has_field.set_field(1, true);
						_energy = value;
					}
				}

				public bool HasEnergy{
					get {
						return this.has_field.has_field(1);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							// read_integer yields the value stored straight into the long
							// property, and the setter turns on presence bit 0.
							this.player_id = this.deserialize.read_integer();
							break;
						case 1:
							this.energy = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				/// <summary>
				/// A request with neither property set still goes through open and close and writes
				/// no fields.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(player_id,0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(energy,1);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Payload is a target id at tag 0 and a source id at tag 1, the same layout used by
		/// several other log types in this set.
		/// </summary>
		public class gameplay_log_pokemon_death{
			public gameplay_log_pokemon_death(){
			}
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _target_id;
				public long target_id
				{
					get {
						return _target_id;
					}
					set {
						this.has_field.set_field(0, true);
						_target_id = value;
					}
				}

				public bool HasTarget_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private long _source_id;
				public long source_id
				{
					get {
						return _source_id;
					}
					set {
						this.has_field.set_field(1, true);
						_source_id = value;
					}
				}

				public bool HasSource_id{
					get {
						return this.has_field.has_field(1);	
					}
				}

				/// <summary>
				/// Follows the same tag loop as the other requests: 0 goes to target_id, 1 to
				/// source_id, and anything else to read_unknow_data.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.target_id = this.deserialize.read_integer();
							break;
						case 1:
							this.source_id = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(target_id,0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(source_id,1);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Shares the target/source layout; only the class name tells these messages apart in code,
		/// since the field tags and types are identical.
		/// </summary>
		public class gameplay_log_purify{
			public gameplay_log_purify(){
			}
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _target_id;
				public long target_id
				{
					get {
						return _target_id;
					}
					set {
						this.has_field.set_field(0, true);
						_target_id = value;
					}
				}

				public bool HasTarget_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private long _source_id;
				public long source_id
				{
					get {
						return _source_id;
					}
					set {
						this.has_field.set_field(1, true);
						_source_id = value;
					}
				}

				public bool HasSource_id{
					get {
						return this.has_field.has_field(1);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.target_id = this.deserialize.read_integer();
							break;
						case 1:
							this.source_id = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(target_id,0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(source_id,1);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Payload pairs a player id with a list of card profiles, plus a channel id and an
		/// original draw number.
		/// </summary>
		public class gameplay_log_draw_card{
			public gameplay_log_draw_card(){
			}
			public class request : SprotoTypeBase {
				/// <summary>
				/// Indices run from 0 to 3 (player_id, card_list, channel_id, original_draw_num),
				/// so the count is 4.
				/// </summary>
				private static int max_field_count = 4;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _player_id;
				public long player_id
				{
					get {
						return _player_id;
					}
					set {
						this.has_field.set_field(0, true);
						_player_id = value;
					}
				}

				public bool HasPlayer_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				/// <summary>
				/// Assigning the list marks index 1 present, even when the list is empty or null;
				/// encode then passes that value on to write_obj.
				/// </summary>
				private List<gameplay_card_profile> _card_list;
				public List<gameplay_card_profile> card_list
				{
					get {
						return _card_list;
					}
					set {
						this.has_field.set_field(1, true);
						_card_list = value;
					}
				}

				public bool HasCard_list{
					get {
						return this.has_field.has_field(1);	
					}
				}
				private long _channel_id;
				public long channel_id
				{
					get {
						return _channel_id;
					}
					set {
						this.has_field.set_field(2, true);
						_channel_id = value;
					}
				}

				public bool HasChannel_id{
					get {
						return this.has_field.has_field(2);	
					}
				}
				/// <summary>
				/// Stored at index 3, the last slot, so adding another field here would need index
				/// 4 and a max_field_count of 5.
				/// </summary>
				private long _original_draw_num;
				public long original_draw_num
				{
					get {
						return _original_draw_num;
					}
					set {
						this.has_field.set_field(3, true);
						_original_draw_num = value;
					}
				}

				public bool HasOriginal_draw_num{
					get {
						return this.has_field.has_field(3);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.player_id = this.deserialize.read_integer();
							break;
						case 1:
							// The list form of the reader is used because tag 1 holds several card
							// profiles; a single-object read would not match how encode writes
							// this tag.
							this.card_list = this.deserialize.read_obj_list<gameplay_card_profile>();
							break;
						case 2:
							this.channel_id = this.deserialize.read_integer();
							break;
						case 3:
							this.original_draw_num = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(player_id,0);
					}
					if (this.has_field.has_field(1)) {
						// The generic argument makes the writer treat card_list as a list of
						// gameplay_card_profile, in line with read_obj_list in decode.
						this.serialize.write_obj<gameplay_card_profile>(card_list,1);
					}
					if (this.has_field.has_field(2)) {
						this.serialize.write_integer(channel_id,2);
					}
					if (this.has_field.has_field(3)) {
						this.serialize.write_integer(original_draw_num,3);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Payload is a player id and one card profile, held at tag 1 in the property named
		/// channel.
		/// </summary>
		public class gameplay_log_discard_card{
			public gameplay_log_discard_card(){
			}
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _player_id;
				public long player_id
				{
					get {
						return _player_id;
					}
					set {
						this.has_field.set_field(0, true);
						_player_id = value;
					}
				}

				public bool HasPlayer_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private gameplay_card_profile _channel;
				public gameplay_card_profile channel
				{
					get {
						return _channel;
					}
					set {
						this.has_field.set_field(1, true);
						_channel = value;
					}
				}

				public bool HasChannel{
					get {
						return this.has_field.has_field(1);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.player_id = this.deserialize.read_integer();
							break;
						case 1:
							// Reads a single nested object rather than a list, mirroring the
							// non-list write_obj call in encode.
							this.channel = this.deserialize.read_obj<gameplay_card_profile>();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(player_id,0);
					}
					if (this.has_field.has_field(1)) {
						// The element type is inferred from channel here, unlike the list writes
						// elsewhere that name the type explicitly.
						this.serialize.write_obj(channel,1);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Extends the target/source layout with a heal amount as a third integer field.
		/// </summary>
		public class gameplay_log_recover{
			public gameplay_log_recover(){
			}
			public class request : SprotoTypeBase {
				/// <summary>
				/// Three fields, at indices 0 to 2, give a count of 3.
				/// </summary>
				private static int max_field_count = 3;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _target_id;
				public long target_id
				{
					get {
						return _target_id;
					}
					set {
						this.has_field.set_field(0, true);
						_target_id = value;
					}
				}

				public bool HasTarget_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private long _source_id;
				public long source_id
				{
					get {
						return _source_id;
					}
					set {
						this.has_field.set_field(1, true);
						_source_id = value;
					}
				}

				public bool HasSource_id{
					get {
						return this.has_field.has_field(1);	
					}
				}
				/// <summary>
				/// heal sits at index 2 and its tag is 2; decode case 2 and the encode check both
				/// rely on that number.
				/// </summary>
				private long _heal;
				public long heal
				{
					get {
						return _heal;
					}
					set {
						this.has_field.set_field(2, true);
						_heal = value;
					}
				}

				public bool HasHeal{
					get {
						return this.has_field.has_field(2);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.target_id = this.deserialize.read_integer();
							break;
						case 1:
							this.source_id = this.deserialize.read_integer();
							break;
						case 2:
							this.heal = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(target_id,0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(source_id,1);
					}
					if (this.has_field.has_field(2)) {
						this.serialize.write_integer(heal,2);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Same two-field target/source layout, with tags 0 and 1.
		/// </summary>
		public class gameplay_log_dispel{
			public gameplay_log_dispel(){
			}
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _target_id;
				public long target_id
				{
					get {
						return _target_id;
					}
					set {
						this.has_field.set_field(0, true);
						_target_id = value;
					}
				}

				public bool HasTarget_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private long _source_id;
				public long source_id
				{
					get {
						return _source_id;
					}
					set {
						this.has_field.set_field(1, true);
						_source_id = value;
					}
				}

				public bool HasSource_id{
					get {
						return this.has_field.has_field(1);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.target_id = this.deserialize.read_integer();
							break;
						case 1:
							this.source_id = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(target_id,0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(source_id,1);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Same two-field target/source layout, with tags 0 and 1.
		/// </summary>
		public class gameplay_log_chill{
			public gameplay_log_chill(){
			}
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _target_id;
				public long target_id
				{
					get {
						return _target_id;
					}
					set {
						this.has_field.set_field(0, true);
						_target_id = value;
					}
				}

				public bool HasTarget_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private long _source_id;
				public long source_id
				{
					get {
						return _source_id;
					}
					set {
						this.has_field.set_field(1, true);
						_source_id = value;
					}
				}

				public bool HasSource_id{
					get {
						return this.has_field.has_field(1);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.target_id = this.deserialize.read_integer();
							break;
						case 1:
							this.source_id = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(target_id,0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(source_id,1);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Same two-field target/source layout, with tags 0 and 1.
		/// </summary>
		public class gameplay_log_delay{
			public gameplay_log_delay(){
			}
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _target_id;
				public long target_id
				{
					get {
						return _target_id;
					}
					set {
						this.has_field.set_field(0, true);
						_target_id = value;
					}
				}

				public bool HasTarget_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private long _source_id;
				public long source_id
				{
					get {
						return _source_id;
					}
					set {
						this.has_field.set_field(1, true);
						_source_id = value;
					}
				}

				public bool HasSource_id{
					get {
						return this.has_field.has_field(1);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.target_id = this.deserialize.read_integer();
							break;
						case 1:
							this.source_id = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(target_id,0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(source_id,1);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Extends target/source with a damage amount at index 2 and a damage type at index 3, all
		/// held as long integers.
		/// </summary>
		public class gameplay_log_damage{
			public gameplay_log_damage(){
			}
			public class request : SprotoTypeBase {
				/// <summary>
				/// The four indices 0 to 3 require a count of 4.
				/// </summary>
				private static int max_field_count = 4;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _target_id;
				public long target_id
				{
					get {
						return _target_id;
					}
					set {
						this.has_field.set_field(0, true);
						_target_id = value;
					}
				}

				public bool HasTarget_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private long _source_id;
				public long source_id
				{
					get {
						return _source_id;
					}
					set {
						this.has_field.set_field(1, true);
						_source_id = value;
					}
				}

				public bool HasSource_id{
					get {
						return this.has_field.has_field(1);	
					}
				}
				private long _damage;
				public long damage
				{
					get {
						return _damage;
					}
					set {
						this.has_field.set_field(2, true);
						_damage = value;
					}
				}

				public bool HasDamage{
					get {
						return this.has_field.has_field(2);	
					}
				}
				/// <summary>
				/// damage_type is a plain long; nothing in this code limits which values it may
				/// hold, so any integer read from the buffer is stored unchanged.
				/// </summary>
				private long _damage_type;
				public long damage_type
				{
					get {
						return _damage_type;
					}
					set {
						this.has_field.set_field(3, true);
						_damage_type = value;
					}
				}

				public bool HasDamage_type{
					get {
						return this.has_field.has_field(3);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.target_id = this.deserialize.read_integer();
							break;
						case 1:
							this.source_id = this.deserialize.read_integer();
							break;
						case 2:
							this.damage = this.deserialize.read_integer();
							break;
						case 3:
							this.damage_type = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				/// <summary>
				/// Writes in index order 0 to 3 and skips absent ones, so a message with only
				/// damage set carries just tag 2.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(target_id,0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(source_id,1);
					}
					if (this.has_field.has_field(2)) {
						this.serialize.write_integer(damage,2);
					}
					if (this.has_field.has_field(3)) {
						this.serialize.write_integer(damage_type,3);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Same two-field target/source layout, with tags 0 and 1.
		/// </summary>
		public class gameplay_log_lost{
			public gameplay_log_lost(){
			}
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _target_id;
				public long target_id
				{
					get {
						return _target_id;
					}
					set {
						this.has_field.set_field(0, true);
						_target_id = value;
					}
				}

				public bool HasTarget_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private long _source_id;
				public long source_id
				{
					get {
						return _source_id;
					}
					set {
						this.has_field.set_field(1, true);
						_source_id = value;
					}
				}

				public bool HasSource_id{
					get {
						return this.has_field.has_field(1);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.target_id = this.deserialize.read_integer();
							break;
						case 1:
							this.source_id = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(target_id,0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_integer(source_id,1);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// The only payload is one card profile held at index 0 in the property named channel.
		/// </summary>
		public class gameplay_log_card_preform{
			public gameplay_log_card_preform(){
			}
			public class request : SprotoTypeBase {
				/// <summary>
				/// A single field at index 0 needs a count of 1.
				/// </summary>
				private static int max_field_count = 1;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private gameplay_card_profile _channel;
				public gameplay_card_profile channel
				{
					get {
						return _channel;
					}
					set {
						this.has_field.set_field(0, true);
						_channel = value;
					}
				}

				public bool HasChannel{
					get {
						return this.has_field.has_field(0);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.channel = this.deserialize.read_obj<gameplay_card_profile>();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						// The card profile is written at tag 0 here, whereas the discard message
						// puts the same kind of object at tag 1.
						this.serialize.write_obj(channel,0);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Payload is a pokemon id and the list of buff profiles being added to it.
		/// </summary>
		public class gameplay_log_add_buff{
			public gameplay_log_add_buff(){
			}
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _pokemon_id;
				public long pokemon_id
				{
					get {
						return _pokemon_id;
					}
					set {
						this.has_field.set_field(0, true);
						_pokemon_id = value;
					}
				}

				public bool HasPokemon_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				/// <summary>
				/// Holds several buff profiles at tag 1; both directions use the list forms of the
				/// reader and writer.
				/// </summary>
				private List<gameplay_pokemon_buff_profile> _buff_list;
				public List<gameplay_pokemon_buff_profile> buff_list
				{
					get {
						return _buff_list;
					}
					set {
						this.has_field.set_field(1, true);
						_buff_list = value;
					}
				}

				public bool HasBuff_list{
					get {
						return this.has_field.has_field(1);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.pokemon_id = this.deserialize.read_integer();
							break;
						case 1:
							// read_obj_list builds the list from the buffer, and assigning it
							// through the setter marks index 1 present.
							this.buff_list = this.deserialize.read_obj_list<gameplay_pokemon_buff_profile>();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(pokemon_id,0);
					}
					if (this.has_field.has_field(1)) {
						// The element type named here must match the one in read_obj_list above,
						// or a round trip would not read back the same objects.
						this.serialize.write_obj<gameplay_pokemon_buff_profile>(buff_list,1);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Same layout as the add-buff message: a pokemon id and a list of buff profiles at tags 0
		/// and 1.
		/// </summary>
		public class gameplay_log_remove_buff{
			public gameplay_log_remove_buff(){
			}
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _pokemon_id;
				public long pokemon_id
				{
					get {
						return _pokemon_id;
					}
					set {
						this.has_field.set_field(0, true);
						_pokemon_id = value;
					}
				}

				public bool HasPokemon_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private List<gameplay_pokemon_buff_profile> _buff_list;
				public List<gameplay_pokemon_buff_profile> buff_list
				{
					get {
						return _buff_list;
					}
					set {
						this.has_field.set_field(1, true);
						_buff_list = value;
					}
				}

				public bool HasBuff_list{
					get {
						return this.has_field.has_field(1);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.pokemon_id = this.deserialize.read_integer();
							break;
						case 1:
							// Decoded the same way as in the add-buff message, so the two message
							// types are told apart only by their class.
							this.buff_list = this.deserialize.read_obj_list<gameplay_pokemon_buff_profile>();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(pokemon_id,0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_obj<gameplay_pokemon_buff_profile>(buff_list,1);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Payload is a pokemon id and a single buff profile, not a list.
		/// </summary>
		public class gameplay_log_buff_affect{
			public gameplay_log_buff_affect(){
			}
			public class request : SprotoTypeBase {
				private static int max_field_count = 2;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _pokemon_id;
				public long pokemon_id
				{
					get {
						return _pokemon_id;
					}
					set {
						this.has_field.set_field(0, true);
						_pokemon_id = value;
					}
				}

				public bool HasPokemon_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				/// <summary>
				/// A single profile at tag 1, handled with read_obj and write_obj rather than their
				/// list forms.
				/// </summary>
				private gameplay_pokemon_buff_profile _buff_data;
				public gameplay_pokemon_buff_profile buff_data
				{
					get {
						return _buff_data;
					}
					set {
						this.has_field.set_field(1, true);
						_buff_data = value;
					}
				}

				public bool HasBuff_data{
					get {
						return this.has_field.has_field(1);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.pokemon_id = this.deserialize.read_integer();
							break;
						case 1:
							this.buff_data = this.deserialize.read_obj<gameplay_pokemon_buff_profile>();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(pokemon_id,0);
					}
					if (this.has_field.has_field(1)) {
						this.serialize.write_obj(buff_data,1);
					}


					return this.serialize.close ();
				}

			}
		}
		/// <summary>
		/// Carries only the player id at tag 0.
		/// </summary>
		public class gameplay_log_endround{
			public gameplay_log_endround(){
			}
			public class request : SprotoTypeBase {
				/// <summary>
				/// With just index 0 in use, the count is 1.
				/// </summary>
				private static int max_field_count = 1;
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _player_id;
				public long player_id
				{
					get {
						return _player_id;
					}
					set {
						this.has_field.set_field(0, true);
						_player_id = value;
					}
				}

				public bool HasPlayer_id{
					get {
						return this.has_field.has_field(0);	
					}
				}

				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.player_id = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}


				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					if (this.has_field.has_field(0)) {
						this.serialize.write_integer(player_id,0);
					}


					return this.serialize.close ();
				}

			}
		}
		public partial class gameplay_log_startround{
			/// <summary>
			/// This outer class is partial, so other members of the same class may sit in other
			/// files.
			/// </summary>
			public gameplay_log_startround(){
			}
			public partial class request : SprotoTypeBase {
				/// <summary>
				/// The request is partial as well, and the max_field_count passed to the base is
				/// not declared in this part of the class.
				/// </summary>
				public request() : base(max_field_count)
				{}
				public request(byte[] buffer) : base(max_field_count, buffer) 
				{
					decode();
				}

				private long _player_id;
				public long player_id
				{
					get {
						return _player_id;
					}
					set {
						this.has_field.set_field(0, true);
						_player_id = value;
					}
				}

				public bool HasPlayer_id{
					get {
						return this.has_field.has_field(0);	
					}
				}
				private long _round_count;
				public long round_count
				{
					get {
						return _round_count;
					}
					set {
						this.has_field.set_field(1, true);
						_round_count = value;
					}
				}

				public bool HasRound_count{
					get {
						return this.has_field.has_field(1);	
					}
				}
				/// <summary>
				/// Unlike the other fields in this file, fatigue is a bool at index 2; assigning
				/// false still marks it present, so HasFatigue separates an explicit false from an
				/// absent value.
				/// </summary>
				private bool _fatigue;
				public bool fatigue
				{
					get {
						return _fatigue;
					}
					set {
						this.has_field.set_field(2, true);
						_fatigue = value;
					}
				}

				public bool HasFatigue{
					get {
						return this.has_field.has_field(2);	
					}
				}

				/// <summary>
				/// Tags 0 and 1 are read as integers and tag 2 as a boolean, and the reader chosen
				/// for each case must match the type that was written.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.player_id = this.deserialize.read_integer();
							break;
						case 1:
							this.round_count = this.deserialize.read_integer();
							break;
						case 2:
							// read_boolean is used only for tag 2; reading that tag with
							// read_integer would produce a long that cannot be assigned to the
							// bool property.
							this.fatigue = this.deserialize.read_boolean();
							break;
						default:
							this.deserialize.read_unknow_data();
							break;
						}
					}
				}

			}
		}
		public partial class gameplay_game_complete{
			public partial class request : SprotoTypeBase {
				/// <summary>
				/// A nested record inside the game-complete request that pairs a turn count with a
				/// list of per-player power items.
				/// </summary>
				public class game_turn_power_item : SprotoTypeBase {
					private static int max_field_count = 2;
					public game_turn_power_item() : base(max_field_count)
					{}
					public game_turn_power_item(byte[] buffer) : base(max_field_count, buffer) 
					{
						decode();
					}

					private long _turn_count;
					public long turn_count
					{
						get {
							return _turn_count;
						}
						set {
							this.has_field.set_field(0, true);
							_turn_count = value;
						}
					}

					public bool HasTurn_count{
						get {
							return this.has_field.has_field(0);	
						}
					}
					/// <summary>
					/// The list elements are game_player_power_item objects, declared alongside
					/// this type in the same request class.
					/// </summary>
					private List<game_player_power_item> _power_recode;
					public List<game_player_power_item> power_recode
					{
						get {
							return _power_recode;
						}
						set {
							this.has_field.set_field(1, true);
							_power_recode = value;
						}
					}

					public bool HasPower_recode{
						get {
							return this.has_field.has_field(1);	
						}
					}

					protected override void decode()
					{
						int tag = -1;
						while (-1 != (tag = this.deserialize.read_tag())) {
							switch (tag) {
							case 0:
								this.turn_count = this.deserialize.read_integer();
								break;
							case 1:
								// Builds the list from tag 1; each element is decoded as a
								// game_player_power_item.
								this.power_recode = this.deserialize.read_obj_list<game_player_power_item>();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
							}
						}
					}


					public override int encode (SprotoStream stream)
					{
						this.serialize.open (stream);
						if (this.has_field.has_field(0)) {
							this.serialize.write_integer(turn_count,0);
						}
						if (this.has_field.has_field(1)) {
							// The list is written with an explicit element type, matching
							// read_obj_list in decode so a round trip gives back the same items.
							this.serialize.write_obj<game_player_power_item>(power_recode,1);
						}


						return this.serialize.close ();
					}

				}
				public partial class game_player_power_item : SprotoTypeBase {
					/// <summary>
					/// Two indices are used, power at 0 and player_id at 1, so the count is 2.
					/// </summary>
					private static int max_field_count = 2;

					/// <summary>
					/// Note the order: power is written at tag 0 and player_id at tag 1, the
					/// reverse of the player-first layout used by several other messages here.
					/// </summary>
					public override int encode (SprotoStream stream)
					{
						this.serialize.open (stream);
						if (this.has_field.has_field(0)) {
							// Written only when presence bit 0 is set, so a default power of 0
							// that was never assigned is left out of the output.
							this.serialize.write_integer(power,0);
						}
						if (this.has_field.has_field(1)) {
							this.serialize.write_integer(player_id,1);
						}


						return this.serialize.close ();
					}

				}
			}
		}
	}
}
