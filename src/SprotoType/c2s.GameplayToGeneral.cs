/*
 * Defines client-to-server message bodies for gameplay and general actions as request and response
 * classes nested under a partial c2s class, and all of them extend SprotoTypeBase. Where a class
 * declares properties, each setter sets one bit in the base's has_field, at the index used as that
 * field's wire tag. encode opens the serializer on a caller's stream, writes only the fields whose
 * bit is set, and returns what close reports. decode runs from the byte-array constructor: it
 * reads tags until read_tag yields -1, stores known tags through the setters so their bits are
 * set, and skips any other tag with read_unknow_data. Within each class, the tag, the bit index
 * and max_field_count must agree, or a field will not round-trip.
 */
using System.Collections.Generic;

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class gameplay_surrender
		{
			/// <summary>
			/// Reply body with a single boolean at tag 0. The nested class sits inside
			/// gameplay_surrender, which declares no members of its own here.
			/// </summary>
			public class response:SprotoTypeBase
			{
				/// <summary>
				/// Passed to the base constructor as the number of presence bits. It must be at
				/// least one more than the highest tag used below (0 here), or set_field(0, …)
				/// would index past the bitmap.
				/// </summary>
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				/// <summary>
				/// Decodes at once, so the instance is filled the moment it is built from a buffer.
				/// A tag missing from the buffer leaves its bit clear and the property at its C#
				/// default.
				/// </summary>
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				/// <summary>
				/// An unset result reads as false. Only HasResult tells "sent as false" apart from
				/// "not sent".
				/// </summary>
				public bool result
				{
					get{ return _result; }
					// The bit is set even when the value equals the default. Assigning false still
					// puts the field on the wire. The shown code has no way to clear the bit
					// again.
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Fields may arrive in any order. If a tag repeats, the later value overwrites the
				/// earlier one, because each read goes through the setter.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					// read_tag returning -1 is the only way out of the loop. An empty body
					// therefore exits at once and leaves every bit clear.
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						// Skipping unknown tags lets this class read bodies that carry extra
						// fields. For example, a buffer with tags 0 and 3 sets result from tag 0
						// and discards tag 3.
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// The serializer is opened and closed within one call. Each encode therefore emits
				/// one complete body on the given stream.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					// Fields with a clear bit are omitted entirely, not written as false. A fresh
					// response() with nothing assigned encodes to a body with no fields.
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					// The int that close returns is passed straight back to the caller of encode.
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class gameplay_use_card
		{
			/// <summary>
			/// Empty public constructor for the outer container. Only the nested request and
			/// response classes hold message data.
			/// </summary>
			public gameplay_use_card(){}
			/// <summary>
			/// Request that carries a card id at tag 0 and a list of long targets at tag 1. Either
			/// field may be left out.
			/// </summary>
			public class request:SprotoTypeBase
			{
				/// <summary>
				/// Two presence bits, indices 0 and 1, matching the two tags used by encode and
				/// decode.
				/// </summary>
				static private int max_field_count = 2;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private long _card_id;
				public long card_id
				{
					get{ return _card_id; }
					set{ has_field.set_field(0, true) ; _card_id = value; }
				}
				public bool HasCard_id
				{
					get { return has_field.has_field(0); }
				}
				/// <summary>
				/// Holds the caller's list reference as-is; the setter does not copy it. If a
				/// non-null list is changed after assignment and before encode, the changed
				/// contents are what get written.
				/// </summary>
				private List<long> _target_list;
				public List<long> target_list
				{
					get{ return _target_list; }
					// Assigning null still marks tag 1 as present. HasTarget_list then reports
					// true even though the list is null.
					set{ has_field.set_field(1, true) ; _target_list = value; }
				}
				public bool HasTarget_list
				{
					get { return has_field.has_field(1); }
				}
				
				
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.card_id = deserialize.read_integer () ;
							break;
						case 1 :
							// A list-typed tag is decoded with read_integer_list, not
							// read_integer. The switch must pair each tag with the reader that
							// matches how encode wrote it.
							this.target_list = deserialize.read_integer_list () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Example: card_id = 7 with target_list never assigned writes only tag 0. After
				/// decode, the receiver sees HasTarget_list as false and target_list as null.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.card_id, 0);
					// The list goes through the same write_integer name as the scalar card_id. The
					// overload is picked by the List<long> argument type.
					if (this.has_field.has_field(1))
						serialize.write_integer(this.target_list, 1);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class gameplay_use_card
		{
			/// <summary>
			/// Reply to gameplay_use_card with one boolean at tag 0. It is laid out the same way as
			/// the surrender response.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Reads tag 0 as a boolean and skips every other tag. The loop stops only when
				/// read_tag returns -1.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class gameplayer_win_current_game
		{
			/// <summary>
			/// The containing class defines only a response here, so this message has no request
			/// body among these classes.
			/// </summary>
			public gameplayer_win_current_game(){}
			/// <summary>
			/// Single-field reply that holds result at tag 0, with a one-bit presence map.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// A duplicate tag 0 in the buffer leaves the last boolean read in result.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Writes tag 0 only when HasResult is true. Otherwise the encoded body holds no
				/// fields.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_awake_pokemon
		{
			public general_awake_pokemon(){}
			/// <summary>
			/// Request that names a target by a long at tag 0.
			/// </summary>
			public class request:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				/// <summary>
				/// Defaults to 0 when unset. The value 0 alone does not show whether the client
				/// sent it, so check HasPokemon_tag.
				/// </summary>
				private long _pokemon_tag;
				public long pokemon_tag
				{
					get{ return _pokemon_tag; }
					set{ has_field.set_field(0, true) ; _pokemon_tag = value; }
				}
				public bool HasPokemon_tag
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Any tag other than 0 is skipped, so a body that carries only unknown tags
				/// decodes with HasPokemon_tag false.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.pokemon_tag = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Writes pokemon_tag under tag 0 only if the setter has run, whether by the caller
				/// or by decode.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.pokemon_tag, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_awake_pokemon
		{
			/// <summary>
			/// Boolean-only reply to general_awake_pokemon, at tag 0.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Same loop shape as the other decoders: known tag 0 is read as a boolean,
				/// everything else is passed over.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_break_pokemon_skill
		{
			public general_break_pokemon_skill(){}
			/// <summary>
			/// Request with two independent longs: pokemon_tag at tag 0 and skill_tag at tag 1.
			/// </summary>
			public class request:SprotoTypeBase
			{
				/// <summary>
				/// Two bits, one per tag. Adding a field here would mean raising this count and
				/// giving the new field the next free tag and bit index.
				/// </summary>
				static private int max_field_count = 2;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private long _pokemon_tag;
				public long pokemon_tag
				{
					get{ return _pokemon_tag; }
					set{ has_field.set_field(0, true) ; _pokemon_tag = value; }
				}
				public bool HasPokemon_tag
				{
					get { return has_field.has_field(0); }
				}
				/// <summary>
				/// Uses bit 1. It must stay distinct from pokemon_tag's bit 0, or setting one field
				/// would make the other look present.
				/// </summary>
				private long _skill_tag;
				public long skill_tag
				{
					get{ return _skill_tag; }
					set{ has_field.set_field(1, true) ; _skill_tag = value; }
				}
				public bool HasSkill_tag
				{
					get { return has_field.has_field(1); }
				}
				
				
				/// <summary>
				/// Tags 0 and 1 are both read as integers, and each value goes to its own field
				/// through its setter.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.pokemon_tag = deserialize.read_integer () ;
							break;
						case 1 :
							this.skill_tag = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Example: setting only skill_tag = 3 writes tag 1 alone. On the other side,
				/// pokemon_tag stays 0 and HasPokemon_tag stays false.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.pokemon_tag, 0);
					if (this.has_field.has_field(1))
						serialize.write_integer(this.skill_tag, 1);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_break_pokemon_skill
		{
			/// <summary>
			/// Reply that carries both an outcome boolean and a long at separate tags.
			/// </summary>
			public class response:SprotoTypeBase
			{
				/// <summary>
				/// Two bits: result uses index 0 and skill_max_level uses index 1.
				/// </summary>
				static private int max_field_count = 2;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				/// <summary>
				/// Unlike result, this field is a long read with read_integer. Encode and decode
				/// must keep tag 1 paired with the integer reader and writer.
				/// </summary>
				private long _skill_max_level;
				public long skill_max_level
				{
					get{ return _skill_max_level; }
					set{ has_field.set_field(1, true) ; _skill_max_level = value; }
				}
				public bool HasSkill_max_level
				{
					get { return has_field.has_field(1); }
				}
				
				
				/// <summary>
				/// A reply may carry result without skill_max_level. In that case
				/// HasSkill_max_level stays false and the value reads 0.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						case 1 :
							this.skill_max_level = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Writes result first, then skill_max_level. Each write is guarded by its own
				/// presence bit.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					if (this.has_field.has_field(1))
						serialize.write_integer(this.skill_max_level, 1);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_buy_gamefund
		{
			public general_buy_gamefund(){}
			/// <summary>
			/// Boolean reply at tag 0; this message has no request class among these.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Decodes the single boolean and skips unknown tags until read_tag signals the end
				/// with -1.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_buy_quest_max_num
		{
			public general_buy_quest_max_num(){}
			/// <summary>
			/// One-field reply in the same layout as the other result-only responses.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// An empty buffer leaves HasResult false and result false.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_cancel_quest
		{
			public general_cancel_quest(){}
			/// <summary>
			/// Request that carries one long, quest_id, at tag 0.
			/// </summary>
			public class request:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private long _quest_id;
				public long quest_id
				{
					get{ return _quest_id; }
					set{ has_field.set_field(0, true) ; _quest_id = value; }
				}
				public bool HasQuest_id
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Tag 0 is read as an integer; any other tag is consumed by read_unknow_data so
				/// the stream position stays in step.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.quest_id = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// If quest_id was never assigned, the body is written with no fields at all.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.quest_id, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_cancel_quest
		{
			/// <summary>
			/// Boolean reply to general_cancel_quest at tag 0.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Reads the outcome boolean through the setter so HasResult becomes true.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_direct_earn_poke_ball_reward
		{
			public general_direct_earn_poke_ball_reward(){}
			/// <summary>
			/// Request that holds a single long named solt_index at tag 0.
			/// </summary>
			public class request:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				/// <summary>
				/// Stored as long and written with write_integer, like the other integer fields in
				/// these classes.
				/// </summary>
				private long _solt_index;
				public long solt_index
				{
					get{ return _solt_index; }
					set{ has_field.set_field(0, true) ; _solt_index = value; }
				}
				public bool HasSolt_index
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Reads solt_index from tag 0 and ignores any other tag.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.solt_index = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.solt_index, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_direct_earn_poke_ball_reward
		{
			/// <summary>
			/// Reply with a boolean at tag 0 and a list of c2s.research_reward_info objects at tag
			/// 1.
			/// </summary>
			public class response:SprotoTypeBase
			{
				/// <summary>
				/// Two bits for the two tags. The object list takes one bit like any scalar field.
				/// </summary>
				static private int max_field_count = 2;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				/// <summary>
				/// The list element type is another SprotoType defined under c2s. Each element is
				/// encoded and decoded as a nested object, not as a plain integer.
				/// </summary>
				private List<c2s.research_reward_info> _reward;
				public List<c2s.research_reward_info> reward
				{
					get{ return _reward; }
					set{ has_field.set_field(1, true) ; _reward = value; }
				}
				public bool HasReward
				{
					get { return has_field.has_field(1); }
				}
				
				
				/// <summary>
				/// Tag 1 produces a new list built by
				/// read_obj_list&lt;c2s.research_reward_info&gt;. That replaces any list assigned
				/// before decode ran.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						case 1 :
							// The generic argument has to match the element type written by
							// encode, or the nested bodies are read as the wrong type.
							this.reward = deserialize.read_obj_list<c2s.research_reward_info>() ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Example: result = true with reward unassigned writes only tag 0. The receiver
				/// then reads reward as null with HasReward false.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					if (this.has_field.has_field(1))
						serialize.write_obj<c2s.research_reward_info>(this.reward, 1);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_earn_gamefun_reward
		{
			public general_earn_gamefun_reward(){}
			/// <summary>
			/// Request that sends target_level as a long at tag 0.
			/// </summary>
			public class request:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				/// <summary>
				/// An unsent level reads as 0. HasTarget_level tells whether it was transmitted.
				/// </summary>
				private long _target_level;
				public long target_level
				{
					get{ return _target_level; }
					set{ has_field.set_field(0, true) ; _target_level = value; }
				}
				public bool HasTarget_level
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Assigns target_level through its setter so the presence bit matches what
				/// arrived.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.target_level = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.target_level, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_earn_gamefun_reward
		{
			/// <summary>
			/// Reply with a boolean at tag 0 and a list of c2s.item_info at tag 1.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 2;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				/// <summary>
				/// The getter returns the list reference held by this object. Changes to it after
				/// assignment show up in a later encode.
				/// </summary>
				private List<c2s.item_info> _reward_item;
				public List<c2s.item_info> reward_item
				{
					get{ return _reward_item; }
					set{ has_field.set_field(1, true) ; _reward_item = value; }
				}
				public bool HasReward_item
				{
					get { return has_field.has_field(1); }
				}
				
				
				/// <summary>
				/// Tag 0 is read as a boolean, tag 1 as an object list, and the rest are skipped.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						case 1 :
							// Builds the list from the nested item_info bodies at tag 1. If the
							// tag is absent the field stays null.
							this.reward_item = deserialize.read_obj_list<c2s.item_info>() ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Each of the two fields is written only when its bit is set, so either can be
				/// left out.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					if (this.has_field.has_field(1))
						serialize.write_obj<c2s.item_info>(this.reward_item, 1);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_earn_quest_reward
		{
			public general_earn_quest_reward(){}
			/// <summary>
			/// Request with one long, quest_id, at tag 0. Its layout is the same as
			/// general_cancel_quest.request.
			/// </summary>
			public class request:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private long _quest_id;
				public long quest_id
				{
					get{ return _quest_id; }
					set{ has_field.set_field(0, true) ; _quest_id = value; }
				}
				public bool HasQuest_id
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Reads quest_id from tag 0. Extra tags in the buffer are skipped, not rejected.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.quest_id = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.quest_id, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_earn_quest_reward
		{
			/// <summary>
			/// Single boolean reply at tag 0.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Ends on -1 from read_tag. The last tag-0 value read becomes result.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_equip_pokemon_equipment
		{
			public general_equip_pokemon_equipment(){}
			/// <summary>
			/// Request with four longs at tags 0 to 3: pokemon_tag, index, equip_tag and level.
			/// </summary>
			public class request:SprotoTypeBase
			{
				/// <summary>
				/// Four bits, one per tag 0–3. A fifth field would need this raised to 5.
				/// </summary>
				static private int max_field_count = 4;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private long _pokemon_tag;
				public long pokemon_tag
				{
					get{ return _pokemon_tag; }
					set{ has_field.set_field(0, true) ; _pokemon_tag = value; }
				}
				public bool HasPokemon_tag
				{
					get { return has_field.has_field(0); }
				}
				/// <summary>
				/// Bit and tag 1. The field name index belongs to this request and is not tied to
				/// any method of the base.
				/// </summary>
				private long _index;
				public long index
				{
					get{ return _index; }
					set{ has_field.set_field(1, true) ; _index = value; }
				}
				public bool HasIndex
				{
					get { return has_field.has_field(1); }
				}
				private long _equip_tag;
				public long equip_tag
				{
					get{ return _equip_tag; }
					set{ has_field.set_field(2, true) ; _equip_tag = value; }
				}
				public bool HasEquip_tag
				{
					get { return has_field.has_field(2); }
				}
				/// <summary>
				/// The highest tag in this class, 3, is one less than max_field_count.
				/// </summary>
				private long _level;
				public long level
				{
					get{ return _level; }
					set{ has_field.set_field(3, true) ; _level = value; }
				}
				public bool HasLevel
				{
					get { return has_field.has_field(3); }
				}
				
				
				/// <summary>
				/// Each of the four tags maps to one setter. Any tag above 3 goes to
				/// read_unknow_data.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.pokemon_tag = deserialize.read_integer () ;
							break;
						case 1 :
							this.index = deserialize.read_integer () ;
							break;
						case 2 :
							this.equip_tag = deserialize.read_integer () ;
							break;
						case 3 :
							this.level = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Example: setting pokemon_tag, index and equip_tag but not level writes tags 0, 1
				/// and 2. After decode, HasLevel is false and level reads 0.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.pokemon_tag, 0);
					if (this.has_field.has_field(1))
						serialize.write_integer(this.index, 1);
					if (this.has_field.has_field(2))
						serialize.write_integer(this.equip_tag, 2);
					// Each write passes the same number as the bit it checks. A mismatch would
					// send a field under the wrong tag.
					if (this.has_field.has_field(3))
						serialize.write_integer(this.level, 3);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_equip_pokemon_equipment
		{
			/// <summary>
			/// Boolean-only reply to general_equip_pokemon_equipment.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Reads result from tag 0 and passes over any other tag.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_finish_pokemon_awake_quest
		{
			public general_finish_pokemon_awake_quest(){}
			/// <summary>
			/// Request that carries quest_id at tag 0, like the other quest requests.
			/// </summary>
			public class request:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private long _quest_id;
				public long quest_id
				{
					get{ return _quest_id; }
					set{ has_field.set_field(0, true) ; _quest_id = value; }
				}
				public bool HasQuest_id
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Tag 0 is read as an integer into quest_id; any other tag is skipped.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.quest_id = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.quest_id, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_finish_pokemon_awake_quest
		{
			/// <summary>
			/// One boolean at tag 0 with a one-bit presence map.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Stores result through the setter, which sets bit 0.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_improve_poke_ball_rank
		{
			public general_improve_poke_ball_rank(){}
			/// <summary>
			/// Request that carries solt_index at tag 0, the same shape as the direct-earn request.
			/// </summary>
			public class request:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private long _solt_index;
				public long solt_index
				{
					get{ return _solt_index; }
					set{ has_field.set_field(0, true) ; _solt_index = value; }
				}
				public bool HasSolt_index
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Reads tag 0 as an integer and skips the rest until read_tag gives -1.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.solt_index = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.solt_index, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_improve_poke_ball_rank
		{
			/// <summary>
			/// Boolean reply at tag 0.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Assigns result from tag 0 only. All other tags are consumed without storing
				/// anything.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_increase_pokemon_rank
		{
			public general_increase_pokemon_rank(){}
			/// <summary>
			/// Request that identifies its target by pokemon_tag at tag 0.
			/// </summary>
			public class request:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private long _pokemon_tag;
				public long pokemon_tag
				{
					get{ return _pokemon_tag; }
					set{ has_field.set_field(0, true) ; _pokemon_tag = value; }
				}
				public bool HasPokemon_tag
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// A missing tag 0 leaves pokemon_tag at 0 with HasPokemon_tag false.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.pokemon_tag = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.pokemon_tag, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_increase_pokemon_rank
		{
			/// <summary>
			/// Result-only reply with one presence bit.
			/// </summary>
			public class response:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public response() : base(max_field_count){}
				public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private bool _result;
				public bool result
				{
					get{ return _result; }
					set{ has_field.set_field(0, true) ; _result = value; }
				}
				public bool HasResult
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Same decode loop as the other boolean replies: tag 0 goes to result, anything
				/// else is skipped.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.result = deserialize.read_boolean () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_boolean(this.result, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_normal_earn_poke_ball_reward
		{
			public general_normal_earn_poke_ball_reward(){}
			/// <summary>
			/// Request that carries solt_index at tag 0.
			/// </summary>
			public class request:SprotoTypeBase
			{
				static private int max_field_count = 1;
				public request() : base(max_field_count){}
				public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
				
				
				private long _solt_index;
				public long solt_index
				{
					get{ return _solt_index; }
					set{ has_field.set_field(0, true) ; _solt_index = value; }
				}
				public bool HasSolt_index
				{
					get { return has_field.has_field(0); }
				}
				
				
				/// <summary>
				/// Reads solt_index through its setter so HasSolt_index reflects whether tag 0
				/// arrived.
				/// </summary>
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag()))
					{
						switch (tag) 
						{
						case 0 :
							this.solt_index = deserialize.read_integer () ;
							break;
						default :
							deserialize.read_unknow_data ();
							break;
						}
					}
				}
				/// <summary>
				/// Omits tag 0 when solt_index was never set, giving a body with no fields.
				/// </summary>
				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);
					
					if (this.has_field.has_field(0))
						serialize.write_integer(this.solt_index, 0);
					return this.serialize.close ();
					
				}
			}
		}
	}
}

namespace SprotoType
{
	using Sproto;
	
	public partial class c2s
	{
		public partial class general_normal_earn_poke_ball_reward
		{
			public partial class response:SprotoTypeBase
			{
				/// <summary>
				/// Passes max_field_count to the base, which sizes the presence bitmap from it.
				/// </summary>
				public response() : base(max_field_count){}
				
				/// <summary>
				/// Same name and type as the outcome field in the other responses.
				/// </summary>
				private bool _result;
				/// <summary>
				/// Same element type, c2s.research_reward_info, as the reward list in
				/// general_direct_earn_poke_ball_reward.response.
				/// </summary>
				private List<c2s.research_reward_info> _reward;
			}
		}
	}
}
