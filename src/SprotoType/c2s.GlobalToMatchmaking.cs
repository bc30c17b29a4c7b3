/*
 * Defines Sproto message bodies inside the partial class c2s: a price record, an item record, and
 * request and response types grouped under container classes named after guide and matchmaking
 * operations. Each property setter stores its value and sets that field's tag in the inherited
 * has_field bitmap, so whether a field is present is tracked apart from its value. The buffer
 * constructors call decode, which reads tags from the deserializer until it returns -1, sends
 * known tags through the setters and skips unknown ones. encode opens the serializer on a stream,
 * writes only fields whose presence bit is set, in ascending tag order, and returns the int from
 * close.
 */
using System.Collections.Generic;
using Sproto;
namespace SprotoType
{
	public partial class c2s
	{
		public partial class global_price : SprotoTypeBase
		{
			/// <summary>
			/// Across this file each max_field_count equals the highest tag its class uses plus
			/// one; here that is tags 0 and 1.
			/// </summary>
			static int max_field_count = 2;

			/// <summary>
			/// gold_price travels as tag 1. Assigning it, even 0, sets presence bit 1, so encode
			/// will write it.
			/// </summary>
			public long gold_price
            {
				get
                {
					return _gold_price;
                }
				set
                {
					this.has_field.set_field(1, true);
					_gold_price = value;
                }
			}
			/// <summary>
			/// Tells an absent gold price apart from one that is 0. It is true after the setter ran
			/// or after decode met tag 1.
			/// </summary>
			public bool HasGold_price
            {
				get
                {
					return this.has_field.has_field(1);
				}
			}
						/// <summary>
						/// Reads tags until read_tag returns -1. Each known tag is assigned through
						/// a setter, so a decoded field is marked present just as if the caller had
						/// set it.
						/// </summary>
						protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = this.deserialize.read_tag()))
				{
					switch (tag)
					{
						case 0:
							// Tag 0 fills copper_price. Both prices are handled in one loop, so
							// either one can arrive without the other.
							this.copper_price = this.deserialize.read_integer();
							break;
						case 1:
							this.gold_price = this.deserialize.read_integer();
							break;
						default:
							// Any tag other than 0 or 1 has its payload consumed, so the next
							// read_tag starts on the following field and extra fields from a peer
							// do not stop decoding.
							this.deserialize.read_unknow_data();
							break;
					};

				}

			}

			/// <summary>
			/// Writes present fields in ascending tag order, 0 then 1; keep that order when adding
			/// a tag. Example: with only gold_price set to 50, only tag 1 is written.
			/// </summary>
			public override int encode(Sproto.SprotoStream stream)
			{
				this.serialize.open(stream);

				// Only a set presence bit causes output. A price that was never assigned is left
				// out rather than written as 0.
				if(this.has_field.has_field(0))
                {
					this.serialize.write_integer(this.copper_price, 0);
                }
				
				if(this.has_field.has_field(1))
                {
					this.serialize.write_integer(this.gold_price, 1);
                }
				

				// open must come before any write. close ends the write, and its int is passed
				// back to the caller.
				return this.serialize.close();

			}
		}
		/// <summary>
		/// Plain container, not a message. It only groups this operation's request and response
		/// types and holds no fields or state.
		/// </summary>
		public class guide_set_guide_all_finished
		{
			public class request : SprotoTypeBase
			{
				static int max_field_count = 1;

				/// <summary>
				/// Starts with every presence bit clear, so encode on a new instance writes no
				/// fields until guide_all_finished is assigned.
				/// </summary>
				public request() : base(max_field_count)
				{
				}

				/// <summary>
				/// Decodes the buffer inside the constructor, so the fields are ready on return.
				/// Any exception from decode propagates out of the construction.
				/// </summary>
				public request(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				/// <summary>
				/// Reads false both when false was sent and when tag 0 never arrived;
				/// HasGuide_all_finished tells the two apart.
				/// </summary>
				private bool _guide_all_finished;
				public bool guide_all_finished
                {
					get
                    {
						return _guide_all_finished;
                    }
					set
                    {
						// Marks tag 0 present before storing, whatever the value, so assigning
						// false still makes encode send the field.
						this.has_field.set_field(0, true);
						_guide_all_finished = value;
                    }
				}
				public bool HasGuide_all_finished
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					// read_tag returning -1 ends the field list and the loop. A message with no
					// fields leaves HasGuide_all_finished false.
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Goes through the setter, so a decoded tag 0 is also marked present
							// and will be written again by encode. A second tag 0 in the same
							// buffer overwrites the first.
							this.guide_all_finished = this.deserialize.read_boolean();
								break;
							default:
								// Skips the payload of any tag other than 0, keeping the reader
								// aligned for the next read_tag.
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					// A request whose field was never assigned encodes with no fields at all.
					if(this.has_field.has_field(0))
                    {
						this.serialize.write_boolean(this.guide_all_finished, 0);
                    }
					

					return this.serialize.close();

				}
			}
			/// <summary>
			/// Reply type: one boolean result at tag 0, built the same way as the request above.
			/// </summary>
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    // Decoding runs during construction. A reply built from bytes already has
                    // HasResult set if tag 0 was present.
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Assigning result sets bit 0, so HasResult becomes true even when the
						// value is false.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						// False on a default-constructed reply, and also on a decoded reply that
						// lacked tag 0; result then reads false either way.
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Boolean tags are read with read_boolean. The reader must match the
							// write_boolean used for the same tag in encode.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// A reply with result set to false still writes tag 0, because presence,
						// not the value, decides output.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Same request/response layout as the container above, with guide_enable carried at tag 0.
		/// </summary>
		public class guide_set_guide_enable
		{
			public class request : SprotoTypeBase
			{
				static int max_field_count = 1;

				/// <summary>
				/// Fresh request: nothing is marked present until guide_enable is assigned.
				/// </summary>
				public request() : base(max_field_count)
				{
				}

				public request(byte[] buffer) : base(max_field_count,buffer)
				{
                    // Runs decode on the supplied bytes before the constructor returns.
                    decode();
				}				

				private bool _guide_enable;
				public bool guide_enable
                {
					get
                    {
						return _guide_enable;
                    }
					set
                    {
						// Setting guide_enable, to true or false, turns on bit 0 so encode
						// includes it.
						this.has_field.set_field(0, true);
						_guide_enable = value;
                    }
				}
				public bool HasGuide_enable
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Routed through the setter so the decoded value also counts as
							// present.
							this.guide_enable = this.deserialize.read_boolean();
								break;
							default:
								// Skips unknown tags so that decoding goes on past fields this
								// class does not define.
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					// Bit 0 gates the only field; an unassigned guide_enable produces no field in
					// the output.
					if(this.has_field.has_field(0))
                    {
						this.serialize.write_boolean(this.guide_enable, 0);
                    }
					

					return this.serialize.close();

				}
			}
			/// <summary>
			/// Single-boolean reply at tag 0, handled the same way as the other replies in this
			/// file.
			/// </summary>
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Presence bit 0 is set on every assignment, including repeated ones; it
						// is never cleared by this class.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Reads tag 0 as a boolean into result; if tag 0 appears twice, the
							// later value wins.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Written only when HasResult is true.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Request carries a long at tag 0; the reply is the usual boolean result.
		/// </summary>
		public class guide_set_guide_index
		{
			public class request : SprotoTypeBase
			{
				static int max_field_count = 1;

				public request() : base(max_field_count)
				{
				}

				public request(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				/// <summary>
				/// Holds a 64-bit index. Its default of 0 looks the same as a sent 0;
				/// HasGuide_index distinguishes them.
				/// </summary>
				private long _guide_index;
				public long guide_index
                {
					get
                    {
						return _guide_index;
                    }
					set
                    {
						// Any assignment, including 0 or a negative number, marks tag 0 present.
						this.has_field.set_field(0, true);
						_guide_index = value;
                    }
				}
				public bool HasGuide_index
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Integer tags use read_integer rather than read_boolean; it must stay
							// paired with the write_integer in encode.
							this.guide_index = this.deserialize.read_integer();
								break;
							default:
								// Unknown tags are skipped rather than treated as an error.
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// write_integer pairs with read_integer in decode; changing one without
						// the other breaks the round trip.
						this.serialize.write_integer(this.guide_index, 0);
                    }
					

					return this.serialize.close();

				}
			}
			/// <summary>
			/// Reply for the index request: boolean result at tag 0.
			/// </summary>
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						this.has_field.set_field(0, true);
						// Setting result records tag 0 as present before storing the value.
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Decoded through the setter, so HasResult reflects what arrived.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Omitted from the output when result was never set.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Container whose request carries a long at tag 0 and whose reply carries a boolean.
		/// </summary>
		public class guide_set_guild_battle_level
		{
			public class request : SprotoTypeBase
			{
				/// <summary>
				/// One tag, 0; the bitmap has to hold only that bit.
				/// </summary>
				static int max_field_count = 1;

				public request() : base(max_field_count)
				{
				}

				public request(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				/// <summary>
				/// Defaults to 0 until assigned or decoded; check HasGuide_battle_level before
				/// trusting a 0.
				/// </summary>
				private long _guide_battle_level;
				public long guide_battle_level
                {
					get
                    {
						return _guide_battle_level;
                    }
					set
                    {
						// Bit 0 goes on with each assignment, whatever the number.
						this.has_field.set_field(0, true);
						_guide_battle_level = value;
                    }
				}
				public bool HasGuide_battle_level
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Tag 0 is read as an integer and stored through the setter, which
							// also marks it present.
							this.guide_battle_level = this.deserialize.read_integer();
								break;
							default:
								// Payloads of other tags are consumed and thrown away.
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Writes the long at tag 0 only when its bit is set.
						this.serialize.write_integer(this.guide_battle_level, 0);
                    }
					

					return this.serialize.close();

				}
			}
			/// <summary>
			/// Boolean reply at tag 0.
			/// </summary>
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						this.has_field.set_field(0, true);
						// Assignment marks tag 0 present, so even false is sent.
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// A reply without tag 0 leaves result false and HasResult false.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Nothing is written for tag 0 unless HasResult is true.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Message type declared directly in c2s rather than under a container: two longs at tags 0
		/// and 1.
		/// </summary>
		public class item_info : SprotoTypeBase
		{
			/// <summary>
			/// Two tags, 0 and 1, so the count is 2.
			/// </summary>
			static int max_field_count = 2;

			public item_info() : base(max_field_count)
			{
			}

			/// <summary>
			/// Builds the record straight from bytes by running decode.
			/// </summary>
			public item_info(byte[] buffer) : base(max_field_count, buffer)
			{
                decode();
            }

			private long _item_tag;
			public long item_tag
            {
				get
                {
					return _item_tag;
                }
				set
                {
					// Sets bit 0 only; item_count's bit is separate, so either field may be
					// present alone.
					this.has_field.set_field(0, true);
					_item_tag = value;
                }
			}
			public bool HasItem_tag
            {
				get
                {
					return this.has_field.has_field(0);
				}
			}

			/// <summary>
			/// Backing value for tag 1; reads 0 until assigned or decoded.
			/// </summary>
			private long _item_count;
			public long item_count
            {
				get
                {
					return _item_count;
                }
				set
                {
					// Setting the count marks bit 1 without touching bit 0.
					this.has_field.set_field(1, true);
					_item_count = value;
                }
			}
			public bool HasItem_count
            {
				get
                {
					return this.has_field.has_field(1);
				}
			}
						/// <summary>
						/// Worked case: a buffer holding only tag 1 with value 5 yields item_count
						/// 5, HasItem_count true, item_tag 0 and HasItem_tag false.
						/// </summary>
						protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = this.deserialize.read_tag()))
				{
					switch (tag)
					{
						case 0:
							this.item_tag = this.deserialize.read_integer();
							break;
						case 1:
							this.item_count = this.deserialize.read_integer();
							break;
						default:
							// Unknown tags from a newer peer are skipped, leaving both known
							// fields unaffected.
							this.deserialize.read_unknow_data();
							break;
					};

				}

			}

			/// <summary>
			/// Example: item_tag never set and item_count 5 gives output with only tag 1. Decoding
			/// that output reproduces the same presence bits.
			/// </summary>
			public override int encode(Sproto.SprotoStream stream)
			{
				this.serialize.open(stream);

				if(this.has_field.has_field(0))
                {
					this.serialize.write_integer(this.item_tag, 0);
                }
				
				// Checked after tag 0 so tags stay in ascending order.
				if(this.has_field.has_field(1))
                {
					this.serialize.write_integer(this.item_count, 1);
                }
				

				return this.serialize.close();

			}
		}
		/// <summary>
		/// Container with only a reply type, whose four tags include a list of nested ranking rows.
		/// </summary>
		public class matchmaking_auto_increase_energy
		{
			public class response : SprotoTypeBase
			{
				/// <summary>
				/// Tags 0 through 3 give a count of 4. The nested row type keeps its own count for
				/// its own tags.
				/// </summary>
				static int max_field_count = 4;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// result is tag 0; setting it marks bit 0 present.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}

				private long _energy;
				public long energy
                {
					get
                    {
						return _energy;
                    }
					set
                    {
						// energy is tag 1, a long; assigning it sets bit 1.
						this.has_field.set_field(1, true);
						_energy = value;
                    }
				}
				public bool HasEnergy
                {
					get
                    {
						return this.has_field.has_field(1);
					}
				}

				private long _increase_time;
				public long increase_time
                {
					get
                    {
						return _increase_time;
                    }
					set
                    {
						// increase_time is tag 2, stored as a long with its own presence bit.
						this.has_field.set_field(2, true);
						_increase_time = value;
                    }
				}
				public bool HasIncrease_time
                {
					get
                    {
						return this.has_field.has_field(2);
					}
				}


                /// <summary>
                /// Row type nested in this reply, with its own tag space 0 to 2 that is independent
                /// of the outer tags. It is decoded and encoded as a separate message inside tag 3.
                /// </summary>
                public class ranking_table_item : SprotoTypeBase
                {
                    /// <summary>
                    /// Three tags, 0 to 2, give a count of 3.
                    /// </summary>
                    static int max_field_count = 3;

                    public ranking_table_item() : base(max_field_count)
                    {
                    }

                    /// <summary>
                    /// Decodes a single row from bytes during construction.
                    /// </summary>
                    public ranking_table_item(byte[] buffer) : base(max_field_count, buffer)
                    {
                        decode();
                    }

                    private long _ranked;
                    public long ranked
                    {
                        get
                        {
                            return _ranked;
                        }
                        set
                        {
                            // ranked goes at tag 0 within the row; assigning it marks bit 0.
                            this.has_field.set_field(0, true);
                            _ranked = value;
                        }
                    }
                    public bool HasRanked
                    {
                        get
                        {
                            return this.has_field.has_field(0);
                        }
                    }

                    private long _mark;
                    public long mark
                    {
                        get
                        {
                            return _mark;
                        }
                        set
                        {
                            // mark is the row's tag 1; its presence is tracked separately from
                            // ranked.
                            this.has_field.set_field(1, true);
                            _mark = value;
                        }
                    }
                    public bool HasMark
                    {
                        get
                        {
                            return this.has_field.has_field(1);
                        }
                    }

                    /// <summary>
                    /// Starts as null until assigned or decoded; HasName says whether tag 2 was
                    /// supplied.
                    /// </summary>
                    private string _name;
                    public string name
                    {
                        get
                        {
                            return _name;
                        }
                        set
                        {
                            // Marks tag 2 present on any assignment, including null or an empty
                            // string.
                            this.has_field.set_field(2, true);
                            _name = value;
                        }
                    }
                    public bool HasName
                    {
                        get
                        {
                            return this.has_field.has_field(2);
                        }
                    }
                    /// <summary>
                    /// Reads the row's tags until -1, sending 0 and 1 to the integer fields and 2
                    /// to name.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = this.deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    this.ranked = this.deserialize.read_integer();
                                    break;
                                case 1:
                                    this.mark = this.deserialize.read_integer();
                                    break;
                                case 2:
                                    // Strings use read_string, paired with write_string in encode.
                                    this.name = this.deserialize.read_string();
                                    break;
                                default:
                                    this.deserialize.read_unknow_data();
                                    break;
                            };

                        }

                    }

                    /// <summary>
                    /// Writes ranked, mark and name in tag order, each only when its bit is set.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        this.serialize.open(stream);

                        if (this.has_field.has_field(0))
                        {
                            this.serialize.write_integer(this.ranked, 0);
                        }

                        if (this.has_field.has_field(1))
                        {
                            this.serialize.write_integer(this.mark, 1);
                        }

                        if (this.has_field.has_field(2))
                        {
                            // Name is emitted only if tag 2 was set.
                            this.serialize.write_string(this.name, 2);
                        }


                        return this.serialize.close();

                    }
                }
                /// <summary>
                /// Stores the list reference. Adding to or removing from it later does not change
                /// presence, and encode writes whatever the list holds at that moment.
                /// </summary>
                private List<ranking_table_item> _ranking_table;
                public List<ranking_table_item> ranking_table
                {
                    get
                    {
                        return _ranking_table;
                    }
                    set
                    {
                        // Only assigning the property sets bit 3; filling a list obtained from the
                        // getter does not.
                        this.has_field.set_field(3, true);
                        _ranking_table = value;
                    }
                }
                public bool HasRanking_table
                {
                    get
                    {
                        return this.has_field.has_field(3);
                    }
                }
                /// <summary>
                /// Outer decode: tags 0 to 2 are scalars, and tag 3 holds the ranking list.
                /// </summary>
                protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
								this.result = this.deserialize.read_boolean();
								break;
							case 1:
								this.energy = this.deserialize.read_integer();
								break;
							case 2:
								this.increase_time = this.deserialize.read_integer();
								break;
							case 3:
                                // read_obj_list builds a new list of ranking_table_item from the
                                // tag 3 payload; the type argument picks the element type.
                                this.ranking_table = this.deserialize.read_obj_list<ranking_table_item>();
                                break;
							default:
								// Tags beyond 3 are skipped so the four known fields still decode.
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				/// <summary>
				/// Writes tags 0 to 3 in order, each only if present. Example: with only energy set
				/// to 10, just tag 1 is written.
				/// </summary>
				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						this.serialize.write_boolean(this.result, 0);
                    }
					
					if(this.has_field.has_field(1))
                    {
						this.serialize.write_integer(this.energy, 1);
                    }
					
					if(this.has_field.has_field(2))
                    {
						this.serialize.write_integer(this.increase_time, 2);
                    }
					
					if(this.has_field.has_field(3))
                    {
						// The whole list goes to write_obj under tag 3, and each element is
						// encoded as a ranking_table_item.
						this.serialize.write_obj(this.ranking_table, 3);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Request carrying a list of pokemon_preset_info at tag 0; the reply is a boolean result.
		/// </summary>
		public class matchmaking_normal_begin_match
		{
			public class request : SprotoTypeBase
			{
				static int max_field_count = 1;

				public request() : base(max_field_count)
				{
				}

				public request(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				/// <summary>
				/// List of preset entries; null until assigned or decoded.
				/// </summary>
				private List<pokemon_preset_info> _pokemon_preset;
				public List<pokemon_preset_info> pokemon_preset
                {
					get
                    {
						return _pokemon_preset;
                    }
					set
                    {
						// Assigning the list marks tag 0 present; later changes to its contents do
						// not touch the bit.
						this.has_field.set_field(0, true);
						_pokemon_preset = value;
                    }
				}
				public bool HasPokemon_preset
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// read_obj_list with pokemon_preset_info as the type argument turns
							// the tag 0 payload into a list of that type.
							this.pokemon_preset = this.deserialize.read_obj_list<pokemon_preset_info>();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// write_obj receives the list as a whole for tag 0.
						this.serialize.write_obj(this.pokemon_preset, 0);
                    }
					

					return this.serialize.close();

				}
			}
			/// <summary>
			/// Reply with a single boolean at tag 0.
			/// </summary>
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Assignment marks tag 0 present.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Decoded result passes through the setter and so counts as present.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Sent only when HasResult is true.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Only a reply type is declared in this container: one boolean at tag 0.
		/// </summary>
		public class matchmaking_normal_confim_agree
		{
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    // The bytes are decoded inside the constructor.
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Bit 0 is set on assignment, even for false.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Tag 0 is read as a boolean; other tags fall through to the skip
							// branch.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Skipped entirely when result was never assigned.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Reply-only container; the same single-boolean layout as the previous one.
		/// </summary>
		public class matchmaking_normal_confim_reject
		{
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    // Populates result from the buffer during construction.
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Sets presence bit 0 before storing the value.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// A repeated tag 0 overwrites the earlier value.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Only present fields are written.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Reply-only container with a boolean at tag 0.
		/// </summary>
		public class matchmaking_normal_leave_match
		{
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Setting result makes HasResult true.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Decoded value also marks tag 0 present.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// No output for tag 0 unless it was set or decoded.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Request holds a long at tag 0; the reply is a boolean.
		/// </summary>
		public class matchmaking_ranked_begin_match
		{
			public class request : SprotoTypeBase
			{
				static int max_field_count = 1;

				public request() : base(max_field_count)
				{
				}

				public request(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				/// <summary>
				/// Long identifier at tag 0; reads 0 until set, and HasCard_set_id tells a real 0
				/// apart from an absent one.
				/// </summary>
				private long _card_set_id;
				public long card_set_id
                {
					get
                    {
						return _card_set_id;
                    }
					set
                    {
						// Any assignment marks tag 0 present.
						this.has_field.set_field(0, true);
						_card_set_id = value;
                    }
				}
				public bool HasCard_set_id
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Read as an integer to match write_integer in encode.
							this.card_set_id = this.deserialize.read_integer();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Written at tag 0 only when present.
						this.serialize.write_integer(this.card_set_id, 0);
                    }
					

					return this.serialize.close();

				}
			}
			/// <summary>
			/// Boolean reply at tag 0.
			/// </summary>
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Assigning false still marks the field present.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Stored through the setter, so presence follows decoding.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Skipped when HasResult is false.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Reply-only container: boolean result at tag 0.
		/// </summary>
		public class matchmaking_ranked_confim_agree
		{
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Presence bit 0 goes on with the first assignment and stays on.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Unknown tags go to the default branch and are skipped.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Emits tag 0 only if present.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Reply-only container with a single boolean.
		/// </summary>
		public class matchmaking_ranked_confim_reject
		{
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Setter records presence, then stores the value.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Tag 0 becomes result; any other tag is discarded.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Unassigned result is left out of the output.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Reply-only container with a boolean at tag 0.
		/// </summary>
		public class matchmaking_ranked_leave_match
		{
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// HasResult turns true on assignment.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Decoding tag 0 also sets its presence bit.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Omitted unless present.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Reply-only container: one boolean at tag 0.
		/// </summary>
		public class matchmaking_tournament_accept_selection
		{
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Marks tag 0 present even when false is assigned.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// A second tag 0 in the input replaces the first value.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Written only when bit 0 is set.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Reply-only container with a boolean result.
		/// </summary>
		public class matchmaking_tournament_begin_match
		{
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Assignment sets bit 0.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Result is read as a boolean; other tags are skipped.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Encodes tag 0 only when it is present.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Reply-only container: boolean at tag 0.
		/// </summary>
		public class matchmaking_tournament_confim_agree
		{
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Setting result turns on its presence bit.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Stored through the setter, so HasResult matches the input.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Left out of the output when never assigned.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		/// <summary>
		/// Reply-only container with the same single-boolean layout.
		/// </summary>
		public class matchmaking_tournament_confim_reject
		{
			public class response : SprotoTypeBase
			{
				static int max_field_count = 1;

				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// Bit 0 set on each assignment, regardless of value.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							// Tag 0 is read as a boolean; unknown tags are skipped.
							this.result = this.deserialize.read_boolean();
								break;
							default:
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}

				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open(stream);

					if(this.has_field.has_field(0))
                    {
						// Emitted only when HasResult is true.
						this.serialize.write_boolean(this.result, 0);
                    }
					

					return this.serialize.close();

				}
			}
		}
		public partial class matchmaking_tournament_earn_reward
		{
			public partial class response : SprotoTypeBase
			{
				/// <summary>
				/// Passes this reply's max_field_count to the base; the bitmap must cover tags 0
				/// and 1, used below.
				/// </summary>
				public response() : base(max_field_count)
				{
				}

				public response(byte[] buffer) : base(max_field_count,buffer)
				{
                    // Buffer constructor decodes right away, filling result and reward_info from
                    // whatever tags are present.
                    decode();
				}				

				private bool _result;
				public bool result
                {
					get
                    {
						return _result;
                    }
					set
                    {
						// result is tag 0; assigning it marks bit 0.
						this.has_field.set_field(0, true);
						_result = value;
                    }
				}
				public bool HasResult
                {
					get
                    {
						return this.has_field.has_field(0);
					}
				}

				/// <summary>
				/// Embedded reward object at tag 1; null until assigned or decoded.
				/// </summary>
				private tournament_reward_info _reward_info;
				public tournament_reward_info reward_info
                {
					get
                    {
						return _reward_info;
                    }
					set
                    {
						// Assigning reward_info, even null, marks tag 1 present.
						this.has_field.set_field(1, true);
						_reward_info = value;
                    }
				}
				public bool HasReward_info
                {
					get
                    {
						return this.has_field.has_field(1);
					}
				}
								/// <summary>
								/// Reads tags until -1: tag 0 becomes result, and tag 1 becomes a
								/// single embedded reward object.
								/// </summary>
								protected override void decode()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
							case 0:
							this.result = this.deserialize.read_boolean();
								break;
							case 1:
							// read_obj decodes one tournament_reward_info from the tag 1 payload,
							// unlike read_obj_list, which yields a list.
							this.reward_info = this.deserialize.read_obj<tournament_reward_info>();
								break;
							default:
								// Other tags are skipped so the two known fields still decode.
								this.deserialize.read_unknow_data();
								break;
						};

					}

				}
			}
		}
	}
}
