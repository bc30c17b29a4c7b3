/*
 * Defines the request and response bodies for several c2s calls (the task_earn_* and train_*
 * classes) as nested classes that turn typed properties into tagged Sproto fields and back. Each
 * class keeps one presence mark per field in has_field. A property setter raises the mark, encode
 * writes only the marked fields using the field index as the wire tag, and decode walks the
 * incoming tags and assigns each one through the same setters, so decoded fields end up marked
 * too. The byte[] constructors decode at once, so an object built from received bytes is ready to
 * read; the parameterless ones give an empty message to fill in and encode.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    public partial class c2s
    {
        public partial class task_earn_achievement_reward
        {
            public partial class request : SprotoTypeBase
            {
                /// <summary>
                /// Matches the two tags, 0 and 1, that encode below can write.
                /// </summary>
                private static int max_field_count = 2;

                /// <summary>
                /// Writes achievement_tag under tag 0 and difficulty_tag under tag 1, each only
                /// when its presence mark is set. For example, a request where only difficulty_tag
                /// was assigned carries just tag 1.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    // Every write happens between open and close on the same serializer, and the
                    // value close returns becomes this method's result.
                    this.serialize.open(stream);

                    // Index 0 in has_field and wire tag 0 refer to the same field, so the mark
                    // checked here must be the one achievement_tag's setter raises.
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(achievement_tag, 0);
                    }
                    if (has_field.has_field(1))
                    {
                        this.serialize.write_integer(difficulty_tag, 1);
                    }
                    return this.serialize.close();
                }
            }// end of request

            /// <summary>
            /// Carries a single bool outcome under tag 0.
            /// </summary>
            public class response : SprotoTypeBase
            {
                /// <summary>
                /// One field, so only tag 0 is known; any other incoming tag falls to the default
                /// branch of decode.
                /// </summary>
                private static int max_field_count = 1;

                /// <summary>
                /// Empty response for the sending side; result reads false and HasResult reads
                /// false until something is assigned.
                /// </summary>
                public response() : base(max_field_count) { }
                /// <summary>
                /// Builds the response from received bytes and decodes in the constructor body,
                /// after the base constructor has taken the buffer, so the properties are filled
                /// when construction returns.
                /// </summary>
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private bool _result;
                public bool result
                {
                    get { return this._result; }
                    // The mark is raised before storing, so assigning false still makes encode
                    // emit tag 0. Leaving the property untouched omits it.
                    set
                    {
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }
                /// <summary>
                /// Tells an absent field apart from an explicit false. After decoding a message
                /// without tag 0, result is false and HasResult is false; after decoding one where
                /// tag 0 holds false, HasResult is true.
                /// </summary>
                public bool HasResult
                {
                    get { return has_field.has_field(0); }
                }

                /// <summary>
                /// Reads tag after tag until read_tag returns -1. Each known tag is assigned
                /// through its property, so the presence marks after decoding mirror exactly the
                /// tags that arrived.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    // The assignment inside the condition both fetches the next tag and tests for
                    // the -1 end marker.
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    result = this.deserialize.read_boolean();
                                    break;
                                }
                            // A tag this class has no field for is handed to read_unknow_data, so
                            // the loop moves on to the next tag instead of stopping. A message
                            // carrying extra tags still fills the fields it knows.
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Re-encoding a decoded response reproduces only the tags that were present, since
                /// presence marks come from the decode setters.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(result, 0);
                    }
                    return this.serialize.close();
                }
            }// end of response
        }// end of task_earn_achievement_reward
    }

}

namespace SprotoType
{
    public partial class c2s
    {
        /// <summary>
        /// Same request and response pattern as above, with one long id in the request.
        /// </summary>
        public class task_earn_active_task_reward
        {
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0, so has_field tracks a single mark.
                /// </summary>
                private static int max_field_count = 1;

                /// <summary>
                /// A request to be filled in and encoded. An id that is never assigned is left out
                /// of the encoding rather than sent as 0.
                /// </summary>
                public request() : base(max_field_count) { }
                /// <summary>
                /// Decodes the given bytes immediately; HasActive_task_id shows whether the id was
                /// actually in them.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _active_task_id;
                /// <summary>
                /// The long read by read_integer is stored as is, so the full 64-bit range passes
                /// through.
                /// </summary>
                public long active_task_id
                {
                    get { return this._active_task_id; }
                    set
                    {
                        // Marking happens in the setter, so both a caller's assignment and
                        // decode's assignment make encode include the id.
                        has_field.set_field(0, true);
                        this._active_task_id = value;
                    }
                }
                /// <summary>
                /// A false result here means active_task_id still holds its default 0, not a
                /// transmitted 0.
                /// </summary>
                public bool HasActive_task_id
                {
                    get { return has_field.has_field(0); }
                }

                /// <summary>
                /// Only tag 0 is read into a field; everything else goes to read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    // Assigning through the property instead of the backing field
                                    // is what sets the presence mark during decoding.
                                    active_task_id = this.deserialize.read_integer();
                                    break;
                                }
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes the id under tag 0 only when it has been marked.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(active_task_id, 0);
                    }
                    // Returns what close reports once the marked fields have been written.
                    return this.serialize.close();
                }
            }// end of request

            /// <summary>
            /// Same single-bool shape as the achievement response, with result under tag 0.
            /// </summary>
            public class response : SprotoTypeBase
            {
                private static int max_field_count = 1;

                public response() : base(max_field_count) { }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Default false until set or decoded.
                /// </summary>
                private bool _result;
                public bool result
                {
                    get { return this._result; }
                    set
                    {
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }
                public bool HasResult
                {
                    get { return has_field.has_field(0); }
                }

                /// <summary>
                /// Same loop: known tag 0 is read as a boolean, and unknown tags are passed on so
                /// decoding can continue.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    result = this.deserialize.read_boolean();
                                    break;
                                }
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// An empty response, with nothing assigned, encodes no fields at all.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(result, 0);
                    }
                    return this.serialize.close();
                }
            }// end of response
        }// end of task_earn_active_task_reward
    }

}

namespace SprotoType
{
    public partial class c2s
    {
        /// <summary>
        /// Request with one long id, and a response carrying a bool plus two item lists.
        /// </summary>
        public class task_earn_daily_active_reward
        {
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// Single field under tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public request() : base(max_field_count) { }
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Backing value for tag 0; reads 0 until assigned.
                /// </summary>
                private long _active_reward_id;
                public long active_reward_id
                {
                    get { return this._active_reward_id; }
                    set
                    {
                        has_field.set_field(0, true);
                        this._active_reward_id = value;
                    }
                }
                public bool HasActive_reward_id
                {
                    get { return has_field.has_field(0); }
                }

                /// <summary>
                /// Any tag other than 0 goes to read_unknow_data, so the id is the only value taken
                /// from the message.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    // read_integer's result lands in the long property, and the
                                    // setter marks tag 0.
                                    active_reward_id = this.deserialize.read_integer();
                                    break;
                                }
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Emits tag 0 only when active_reward_id has been set or decoded.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(active_reward_id, 0);
                    }
                    return this.serialize.close();
                }
            }// end of request

            /// <summary>
            /// Three fields on tags 0 to 2: result, reward and vip_reward.
            /// </summary>
            public class response : SprotoTypeBase
            {
                /// <summary>
                /// Covers tags 0, 1 and 2; tag 3 or higher goes to the default branch of decode.
                /// </summary>
                private static int max_field_count = 3;

                public response() : base(max_field_count) { }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private bool _result;
                public bool result
                {
                    get { return this._result; }
                    set
                    {
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }
                public bool HasResult
                {
                    get { return has_field.has_field(0); }
                }

                /// <summary>
                /// Null until assigned or decoded, so a caller reading reward without checking
                /// HasReward may get null.
                /// </summary>
                private List<item_info> _reward;
                public List<item_info> reward
                {
                    get { return this._reward; }
                    set
                    {
                        // Any assignment raises mark 1, including null, so presence follows
                        // assignment rather than content.
                        has_field.set_field(1, true);
                        this._reward = value;
                    }
                }
                public bool HasReward
                {
                    get { return has_field.has_field(1); }
                }

                /// <summary>
                /// Kept separate from reward under its own tag 2; the two lists are never merged
                /// here.
                /// </summary>
                private List<item_info> _vip_reward;
                public List<item_info> vip_reward
                {
                    get { return this._vip_reward; }
                    set
                    {
                        // Uses mark 2, which matches the tag that decode and encode use for this
                        // list.
                        has_field.set_field(2, true);
                        this._vip_reward = value;
                    }
                }
                public bool HasVip_reward
                {
                    get { return has_field.has_field(2); }
                }

                /// <summary>
                /// For example, decoding a message with tags 0 and 1 gives HasResult and HasReward
                /// true, HasVip_reward false, and vip_reward null.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    result = this.deserialize.read_boolean();
                                    break;
                                }
                            case 1:
                                {
                                    // read_obj_list<item_info> builds a new list of item_info
                                    // objects for tag 1 and assigns it through the setter.
                                    reward = this.deserialize.read_obj_list<item_info>();
                                    break;
                                }
                            case 2:
                                {
                                    // Uses the same reader as tag 1, but the list is stored only
                                    // in vip_reward.
                                    vip_reward = this.deserialize.read_obj_list<item_info>();
                                    break;
                                }
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes fields in tag order 0, 1, 2, skipping any that are unmarked. If result
                /// and reward are set but vip_reward is not, only tags 0 and 1 are written.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(result, 0);
                    }
                    if (has_field.has_field(1))
                    {
                        // write_obj<item_info> is given the whole list and the tag number,
                        // matching read_obj_list on the decode side.
                        this.serialize.write_obj<item_info>(reward, 1);
                    }
                    if (has_field.has_field(2))
                    {
                        // Written only when vip_reward was assigned or decoded.
                        this.serialize.write_obj<item_info>(vip_reward, 2);
                    }
                    return this.serialize.close();
                }
            }// end of response
        }// end of task_earn_daily_active_reward
    }

}

namespace SprotoType
{
    public partial class c2s
    {
        /// <summary>
        /// Request with one long id, and a response with a bool and one item list.
        /// </summary>
        public class task_earn_daily_mission_reward
        {
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// Single field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public request() : base(max_field_count) { }
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Reads 0 until assigned; HasDaily_mission_id tells whether that 0 was ever set.
                /// </summary>
                private long _daily_mission_id;
                public long daily_mission_id
                {
                    get { return this._daily_mission_id; }
                    set
                    {
                        has_field.set_field(0, true);
                        this._daily_mission_id = value;
                    }
                }
                public bool HasDaily_mission_id
                {
                    get { return has_field.has_field(0); }
                }

                /// <summary>
                /// Reads tag 0 as an integer into daily_mission_id; other tags are passed to
                /// read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    daily_mission_id = this.deserialize.read_integer();
                                    break;
                                }
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes daily_mission_id under tag 0 only when it is marked.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(daily_mission_id, 0);
                    }
                    return this.serialize.close();
                }
            }// end of request

            /// <summary>
            /// Like the daily-active response without the vip_reward list: result under tag 0 and
            /// reward under tag 1.
            /// </summary>
            public class response : SprotoTypeBase
            {
                /// <summary>
                /// Two tags, 0 and 1; a tag 2 arriving here is treated as unknown.
                /// </summary>
                private static int max_field_count = 2;

                public response() : base(max_field_count) { }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private bool _result;
                public bool result
                {
                    get { return this._result; }
                    set
                    {
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }
                public bool HasResult
                {
                    get { return has_field.has_field(0); }
                }

                /// <summary>
                /// Null until assigned or decoded.
                /// </summary>
                private List<item_info> _reward;
                public List<item_info> reward
                {
                    get { return this._reward; }
                    set
                    {
                        // Raises mark 1 whenever the property is assigned, even with an empty or
                        // null list.
                        has_field.set_field(1, true);
                        this._reward = value;
                    }
                }
                public bool HasReward
                {
                    get { return has_field.has_field(1); }
                }

                /// <summary>
                /// For example, a message holding only tag 1 gives a filled reward list, HasResult
                /// false, and result false.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    result = this.deserialize.read_boolean();
                                    break;
                                }
                            case 1:
                                {
                                    // Builds the item_info list from tag 1 and marks it present
                                    // through the setter.
                                    reward = this.deserialize.read_obj_list<item_info>();
                                    break;
                                }
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes tag 0 and then tag 1, each only when marked.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(result, 0);
                    }
                    if (has_field.has_field(1))
                    {
                        this.serialize.write_obj<item_info>(reward, 1);
                    }
                    return this.serialize.close();
                }
            }// end of response
        }// end of task_earn_daily_mission_reward
    }

}

namespace SprotoType
{
    public partial class c2s
    {
        /// <summary>
        /// Only the response is declared here: a single bool under tag 0.
        /// </summary>
        public class train_buy_train_double_reward
        {
            public class response : SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                /// <summary>
                /// Empty response for the sending side; result must be assigned for encode to
                /// include it.
                /// </summary>
                public response() : base(max_field_count) { }
                /// <summary>
                /// Decodes at construction, so HasResult can be checked right away.
                /// </summary>
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private bool _result;
                /// <summary>
                /// Assigning false still marks tag 0, so the response sends an explicit false.
                /// </summary>
                public bool result
                {
                    get { return this._result; }
                    set
                    {
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }
                public bool HasResult
                {
                    get { return has_field.has_field(0); }
                }

                /// <summary>
                /// Reads tag 0 as a boolean and passes every other tag to read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    result = this.deserialize.read_boolean();
                                    break;
                                }
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// An unset result leaves the encoded message with no fields.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(result, 0);
                    }
                    return this.serialize.close();
                }
            }// end of response
        }// end of train_buy_train_double_reward
    }

}

namespace SprotoType
{
    public partial class c2s
    {
        /// <summary>
        /// Request with four fields of mixed types, and a single-bool response.
        /// </summary>
        public class train_start_solo_game
        {
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// Four fields on tags 0 to 3; the has_field index of each equals its tag.
                /// </summary>
                private static int max_field_count = 4;

                public request() : base(max_field_count) { }
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Tag 0 value; reads 0 until assigned.
                /// </summary>
                private long _pokemon_tag;
                public long pokemon_tag
                {
                    get { return this._pokemon_tag; }
                    set
                    {
                        has_field.set_field(0, true);
                        this._pokemon_tag = value;
                    }
                }
                public bool HasPokemon_tag
                {
                    get { return has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 1 value, tracked by its own mark, independent of pokemon_tag.
                /// </summary>
                private long _difficulty_tag;
                public long difficulty_tag
                {
                    get { return this._difficulty_tag; }
                    set
                    {
                        has_field.set_field(1, true);
                        this._difficulty_tag = value;
                    }
                }
                public bool HasDifficulty_tag
                {
                    get { return has_field.has_field(1); }
                }

                /// <summary>
                /// Tag 2 bool. Assigning false still marks it, so an explicit false is sent, while
                /// an unassigned flag is omitted.
                /// </summary>
                private bool _double_enable;
                public bool double_enable
                {
                    get { return this._double_enable; }
                    set
                    {
                        has_field.set_field(2, true);
                        this._double_enable = value;
                    }
                }
                public bool HasDouble_enable
                {
                    get { return has_field.has_field(2); }
                }

                /// <summary>
                /// Tag 3 list of longs; null until assigned or decoded.
                /// </summary>
                private List<long> _pokemon_list;
                public List<long> pokemon_list
                {
                    get { return this._pokemon_list; }
                    set
                    {
                        // Any assignment raises mark 3, including null.
                        has_field.set_field(3, true);
                        this._pokemon_list = value;
                    }
                }
                public bool HasPokemon_list
                {
                    get { return has_field.has_field(3); }
                }

                /// <summary>
                /// Each tag is read with the reader for its type: integers for 0 and 1, a boolean
                /// for 2, and an integer list for 3.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    pokemon_tag = this.deserialize.read_integer();
                                    break;
                                }
                            case 1:
                                {
                                    difficulty_tag = this.deserialize.read_integer();
                                    break;
                                }
                            case 2:
                                {
                                    double_enable = this.deserialize.read_boolean();
                                    break;
                                }
                            case 3:
                                {
                                    // read_integer_list yields a List<long> that goes through the
                                    // setter, so mark 3 matches its arrival.
                                    pokemon_list = this.deserialize.read_integer_list();
                                    break;
                                }
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes only the marked fields, in tag order. For example, with pokemon_tag = 5
                /// and double_enable = true assigned, only tags 0 and 2 are written, and the
                /// decoding side sees HasDifficulty_tag and HasPokemon_list as false.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(pokemon_tag, 0);
                    }
                    if (has_field.has_field(1))
                    {
                        this.serialize.write_integer(difficulty_tag, 1);
                    }
                    if (has_field.has_field(2))
                    {
                        this.serialize.write_boolean(double_enable, 2);
                    }
                    if (has_field.has_field(3))
                    {
                        // The write_integer overload taking a list is used here, matching
                        // read_integer_list in decode.
                        this.serialize.write_integer(pokemon_list, 3);
                    }
                    return this.serialize.close();
                }
            }// end of request

            /// <summary>
            /// Same single-bool result shape as the other responses in this file.
            /// </summary>
            public class response : SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public response() : base(max_field_count) { }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    // The buffer is decoded before the constructor returns.
                    decode();
                }

                private bool _result;
                public bool result
                {
                    get { return this._result; }
                    set
                    {
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }
                public bool HasResult
                {
                    get { return has_field.has_field(0); }
                }

                /// <summary>
                /// Reads only tag 0; other tags are passed to read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                {
                                    result = this.deserialize.read_boolean();
                                    break;
                                }
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes result under tag 0 when it is marked, then returns what close reports.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(result, 0);
                    }
                    return this.serialize.close();
                }
            }// end of response
        }// end of train_start_solo_game
    }

}
