/*
 * Defines sproto message types nested in c2s, each derived from Sproto.SprotoTypeBase, that carry
 * request and response data as optional tagged fields. Every property setter shown stores its
 * value and sets the matching bit in the inherited has_field. The Has* getters read that bit, and
 * encode writes only fields whose bit is set, so whether a field was assigned, not its value,
 * decides what goes on the wire. A byte[] constructor hands the buffer to the base and then runs
 * decode, which reads tags until read_tag yields -1, sends each known tag to its setter and skips
 * unknown ones. Nested messages and lists go through read_obj, read_obj_list and write_obj, and
 * the tag numbers must agree across decode, encode, the setters' bit indexes and the peer's
 * schema.
 */
namespace SprotoType
{
	using System;
	using Sproto;
    using System.Collections.Generic;

	public partial class c2s
	{
        public partial class shop_buy_rotate_pokemon_ball
        {
            public partial class response: Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Two slots, for tags 0 and 1, the only tags that decode and encode below map to
                /// fields (result and reward).
                /// </summary>
                private static int max_field_count = 2;

                /// <summary>
                /// Reads bit 1 of has_field. encode checks the same bit, so while it is false the
                /// reward list is left out of the encoded message entirely rather than sent empty.
                /// </summary>
                public bool HasReward
                {
                    get
                    {
                        // Bit 1 is the same index encode tests before writing reward under tag 1,
                        // so the two stay in step.
                        return has_field.has_field(1);
                    }
                }

                /// <summary>
                /// Reads tag after tag until read_tag returns -1. Tag 0 is read as a boolean and
                /// tag 1 as a list of research_reward_info; any other tag goes to read_unknow_data,
                /// so a sender that adds fields does not stop this message from decoding.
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
                                // Each case simply assigns, so if tag 1 appeared twice in a buffer
                                // the later list would be the one left in reward.
                                this.reward = this.deserialize.read_obj_list<c2s.research_reward_info>();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Opens the stream, writes each present field with its tag in rising order, and
                /// returns what close reports once the message is finished. open must come before
                /// any write and close after the last one.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    // A result that was never assigned is not written at all, so the receiver sees
                    // its Has flag false rather than a false value.
                    if (has_field.has_field(0)) { this.serialize.write_boolean(this.result, 0); }
                    // write_obj is given the whole reward list and tag 1, the same tag decode
                    // reads it back from with read_obj_list.
                    if (has_field.has_field(1)) { this.serialize.write_obj<c2s.research_reward_info>(this.reward, 1); }

                    return this.serialize.close();
                }
            }
        }
        /// <summary>
        /// Wraps the response for this call; no request type is declared inside it.
        /// </summary>
        public class shop_fetch_shop_active_pokeball
        {
            /// <summary>
            /// Carries a single list of active_pokeball_info entries under tag 0.
            /// </summary>
            public class response: Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One slot, index 0, matching the only tag that the setter, decode and encode use.
                /// </summary>
                private static int max_field_count = 1;

                /// <summary>
                /// Parameterless form for building a message in code; fields are marked present
                /// only as their setters run.
                /// </summary>
                public response():base (max_field_count){}
                /// <summary>
                /// Passes the buffer to the base and decodes at once, so properties and Has flags
                /// reflect the buffer as soon as the constructor returns.
                /// </summary>
                public response(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                /// <summary>
                /// One entry of the list: three integers at tags 0, 1 and 2, each optional on the
                /// wire.
                /// </summary>
                public class active_pokeball_info: Sproto.SprotoTypeBase
                {
                    /// <summary>
                    /// Three slots, one per integer field below, using bits 0, 1 and 2.
                    /// </summary>
                    private static int max_field_count = 3;

                    public active_pokeball_info():base (max_field_count){}
                    public active_pokeball_info(byte[] buffer):base (max_field_count, buffer)
                    {
                        this.decode();
                    }
                    private System.Int64 _active_pokeball_tag;
                    /**
                     * integer
                     */
                    public System.Int64 active_pokeball_tag
                    {
                        get
                        {
                            return _active_pokeball_tag;
                        }
                        // Marks bit 0 before storing, so assigning 0 still counts as present and
                        // will be encoded.
                        set
                        {
                            has_field.set_field(0, true);
                            _active_pokeball_tag = value;
                        }
                    }
                    /// <summary>
                    /// The getter returns 0 both when tag 0 was never received and when 0 was
                    /// received; this flag is the only way to tell the two apart.
                    /// </summary>
                    public bool HasActive_pokeball_tag
                    {
                        get
                        {
                            return has_field.has_field(0);
                        }
                    }
                    /// <summary>
                    /// Backing store for the integer at tag 1; read_integer supplies it on decode
                    /// and write_integer sends it on encode.
                    /// </summary>
                    private System.Int64 _start_time;
                    /**
                     * integer
                     */
                    public System.Int64 start_time
                    {
                        get
                        {
                            return _start_time;
                        }
                        set
                        {
                            // Bit 1 belongs to start_time; the three setters of this class use 0,
                            // 1 and 2 in declaration order, matching their tags.
                            has_field.set_field(1, true);
                            _start_time = value;
                        }
                    }
                    public bool HasStart_time
                    {
                        get
                        {
                            return has_field.has_field(1);
                        }
                    }
                    /// <summary>
                    /// Tag 2 holds end_time; like the other two integers it reads as 0 when absent.
                    /// </summary>
                    private System.Int64 _end_time;
                    /**
                     * integer
                     */
                    public System.Int64 end_time
                    {
                        get
                        {
                            return _end_time;
                        }
                        set
                        {
                            has_field.set_field(2, true);
                            _end_time = value;
                        }
                    }
                    public bool HasEnd_time
                    {
                        get
                        {
                            return has_field.has_field(2);
                        }
                    }

                    /// <summary>
                    /// Maps tags 0, 1 and 2 onto the three setters, which also marks them present.
                    /// For a buffer holding only tags 0 and 2, start_time stays 0 and HasStart_time
                    /// stays false.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = this.deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    this.active_pokeball_tag = this.deserialize.read_integer();
                                    break;
                                case 1:
                                    this.start_time = this.deserialize.read_integer();
                                    break;
                                case 2:
                                    this.end_time = this.deserialize.read_integer();
                                    break;
                                default:
                                    this.deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }

                    /// <summary>
                    /// Writes the three integers in tag order, skipping absent ones. If only
                    /// end_time was set, only tag 2 is written, and a decoder on the other side
                    /// reports HasActive_pokeball_tag and HasStart_time as false.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        this.serialize.open(stream);

                        if (has_field.has_field(0)) { this.serialize.write_integer(this.active_pokeball_tag, 0); }
                        if (has_field.has_field(1)) { this.serialize.write_integer(this.start_time, 1); }
                        if (has_field.has_field(2)) { this.serialize.write_integer(this.end_time, 2); }

                        return this.serialize.close();
                    }
                }
                /// <summary>
                /// Backing store for the entries at tag 0; as a reference field it stays null until
                /// assigned or decoded.
                /// </summary>
                private List<c2s.shop_fetch_shop_active_pokeball.response.active_pokeball_info> _active_pokeball;
                public List<c2s.shop_fetch_shop_active_pokeball.response.active_pokeball_info> active_pokeball
                {
                    get
                    {
                        return _active_pokeball;
                    }
                    // The bit records assignment, not content: any list assigned here, empty or
                    // null, marks tag 0 as present and makes encode pass it to write_obj.
                    set
                    {
                        has_field.set_field(0, true);
                        _active_pokeball = value;
                    }
                }
                /// <summary>
                /// False when the decoded buffer had no tag 0, in which case active_pokeball is
                /// still null rather than an empty list.
                /// </summary>
                public bool HasActive_pokeball
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Tag 0 is rebuilt with read_obj_list, which yields a List of
                /// active_pokeball_info; other tags are passed to read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.active_pokeball = this.deserialize.read_obj_list<c2s.shop_fetch_shop_active_pokeball.response.active_pokeball_info>();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    // The list goes back out under tag 0 through write_obj, the counterpart of
                    // read_obj_list in decode.
                    if (has_field.has_field(0)) { this.serialize.write_obj<c2s.shop_fetch_shop_active_pokeball.response.active_pokeball_info>(this.active_pokeball, 0); }

                    return this.serialize.close();
                }
            }
        }
        /// <summary>
        /// Groups a request and response pair, both made only of Int64 fields.
        /// </summary>
        public class sync_time
        {
            /// <summary>
            /// One integer, local_time, at tag 0.
            /// </summary>
            public class request: Sproto.SprotoTypeBase
            {
                private static int max_field_count = 1;

                /// <summary>
                /// Parameterless form for outgoing messages; unless local_time is assigned before
                /// encode, the message goes out with no fields.
                /// </summary>
                public request():base (max_field_count){}
                /// <summary>
                /// Decodes straight away, so local_time and HasLocal_time are ready after
                /// construction.
                /// </summary>
                public request(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                private System.Int64 _local_time;
                /**
                 * integer
                 */
                public System.Int64 local_time
                {
                    get
                    {
                        return _local_time;
                    }
                    set
                    {
                        // Any assignment sets bit 0, so the integer is sent even when it is 0.
                        has_field.set_field(0, true);
                        _local_time = value;
                    }
                }
                public bool HasLocal_time
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Only tag 0 is recognised; anything else in the buffer is skipped through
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
                                this.local_time = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes local_time under tag 0 if it was assigned, then closes the message.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_integer(this.local_time, 0); }

                    return this.serialize.close();
                }
            }
            /// <summary>
            /// Two integers: logic_time at tag 0 and local_time at tag 1. local_time uses tag 0 in
            /// the request but tag 1 here, so decoding a request buffer with this class would put
            /// its local_time into logic_time.
            /// </summary>
            public class response: Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Two slots, for tags 0 and 1.
                /// </summary>
                private static int max_field_count = 2;

                public response():base (max_field_count){}
                public response(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                private System.Int64 _logic_time;
                /**
                 * integer
                 */
                public System.Int64 logic_time
                {
                    get
                    {
                        return _logic_time;
                    }
                    set
                    {
                        // Bit 0 here belongs to logic_time, the first field of the response.
                        has_field.set_field(0, true);
                        _logic_time = value;
                    }
                }
                public bool HasLogic_time
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }
                private System.Int64 _local_time;
                /**
                 * integer
                 */
                public System.Int64 local_time
                {
                    get
                    {
                        return _local_time;
                    }
                    set
                    {
                        // Bit 1, not 0: in this class local_time is the second field.
                        has_field.set_field(1, true);
                        _local_time = value;
                    }
                }
                public bool HasLocal_time
                {
                    get
                    {
                        return has_field.has_field(1);
                    }
                }

                /// <summary>
                /// Example: a buffer with only tag 1 leaves logic_time at 0 with HasLogic_time
                /// false, while local_time and HasLocal_time are filled.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.logic_time = this.deserialize.read_integer();
                                break;
                            case 1:
                                this.local_time = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes logic_time then local_time, each only if its bit is set, keeping the tags
                /// in rising order.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_integer(this.logic_time, 0); }
                    if (has_field.has_field(1)) { this.serialize.write_integer(this.local_time, 1); }

                    return this.serialize.close();
                }
            }
        }
        /// <summary>
        /// Request and response for sending one system_card_set and receiving a boolean and an
        /// integer error code.
        /// </summary>
        public class system_add_personal_card_set
        {
            /// <summary>
            /// Carries one nested system_card_set object at tag 0.
            /// </summary>
            public class request: Sproto.SprotoTypeBase
            {
                private static int max_field_count = 1;

                public request():base (max_field_count){}
                public request(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                /// <summary>
                /// Holds the whole nested message; it is null until assigned or decoded from tag 0.
                /// </summary>
                private c2s.system_card_set _card_set_info;
                public c2s.system_card_set card_set_info
                {
                    get
                    {
                        return _card_set_info;
                    }
                    set
                    {
                        // Marks tag 0 present on this request; the nested object keeps its own
                        // has_field for its four inner fields.
                        has_field.set_field(0, true);
                        _card_set_info = value;
                    }
                }
                public bool HasCard_set_info
                {
                    get
                    {
                        return has_field.has_field(0);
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
                                // read_obj turns the nested bytes at tag 0 into a system_card_set
                                // object.
                                this.card_set_info = this.deserialize.read_obj<c2s.system_card_set>();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    // write_obj encodes the nested object in place under tag 0; which of its inner
                    // fields are written follows that object's own has_field.
                    if (has_field.has_field(0)) { this.serialize.write_obj(this.card_set_info, 0); }

                    return this.serialize.close();
                }
            }
            /// <summary>
            /// result at tag 0 and error_code at tag 1, both optional.
            /// </summary>
            public class response: Sproto.SprotoTypeBase
            {
                private static int max_field_count = 2;

                public response():base (max_field_count){}
                public response(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                private System.Boolean _result;
                public System.Boolean result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
                        has_field.set_field(0, true);
                        _result = value;
                    }
                }
                /// <summary>
                /// Tells whether result arrived; the getter alone returns false both for an absent
                /// field and for a received false.
                /// </summary>
                public bool HasResult
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }
                /// <summary>
                /// Integer at tag 1; this class gives its values no meaning and simply stores and
                /// sends them.
                /// </summary>
                private System.Int64 _error_code;
                /**
                 * integer
                 */
                public System.Int64 error_code
                {
                    get
                    {
                        return _error_code;
                    }
                    set
                    {
                        has_field.set_field(1, true);
                        _error_code = value;
                    }
                }
                public bool HasError_code
                {
                    get
                    {
                        return has_field.has_field(1);
                    }
                }

                /// <summary>
                /// Tag 0 is read as a boolean and tag 1 as an integer; a response carrying only
                /// result leaves error_code at 0 with HasError_code false.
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
                                this.error_code = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Example: with result set to false and error_code never assigned, only tag 0 is
                /// written, so a receiver sees HasResult true and HasError_code false.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_boolean(this.result, 0); }
                    if (has_field.has_field(1)) { this.serialize.write_integer(this.error_code, 1); }

                    return this.serialize.close();
                }
            }
        }
        /// <summary>
        /// Standalone message with four optional fields: two lists of system_card_set_item, an
        /// integer and a string. system_add_personal_card_set.request carries it as a nested
        /// object.
        /// </summary>
        public class system_card_set: Sproto.SprotoTypeBase
        {
            /// <summary>
            /// Four slots for tags 0 to 3.
            /// </summary>
            private static int max_field_count = 4;

            public system_card_set():base (max_field_count){}
            public system_card_set(byte[] buffer):base (max_field_count, buffer)
            {
                this.decode();
            }
            /// <summary>
            /// List at tag 0; leader and other share system_card_set_item as element type, so the
            /// same entries fit either list.
            /// </summary>
            private List<c2s.system_card_set_item> _leader;
            public List<c2s.system_card_set_item> leader
            {
                get
                {
                    return _leader;
                }
                set
                {
                    // Sets bit 0; since presence is tracked per list, leader and other can each be
                    // sent or omitted independently.
                    has_field.set_field(0, true);
                    _leader = value;
                }
            }
            public bool HasLeader
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// List at tag 1, same element type as leader.
            /// </summary>
            private List<c2s.system_card_set_item> _other;
            public List<c2s.system_card_set_item> other
            {
                get
                {
                    return _other;
                }
                set
                {
                    has_field.set_field(1, true);
                    _other = value;
                }
            }
            public bool HasOther
            {
                get
                {
                    return has_field.has_field(1);
                }
            }
            /// <summary>
            /// Integer at tag 2; nothing in this class ties it to any entry of leader or other.
            /// </summary>
            private System.Int64 _default_leader;
            /**
             * integer
             */
            public System.Int64 default_leader
            {
                get
                {
                    return _default_leader;
                }
                set
                {
                    has_field.set_field(2, true);
                    _default_leader = value;
                }
            }
            public bool HasDefault_leader
            {
                get
                {
                    return has_field.has_field(2);
                }
            }
            /// <summary>
            /// String at tag 3, read with read_string and written with write_string.
            /// </summary>
            private System.String _card_set_name;
            public System.String card_set_name
            {
                get
                {
                    return _card_set_name;
                }
                set
                {
                    // Marks tag 3 present whatever string is assigned, null included.
                    has_field.set_field(3, true);
                    _card_set_name = value;
                }
            }
            public bool HasCard_set_name
            {
                get
                {
                    return has_field.has_field(3);
                }
            }

            /// <summary>
            /// Example: a buffer holding tags 0 and 3 fills leader and card_set_name, leaves other
            /// null and default_leader 0, and HasOther and HasDefault_leader stay false. An unknown
            /// tag such as 7 is skipped by the default case.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while (-1 != (tag = this.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            this.leader = this.deserialize.read_obj_list<c2s.system_card_set_item>();
                            break;
                        case 1:
                            this.other = this.deserialize.read_obj_list<c2s.system_card_set_item>();
                            break;
                        case 2:
                            this.default_leader = this.deserialize.read_integer();
                            break;
                        case 3:
                            this.card_set_name = this.deserialize.read_string();
                            break;
                        default:
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes the four fields in tag order 0 to 3, each only when its bit is set; the two
            /// lists go through write_obj and the name through write_string.
            /// </summary>
            public override int encode(Sproto.SprotoStream stream)
            {
                this.serialize.open(stream);

                if (has_field.has_field(0)) { this.serialize.write_obj<c2s.system_card_set_item>(this.leader, 0); }
                if (has_field.has_field(1)) { this.serialize.write_obj<c2s.system_card_set_item>(this.other, 1); }
                if (has_field.has_field(2)) { this.serialize.write_integer(this.default_leader, 2); }
                if (has_field.has_field(3)) { this.serialize.write_string(this.card_set_name, 3); }

                return this.serialize.close();
            }
        }
        /// <summary>
        /// One card entry: an integer card_tag at tag 0 and an integer num at tag 1. It is the
        /// element type of both lists in system_card_set.
        /// </summary>
        public class system_card_set_item: Sproto.SprotoTypeBase
        {
            /// <summary>
            /// Two slots, for card_tag and num.
            /// </summary>
            private static int max_field_count = 2;

            public system_card_set_item():base (max_field_count){}
            public system_card_set_item(byte[] buffer):base (max_field_count, buffer)
            {
                this.decode();
            }
            private System.Int64 _card_tag;
            /**
             * integer
             */
            public System.Int64 card_tag
            {
                get
                {
                    return _card_tag;
                }
                set
                {
                    has_field.set_field(0, true);
                    _card_tag = value;
                }
            }
            public bool HasCard_tag
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
            private System.Int64 _num;
            /**
             * integer
             */
            public System.Int64 num
            {
                get
                {
                    return _num;
                }
                set
                {
                    // Bit 1 marks num; an entry whose num was never assigned reads as 0 but is
                    // left out on encode.
                    has_field.set_field(1, true);
                    _num = value;
                }
            }
            public bool HasNum
            {
                get
                {
                    return has_field.has_field(1);
                }
            }

            /// <summary>
            /// Decodes tag 0 into card_tag and tag 1 into num; any other tag is skipped.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while (-1 != (tag = this.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            this.card_tag = this.deserialize.read_integer();
                            break;
                        case 1:
                            this.num = this.deserialize.read_integer();
                            break;
                        default:
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes card_tag and num in tag order when present. An entry with only card_tag set
            /// goes out without num, and the receiver sees HasNum false.
            /// </summary>
            public override int encode(Sproto.SprotoStream stream)
            {
                this.serialize.open(stream);

                if (has_field.has_field(0)) { this.serialize.write_integer(this.card_tag, 0); }
                if (has_field.has_field(1)) { this.serialize.write_integer(this.num, 1); }

                return this.serialize.close();
            }
        }
        /// <summary>
        /// Request holds one card_tag; response holds one boolean result.
        /// </summary>
        public class system_compose_card
        {
            /// <summary>
            /// One integer at tag 0.
            /// </summary>
            public class request: Sproto.SprotoTypeBase
            {
                private static int max_field_count = 1;

                public request():base (max_field_count){}
                public request(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                private System.Int64 _card_tag;
                /**
                 * integer
                 */
                public System.Int64 card_tag
                {
                    get
                    {
                        return _card_tag;
                    }
                    set
                    {
                        // Bit 0 marks card_tag present; without an assignment the encoded request
                        // carries no fields.
                        has_field.set_field(0, true);
                        _card_tag = value;
                    }
                }
                public bool HasCard_tag
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Only tag 0 is read into card_tag; other tags are skipped.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.card_tag = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_integer(this.card_tag, 0); }

                    return this.serialize.close();
                }
            }
            /// <summary>
            /// Single boolean at tag 0; HasResult tells an absent result from a false one.
            /// </summary>
            public class response: Sproto.SprotoTypeBase
            {
                private static int max_field_count = 1;

                public response():base (max_field_count){}
                public response(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                private System.Boolean _result;
                public System.Boolean result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
                        has_field.set_field(0, true);
                        _result = value;
                    }
                }
                public bool HasResult
                {
                    get
                    {
                        return has_field.has_field(0);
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
                                this.result = this.deserialize.read_boolean();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes result under tag 0 only if it was assigned.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_boolean(this.result, 0); }

                    return this.serialize.close();
                }
            }
        }
        /// <summary>
        /// Request carries a list of decompose_item entries; response carries result plus two
        /// integers, stone and dust.
        /// </summary>
        public class system_decompose_card
        {
            /// <summary>
            /// One list at tag 0.
            /// </summary>
            public class request: Sproto.SprotoTypeBase
            {
                private static int max_field_count = 1;

                public request():base (max_field_count){}
                public request(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                /// <summary>
                /// Same wire layout as system_card_set_item (card_tag at 0, num at 1) but a
                /// separate nested type; the request's decode and encode name this type in their
                /// generic arguments, so the two are not interchangeable there.
                /// </summary>
                public class decompose_item: Sproto.SprotoTypeBase
                {
                    private static int max_field_count = 2;

                    public decompose_item():base (max_field_count){}
                    public decompose_item(byte[] buffer):base (max_field_count, buffer)
                    {
                        this.decode();
                    }
                    /// <summary>
                    /// Integer at tag 0, bit 0.
                    /// </summary>
                    private System.Int64 _card_tag;
                    /**
                     * integer
                     */
                    public System.Int64 card_tag
                    {
                        get
                        {
                            return _card_tag;
                        }
                        set
                        {
                            has_field.set_field(0, true);
                            _card_tag = value;
                        }
                    }
                    public bool HasCard_tag
                    {
                        get
                        {
                            return has_field.has_field(0);
                        }
                    }
                    /// <summary>
                    /// Integer at tag 1, bit 1.
                    /// </summary>
                    private System.Int64 _num;
                    /**
                     * integer
                     */
                    public System.Int64 num
                    {
                        get
                        {
                            return _num;
                        }
                        set
                        {
                            has_field.set_field(1, true);
                            _num = value;
                        }
                    }
                    public bool HasNum
                    {
                        get
                        {
                            return has_field.has_field(1);
                        }
                    }

                    /// <summary>
                    /// Sends tag 0 to card_tag and tag 1 to num, skipping anything else; an entry
                    /// lacking tag 1 keeps num at 0 with HasNum false.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = this.deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    this.card_tag = this.deserialize.read_integer();
                                    break;
                                case 1:
                                    this.num = this.deserialize.read_integer();
                                    break;
                                default:
                                    this.deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }

                    /// <summary>
                    /// Writes each integer only if assigned, in tag order.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        this.serialize.open(stream);

                        if (has_field.has_field(0)) { this.serialize.write_integer(this.card_tag, 0); }
                        if (has_field.has_field(1)) { this.serialize.write_integer(this.num, 1); }

                        return this.serialize.close();
                    }
                }
                /// <summary>
                /// Backing list for tag 0; null until assigned or decoded.
                /// </summary>
                private List<c2s.system_decompose_card.request.decompose_item> _decompose_info;
                public List<c2s.system_decompose_card.request.decompose_item> decompose_info
                {
                    get
                    {
                        return _decompose_info;
                    }
                    set
                    {
                        // Any assigned list marks tag 0 present, so encode hands even an empty
                        // list to write_obj.
                        has_field.set_field(0, true);
                        _decompose_info = value;
                    }
                }
                public bool HasDecompose_info
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }

                /// <summary>
                /// read_obj_list returns a List of decompose_item for tag 0.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.decompose_info = this.deserialize.read_obj_list<c2s.system_decompose_card.request.decompose_item>();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// write_obj writes the list under tag 0 when its bit is set.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_obj<c2s.system_decompose_card.request.decompose_item>(this.decompose_info, 0); }

                    return this.serialize.close();
                }
            }
            /// <summary>
            /// Three fields: result at tag 0, stone at 1 and dust at 2.
            /// </summary>
            public class response: Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Three slots, for tags 0 to 2.
                /// </summary>
                private static int max_field_count = 3;

                public response():base (max_field_count){}
                public response(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                private System.Boolean _result;
                public System.Boolean result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
                        has_field.set_field(0, true);
                        _result = value;
                    }
                }
                public bool HasResult
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }
                /// <summary>
                /// Integer at tag 1.
                /// </summary>
                private System.Int64 _stone;
                /**
                 * integer
                 */
                public System.Int64 stone
                {
                    get
                    {
                        return _stone;
                    }
                    set
                    {
                        has_field.set_field(1, true);
                        _stone = value;
                    }
                }
                public bool HasStone
                {
                    get
                    {
                        return has_field.has_field(1);
                    }
                }
                /// <summary>
                /// Integer at tag 2.
                /// </summary>
                private System.Int64 _dust;
                /**
                 * integer
                 */
                public System.Int64 dust
                {
                    get
                    {
                        return _dust;
                    }
                    set
                    {
                        has_field.set_field(2, true);
                        _dust = value;
                    }
                }
                public bool HasDust
                {
                    get
                    {
                        return has_field.has_field(2);
                    }
                }

                /// <summary>
                /// Example: a buffer with tags 0 and 2 fills result and dust; stone stays 0 with
                /// HasStone false, so a missing stone can only be told from zero through HasStone.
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
                                this.stone = this.deserialize.read_integer();
                                break;
                            case 2:
                                this.dust = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes result, stone and dust in tag order, each only if assigned.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_boolean(this.result, 0); }
                    if (has_field.has_field(1)) { this.serialize.write_integer(this.stone, 1); }
                    if (has_field.has_field(2)) { this.serialize.write_integer(this.dust, 2); }

                    return this.serialize.close();
                }
            }
        }
        /// <summary>
        /// Response only: one boolean result at tag 0.
        /// </summary>
        public class system_earn_auto_reward_box
        {
            public class response: Sproto.SprotoTypeBase
            {
                private static int max_field_count = 1;

                public response():base (max_field_count){}
                public response(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                private System.Boolean _result;
                public System.Boolean result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
                        has_field.set_field(0, true);
                        _result = value;
                    }
                }
                public bool HasResult
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Reads tag 0 as a boolean and skips any other tag.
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
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_boolean(this.result, 0); }

                    return this.serialize.close();
                }
            }
        }
        /// <summary>
        /// Same one-boolean-at-tag-0 layout as system_earn_auto_reward_box.response, so buffers of
        /// the two look identical on the wire; which class decodes a buffer decides what it means.
        /// </summary>
        public class system_earn_sign_reward
        {
            public class response: Sproto.SprotoTypeBase
            {
                private static int max_field_count = 1;

                public response():base (max_field_count){}
                public response(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                private System.Boolean _result;
                public System.Boolean result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
                        has_field.set_field(0, true);
                        _result = value;
                    }
                }
                public bool HasResult
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Tag 0 becomes result; unknown tags are skipped.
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
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_boolean(this.result, 0); }

                    return this.serialize.close();
                }
            }
        }
        /// <summary>
        /// A third class with the one-boolean-at-tag-0 layout; each is declared on its own, so a
        /// change to one is not carried into the others.
        /// </summary>
        public class system_earn_total_sign_reward
        {
            public class response: Sproto.SprotoTypeBase
            {
                private static int max_field_count = 1;

                public response():base (max_field_count){}
                public response(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                private System.Boolean _result;
                public System.Boolean result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
                        has_field.set_field(0, true);
                        _result = value;
                    }
                }
                public bool HasResult
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Tag 0 becomes result; unknown tags are skipped.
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
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_boolean(this.result, 0); }

                    return this.serialize.close();
                }
            }
        }
        public partial class system_fetch_player_overview_info
        {
            /// <summary>
            /// One integer, player_id, at tag 0.
            /// </summary>
            public class request: Sproto.SprotoTypeBase
            {
                private static int max_field_count = 1;

                public request():base (max_field_count){}
                public request(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                private System.Int64 _player_id;
                /**
                 * integer
                 */
                public System.Int64 player_id
                {
                    get
                    {
                        return _player_id;
                    }
                    set
                    {
                        has_field.set_field(0, true);
                        _player_id = value;
                    }
                }
                /// <summary>
                /// False when player_id was never assigned or decoded; encode then sends the
                /// request with no fields.
                /// </summary>
                public bool HasPlayer_id
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Only tag 0 is recognised; others are skipped.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.player_id = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes player_id under tag 0 only when its bit is set.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_integer(this.player_id, 0); }

                    return this.serialize.close();
                }
            }
            public partial class response: Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Two slots, for tags 0 and 1: result and overview_info.
                /// </summary>
                private static int max_field_count = 2;

                public response():base (max_field_count){}
                public response(byte[] buffer):base (max_field_count, buffer)
                {
                    this.decode();
                }
                /// <summary>
                /// Five integers at tags 0 to 4 describing one entry.
                /// </summary>
                public class overview_pokemon_info: Sproto.SprotoTypeBase
                {
                    /// <summary>
                    /// Five slots, bits 0 to 4 in declaration order.
                    /// </summary>
                    private static int max_field_count = 5;

                    public overview_pokemon_info():base (max_field_count){}
                    public overview_pokemon_info(byte[] buffer):base (max_field_count, buffer)
                    {
                        this.decode();
                    }
                    private System.Int64 _pokemon_tag;
                    /**
                     * integer
                     */
                    public System.Int64 pokemon_tag
                    {
                        get
                        {
                            return _pokemon_tag;
                        }
                        set
                        {
                            has_field.set_field(0, true);
                            _pokemon_tag = value;
                        }
                    }
                    public bool HasPokemon_tag
                    {
                        get
                        {
                            return has_field.has_field(0);
                        }
                    }
                    private System.Int64 _pokemon_awake;
                    /**
                     * integer
                     */
                    public System.Int64 pokemon_awake
                    {
                        get
                        {
                            return _pokemon_awake;
                        }
                        set
                        {
                            has_field.set_field(1, true);
                            _pokemon_awake = value;
                        }
                    }
                    public bool HasPokemon_awake
                    {
                        get
                        {
                            return has_field.has_field(1);
                        }
                    }
                    private System.Int64 _pokemon_strength;
                    /**
                     * integer
                     */
                    public System.Int64 pokemon_strength
                    {
                        get
                        {
                            return _pokemon_strength;
                        }
                        set
                        {
                            has_field.set_field(2, true);
                            _pokemon_strength = value;
                        }
                    }
                    public bool HasPokemon_strength
                    {
                        get
                        {
                            return has_field.has_field(2);
                        }
                    }
                    private System.Int64 _pokemon_power;
                    /**
                     * integer
                     */
                    public System.Int64 pokemon_power
                    {
                        get
                        {
                            return _pokemon_power;
                        }
                        set
                        {
                            has_field.set_field(3, true);
                            _pokemon_power = value;
                        }
                    }
                    public bool HasPokemon_power
                    {
                        get
                        {
                            return has_field.has_field(3);
                        }
                    }
                    private System.Int64 _pokemon_rank;
                    /**
                     * integer
                     */
                    public System.Int64 pokemon_rank
                    {
                        get
                        {
                            return _pokemon_rank;
                        }
                        set
                        {
                            has_field.set_field(4, true);
                            _pokemon_rank = value;
                        }
                    }
                    public bool HasPokemon_rank
                    {
                        get
                        {
                            return has_field.has_field(4);
                        }
                    }

                    /// <summary>
                    /// Maps tags 0 to 4 in order. A buffer with tags 0 and 4 sets pokemon_tag and
                    /// pokemon_rank and leaves pokemon_awake, pokemon_strength and pokemon_power at
                    /// 0 with their Has flags false.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = this.deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    this.pokemon_tag = this.deserialize.read_integer();
                                    break;
                                case 1:
                                    this.pokemon_awake = this.deserialize.read_integer();
                                    break;
                                case 2:
                                    this.pokemon_strength = this.deserialize.read_integer();
                                    break;
                                case 3:
                                    this.pokemon_power = this.deserialize.read_integer();
                                    break;
                                case 4:
                                    this.pokemon_rank = this.deserialize.read_integer();
                                    break;
                                default:
                                    this.deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }

                    /// <summary>
                    /// Writes the five integers in rising tag order, each only when its bit is set.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        this.serialize.open(stream);

                        if (has_field.has_field(0)) { this.serialize.write_integer(this.pokemon_tag, 0); }
                        if (has_field.has_field(1)) { this.serialize.write_integer(this.pokemon_awake, 1); }
                        if (has_field.has_field(2)) { this.serialize.write_integer(this.pokemon_strength, 2); }
                        if (has_field.has_field(3)) { this.serialize.write_integer(this.pokemon_power, 3); }
                        if (has_field.has_field(4)) { this.serialize.write_integer(this.pokemon_rank, 4); }

                        return this.serialize.close();
                    }
                }
                public partial class player_overview_info: Sproto.SprotoTypeBase
                {
                    public player_overview_info():base (max_field_count){}
                    /// <summary>
                    /// The byte[] form runs decode straight after the base takes the buffer, as the
                    /// other types here do.
                    /// </summary>
                    public player_overview_info(byte[] buffer):base (max_field_count, buffer)
                    {
                        this.decode();
                    }
                    /// <summary>
                    /// Seven fields follow; their setters use bits 0 through 6 in declaration
                    /// order.
                    /// </summary>
                    private System.Int64 _adventure_matched_count;
                    /**
                     * integer
                     */
                    public System.Int64 adventure_matched_count
                    {
                        get
                        {
                            return _adventure_matched_count;
                        }
                        set
                        {
                            has_field.set_field(0, true);
                            _adventure_matched_count = value;
                        }
                    }
                    public bool HasAdventure_matched_count
                    {
                        get
                        {
                            return has_field.has_field(0);
                        }
                    }
                    private System.Int64 _adventure_matched_win_count;
                    /**
                     * integer
                     */
                    public System.Int64 adventure_matched_win_count
                    {
                        get
                        {
                            return _adventure_matched_win_count;
                        }
                        set
                        {
                            has_field.set_field(1, true);
                            _adventure_matched_win_count = value;
                        }
                    }
                    public bool HasAdventure_matched_win_count
                    {
                        get
                        {
                            return has_field.has_field(1);
                        }
                    }
                    /// <summary>
                    /// adventure_prefet_count uses bit 2.
                    /// </summary>
                    private System.Int64 _adventure_prefet_count;
                    /**
                     * integer
                     */
                    public System.Int64 adventure_prefet_count
                    {
                        get
                        {
                            return _adventure_prefet_count;
                        }
                        set
                        {
                            has_field.set_field(2, true);
                            _adventure_prefet_count = value;
                        }
                    }
                    public bool HasAdventure_prefet_count
                    {
                        get
                        {
                            return has_field.has_field(2);
                        }
                    }
                    private System.Int64 _adventure_total_defeat;
                    /**
                     * integer
                     */
                    public System.Int64 adventure_total_defeat
                    {
                        get
                        {
                            return _adventure_total_defeat;
                        }
                        set
                        {
                            has_field.set_field(3, true);
                            _adventure_total_defeat = value;
                        }
                    }
                    public bool HasAdventure_total_defeat
                    {
                        get
                        {
                            return has_field.has_field(3);
                        }
                    }
                    private System.Int64 _player_skin_tag;
                    /**
                     * integer
                     */
                    public System.Int64 player_skin_tag
                    {
                        get
                        {
                            return _player_skin_tag;
                        }
                        set
                        {
                            has_field.set_field(4, true);
                            _player_skin_tag = value;
                        }
                    }
                    public bool HasPlayer_skin_tag
                    {
                        get
                        {
                            return has_field.has_field(4);
                        }
                    }
                    /// <summary>
                    /// The only string field of this class, at bit 5; null until assigned.
                    /// </summary>
                    private System.String _name;
                    public System.String name
                    {
                        get
                        {
                            return _name;
                        }
                        set
                        {
                            has_field.set_field(5, true);
                            _name = value;
                        }
                    }
                    public bool HasName
                    {
                        get
                        {
                            return has_field.has_field(5);
                        }
                    }
                    /// <summary>
                    /// game_exp uses bit 6, the last of the seven.
                    /// </summary>
                    private System.Int64 _game_exp;
                    /**
                     * integer
                     */
                    public System.Int64 game_exp
                    {
                        get
                        {
                            return _game_exp;
                        }
                        set
                        {
                            has_field.set_field(6, true);
                            _game_exp = value;
                        }
                    }
                    public bool HasGame_exp
                    {
                        get
                        {
                            return has_field.has_field(6);
                        }
                    }
                }
                /// <summary>
                /// Boolean at tag 0 of the response.
                /// </summary>
                private System.Boolean _result;
                public System.Boolean result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
                        has_field.set_field(0, true);
                        _result = value;
                    }
                }
                public bool HasResult
                {
                    get
                    {
                        return has_field.has_field(0);
                    }
                }
                /// <summary>
                /// Nested player_overview_info at tag 1; null until assigned or decoded.
                /// </summary>
                private c2s.system_fetch_player_overview_info.response.player_overview_info _overview_info;
                public c2s.system_fetch_player_overview_info.response.player_overview_info overview_info
                {
                    get
                    {
                        return _overview_info;
                    }
                    set
                    {
                        has_field.set_field(1, true);
                        _overview_info = value;
                    }
                }
                public bool HasOverview_info
                {
                    get
                    {
                        return has_field.has_field(1);
                    }
                }

                /// <summary>
                /// Tag 0 is read as a boolean and tag 1 as a nested player_overview_info; other
                /// tags are skipped.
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
                                // read_obj builds a player_overview_info from the nested bytes at
                                // tag 1.
                                this.overview_info = this.deserialize.read_obj<c2s.system_fetch_player_overview_info.response.player_overview_info>();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes result, then overview_info through write_obj, each only when its bit is
                /// set.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (has_field.has_field(0)) { this.serialize.write_boolean(this.result, 0); }
                    if (has_field.has_field(1)) { this.serialize.write_obj(this.overview_info, 1); }

                    return this.serialize.close();
                }
            }
        }
    }
}
