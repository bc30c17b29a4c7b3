/*
 * Holds the Sproto message classes nested under c2s for client-to-server calls: request and
 * response bodies for tournament matchmaking, missions, message sending and payment, plus a
 * two-field package type. Each class derives from SprotoTypeBase and keeps one private backing
 * field per tag. Each property setter turns on that tag's presence bit in has_field. encode opens
 * the serializer on a stream, writes only the fields whose bit is set in ascending tag order, and
 * returns what close reports. The byte[] constructor runs decode, which reads tags until read_tag
 * yields -1, sends known tags through the setters and passes any other tag to read_unknow_data.
 */
namespace SprotoType
{
    using System.Collections.Generic;
    using Sproto;
    
    
    public partial class c2s
    {
        
        public partial class matchmaking_tournament_earn_reward
        {

            public partial class response : SprotoTypeBase
            {
                /// <summary>
                /// Two tags are used by this response, 0 for result and 1 for reward_info, matching
                /// the two presence checks in encode below.
                /// </summary>
                private static int max_field_count = 2;
                
                /// <summary>
                /// Writes result as a boolean at tag 0 and reward_info as a nested object at tag 1,
                /// skipping either one whose presence bit is off. With neither bit on, the stream
                /// receives only what open and close themselves produce.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    // open must come before any write call and close must come last; the integer
                    // close returns is passed straight back as encode's result.
                    this.serialize.open(stream);
                    // Tests the presence bit rather than the value, so a result deliberately set
                    // to false is still written while one never assigned is left out.
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this.result, 0);
                    }
                    if (this.has_field.has_field(1))
                    {
                        // Writes reward_info as a nested object under tag 1; it is the only
                        // object-typed field this encode emits, the other being a plain boolean.
                        this.serialize.write_obj(this.reward_info, 1);
                    }
                    return this.serialize.close();
                }
                
                /// <summary>
                /// Nested reward payload with four independent optional integers, so a reward may
                /// carry any subset of card_package_type, dust, copper and card_tag, and each
                /// subset round-trips with its presence bits intact.
                /// </summary>
                public class tournament_reward_info : SprotoTypeBase
                {
                    /// <summary>
                    /// Backing fields start at 0 by the language default; only the presence bits in
                    /// has_field tell a real zero from a value that was never sent.
                    /// </summary>
                    private long _card_package_type;
                    private long _dust;
                    private long _copper;
                    private long _card_tag;

                    /// <summary>
                    /// Four tags, 0 through 3, one per backing field; both decode and encode
                    /// recognise nothing above tag 3.
                    /// </summary>
                    private static int max_field_count = 4;
                    /// <summary>
                    /// Creates an empty reward with no presence bits set, ready to be filled
                    /// through setters and then passed to encode.
                    /// </summary>
                    public tournament_reward_info() : 
                            base(max_field_count)
                    {
                    }
                    /// <summary>
                    /// Builds the object straight from bytes: the base constructor receives the
                    /// buffer first, and decode then reads through this.deserialize, so a caller
                    /// never needs a separate decode call.
                    /// </summary>
                    public tournament_reward_info(byte[] buffer) : 
                            base(max_field_count, buffer)
                    {
                        this.decode();
                    }
                    /// <summary>
                    /// Assigning any value, including 0, marks tag 0 present, so encode will emit
                    /// it even though it equals the default.
                    /// </summary>
                    public long card_package_type
                    {
                        get
                        {
                            return _card_package_type;
                        }
                        set
                        {
                            this.has_field.set_field(0, true);
                            _card_package_type = value;
                        }
                    }
                    /// <summary>
                    /// Reports whether tag 0 was assigned locally or arrived in decoded data, which
                    /// the getter alone cannot show because an absent value also reads as 0.
                    /// </summary>
                    public bool HasCard_package_type
                    {
                        get
                        {
                            return this.has_field.has_field(0);
                        }
                    }
                    /// <summary>
                    /// Tag 1; follows the same rule as card_package_type, where the setter marks
                    /// presence before storing the value.
                    /// </summary>
                    public long dust
                    {
                        get
                        {
                            return _dust;
                        }
                        set
                        {
                            this.has_field.set_field(1, true);
                            _dust = value;
                        }
                    }
                    public bool HasDust
                    {
                        get
                        {
                            return this.has_field.has_field(1);
                        }
                    }
                    public long copper
                    {
                        get
                        {
                            return _copper;
                        }
                        set
                        {
                            this.has_field.set_field(2, true);
                            _copper = value;
                        }
                    }
                    public bool HasCopper
                    {
                        get
                        {
                            return this.has_field.has_field(2);
                        }
                    }
                    /// <summary>
                    /// Tag 3, the highest tag this type knows; data carrying a tag above 3 never
                    /// reaches any of these properties.
                    /// </summary>
                    public long card_tag
                    {
                        get
                        {
                            return _card_tag;
                        }
                        set
                        {
                            this.has_field.set_field(3, true);
                            _card_tag = value;
                        }
                    }
                    public bool HasCard_tag
                    {
                        get
                        {
                            return this.has_field.has_field(3);
                        }
                    }
                    /// <summary>
                    /// Reads tag after tag until read_tag returns -1, reading each known tag as an
                    /// integer and assigning it through its setter so the presence bit is set as a
                    /// side effect. Example: data carrying tag 1 with 50 and tag 2 with 10 leaves
                    /// dust 50 and copper 10 with HasDust and HasCopper true, while
                    /// card_package_type and card_tag stay 0 with their Has properties false.
                    /// </summary>
                    protected override void decode()
                    {
                        // The -1 here is only a starting value; read_tag overwrites it before the
                        // first comparison.
                        int tag = -1;
                        while (true)
                        {
                            tag = this.deserialize.read_tag();
                            // -1 from read_tag is the end marker and the only way out of the loop.
                            if ((tag == -1))
                            {
                                break;
                            }
                            else
                            {
                                if ((tag == 0))
                                {
                                    // Going through the setter rather than the backing field is
                                    // what records the presence bit; if tag 0 appears twice, the
                                    // later value replaces the earlier one.
                                    this.card_package_type = this.deserialize.read_integer();
                                    // continue keeps the fallback read_unknow_data call at the
                                    // bottom of the loop from also running for a tag that was
                                    // already handled.
                                    continue;
                                }
                                if ((tag == 1))
                                {
                                    this.dust = this.deserialize.read_integer();
                                    continue;
                                }
                                if ((tag == 2))
                                {
                                    this.copper = this.deserialize.read_integer();
                                    continue;
                                }
                                if ((tag == 3))
                                {
                                    this.card_tag = this.deserialize.read_integer();
                                    continue;
                                }
                            }
                            // Reached only when the tag matched none of 0 through 3, for example
                            // tag 5; that tag goes to read_unknow_data and no field or presence
                            // bit changes.
                            this.deserialize.read_unknow_data();
                        }
                    }
                    
                    /// <summary>
                    /// Emits the present fields in tag order 0 to 3, each as an integer. Example:
                    /// after setting only copper to 10, just tag 2 is written, and decoding that
                    /// output yields copper 10 with the other three fields absent and reading 0.
                    /// </summary>
                    public override int encode(SprotoStream stream)
                    {
                        this.serialize.open(stream);
                        if (this.has_field.has_field(0))
                        {
                            this.serialize.write_integer(this.card_package_type, 0);
                        }
                        if (this.has_field.has_field(1))
                        {
                            this.serialize.write_integer(this.dust, 1);
                        }
                        if (this.has_field.has_field(2))
                        {
                            this.serialize.write_integer(this.copper, 2);
                        }
                        if (this.has_field.has_field(3))
                        {
                            this.serialize.write_integer(this.card_tag, 3);
                        }
                        return this.serialize.close();
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the giveup_game call; only a response body is nested here, and it holds a
        /// single boolean result.
        /// </summary>
        public class matchmaking_tournament_giveup_game
        {
            
            /// <summary>
            /// Single-field response whose only tag, 0, carries result.
            /// </summary>
            public class response : SprotoTypeBase
            {
                /// <summary>
                /// Defaults to false; HasResult is what distinguishes a decoded false from a
                /// response that carried no result at all.
                /// </summary>
                private bool _result;
                private static int max_field_count = 1;
                public response() : 
                        base(max_field_count)
                {
                }
                /// <summary>
                /// Decodes immediately after the base constructor has taken the buffer, so the
                /// returned object already reflects the data.
                /// </summary>
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public bool result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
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
                /// Loops until read_tag gives -1, reading tag 0 as a boolean and sending any other
                /// tag to read_unknow_data. If read_tag returns -1 at once, result stays false and
                /// HasResult stays false.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                // The setter records tag 0 as present; a repeated tag 0 overwrites
                                // the earlier value.
                                this.result = this.deserialize.read_boolean();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Writes result only when its bit is set; a response whose result was never
                /// assigned encodes with no fields at all.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this.result, 0);
                    }
                    return this.serialize.close();
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the leave_match call, laid out exactly like giveup_game: a response with one
        /// boolean result at tag 0.
        /// </summary>
        public class matchmaking_tournament_leave_match
        {
            
            public class response : SprotoTypeBase
            {
                private bool _result;
                private static int max_field_count = 1;
                public response() : 
                        base(max_field_count)
                {
                }
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                /// <summary>
                /// Setting result marks tag 0 present regardless of whether the value is true or
                /// false.
                /// </summary>
                public bool result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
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
                /// Same loop as the other single-boolean responses: tag 0 becomes result, -1 ends
                /// the loop, and every other tag goes to read_unknow_data without touching result.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.result = this.deserialize.read_boolean();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Emits tag 0 only when HasResult would be true; otherwise the encoded body is
                /// empty.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this.result, 0);
                    }
                    return this.serialize.close();
                }
            }
        }
        
        /// <summary>
        /// Response carries a boolean result and an optional select_info; select_info in turn holds
        /// a list of card_set_info, each holding a list of integers, so decoding builds three
        /// nested levels of objects.
        /// </summary>
        public class matchmaking_tournament_random_next_card
        {

            public class response : SprotoTypeBase
            {
                private bool _result;
                /// <summary>
                /// Null until assigned or decoded; check HasRandom_info before use, because a
                /// response without tag 1 leaves this reference null.
                /// </summary>
                private c2s.matchmaking_tournament_random_next_card.response.select_info _random_info;
                /// <summary>
                /// Two tags: 0 for result and 1 for random_info.
                /// </summary>
                private static int max_field_count = 2;
                public response() : 
                        base(max_field_count)
                {
                }
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public bool result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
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
                /// Assigning, even null, marks tag 1 present, so encode will hand whatever
                /// reference is stored here to write_obj.
                /// </summary>
                public 
                        c2s.matchmaking_tournament_random_next_card.response.select_info random_info
                {
                    get
                    {
                        return _random_info;
                    }
                    set
                    {
                        this.has_field.set_field(1, true);
                        _random_info = value;
                    }
                }
                public bool HasRandom_info
                {
                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }
                /// <summary>
                /// Reads tag 0 as a boolean and tag 1 as a nested select_info; any other tag is
                /// passed to read_unknow_data. A body with only tag 0 leaves random_info null and
                /// HasRandom_info false.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.result = this.deserialize.read_boolean();
                                continue;
                            }
                            if ((tag == 1))
                            {
                                // The generic argument fixes the type produced for tag 1; it must
                                // match the type that encode writes for the round trip to hold.
                                this.random_info = this.deserialize.read_obj<c2s.matchmaking_tournament_random_next_card.response.select_info>();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Writes result then random_info in tag order, each only if its presence bit is
                /// on.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this.result, 0);
                    }
                    if (this.has_field.has_field(1))
                    {
                        this.serialize.write_obj(this.random_info, 1);
                    }
                    return this.serialize.close();
                }
                
                /// <summary>
                /// Middle level of the nested reply: a boolean select_leader at tag 0 and a list of
                /// card_set_info at tag 1, either of which may be absent.
                /// </summary>
                public class select_info : SprotoTypeBase
                {
                    private bool _select_leader;
                    /// <summary>
                    /// Null until set or decoded; the list object is stored as given, not copied,
                    /// by the setter.
                    /// </summary>
                    private List<c2s.matchmaking_tournament_random_next_card.response.select_info.card_set_info> _select_card_set;

                    private static int max_field_count = 2;
                    public select_info() : 
                            base(max_field_count)
                    {
                    }
                    public select_info(byte[] buffer) : 
                            base(max_field_count, buffer)
                    {
                        this.decode();
                    }
                    /// <summary>
                    /// Tag 0; a decoded false and an unsent value both read false here, so use
                    /// HasSelect_leader to tell them apart.
                    /// </summary>
                    public bool select_leader
                    {
                        get
                        {
                            return _select_leader;
                        }
                        set
                        {
                            this.has_field.set_field(0, true);
                            _select_leader = value;
                        }
                    }
                    public bool HasSelect_leader
                    {
                        get
                        {
                            return this.has_field.has_field(0);
                        }
                    }
                    /// <summary>
                    /// Replacing the list marks tag 1 present; changing items inside the stored
                    /// list does not touch the presence bit.
                    /// </summary>
                    public List<c2s.matchmaking_tournament_random_next_card.response.select_info.card_set_info> select_card_set
                    {
                        get
                        {
                            return _select_card_set;
                        }
                        set
                        {
                            this.has_field.set_field(1, true);
                            _select_card_set = value;
                        }
                    }
                    public bool HasSelect_card_set
                    {
                        get
                        {
                            return this.has_field.has_field(1);
                        }
                    }
                    /// <summary>
                    /// Tag 0 is read as a boolean and tag 1 as a whole list of card_set_info
                    /// through read_obj_list, which replaces any list assigned before; other tags
                    /// go to read_unknow_data.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (true)
                        {
                            tag = this.deserialize.read_tag();
                            if ((tag == -1))
                            {
                                break;
                            }
                            else
                            {
                                if ((tag == 0))
                                {
                                    this.select_leader = this.deserialize.read_boolean();
                                    continue;
                                }
                                if ((tag == 1))
                                {
                                    // Each element of the resulting list is a card_set_info with
                                    // its own single integer-list field.
                                    this.select_card_set = this.deserialize.read_obj_list<c2s.matchmaking_tournament_random_next_card.response.select_info.card_set_info>();
                                    continue;
                                }
                            }
                            this.deserialize.read_unknow_data();
                        }
                    }
                    
                    /// <summary>
                    /// Writes select_leader at tag 0 and the card set list at tag 1, skipping any
                    /// field whose bit is off.
                    /// </summary>
                    public override int encode(SprotoStream stream)
                    {
                        this.serialize.open(stream);
                        if (this.has_field.has_field(0))
                        {
                            this.serialize.write_boolean(this.select_leader, 0);
                        }
                        if (this.has_field.has_field(1))
                        {
                            // write_obj is given the whole list here, while elsewhere in this file
                            // the same method name takes a single object; the argument type picks
                            // which one runs.
                            this.serialize.write_obj(this.select_card_set, 1);
                        }
                        return this.serialize.close();
                    }
                    
                    /// <summary>
                    /// Innermost level: one list of integers at tag 0 and nothing else.
                    /// </summary>
                    public class card_set_info : SprotoTypeBase
                    {
                        /// <summary>
                        /// Null until assigned or decoded; HasInfo reports whether tag 0 was
                        /// present.
                        /// </summary>
                        private List<long> _info;

                        private static int max_field_count = 1;
                        public card_set_info() : 
                                base(max_field_count)
                        {
                        }
                        public card_set_info(byte[] buffer) : 
                                base(max_field_count, buffer)
                        {
                            this.decode();
                        }
                        /// <summary>
                        /// Assigning a list, including an empty one, marks tag 0 present.
                        /// </summary>
                        public List<long> info
                        {
                            get
                            {
                                return _info;
                            }
                            set
                            {
                                this.has_field.set_field(0, true);
                                _info = value;
                            }
                        }
                        public bool HasInfo
                        {
                            get
                            {
                                return this.has_field.has_field(0);
                            }
                        }
                        /// <summary>
                        /// Tag 0 is read with read_integer_list, the counterpart of the list
                        /// overload of write_integer used in encode.
                        /// </summary>
                        protected override void decode()
                        {
                            int tag = -1;
                            while (true)
                            {
                                tag = this.deserialize.read_tag();
                                if ((tag == -1))
                                {
                                    break;
                                }
                                else
                                {
                                    if ((tag == 0))
                                    {
                                        // The decoded list replaces any earlier one; a repeated
                                        // tag 0 keeps only the last list read.
                                        this.info = this.deserialize.read_integer_list();
                                        continue;
                                    }
                                }
                                this.deserialize.read_unknow_data();
                            }
                        }
                        
                        /// <summary>
                        /// write_integer receives the List&lt;long&gt; here, the list overload that
                        /// pairs with read_integer_list in decode. An empty list still has its bit
                        /// set and is passed through, so it differs from leaving info unassigned.
                        /// </summary>
                        public override int encode(SprotoStream stream)
                        {
                            this.serialize.open(stream);
                            if (this.has_field.has_field(0))
                            {
                                this.serialize.write_integer(this.info, 0);
                            }
                            return this.serialize.close();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Wrapper for the start_game call; its response holds one boolean result at tag 0, like
        /// giveup_game and leave_match.
        /// </summary>
        public class matchmaking_tournament_start_game
        {
            
            public class response : SprotoTypeBase
            {
                private bool _result;
                private static int max_field_count = 1;
                public response() : 
                        base(max_field_count)
                {
                }
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public bool result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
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
                /// Reads tag 0 into result through the setter and sends all other tags to
                /// read_unknow_data until read_tag returns -1.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.result = this.deserialize.read_boolean();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Writes the single boolean only when it was set; otherwise close is called right
                /// after open.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this.result, 0);
                    }
                    return this.serialize.close();
                }
            }
        }
        
        /// <summary>
        /// Request sends a level number at tag 0 and the response returns a boolean result at tag
        /// 0; the normal and prefect reward wrappers below use the same layout.
        /// </summary>
        public class mission_earn_mission_clear_reward
        {
            
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// Starts at 0; because 0 is also a valid integer to send, HasLevel is the only
                /// sign that a level was actually supplied.
                /// </summary>
                private long _level;
                private static int max_field_count = 1;
                public request() : 
                        base(max_field_count)
                {
                }
                public request(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                /// <summary>
                /// Any assignment, including level 0, sets tag 0 present and will be written by
                /// encode.
                /// </summary>
                public long level
                {
                    get
                    {
                        return _level;
                    }
                    set
                    {
                        this.has_field.set_field(0, true);
                        _level = value;
                    }
                }
                public bool HasLevel
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                /// <summary>
                /// Tag 0 is read as an integer into level; a body without tag 0 leaves level 0 and
                /// HasLevel false.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.level = this.deserialize.read_integer();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Example: a request with level set to 12 writes one integer field at tag 0; a
                /// request built with no setter calls writes no fields.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.level, 0);
                    }
                    return this.serialize.close();
                }
            }
            
            /// <summary>
            /// Response holding one boolean result at tag 0.
            /// </summary>
            public class response : SprotoTypeBase
            {
                private bool _result;
                private static int max_field_count = 1;
                public response() : 
                        base(max_field_count)
                {
                }
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public bool result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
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
                /// Tag 0 becomes result; unknown tags are passed to read_unknow_data rather than
                /// stored.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.result = this.deserialize.read_boolean();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Emits tag 0 only if result was assigned or decoded.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this.result, 0);
                    }
                    return this.serialize.close();
                }
            }
        }
        
        /// <summary>
        /// Same shape as mission_earn_mission_clear_reward: an integer level in the request and a
        /// boolean result in the response, both at tag 0.
        /// </summary>
        public class mission_earn_mission_normal_reward
        {
            
            public class request : SprotoTypeBase
            {
                private long _level;
                private static int max_field_count = 1;
                public request() : 
                        base(max_field_count)
                {
                }
                /// <summary>
                /// Constructs and decodes in one step; decode runs only after the base constructor
                /// has taken the buffer.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    this.decode();
                }
                public long level
                {
                    get
                    {
                        return _level;
                    }
                    set
                    {
                        this.has_field.set_field(0, true);
                        _level = value;
                    }
                }
                public bool HasLevel
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                /// <summary>
                /// Reads tag 0 as an integer into level through the setter, then stops at the -1
                /// end marker.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.level = this.deserialize.read_integer();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Writes level at tag 0 only when its presence bit is set.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.level, 0);
                    }
                    return this.serialize.close();
                }
            }
            
            /// <summary>
            /// Single boolean response; a result of false that was set is still encoded, because
            /// presence rather than value decides.
            /// </summary>
            public class response : SprotoTypeBase
            {
                private bool _result;
                private static int max_field_count = 1;
                public response() : 
                        base(max_field_count)
                {
                }
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public bool result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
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
                /// Tag 0 is read with read_boolean; any other tag goes to read_unknow_data and
                /// leaves result untouched.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.result = this.deserialize.read_boolean();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this.result, 0);
                    }
                    return this.serialize.close();
                }
            }
        }
        
        /// <summary>
        /// Same request and response layout as the clear and normal reward wrappers; only the
        /// enclosing class name differs, so the request body is built with the same serializer
        /// calls for the same level.
        /// </summary>
        public class mission_earn_mission_prefect_reward
        {
            
            public class request : SprotoTypeBase
            {
                private long _level;
                private static int max_field_count = 1;
                public request() : 
                        base(max_field_count)
                {
                }
                public request(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public long level
                {
                    get
                    {
                        return _level;
                    }
                    set
                    {
                        this.has_field.set_field(0, true);
                        _level = value;
                    }
                }
                public bool HasLevel
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                /// <summary>
                /// Reads level from tag 0 and ignores nothing silently: every other tag is routed
                /// to read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.level = this.deserialize.read_integer();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Writes level as an integer at tag 0 when set.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.level, 0);
                    }
                    return this.serialize.close();
                }
            }
            
            /// <summary>
            /// One boolean result at tag 0.
            /// </summary>
            public class response : SprotoTypeBase
            {
                private bool _result;
                private static int max_field_count = 1;
                public response() : 
                        base(max_field_count)
                {
                }
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public bool result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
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
                /// result is assigned through its setter so HasResult turns true only when tag 0
                /// actually arrived.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.result = this.deserialize.read_boolean();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this.result, 0);
                    }
                    return this.serialize.close();
                }
            }
        }
        
        /// <summary>
        /// Request carries an integer level at tag 0 and a list of integers at tag 1; the response
        /// is a single boolean result.
        /// </summary>
        public class mission_start_solo_game
        {
            
            public class request : SprotoTypeBase
            {
                private long _level;
                /// <summary>
                /// Null until set or decoded; the setter stores the list reference as given.
                /// </summary>
                private List<long> _pokemon_list;
                private static int max_field_count = 2;
                public request() : 
                        base(max_field_count)
                {
                }
                public request(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public long level
                {
                    get
                    {
                        return _level;
                    }
                    set
                    {
                        this.has_field.set_field(0, true);
                        _level = value;
                    }
                }
                public bool HasLevel
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                /// <summary>
                /// Assigning the list marks tag 1 present; later edits to that same list object
                /// change what encode writes without touching the bit.
                /// </summary>
                public List<long> pokemon_list
                {
                    get
                    {
                        return _pokemon_list;
                    }
                    set
                    {
                        this.has_field.set_field(1, true);
                        _pokemon_list = value;
                    }
                }
                public bool HasPokemon_list
                {
                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }
                /// <summary>
                /// Tag 0 is an integer and tag 1 an integer list read by read_integer_list; a body
                /// with only tag 0 leaves the list null and HasPokemon_list false.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.level = this.deserialize.read_integer();
                                continue;
                            }
                            if ((tag == 1))
                            {
                                // The whole list is replaced on each tag 1, so a repeated tag
                                // keeps only the last list.
                                this.pokemon_list = this.deserialize.read_integer_list();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Example: with level 3 and a list holding 7 and 9, tag 0 is written as the
                /// integer 3 and tag 1 as the two-element list through the list overload of
                /// write_integer; leaving the list unset drops tag 1 entirely rather than writing
                /// an empty list.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.level, 0);
                    }
                    if (this.has_field.has_field(1))
                    {
                        this.serialize.write_integer(this.pokemon_list, 1);
                    }
                    return this.serialize.close();
                }
            }
            
            /// <summary>
            /// Boolean result at tag 0, with the same presence rules as the other single-result
            /// responses.
            /// </summary>
            public class response : SprotoTypeBase
            {
                private bool _result;
                private static int max_field_count = 1;
                public response() : 
                        base(max_field_count)
                {
                }
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public bool result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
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
                /// Loops until -1, taking tag 0 as result and routing any other tag to
                /// read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.result = this.deserialize.read_boolean();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this.result, 0);
                    }
                    return this.serialize.close();
                }
            }
        }
        
        /// <summary>
        /// Request sends one integer legue_tag at tag 0; the response returns one boolean result at
        /// tag 0.
        /// </summary>
        public class mission_unlock_mission_legue
        {
            
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// Defaults to 0; HasLegue_tag separates a sent 0 from a missing value.
                /// </summary>
                private long _legue_tag;
                private static int max_field_count = 1;
                public request() : 
                        base(max_field_count)
                {
                }
                public request(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public long legue_tag
                {
                    get
                    {
                        return _legue_tag;
                    }
                    set
                    {
                        this.has_field.set_field(0, true);
                        _legue_tag = value;
                    }
                }
                public bool HasLegue_tag
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                /// <summary>
                /// Tag 0 is read as an integer into legue_tag; other tags go to read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.legue_tag = this.deserialize.read_integer();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Writes legue_tag only when it was set, using the integer writer at tag 0.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.legue_tag, 0);
                    }
                    return this.serialize.close();
                }
            }
            
            /// <summary>
            /// One-field boolean response.
            /// </summary>
            public class response : SprotoTypeBase
            {
                private bool _result;
                private static int max_field_count = 1;
                public response() : 
                        base(max_field_count)
                {
                }
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public bool result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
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
                /// result is filled only from tag 0; a body with other tags alone leaves it false
                /// and HasResult false.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.result = this.deserialize.read_boolean();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this.result, 0);
                    }
                    return this.serialize.close();
                }
            }
        }
        
        /// <summary>
        /// Request wraps one message_info object at tag 0; the response returns result as an
        /// integer rather than a boolean, unlike every other response in this file.
        /// </summary>
        public class msgserver_send_message_req
        {
            
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// Null until assigned or decoded; the nested object holds the recipient, text and
                /// channel.
                /// </summary>
                private c2s.msgserver_send_message_req.request.message_info _message;
                private static int max_field_count = 1;
                public request() : 
                        base(max_field_count)
                {
                }
                public request(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                /// <summary>
                /// Assigning, even null, marks tag 0 present, so encode will pass the stored
                /// reference to write_obj.
                /// </summary>
                public 
                        c2s.msgserver_send_message_req.request.message_info message
                {
                    get
                    {
                        return _message;
                    }
                    set
                    {
                        this.has_field.set_field(0, true);
                        _message = value;
                    }
                }
                public bool HasMessage
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                /// <summary>
                /// Tag 0 is read as a nested message_info object; the loop ends on -1 and sends
                /// other tags to read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                // The type argument decides which class is built for tag 0; it
                                // must match what encode writes.
                                this.message = this.deserialize.read_obj<c2s.msgserver_send_message_req.request.message_info>();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Writes the nested message at tag 0 only when its bit is set.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_obj(this.message, 0);
                    }
                    return this.serialize.close();
                }
                
                /// <summary>
                /// Three fields: recv_id as an integer at tag 0, content as a string at tag 1 and
                /// channel as an integer at tag 2.
                /// </summary>
                public class message_info : SprotoTypeBase
                {
                    private long _recv_id;
                    /// <summary>
                    /// Null until set or decoded, unlike the two integer fields, which default to
                    /// 0.
                    /// </summary>
                    private string _content;
                    private long _channel;
                    private static int max_field_count = 3;
                    public message_info() : 
                            base(max_field_count)
                    {
                    }
                    public message_info(byte[] buffer) : 
                            base(max_field_count, buffer)
                    {
                        this.decode();
                    }
                    public long recv_id
                    {
                        get
                        {
                            return _recv_id;
                        }
                        set
                        {
                            this.has_field.set_field(0, true);
                            _recv_id = value;
                        }
                    }
                    public bool HasRecv_id
                    {
                        get
                        {
                            return this.has_field.has_field(0);
                        }
                    }
                    /// <summary>
                    /// Assigning any string, including an empty one or null, marks tag 1 present.
                    /// </summary>
                    public string content
                    {
                        get
                        {
                            return _content;
                        }
                        set
                        {
                            this.has_field.set_field(1, true);
                            _content = value;
                        }
                    }
                    public bool HasContent
                    {
                        get
                        {
                            return this.has_field.has_field(1);
                        }
                    }
                    public long channel
                    {
                        get
                        {
                            return _channel;
                        }
                        set
                        {
                            this.has_field.set_field(2, true);
                            _channel = value;
                        }
                    }
                    public bool HasChannel
                    {
                        get
                        {
                            return this.has_field.has_field(2);
                        }
                    }
                    /// <summary>
                    /// Each known tag is read with the matching reader, integers for 0 and 2 and
                    /// read_string for 1, and stored through its setter so presence bits follow the
                    /// data.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (true)
                        {
                            tag = this.deserialize.read_tag();
                            if ((tag == -1))
                            {
                                break;
                            }
                            else
                            {
                                if ((tag == 0))
                                {
                                    this.recv_id = this.deserialize.read_integer();
                                    continue;
                                }
                                if ((tag == 1))
                                {
                                    // read_string pairs with write_string in encode; a repeated
                                    // tag 1 keeps the last string.
                                    this.content = this.deserialize.read_string();
                                    continue;
                                }
                                if ((tag == 2))
                                {
                                    this.channel = this.deserialize.read_integer();
                                    continue;
                                }
                            }
                            this.deserialize.read_unknow_data();
                        }
                    }
                    
                    /// <summary>
                    /// Example: setting recv_id to 42 and content to a short text but leaving
                    /// channel unset writes tags 0 and 1 only; a receiver decoding it sees
                    /// HasChannel false and channel 0.
                    /// </summary>
                    public override int encode(SprotoStream stream)
                    {
                        this.serialize.open(stream);
                        if (this.has_field.has_field(0))
                        {
                            this.serialize.write_integer(this.recv_id, 0);
                        }
                        if (this.has_field.has_field(1))
                        {
                            this.serialize.write_string(this.content, 1);
                        }
                        if (this.has_field.has_field(2))
                        {
                            this.serialize.write_integer(this.channel, 2);
                        }
                        return this.serialize.close();
                    }
                }
            }
            
            /// <summary>
            /// Response whose result is an integer; this class gives no meaning to particular
            /// numbers.
            /// </summary>
            public class response : SprotoTypeBase
            {
                /// <summary>
                /// A long rather than a bool, so it is read and written with the integer reader and
                /// writer, not the boolean ones.
                /// </summary>
                private long _result;
                private static int max_field_count = 1;
                public response() : 
                        base(max_field_count)
                {
                }
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public long result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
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
                /// Tag 0 is read with read_integer; a body without it leaves result 0 and HasResult
                /// false.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.result = this.deserialize.read_integer();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Writes result with write_integer at tag 0 when it is present.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.result, 0);
                    }
                    return this.serialize.close();
                }
            }
        }
        
        /// <summary>
        /// Stands directly under c2s rather than under a call wrapper and carries two integers,
        /// type at tag 0 and session at tag 1.
        /// </summary>
        public class package : SprotoTypeBase
        {
            /// <summary>
            /// Both backing fields default to 0; the presence bits record which ones were actually
            /// set.
            /// </summary>
            private long _type;
            private long _session;
            private static int max_field_count = 2;
            public package() : 
                    base(max_field_count)
            {
            }
            public package(byte[] buffer) : 
                    base(max_field_count, buffer)
            {
                this.decode();
            }
            /// <summary>
            /// Setting type marks tag 0 present even when the value is 0.
            /// </summary>
            public long type
            {
                get
                {
                    return _type;
                }
                set
                {
                    this.has_field.set_field(0, true);
                    _type = value;
                }
            }
            public bool HasType
            {
                get
                {
                    return this.has_field.has_field(0);
                }
            }
            /// <summary>
            /// Tag 1; HasSession is the only way to tell a session of 0 that was sent from one that
            /// was omitted.
            /// </summary>
            public long session
            {
                get
                {
                    return _session;
                }
                set
                {
                    this.has_field.set_field(1, true);
                    _session = value;
                }
            }
            public bool HasSession
            {
                get
                {
                    return this.has_field.has_field(1);
                }
            }
            /// <summary>
            /// Reads tag 0 into type and tag 1 into session, both as integers, until read_tag
            /// returns -1.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while (true)
                {
                    tag = this.deserialize.read_tag();
                    if ((tag == -1))
                    {
                        break;
                    }
                    else
                    {
                        if ((tag == 0))
                        {
                            this.type = this.deserialize.read_integer();
                            continue;
                        }
                        if ((tag == 1))
                        {
                            this.session = this.deserialize.read_integer();
                            continue;
                        }
                    }
                    this.deserialize.read_unknow_data();
                }
            }
            
            /// <summary>
            /// Example: type 5 with session explicitly set to 0 writes both tags, while leaving
            /// session unassigned writes only tag 0; a decoder can tell these apart through
            /// HasSession even though both read back as session 0.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0))
                {
                    this.serialize.write_integer(this.type, 0);
                }
                if (this.has_field.has_field(1))
                {
                    this.serialize.write_integer(this.session, 1);
                }
                return this.serialize.close();
            }
        }
        
        /// <summary>
        /// Wrapper whose response holds a boolean result at tag 0 and a list of c2s.item_info
        /// rewards at tag 1.
        /// </summary>
        public class payment_earn_first_payment_pokemon_reward
        {
            
            public class response : SprotoTypeBase
            {
                private bool _result;
                /// <summary>
                /// List of c2s.item_info, a type declared outside this class; null until set or
                /// decoded.
                /// </summary>
                private List<c2s.item_info> _reward_item;
                private static int max_field_count = 2;
                public response() : 
                        base(max_field_count)
                {
                }
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                public bool result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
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
                /// Assigning the list marks tag 1 present; the reference is stored as given.
                /// </summary>
                public List<c2s.item_info> reward_item
                {
                    get
                    {
                        return _reward_item;
                    }
                    set
                    {
                        this.has_field.set_field(1, true);
                        _reward_item = value;
                    }
                }
                public bool HasReward_item
                {
                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }
                /// <summary>
                /// Tag 0 is read as a boolean and tag 1 as a whole list of item_info through
                /// read_obj_list; a body with only tag 0 leaves reward_item null.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.result = this.deserialize.read_boolean();
                                continue;
                            }
                            if ((tag == 1))
                            {
                                // The list replaces any earlier one, so a repeated tag 1 keeps
                                // only the last list read.
                                this.reward_item = this.deserialize.read_obj_list<c2s.item_info>();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Writes result then the reward list in tag order, skipping whichever was not set.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this.result, 0);
                    }
                    if (this.has_field.has_field(1))
                    {
                        // The whole list goes to write_obj, the same call used for single nested
                        // objects, with the overload chosen by argument type.
                        this.serialize.write_obj(this.reward_item, 1);
                    }
                    return this.serialize.close();
                }
            }
        }
        
        public partial class payment_request_start
        {
            
            /// <summary>
            /// Request with three fields: payment_channel as a string at tag 0, payment_platform as
            /// a string at tag 1 and payment_id as an integer at tag 2.
            /// </summary>
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// The two string fields start null and payment_id starts at 0; presence bits show
                /// which were provided.
                /// </summary>
                private string _payment_channel;
                private string _payment_platform;
                private long _payment_id;
                private static int max_field_count = 3;
                public request() : 
                        base(max_field_count)
                {
                }
                public request(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                /// <summary>
                /// Assigning any string, including null, marks tag 0 present.
                /// </summary>
                public string payment_channel
                {
                    get
                    {
                        return _payment_channel;
                    }
                    set
                    {
                        this.has_field.set_field(0, true);
                        _payment_channel = value;
                    }
                }
                public bool HasPayment_channel
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                public string payment_platform
                {
                    get
                    {
                        return _payment_platform;
                    }
                    set
                    {
                        this.has_field.set_field(1, true);
                        _payment_platform = value;
                    }
                }
                public bool HasPayment_platform
                {
                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }
                /// <summary>
                /// Tag 2, the only integer in this request.
                /// </summary>
                public long payment_id
                {
                    get
                    {
                        return _payment_id;
                    }
                    set
                    {
                        this.has_field.set_field(2, true);
                        _payment_id = value;
                    }
                }
                public bool HasPayment_id
                {
                    get
                    {
                        return this.has_field.has_field(2);
                    }
                }
                /// <summary>
                /// Strings at tags 0 and 1 are read with read_string and the integer at tag 2 with
                /// read_integer, each through its setter; other tags go to read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                this.payment_channel = this.deserialize.read_string();
                                continue;
                            }
                            if ((tag == 1))
                            {
                                this.payment_platform = this.deserialize.read_string();
                                continue;
                            }
                            if ((tag == 2))
                            {
                                this.payment_id = this.deserialize.read_integer();
                                continue;
                            }
                        }
                        this.deserialize.read_unknow_data();
                    }
                }
                
                /// <summary>
                /// Example: setting only payment_id to 100 writes just tag 2, and decoding that
                /// output leaves both strings null with HasPayment_channel and HasPayment_platform
                /// false.
                /// </summary>
                public override int encode(SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_string(this.payment_channel, 0);
                    }
                    if (this.has_field.has_field(1))
                    {
                        this.serialize.write_string(this.payment_platform, 1);
                    }
                    if (this.has_field.has_field(2))
                    {
                        this.serialize.write_integer(this.payment_id, 2);
                    }
                    return this.serialize.close();
                }
            }
            
            public partial class response : SprotoTypeBase
            {
                /// <summary>
                /// payment_info is tag 0, result tag 1 and payment_no tag 2; the boolean sits
                /// between the two strings in tag order, so decode must follow these tag numbers,
                /// not field types.
                /// </summary>
                private string _payment_info;
                private bool _result;
                private string _payment_no;
                /// <summary>
                /// Creates an empty response with no presence bits set.
                /// </summary>
                public response() : 
                        base(max_field_count)
                {
                }
                /// <summary>
                /// Decodes the buffer right after the base constructor has received it, so the new
                /// object already carries the three fields that were present.
                /// </summary>
                public response(byte[] buffer) : 
                        base(max_field_count, buffer)
                {
                    this.decode();
                }
                /// <summary>
                /// Tag 0; assigning marks it present even if the string is empty.
                /// </summary>
                public string payment_info
                {
                    get
                    {
                        return _payment_info;
                    }
                    set
                    {
                        this.has_field.set_field(0, true);
                        _payment_info = value;
                    }
                }
                public bool HasPayment_info
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                /// <summary>
                /// Tag 1; a decoded false and an absent result both read false, so check HasResult.
                /// </summary>
                public bool result
                {
                    get
                    {
                        return _result;
                    }
                    set
                    {
                        this.has_field.set_field(1, true);
                        _result = value;
                    }
                }
                public bool HasResult
                {
                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }
                /// <summary>
                /// Tag 2, the second string field of this response.
                /// </summary>
                public string payment_no
                {
                    get
                    {
                        return _payment_no;
                    }
                    set
                    {
                        this.has_field.set_field(2, true);
                        _payment_no = value;
                    }
                }
                public bool HasPayment_no
                {
                    get
                    {
                        return this.has_field.has_field(2);
                    }
                }
                /// <summary>
                /// Example: a body carrying tag 1 as true and tag 2 as a string leaves payment_info
                /// null and HasPayment_info false, while result becomes true and payment_no holds
                /// the decoded string.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (true)
                    {
                        tag = this.deserialize.read_tag();
                        if ((tag == -1))
                        {
                            break;
                        }
                        else
                        {
                            if ((tag == 0))
                            {
                                // Read with read_string; a repeated tag 0 overwrites the earlier
                                // value.
                                this.payment_info = this.deserialize.read_string();
                                continue;
                            }
                            if ((tag == 1))
                            {
                                // Read with read_boolean, the only non-string field of this
                                // response.
                                this.result = this.deserialize.read_boolean();
                                continue;
                            }
                            if ((tag == 2))
                            {
                                this.payment_no = this.deserialize.read_string();
                                continue;
                            }
                        }
                        // Any tag other than 0, 1 or 2 is passed to read_unknow_data and changes
                        // no field or presence bit.
                        this.deserialize.read_unknow_data();
                    }
                }
            }
        }
    }
}
