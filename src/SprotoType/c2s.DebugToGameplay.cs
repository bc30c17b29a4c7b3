/*
 * Defines Sproto wire messages as request/response class pairs, each pair grouped in a command
 * class nested inside the partial class c2s; some command classes declare only a response, and
 * fetch_shop_discount_item, fetch_shop_item_specail and gameplay_select_row also nest an element
 * type for a list field. Every message derives from SprotoTypeBase and stores its values in
 * private fields, while the inherited has_field bitmap records which field tags have been
 * assigned. The property setters set that bit, the Has* properties read it, and encode writes only
 * the fields whose bit is set, in ascending tag order. decode reads tags until the deserializer
 * returns -1 and stores each value through the matching setter, so decoded fields count as
 * present. The buffer constructors decode at once, and the parameterless constructors give an
 * empty message to fill and encode.
 */
using Sproto;
using System.Collections.Generic;

namespace SprotoType
{
	public partial class c2s
	{
		public partial class debug_increase_pokemon_rank
		{
			public partial class request : SprotoTypeBase
			{
				/// <summary>
				/// Sizes the inherited presence bitmap for the single tag this request handles;
				/// every tag used by decode and encode must stay below this count.
				/// </summary>
				private const int max_field_count = 1;

				/// <summary>
				/// Reads fields until read_tag returns -1. Tag 0 is read as an integer into
				/// pokemon_tag, and any other tag is skipped, so a sender that adds fields does not
				/// break this reader.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					// The read happens inside the loop condition, so the -1 given to tag at its
					// declaration is never used; the loop ends only when the deserializer itself
					// returns -1.
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								pokemon_tag = this.deserialize.read_integer();
							break;
							default:
								// Unknown fields must still be consumed, otherwise the next
								// read_tag would start in the middle of this field's data and
								// every later field would be misread.
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// open must come before any write and close after the last one; the value returned
				/// by close is passed back to the caller unchanged.
				/// </summary>
				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					// Tag 0 is written only when bit 0 of has_field is set; if it was never set,
					// the encoded request has no fields at all.
					if (this.has_field.has_field(0)){
						this.serialize.write_integer(pokemon_tag, 0);
					}

					return this.serialize.close();
				}
			}

			/// <summary>
			/// Reply carrying a single boolean at tag 0.
			/// </summary>
			public class response : SprotoTypeBase
			{
				private const int max_field_count = 1;
				/// <summary>
				/// Holds false until assigned, so reading result alone cannot tell an explicit
				/// false from a field that never arrived.
				/// </summary>
				private bool _result;

				/// <summary>
				/// Creates an empty reply with no presence bits set, ready to be filled through its
				/// setters and then encoded.
				/// </summary>
				public response() : base(max_field_count)
				{
				}

				/// <summary>
				/// The base constructor runs before this body, so whatever it prepares from buffer
				/// is in place when decode starts reading; the finished object is fully populated
				/// when construction returns.
				/// </summary>
				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				/// <summary>
				/// The setter marks bit 0 before storing the value, so assigning false still counts
				/// as present and is encoded. None of these setters clears a bit.
				/// </summary>
				public bool result{ 
					get{
						return _result; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._result = value; 
					} 
				}

				/// <summary>
				/// Use this rather than result to tell whether the field was sent: result returns
				/// false both when the field was absent and when false was sent.
				/// </summary>
				public bool HasResult{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				/// <summary>
				/// Assigns through the result property instead of the backing field, so a decoded
				/// value also sets its presence bit and a re-encode of this object writes it again.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								result = this.deserialize.read_boolean();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// Mirrors decode: the boolean goes out under the same tag 0 that decode expects.
				/// </summary>
				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_boolean(result, 0);
					}

					return this.serialize.close();
				}
			}

		}		
		/// <summary>
		/// Message pair that sends one string at tag 0 and receives a boolean at tag 0 plus a
		/// string at tag 1.
		/// </summary>
		public class fetch_payment_request_status
		{
			public class request : SprotoTypeBase
			{
				private const int max_field_count = 1;
				/// <summary>
				/// Stays null until assigned or decoded.
				/// </summary>
				private string _payment_no;

				public request() : base(max_field_count)
				{
				}

				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public string payment_no{ 
					get{
						return _payment_no; 
					} 
					// Assigning null still sets bit 0, so HasPayment_no turns true even though the
					// stored value is null.
					set{
						this.has_field.set_field(0, true);
						this._payment_no = value; 
					} 
				}

				public bool HasPayment_no{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				/// <summary>
				/// A string tag is read with read_string; any other tag is skipped.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								payment_no = this.deserialize.read_string();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					// The string is written only when bit 0 is set, so a request whose payment_no
					// was never assigned carries no fields.
					if (this.has_field.has_field(0)){
						this.serialize.write_string(payment_no, 0);
					}

					return this.serialize.close();
				}
			}

			public class response : SprotoTypeBase
			{
				/// <summary>
				/// Two tags, 0 and 1, so the bitmap needs two slots.
				/// </summary>
				private const int max_field_count = 2;
				private bool _result;
				private string _status;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public bool result{ 
					get{
						return _result; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._result = value; 
					} 
				}

				public bool HasResult{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				/// <summary>
				/// Tag 1; its presence bit is independent of result's, so either field can be sent
				/// alone.
				/// </summary>
				public string status{ 
					get{
						return _status; 
					} 
					set{
						this.has_field.set_field(1, true);
						this._status = value; 
					} 
				}

				public bool HasStatus{ 
					get{
						return this.has_field.has_field(1);
					} 
				}
				/// <summary>
				/// Tags are handled in whatever order they arrive. If the same tag appears twice,
				/// the later value replaces the earlier one through the setter.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								result = this.deserialize.read_boolean();
							break;
							case 1:
								//decode obj field
								status = this.deserialize.read_string();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// Example: with only status set, bit 1 is the only bit set, so just tag 1 is
				/// written; the receiver then sees HasResult false and result false.
				/// </summary>
				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_boolean(result, 0);
					}
					if (this.has_field.has_field(1)){
						this.serialize.write_string(status, 1);
					}

					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// Message reply that holds a list of discount entries; the entry type is nested in the
		/// response.
		/// </summary>
		public class fetch_shop_discount_item
		{
			public class response : SprotoTypeBase
			{
				#region common_type

				/// <summary>
				/// List element type with nine fields, tags 0 through 8. Because it derives from
				/// SprotoTypeBase, read_obj_list and write_obj can decode and encode it.
				/// </summary>
				public class shop_discount_item : SprotoTypeBase
				{
					/// <summary>
					/// This constant belongs to the nested class and hides the response's own
					/// max_field_count of 1; only this class's constructors use the value 9.
					/// </summary>
					private const int max_field_count = 9;
					private long _shop_item_tag;
					private long _available_start_time;
					private long _available_end_time;
					/// <summary>
					/// List of c2s.item_info elements sent under tag 3.
					/// </summary>
					private List<c2s.item_info> _item_reward;
					private long _item_gold_price;
					private long _discount;
					private long _daily_remain_count;
					private long _week_remain_count;
					private long _player_remain_count;

					/// <summary>
					/// Starts with all nine presence bits clear; only the properties assigned
					/// afterwards are encoded.
					/// </summary>
					public shop_discount_item() : base(max_field_count)
					{
					}

					public shop_discount_item(byte[] buffer) : base(max_field_count, buffer)
					{
						this.decode();
					}

					public long shop_item_tag{ 
						get{
							return _shop_item_tag; 
						} 
						set{
							this.has_field.set_field(0, true);
							this._shop_item_tag = value; 
						} 
					}

					public bool HasShop_item_tag{ 
						get{
							return this.has_field.has_field(0);
						} 
					}
					public long available_start_time{ 
						get{
							return _available_start_time; 
						} 
						set{
							this.has_field.set_field(1, true);
							this._available_start_time = value; 
						} 
					}

					public bool HasAvailable_start_time{ 
						get{
							return this.has_field.has_field(1);
						} 
					}
					public long available_end_time{ 
						get{
							return _available_end_time; 
						} 
						set{
							this.has_field.set_field(2, true);
							this._available_end_time = value; 
						} 
					}

					public bool HasAvailable_end_time{ 
						get{
							return this.has_field.has_field(2);
						} 
					}
					/// <summary>
					/// The setter stores the caller's list reference as is, so later changes to
					/// that list show up in the next encode.
					/// </summary>
					public List<c2s.item_info> item_reward{ 
						get{
							return _item_reward; 
						} 
						set{
							this.has_field.set_field(3, true);
							this._item_reward = value; 
						} 
					}

					public bool HasItem_reward{ 
						get{
							return this.has_field.has_field(3);
						} 
					}
					public long item_gold_price{ 
						get{
							return _item_gold_price; 
						} 
						set{
							this.has_field.set_field(4, true);
							this._item_gold_price = value; 
						} 
					}

					public bool HasItem_gold_price{ 
						get{
							return this.has_field.has_field(4);
						} 
					}
					/// <summary>
					/// A long at tag 5; in shop_special_item_info the field of the same name is a
					/// string.
					/// </summary>
					public long discount{ 
						get{
							return _discount; 
						} 
						set{
							this.has_field.set_field(5, true);
							this._discount = value; 
						} 
					}

					public bool HasDiscount{ 
						get{
							return this.has_field.has_field(5);
						} 
					}
					public long daily_remain_count{ 
						get{
							return _daily_remain_count; 
						} 
						set{
							this.has_field.set_field(6, true);
							this._daily_remain_count = value; 
						} 
					}

					public bool HasDaily_remain_count{ 
						get{
							return this.has_field.has_field(6);
						} 
					}
					public long week_remain_count{ 
						get{
							return _week_remain_count; 
						} 
						set{
							this.has_field.set_field(7, true);
							this._week_remain_count = value; 
						} 
					}

					public bool HasWeek_remain_count{ 
						get{
							return this.has_field.has_field(7);
						} 
					}
					public long player_remain_count{ 
						get{
							return _player_remain_count; 
						} 
						set{
							this.has_field.set_field(8, true);
							this._player_remain_count = value; 
						} 
					}

					public bool HasPlayer_remain_count{ 
						get{
							return this.has_field.has_field(8);
						} 
					}
					/// <summary>
					/// Eight tags are read as integers and tag 3 as a list of objects; tags outside
					/// 0 to 8 are skipped.
					/// </summary>
					protected override void decode()
					{
						int tag = -1;
						while (-1 != (tag = this.deserialize.read_tag())){
							// read tag
							switch (tag){
								case 0:
									//decode obj field
									shop_item_tag = this.deserialize.read_integer();
								break;
								case 1:
									//decode obj field
									available_start_time = this.deserialize.read_integer();
								break;
								case 2:
									//decode obj field
									available_end_time = this.deserialize.read_integer();
								break;
								case 3:
									//decode obj field
									item_reward = this.deserialize.read_obj_list<c2s.item_info>();
								break;
								case 4:
									//decode obj field
									item_gold_price = this.deserialize.read_integer();
								break;
								case 5:
									//decode obj field
									discount = this.deserialize.read_integer();
								break;
								case 6:
									//decode obj field
									daily_remain_count = this.deserialize.read_integer();
								break;
								case 7:
									//decode obj field
									week_remain_count = this.deserialize.read_integer();
								break;
								case 8:
									//decode obj field
									player_remain_count = this.deserialize.read_integer();
								break;
								default:
									this.deserialize.read_unknow_data();
								break;
							}
						}
					}

					/// <summary>
					/// Writes the set fields in ascending tag order. Example: if only shop_item_tag
					/// and discount were assigned, bits 0 and 5 are set, just tags 0 and 5 are
					/// written, and a reader sees the other seven fields as absent with default
					/// values.
					/// </summary>
					public override int encode(SprotoStream stream)
					{
						this.serialize.open(stream);
						
						if (this.has_field.has_field(0)){
							this.serialize.write_integer(shop_item_tag, 0);
						}
						if (this.has_field.has_field(1)){
							this.serialize.write_integer(available_start_time, 1);
						}
						if (this.has_field.has_field(2)){
							this.serialize.write_integer(available_end_time, 2);
						}
						if (this.has_field.has_field(3)){
							// The whole list goes out as one field under tag 3 through the generic
							// write_obj.
							this.serialize.write_obj<c2s.item_info>(item_reward, 3);
						}
						if (this.has_field.has_field(4)){
							this.serialize.write_integer(item_gold_price, 4);
						}
						if (this.has_field.has_field(5)){
							this.serialize.write_integer(discount, 5);
						}
						if (this.has_field.has_field(6)){
							this.serialize.write_integer(daily_remain_count, 6);
						}
						if (this.has_field.has_field(7)){
							this.serialize.write_integer(week_remain_count, 7);
						}
						if (this.has_field.has_field(8)){
							this.serialize.write_integer(player_remain_count, 8);
						}

						return this.serialize.close();
					}
				}

				#endregion common_type

				/// <summary>
				/// These constructors use the response's max_field_count of 1. A C# constant may be
				/// used before the line that declares it, so declaring it below is fine.
				/// </summary>
				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				private const int max_field_count = 1;
				/// <summary>
				/// Holds the decoded or assigned list of discount entries; null until either
				/// happens.
				/// </summary>
				private List<c2s.fetch_shop_discount_item.response.shop_discount_item> _shop_special_sale_item;

				public List<c2s.fetch_shop_discount_item.response.shop_discount_item> shop_special_sale_item{ 
					get{
						return _shop_special_sale_item; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._shop_special_sale_item = value; 
					} 
				}

				public bool HasShop_special_sale_item{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								shop_special_sale_item = this.deserialize.read_obj_list<c2s.fetch_shop_discount_item.response.shop_discount_item>();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						// Written as one field under tag 0 whenever bit 0 is set.
						this.serialize.write_obj<c2s.fetch_shop_discount_item.response.shop_discount_item>(shop_special_sale_item, 0);
					}

					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// Same layout as fetch_shop_discount_item: a response holding one list of nested entries
		/// under tag 0.
		/// </summary>
		public class fetch_shop_item_specail
		{
			public class response : SprotoTypeBase
			{
				#region common_type

				/// <summary>
				/// Element type with five tags: an integer id, two item_info lists, a string and an
				/// integer.
				/// </summary>
				public class shop_special_item_info : SprotoTypeBase
				{
					/// <summary>
					/// Private to this nested class; it hides the outer response's constant of 1.
					/// </summary>
					private const int max_field_count = 5;
					private long _special_item_id;
					private List<c2s.item_info> _reward_item;
					private List<c2s.item_info> _cost_item;
					/// <summary>
					/// Unlike the long discount in shop_discount_item, this one is a string, read
					/// with read_string and written with write_string.
					/// </summary>
					private string _discount;
					private long _remain;

					public shop_special_item_info() : base(max_field_count)
					{
					}

					public shop_special_item_info(byte[] buffer) : base(max_field_count, buffer)
					{
						this.decode();
					}

					public long special_item_id{ 
						get{
							return _special_item_id; 
						} 
						set{
							this.has_field.set_field(0, true);
							this._special_item_id = value; 
						} 
					}

					public bool HasSpecial_item_id{ 
						get{
							return this.has_field.has_field(0);
						} 
					}
					/// <summary>
					/// Tag 1; it is an independent list from cost_item at tag 2, and each has its
					/// own presence bit.
					/// </summary>
					public List<c2s.item_info> reward_item{ 
						get{
							return _reward_item; 
						} 
						set{
							this.has_field.set_field(1, true);
							this._reward_item = value; 
						} 
					}

					public bool HasReward_item{ 
						get{
							return this.has_field.has_field(1);
						} 
					}
					public List<c2s.item_info> cost_item{ 
						get{
							return _cost_item; 
						} 
						set{
							this.has_field.set_field(2, true);
							this._cost_item = value; 
						} 
					}

					public bool HasCost_item{ 
						get{
							return this.has_field.has_field(2);
						} 
					}
					public string discount{ 
						get{
							return _discount; 
						} 
						set{
							this.has_field.set_field(3, true);
							this._discount = value; 
						} 
					}

					public bool HasDiscount{ 
						get{
							return this.has_field.has_field(3);
						} 
					}
					public long remain{ 
						get{
							return _remain; 
						} 
						set{
							this.has_field.set_field(4, true);
							this._remain = value; 
						} 
					}

					public bool HasRemain{ 
						get{
							return this.has_field.has_field(4);
						} 
					}
					/// <summary>
					/// Each tag uses the reader that matches its declared type: read_integer for 0
					/// and 4, read_obj_list for 1 and 2, read_string for 3.
					/// </summary>
					protected override void decode()
					{
						int tag = -1;
						while (-1 != (tag = this.deserialize.read_tag())){
							// read tag
							switch (tag){
								case 0:
									//decode obj field
									special_item_id = this.deserialize.read_integer();
								break;
								case 1:
									//decode obj field
									reward_item = this.deserialize.read_obj_list<c2s.item_info>();
								break;
								case 2:
									//decode obj field
									cost_item = this.deserialize.read_obj_list<c2s.item_info>();
								break;
								case 3:
									//decode obj field
									discount = this.deserialize.read_string();
								break;
								case 4:
									//decode obj field
									remain = this.deserialize.read_integer();
								break;
								default:
									this.deserialize.read_unknow_data();
								break;
							}
						}
					}

					/// <summary>
					/// The two lists are written as separate fields, so an entry can carry rewards
					/// without costs or costs without rewards.
					/// </summary>
					public override int encode(SprotoStream stream)
					{
						this.serialize.open(stream);
						
						if (this.has_field.has_field(0)){
							this.serialize.write_integer(special_item_id, 0);
						}
						if (this.has_field.has_field(1)){
							this.serialize.write_obj<c2s.item_info>(reward_item, 1);
						}
						if (this.has_field.has_field(2)){
							this.serialize.write_obj<c2s.item_info>(cost_item, 2);
						}
						if (this.has_field.has_field(3)){
							this.serialize.write_string(discount, 3);
						}
						if (this.has_field.has_field(4)){
							this.serialize.write_integer(remain, 4);
						}

						return this.serialize.close();
					}
				}

				#endregion common_type

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				private const int max_field_count = 1;
				/// <summary>
				/// Holds the list of nested entries under tag 0; null until assigned or decoded.
				/// </summary>
				private List<c2s.fetch_shop_item_specail.response.shop_special_item_info> _shop_item_specail;

				public List<c2s.fetch_shop_item_specail.response.shop_special_item_info> shop_item_specail{ 
					get{
						return _shop_item_specail; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._shop_item_specail = value; 
					} 
				}

				public bool HasShop_item_specail{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								shop_item_specail = this.deserialize.read_obj_list<c2s.fetch_shop_item_specail.response.shop_special_item_info>();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_obj<c2s.fetch_shop_item_specail.response.shop_special_item_info>(shop_item_specail, 0);
					}

					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// Pairs a three-integer request with a one-boolean reply.
		/// </summary>
		public class gameplay_assgin_card_position
		{
			public class request : SprotoTypeBase
			{
				/// <summary>
				/// Tags 0, 1 and 2 hold position, row and side_player.
				/// </summary>
				private const int max_field_count = 3;
				private long _position;
				private long _row;
				private long _side_player;

				public request() : base(max_field_count)
				{
				}

				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public long position{ 
					get{
						return _position; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._position = value; 
					} 
				}

				public bool HasPosition{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				public long row{ 
					get{
						return _row; 
					} 
					set{
						this.has_field.set_field(1, true);
						this._row = value; 
					} 
				}

				public bool HasRow{ 
					get{
						return this.has_field.has_field(1);
					} 
				}
				public long side_player{ 
					get{
						return _side_player; 
					} 
					set{
						this.has_field.set_field(2, true);
						this._side_player = value; 
					} 
				}

				public bool HasSide_player{ 
					get{
						return this.has_field.has_field(2);
					} 
				}
				/// <summary>
				/// Each of the three tags is read with read_integer, in any order; other tags are
				/// skipped.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								position = this.deserialize.read_integer();
							break;
							case 1:
								//decode obj field
								row = this.deserialize.read_integer();
							break;
							case 2:
								//decode obj field
								side_player = this.deserialize.read_integer();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// Example: after setting position = 2 and side_player = 1 without setting row,
				/// bits 0 and 2 are set and only tags 0 and 2 are written; the decoder at the other
				/// end leaves row at 0 with HasRow false.
				/// </summary>
				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_integer(position, 0);
					}
					if (this.has_field.has_field(1)){
						this.serialize.write_integer(row, 1);
					}
					if (this.has_field.has_field(2)){
						this.serialize.write_integer(side_player, 2);
					}

					return this.serialize.close();
				}
			}

			public class response : SprotoTypeBase
			{
				private const int max_field_count = 1;
				private bool _result;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public bool result{ 
					get{
						return _result; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._result = value; 
					} 
				}

				public bool HasResult{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								result = this.deserialize.read_boolean();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_boolean(result, 0);
					}

					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// Request with one integer at tag 0; the reply holds a boolean at tag 0 and an integer at
		/// tag 1.
		/// </summary>
		public class gameplay_change_init_card
		{
			public class request : SprotoTypeBase
			{
				private const int max_field_count = 1;
				private long _card_id;

				public request() : base(max_field_count)
				{
				}

				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public long card_id{ 
					get{
						return _card_id; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._card_id = value; 
					} 
				}

				public bool HasCard_id{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								card_id = this.deserialize.read_integer();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_integer(card_id, 0);
					}

					return this.serialize.close();
				}
			}

			public class response : SprotoTypeBase
			{
				private const int max_field_count = 2;
				private bool _result;
				/// <summary>
				/// Stays 0 until set or decoded; HasError_code tells a sent 0 from an absent field.
				/// </summary>
				private long _error_code;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public bool result{ 
					get{
						return _result; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._result = value; 
					} 
				}

				public bool HasResult{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				public long error_code{ 
					get{
						return _error_code; 
					} 
					set{
						this.has_field.set_field(1, true);
						this._error_code = value; 
					} 
				}

				public bool HasError_code{ 
					get{
						return this.has_field.has_field(1);
					} 
				}
				/// <summary>
				/// The boolean and the integer are read into separate slots, so a reply may carry
				/// either one or both.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								result = this.deserialize.read_boolean();
							break;
							case 1:
								//decode obj field
								error_code = this.deserialize.read_integer();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// A reply holding only error_code still encodes tag 1, and the receiver's result
				/// stays false with HasResult false.
				/// </summary>
				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_boolean(result, 0);
					}
					if (this.has_field.has_field(1)){
						this.serialize.write_integer(error_code, 1);
					}

					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// Reply holding one boolean at tag 0, with the same shape and presence handling as the
		/// other single-result replies.
		/// </summary>
		public class gameplay_confirm_init_card
		{
			public class response : SprotoTypeBase
			{
				private const int max_field_count = 1;
				private bool _result;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public bool result{ 
					get{
						return _result; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._result = value; 
					} 
				}

				public bool HasResult{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				/// <summary>
				/// Only tag 0 is stored; any other tag is consumed and dropped.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								result = this.deserialize.read_boolean();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_boolean(result, 0);
					}

					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// Another single-boolean reply; its encode and decode match gameplay_confirm_init_card's
		/// response exactly.
		/// </summary>
		public class gameplay_continue
		{
			public class response : SprotoTypeBase
			{
				private const int max_field_count = 1;
				private bool _result;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public bool result{ 
					get{
						return _result; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._result = value; 
					} 
				}

				public bool HasResult{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				/// <summary>
				/// Decoded values pass through the result setter, so HasResult turns true whenever
				/// tag 0 arrives.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								result = this.deserialize.read_boolean();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_boolean(result, 0);
					}

					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// Request that carries a list of integer ids rather than a single value.
		/// </summary>
		public class gameplay_select_card
		{
			public class request : SprotoTypeBase
			{
				private const int max_field_count = 1;
				/// <summary>
				/// List of long values sent as one field under tag 0; null until assigned or
				/// decoded.
				/// </summary>
				private List<long> _card_id_list;

				public request() : base(max_field_count)
				{
				}

				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public List<long> card_id_list{ 
					get{
						return _card_id_list; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._card_id_list = value; 
					} 
				}

				public bool HasCard_id_list{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							// The list is read in one step with read_integer_list, not one element
							// per tag.
							case 0:
								//decode obj field
								card_id_list = this.deserialize.read_integer_list();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						// The same write_integer name is used here with a List<long> argument,
						// writing the whole list under tag 0.
						this.serialize.write_integer(card_id_list, 0);
					}

					return this.serialize.close();
				}
			}

			/// <summary>
			/// Single-boolean reply for the list request above.
			/// </summary>
			public class response : SprotoTypeBase
			{
				private const int max_field_count = 1;
				private bool _result;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public bool result{ 
					get{
						return _result; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._result = value; 
					} 
				}

				public bool HasResult{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								result = this.deserialize.read_boolean();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_boolean(result, 0);
					}

					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// Same field layout as gameplay_change_init_card: request card_id at tag 0; reply result
		/// at tag 0 and error_code at tag 1.
		/// </summary>
		public class gameplay_select_leader
		{
			public class request : SprotoTypeBase
			{
				private const int max_field_count = 1;
				private long _card_id;

				public request() : base(max_field_count)
				{
				}

				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public long card_id{ 
					get{
						return _card_id; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._card_id = value; 
					} 
				}

				public bool HasCard_id{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				/// <summary>
				/// Reads tag 0 as an integer into card_id through the setter, which sets bit 0.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								card_id = this.deserialize.read_integer();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_integer(card_id, 0);
					}

					return this.serialize.close();
				}
			}

			public class response : SprotoTypeBase
			{
				private const int max_field_count = 2;
				private bool _result;
				private long _error_code;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public bool result{ 
					get{
						return _result; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._result = value; 
					} 
				}

				public bool HasResult{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				public long error_code{ 
					get{
						return _error_code; 
					} 
					set{
						this.has_field.set_field(1, true);
						this._error_code = value; 
					} 
				}

				public bool HasError_code{ 
					get{
						return this.has_field.has_field(1);
					} 
				}
				/// <summary>
				/// Decodes the pair exactly as gameplay_change_init_card's reply does, so the two
				/// reply types can be handled alike.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								result = this.deserialize.read_boolean();
							break;
							case 1:
								//decode obj field
								error_code = this.deserialize.read_integer();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// Each field is written only if its bit is set; an empty reply encodes no fields.
				/// </summary>
				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_boolean(result, 0);
					}
					if (this.has_field.has_field(1)){
						this.serialize.write_integer(error_code, 1);
					}

					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// Request carrying a list of row_target entries, each naming a side and a row.
		/// </summary>
		public class gameplay_select_row
		{
			public class request : SprotoTypeBase
			{
				private const int max_field_count = 1;
				/// <summary>
				/// The element type is referenced before its nested declaration further down; C#
				/// allows this within a class.
				/// </summary>
				private List<c2s.gameplay_select_row.request.row_target> _select_row;

				public request() : base(max_field_count)
				{
				}

				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public List<c2s.gameplay_select_row.request.row_target> select_row{ 
					get{
						return _select_row; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._select_row = value; 
					} 
				}

				public bool HasSelect_row{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				/// <summary>
				/// Decodes the whole row_target list from tag 0 in one call; other tags are
				/// skipped.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								select_row = this.deserialize.read_obj_list<c2s.gameplay_select_row.request.row_target>();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						// Written with write_obj as a single field, the counterpart of
						// read_obj_list in decode.
						this.serialize.write_obj<c2s.gameplay_select_row.request.row_target>(select_row, 0);
					}

					return this.serialize.close();
				}
				#region common_type

				/// <summary>
				/// Two-integer element type nested in the request; it is handled by the same
				/// generic list calls as the shop entries.
				/// </summary>
				public class row_target : SprotoTypeBase
				{
					/// <summary>
					/// Its own constant of 2 hides the outer request's value of 1 for this type's
					/// constructors.
					/// </summary>
					private const int max_field_count = 2;
					private long _side_id;
					private long _row;

					public row_target() : base(max_field_count)
					{
					}

					public row_target(byte[] buffer) : base(max_field_count, buffer)
					{
						this.decode();
					}

					public long side_id{ 
						get{
							return _side_id; 
						} 
						set{
							this.has_field.set_field(0, true);
							this._side_id = value; 
						} 
					}

					public bool HasSide_id{ 
						get{
							return this.has_field.has_field(0);
						} 
					}
					public long row{ 
						get{
							return _row; 
						} 
						set{
							this.has_field.set_field(1, true);
							this._row = value; 
						} 
					}

					public bool HasRow{ 
						get{
							return this.has_field.has_field(1);
						} 
					}
					/// <summary>
					/// side_id comes from tag 0 and row from tag 1; a missing tag leaves that value
					/// at 0 with its Has* flag false.
					/// </summary>
					protected override void decode()
					{
						int tag = -1;
						while (-1 != (tag = this.deserialize.read_tag())){
							// read tag
							switch (tag){
								case 0:
									//decode obj field
									side_id = this.deserialize.read_integer();
								break;
								case 1:
									//decode obj field
									row = this.deserialize.read_integer();
								break;
								default:
									this.deserialize.read_unknow_data();
								break;
							}
						}
					}

					/// <summary>
					/// Example: an entry built with side_id = 1 and row = 3 sets bits 0 and 1 and
					/// writes both tags in order 0, 1.
					/// </summary>
					public override int encode(SprotoStream stream)
					{
						this.serialize.open(stream);
						
						if (this.has_field.has_field(0)){
							this.serialize.write_integer(side_id, 0);
						}
						if (this.has_field.has_field(1)){
							this.serialize.write_integer(row, 1);
						}

						return this.serialize.close();
					}
				}

				#endregion common_type
			}

			/// <summary>
			/// Reply to the row selection: one boolean at tag 0.
			/// </summary>
			public class response : SprotoTypeBase
			{
				private const int max_field_count = 1;
				private bool _result;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public bool result{ 
					get{
						return _result; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._result = value; 
					} 
				}

				public bool HasResult{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								result = this.deserialize.read_boolean();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_boolean(result, 0);
					}

					return this.serialize.close();
				}
			}

		}
		/// <summary>
		/// Single-boolean reply, with the same tag-0 layout as the other result-only replies.
		/// </summary>
		public class gameplay_standby
		{
			public class response : SprotoTypeBase
			{
				private const int max_field_count = 1;
				private bool _result;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode();
				}

				public bool result{ 
					get{
						return _result; 
					} 
					set{
						this.has_field.set_field(0, true);
						this._result = value; 
					} 
				}

				public bool HasResult{ 
					get{
						return this.has_field.has_field(0);
					} 
				}
				/// <summary>
				/// Tag 0 is stored through the result setter; every other tag is skipped so the
				/// stream stays aligned.
				/// </summary>
				protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())){
						// read tag
						switch (tag){
							case 0:
								//decode obj field
								result = this.deserialize.read_boolean();
							break;
							default:
								this.deserialize.read_unknow_data();
							break;
						}
					}
				}

				/// <summary>
				/// Writes nothing but the open and close steps when result was never assigned or
				/// decoded.
				/// </summary>
				public override int encode(SprotoStream stream)
				{
					this.serialize.open(stream);
					
					if (this.has_field.has_field(0)){
						this.serialize.write_boolean(result, 0);
					}

					return this.serialize.close();
				}
			}

		}
		public partial class gameplay_surrender
		{
		}

	}

}
