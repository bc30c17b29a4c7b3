/*
 * Defines server-to-client gameplay messages and the profile records they carry. Each is a
 * SprotoTypeBase subclass that keeps its values in private fields behind properties. Every setter
 * marks a numbered bit in the inherited has_field set, and the matching Has* property reads that
 * bit back, so a stored zero, false or null can be told apart from a value never set. encode opens
 * the serializer on a stream, writes only the marked fields under their tag numbers and returns
 * what close returns; decode reads tags until -1 and sends each value through the matching setter,
 * so decoded fields come back marked as well. Profiles nest: player profiles hold card lists,
 * pokemon profiles hold skill and buff lists, and buff profiles hold damage-info lists.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    // s2c
    public partial class s2c
    {
        public partial class gameplay_log_startround
        {
            public partial class request : SprotoTypeBase
            {
                /// <summary>
                /// Field count for this message. The tags that encode checks below (0, 1 and 2)
                /// must each stay under it, so adding a tag 3 means raising this to 4.
                /// </summary>
                protected static int max_field_count = 3;

                /// <summary>
                /// Writes each field whose has_field bit is set under its own tag: player_id as tag
                /// 0, round_count as tag 1, fatigue as a boolean under tag 2. A field whose bit is
                /// clear is left out of the output, not written as zero. For example, with only
                /// round_count marked, only tag 1 is written, and a reader sees HasRound_count true
                /// while its other Has* checks are false.
                /// </summary>
                public override int encode(SprotoStream stream) 
                {
                    // open has to come before any write_* call, and close has to come after the
                    // last one; write calls made outside that pair would not be part of this
                    // message's output.
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.player_id,0);
                    }
                    if (this.has_field.has_field(1))
                    {
                        this.serialize.write_integer(this.round_count,1);
                    }
                    if (this.has_field.has_field(2))
                    {
                        this.serialize.write_boolean(this.fatigue,2);
                    }
                    // Returns what close returns, which ends the output of this message; callers
                    // take the int as the result of encode.
                    return serialize.close();
                }
            }
        }

        /// <summary>
        /// Outer name for the use-card log message; it holds no fields itself, and the payload
        /// lives in the nested request class.
        /// </summary>
        public class gameplay_log_use_card
        {
            public gameplay_log_use_card()
            {
            }

            /// <summary>
            /// Payload of the use-card log: the acting player's id under tag 0, the card profile
            /// under tag 1 and a list of target ids under tag 2.
            /// </summary>
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// Passed to the base constructors; the three tags used in decode and encode, 0 to
                /// 2, each fall below it.
                /// </summary>
                protected static int max_field_count = 3;

                /// <summary>
                /// Builds an empty request with no has_field bits set, so encode writes no fields
                /// until properties are assigned.
                /// </summary>
                public request() : base(max_field_count)
                {
                }
                
                /// <summary>
                /// Builds a request from received bytes: the base constructor takes the buffer
                /// first, and decode then reads it, so every field present in the buffer is filled
                /// and marked by the time construction returns.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    this.decode();
                }
                
                /// <summary>
                /// Holds the acting player's id; reads as 0 until set, so use HasSource_player_id
                /// to tell a real 0 from a missing one.
                /// </summary>
                private long _source_player_id;
                public long source_player_id
                {
                    get
                    {
                        return this._source_player_id;
                    }
                    set
                    {
                        // Marks tag 0 before storing, so even assigning 0 makes encode write the
                        // field.
                        this.has_field.set_field(0, true);
                        this._source_player_id = value;
                    }
                }
                /// <summary>
                /// True once source_player_id has been assigned, either directly or by decode when
                /// tag 0 was in the buffer.
                /// </summary>
                public bool HasSource_player_id
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                
                /// <summary>
                /// Holds the played card's profile; null until set or decoded.
                /// </summary>
                private s2c.gameplay_card_profile _channel;
                public s2c.gameplay_card_profile channel
                {
                    get
                    {
                        return this._channel;
                    }
                    set
                    {
                        // Setting the bit marks tag 1 as present even when value is null, and
                        // encode then passes that null to write_obj.
                        this.has_field.set_field(1, true);
                        this._channel = value;
                    }
                }
                public bool HasChannel
                {
                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }
                
                /// <summary>
                /// List of target ids; the setter stores the list reference it is given, so later
                /// changes made to that list through the caller's reference show up at encode time.
                /// </summary>
                private List<long> _target_list;
                public List<long> target_list
                {
                    get
                    {
                        return this._target_list;
                    }
                    set
                    {
                        // Marks tag 2; an empty list assigned here still counts as present and is
                        // encoded.
                        this.has_field.set_field(2, true);
                        this._target_list = value;
                    }
                }
                /// <summary>
                /// True once target_list has been assigned, including with an empty or null list.
                /// </summary>
                public bool HasTarget_list
                {
                    get
                    {
                        return this.has_field.has_field(2);
                    }
                }

                /// <summary>
                /// Fills fields from the deserializer that the buffer constructor set up. Each
                /// read_tag call returns the next tag number, or -1 when no fields remain, which
                /// ends the loop. Fields missing from the buffer are skipped, so their Has* checks
                /// stay false and their values stay at 0 or null.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    // The assignment inside the condition fetches the next tag and tests it in one
                    // step; a buffer with no fields makes the first call return -1, so the loop
                    // body never runs.
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                // Goes through the property setter, not the backing field, so tag
                                // 0's has_field bit is set as it would be by a caller.
                                this.source_player_id = this.deserialize.read_integer();
                                break;
                            case 1:
                                // Reads a nested message and builds a gameplay_card_profile from
                                // it.
                                this.channel = this.deserialize.read_obj<s2c.gameplay_card_profile>();
                                break;
                            case 2:
                                // Reads tag 2 as a list of integers to match the List<long> type
                                // of target_list.
                                this.target_list = this.deserialize.read_integer_list();
                                break;
                            default:
                                // Consumes the value of any tag not listed above so the next
                                // read_tag call starts at the following field; a buffer carrying
                                // tag 5, for instance, has that value read and ignored.
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }
                
                /// <summary>
                /// Writes the marked fields in tag order 0, 1, 2, so the output lists fields in the
                /// same order decode's switch handles them.
                /// </summary>
                public override int encode(SprotoStream stream) 
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.source_player_id,0);
                    }
                    if (this.has_field.has_field(1))
                    {
                        // The card profile is written as a nested object under tag 1, the form
                        // decode reads back with read_obj.
                        this.serialize.write_obj(this.channel,1);
                    }
                    if (this.has_field.has_field(2))
                    {
                        // The id list goes out under tag 2 through write_integer, taking the whole
                        // List<long>.
                        this.serialize.write_integer(this.target_list,2);
                    }
                    return serialize.close();
                }
            }
        }

        /// <summary>
        /// Outer name for the use-finish log message; the data sits in the nested request.
        /// </summary>
        public class gameplay_log_use_finish
        {
            public gameplay_log_use_finish()
            {
            }

            /// <summary>
            /// Payload carrying only a card profile. Here that profile uses tag 0, while in
            /// gameplay_log_use_card the same kind of field uses tag 1; tag numbers belong to each
            /// message on its own.
            /// </summary>
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0, so the count is 1.
                /// </summary>
                protected static int max_field_count = 1;

                public request() : base(max_field_count)
                {
                }
                
                /// <summary>
                /// The base constructor takes the buffer and decode then fills channel if tag 0 is
                /// present.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    this.decode();
                }
                
                /// <summary>
                /// Card profile for the finished use; null until set or decoded.
                /// </summary>
                private s2c.gameplay_card_profile _channel;
                public s2c.gameplay_card_profile channel
                {
                    get
                    {
                        return this._channel;
                    }
                    set
                    {
                        // Marks tag 0 even for a null value, so encode will pass that null to
                        // write_obj.
                        this.has_field.set_field(0, true);
                        this._channel = value;
                    }
                }
                public bool HasChannel
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Same tag loop as the other messages, with a single case; any other tag is
                /// consumed and skipped.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                // Builds the nested gameplay_card_profile from the sub-message
                                // under tag 0.
                                this.channel = this.deserialize.read_obj<s2c.gameplay_card_profile>();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }
                
                /// <summary>
                /// Writes channel only when its bit is set; with nothing set, only open and close
                /// run.
                /// </summary>
                public override int encode(SprotoStream stream) 
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_obj(this.channel,0);
                    }
                    return serialize.close();
                }
            }
        }

        /// <summary>
        /// Outer name for the withered log message, which names a target id and a source id.
        /// </summary>
        public class gameplay_log_withered
        {
            public gameplay_log_withered()
            {
            }

            /// <summary>
            /// Request with two integer fields: target_id under tag 0 and source_id under tag 1.
            /// </summary>
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// Two tags, 0 and 1, so the count is 2.
                /// </summary>
                protected static int max_field_count = 2;

                public request() : base(max_field_count)
                {
                }
                
                /// <summary>
                /// The buffer goes to the base first, then decode fills whichever of the two ids
                /// the buffer holds.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    this.decode();
                }
                
                /// <summary>
                /// Target id, 0 until set; HasTarget_id separates an unset value from a real 0.
                /// </summary>
                private long _target_id;
                public long target_id
                {
                    get
                    {
                        return this._target_id;
                    }
                    set
                    {
                        // Tag 0 is marked on every assignment, whatever the value.
                        this.has_field.set_field(0, true);
                        this._target_id = value;
                    }
                }
                public bool HasTarget_id
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                
                /// <summary>
                /// Source id, stored and marked the same way under tag 1.
                /// </summary>
                private long _source_id;
                public long source_id
                {
                    get
                    {
                        return this._source_id;
                    }
                    set
                    {
                        // Marks tag 1; setting source_id alone means encode writes only tag 1.
                        this.has_field.set_field(1, true);
                        this._source_id = value;
                    }
                }
                public bool HasSource_id
                {
                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }

                /// <summary>
                /// Reads target_id from tag 0 and source_id from tag 1 in whatever order the tags
                /// come; the switch does not depend on order.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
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
                
                /// <summary>
                /// For example, with target_id = 4 set and source_id never set, only tag 0 with
                /// value 4 is written, and decoding that output gives HasSource_id false.
                /// </summary>
                public override int encode(SprotoStream stream) 
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.target_id,0);
                    }
                    if (this.has_field.has_field(1))
                    {
                        this.serialize.write_integer(this.source_id,1);
                    }
                    return serialize.close();
                }
            }
        }

        /// <summary>
        /// Outer name for the auto-passed notice, whose request names one player.
        /// </summary>
        public class gameplay_notify_autopassed
        {
            public gameplay_notify_autopassed()
            {
            }

            /// <summary>
            /// Request with one integer field, player_id under tag 0.
            /// </summary>
            public class request : SprotoTypeBase
            {
                protected static int max_field_count = 1;

                public request() : base(max_field_count)
                {
                }
                
                /// <summary>
                /// Decodes the buffer right after the base constructor takes it, so player_id is
                /// ready on return.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    this.decode();
                }
                
                /// <summary>
                /// Player id, 0 until set or decoded.
                /// </summary>
                private long _player_id;
                public long player_id
                {
                    get
                    {
                        return this._player_id;
                    }
                    set
                    {
                        // Marks tag 0 so encode includes player_id even when it is 0.
                        this.has_field.set_field(0, true);
                        this._player_id = value;
                    }
                }
                public bool HasPlayer_id
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Reads tag 0 into player_id; every other tag is consumed by read_unknow_data.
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
                /// Writes tag 0 only when player_id was set or decoded; otherwise the message
                /// carries no fields.
                /// </summary>
                public override int encode(SprotoStream stream) 
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.player_id,0);
                    }
                    return serialize.close();
                }
            }
        }

        /// <summary>
        /// Outer name for the show-time-end notice, carrying the player the show time belongs to.
        /// </summary>
        public class gameplay_notify_show_time_end
        {
            public gameplay_notify_show_time_end()
            {
            }

            /// <summary>
            /// Request with show_time_player under tag 0 only.
            /// </summary>
            public class request : SprotoTypeBase
            {
                protected static int max_field_count = 1;

                public request() : base(max_field_count)
                {
                }
                
                /// <summary>
                /// The base takes the buffer, then decode fills show_time_player if tag 0 is
                /// present.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    this.decode();
                }
                
                /// <summary>
                /// Player id for the show time, stored as a long and marked under tag 0 when set.
                /// </summary>
                private long _show_time_player;
                public long show_time_player
                {
                    get
                    {
                        return this._show_time_player;
                    }
                    set
                    {
                        // Any assignment, 0 included, marks tag 0 for encoding.
                        this.has_field.set_field(0, true);
                        this._show_time_player = value;
                    }
                }
                public bool HasShow_time_player
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Single-case tag loop; unknown tags are read and dropped so decoding keeps going.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.show_time_player = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }
                
                /// <summary>
                /// Writes show_time_player under tag 0 when marked.
                /// </summary>
                public override int encode(SprotoStream stream) 
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.show_time_player,0);
                    }
                    return serialize.close();
                }
            }
        }

        /// <summary>
        /// Outer name for the show-time-start notice, which adds a flag beside the player id that
        /// the end notice carries.
        /// </summary>
        public class gameplay_notify_show_time_start
        {
            public gameplay_notify_show_time_start()
            {
            }

            /// <summary>
            /// Request with show_time_player under tag 0 and is_best_showtime as a boolean under
            /// tag 1.
            /// </summary>
            public class request : SprotoTypeBase
            {
                /// <summary>
                /// Tags 0 and 1, so the count is 2.
                /// </summary>
                protected static int max_field_count = 2;

                public request() : base(max_field_count)
                {
                }
                
                /// <summary>
                /// The base takes the buffer and decode then fills both fields from it.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    this.decode();
                }
                
                /// <summary>
                /// Same field and tag as in gameplay_notify_show_time_end.
                /// </summary>
                private long _show_time_player;
                public long show_time_player
                {
                    get
                    {
                        return this._show_time_player;
                    }
                    set
                    {
                        this.has_field.set_field(0, true);
                        this._show_time_player = value;
                    }
                }
                public bool HasShow_time_player
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                
                /// <summary>
                /// Boolean flag; reads false both when set to false and when never set, so
                /// HasIs_best_showtime is the way to tell those cases apart.
                /// </summary>
                private bool _is_best_showtime;
                public bool is_best_showtime
                {
                    get
                    {
                        return this._is_best_showtime;
                    }
                    set
                    {
                        // Marks tag 1, so an explicit false is still written by encode.
                        this.has_field.set_field(1, true);
                        this._is_best_showtime = value;
                    }
                }
                public bool HasIs_best_showtime
                {
                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }

                /// <summary>
                /// Tag 0 is read as an integer and tag 1 as a boolean; reading a tag with the wrong
                /// read_* call would not match how encode wrote it.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.show_time_player = this.deserialize.read_integer();
                                break;
                            case 1:
                                // read_boolean here pairs with write_boolean under tag 1 in
                                // encode.
                                this.is_best_showtime = this.deserialize.read_boolean();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }
                
                /// <summary>
                /// Writes the integer under tag 0, then the boolean under tag 1, each only if
                /// marked.
                /// </summary>
                public override int encode(SprotoStream stream) 
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.show_time_player,0);
                    }
                    if (this.has_field.has_field(1))
                    {
                        this.serialize.write_boolean(this.is_best_showtime,1);
                    }
                    return serialize.close();
                }
            }
        }

        /// <summary>
        /// Profile record for one player, sent nested inside other messages and not as a request of
        /// its own: an id, two lists of card profiles and three energy-style counters.
        /// </summary>
        public class gameplay_player_profile : SprotoTypeBase
        {
            /// <summary>
            /// Six tags, 0 through 5, so the count is 6; a seventh field would need tag 6 and this
            /// raised to 7.
            /// </summary>
            protected static int max_field_count = 6;

            /// <summary>
            /// Empty profile with no bits set; fill it by setting properties before encode.
            /// </summary>
            public gameplay_player_profile() : base(max_field_count)
            {
            }
            
            /// <summary>
            /// Profile built straight from bytes; decode runs inside the constructor after the base
            /// takes the buffer.
            /// </summary>
            public gameplay_player_profile(byte[] buffer) : base(max_field_count, buffer)
            {
                this.decode();
            }
            
            /// <summary>
            /// Player id, tag 0.
            /// </summary>
            private long _player_id;
            public long player_id
            {
                get
                {
                    return this._player_id;
                }
                set
                {
                    this.has_field.set_field(0, true);
                    this._player_id = value;
                }
            }
            public bool HasPlayer_id
            {
                get
                {
                    return this.has_field.has_field(0);
                }
            }
            
            /// <summary>
            /// Cards in hand as gameplay_card_profile entries, tag 1; the list reference is stored
            /// as given.
            /// </summary>
            private List<s2c.gameplay_card_profile> _hand;
            public List<s2c.gameplay_card_profile> hand
            {
                get
                {
                    return this._hand;
                }
                set
                {
                    // Marks tag 1, so an empty hand list is still encoded and reads back as
                    // present.
                    this.has_field.set_field(1, true);
                    this._hand = value;
                }
            }
            public bool HasHand
            {
                get
                {
                    return this.has_field.has_field(1);
                }
            }
            
            /// <summary>
            /// A second list of card profiles, kept apart from hand under tag 2.
            /// </summary>
            private List<s2c.gameplay_card_profile> _ex_card;
            public List<s2c.gameplay_card_profile> ex_card
            {
                get
                {
                    return this._ex_card;
                }
                set
                {
                    this.has_field.set_field(2, true);
                    this._ex_card = value;
                }
            }
            public bool HasEx_card
            {
                get
                {
                    return this.has_field.has_field(2);
                }
            }
            
            /// <summary>
            /// Counter under tag 3, spelled enery as in the wire field name; 0 until set.
            /// </summary>
            private long _enery;
            public long enery
            {
                get
                {
                    return this._enery;
                }
                set
                {
                    this.has_field.set_field(3, true);
                    this._enery = value;
                }
            }
            public bool HasEnery
            {
                get
                {
                    return this.has_field.has_field(3);
                }
            }
            
            /// <summary>
            /// Counter under tag 4; the code sets no link between this and enery, so nothing here
            /// stops enery from exceeding it.
            /// </summary>
            private long _max_enery;
            public long max_enery
            {
                get
                {
                    return this._max_enery;
                }
                set
                {
                    this.has_field.set_field(4, true);
                    this._max_enery = value;
                }
            }
            public bool HasMax_enery
            {
                get
                {
                    return this.has_field.has_field(4);
                }
            }
            
            /// <summary>
            /// Counter under tag 5, stored and marked like the other two.
            /// </summary>
            private long _max_reset_enery;
            public long max_reset_enery
            {
                get
                {
                    return this._max_reset_enery;
                }
                set
                {
                    this.has_field.set_field(5, true);
                    this._max_reset_enery = value;
                }
            }
            public bool HasMax_reset_enery
            {
                get
                {
                    return this.has_field.has_field(5);
                }
            }

            /// <summary>
            /// Routes the six tags to their setters: 0, 3, 4 and 5 as integers, 1 and 2 as lists of
            /// card profiles. Each nested card profile is built by the deserializer from its own
            /// sub-message.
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
                        case 1:
                            // read_obj_list returns a list of gameplay_card_profile objects for
                            // tag 1.
                            this.hand = this.deserialize.read_obj_list<s2c.gameplay_card_profile>();
                            break;
                        case 2:
                            // Same list reading as hand, but under tag 2 and stored into ex_card.
                            this.ex_card = this.deserialize.read_obj_list<s2c.gameplay_card_profile>();
                            break;
                        case 3:
                            this.enery = this.deserialize.read_integer();
                            break;
                        case 4:
                            this.max_enery = this.deserialize.read_integer();
                            break;
                        case 5:
                            this.max_reset_enery = this.deserialize.read_integer();
                            break;
                        default:
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Writes marked fields in tag order; the card lists go through write_obj so each card
            /// is written as a nested object, the form read_obj_list reads back.
            /// </summary>
            public override int encode(SprotoStream stream) 
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0))
                {
                    this.serialize.write_integer(this.player_id,0);
                }
                if (this.has_field.has_field(1))
                {
                    // The whole hand list is written under tag 1; an empty list that was marked is
                    // written as present.
                    this.serialize.write_obj(this.hand,1);
                }
                if (this.has_field.has_field(2))
                {
                    this.serialize.write_obj(this.ex_card,2);
                }
                if (this.has_field.has_field(3))
                {
                    this.serialize.write_integer(this.enery,3);
                }
                if (this.has_field.has_field(4))
                {
                    this.serialize.write_integer(this.max_enery,4);
                }
                if (this.has_field.has_field(5))
                {
                    this.serialize.write_integer(this.max_reset_enery,5);
                }
                return serialize.close();
            }
        }

        /// <summary>
        /// Outer name for the surrender message, whose request names the surrendering player.
        /// </summary>
        public class gameplay_player_surrender
        {
            public gameplay_player_surrender()
            {
            }

            /// <summary>
            /// Request with a single player_id under tag 0.
            /// </summary>
            public class request : SprotoTypeBase
            {
                protected static int max_field_count = 1;

                public request() : base(max_field_count)
                {
                }
                
                /// <summary>
                /// Decodes during construction so player_id and HasPlayer_id are set before the
                /// caller sees the object.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    this.decode();
                }
                
                /// <summary>
                /// Player id, tag 0; 0 until set or decoded.
                /// </summary>
                private long _player_id;
                public long player_id
                {
                    get
                    {
                        return this._player_id;
                    }
                    set
                    {
                        // Marks tag 0 on every assignment.
                        this.has_field.set_field(0, true);
                        this._player_id = value;
                    }
                }
                public bool HasPlayer_id
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Reads tag 0 into player_id; every other tag is consumed and skipped.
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
                /// Writes player_id only when marked; an empty request writes no fields.
                /// </summary>
                public override int encode(SprotoStream stream) 
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.player_id,0);
                    }
                    return serialize.close();
                }
            }
        }

        /// <summary>
        /// Record for one buff on a pokemon, with thirteen optional fields under tags 0 to 12, two
        /// of them lists of the nested buff_damage_info type. It appears in
        /// gameplay_pokemon_profile's pokemon_buff list.
        /// </summary>
        public class gameplay_pokemon_buff_profile : SprotoTypeBase
        {
            /// <summary>
            /// Thirteen tags, 0 through 12, so the count is 13; interceptor_id at tag 12 is the
            /// highest tag in use.
            /// </summary>
            protected static int max_field_count = 13;

            public gameplay_pokemon_buff_profile() : base(max_field_count)
            {
            }
            
            /// <summary>
            /// Builds the buff from bytes; decode runs after the base takes the buffer, so nested
            /// damage-info lists are already built on return.
            /// </summary>
            public gameplay_pokemon_buff_profile(byte[] buffer) : base(max_field_count, buffer)
            {
                this.decode();
            }
            
            /// <summary>
            /// Long under tag 0, 0 until set.
            /// </summary>
            private long _interceptor_tag;
            public long interceptor_tag
            {
                get
                {
                    return this._interceptor_tag;
                }
                set
                {
                    this.has_field.set_field(0, true);
                    this._interceptor_tag = value;
                }
            }
            public bool HasInterceptor_tag
            {
                get
                {
                    return this.has_field.has_field(0);
                }
            }
            
            /// <summary>
            /// Long under tag 1; the code gives it no unit, and 0 is both the default and a value
            /// that can be set and marked.
            /// </summary>
            private long _duration;
            public long duration
            {
                get
                {
                    return this._duration;
                }
                set
                {
                    this.has_field.set_field(1, true);
                    this._duration = value;
                }
            }
            public bool HasDuration
            {
                get
                {
                    return this.has_field.has_field(1);
                }
            }
            
            /// <summary>
            /// Boolean under tag 2; false when unset, so check HasBenefit before reading meaning
            /// into false.
            /// </summary>
            private bool _benefit;
            public bool benefit
            {
                get
                {
                    return this._benefit;
                }
                set
                {
                    this.has_field.set_field(2, true);
                    this._benefit = value;
                }
            }
            public bool HasBenefit
            {
                get
                {
                    return this.has_field.has_field(2);
                }
            }
            
            /// <summary>
            /// Long under tag 3; separate from the per-entry damage values inside dmg_modify_list
            /// and armor_modify_list.
            /// </summary>
            private long _damage;
            public long damage
            {
                get
                {
                    return this._damage;
                }
                set
                {
                    this.has_field.set_field(3, true);
                    this._damage = value;
                }
            }
            public bool HasDamage
            {
                get
                {
                    return this.has_field.has_field(3);
                }
            }
            
            /// <summary>
            /// Long under tag 4; the code gives no mapping from numbers to kinds, so it is passed
            /// through as it is.
            /// </summary>
            private long _damage_type;
            public long damage_type
            {
                get
                {
                    return this._damage_type;
                }
                set
                {
                    this.has_field.set_field(4, true);
                    this._damage_type = value;
                }
            }
            public bool HasDamage_type
            {
                get
                {
                    return this.has_field.has_field(4);
                }
            }
            
            /// <summary>
            /// Long under tag 5.
            /// </summary>
            private long _heal;
            public long heal
            {
                get
                {
                    return this._heal;
                }
                set
                {
                    this.has_field.set_field(5, true);
                    this._heal = value;
                }
            }
            public bool HasHeal
            {
                get
                {
                    return this.has_field.has_field(5);
                }
            }
            
            /// <summary>
            /// List of buff_damage_info entries under tag 6, each with its own damage_type and
            /// damage and its own has_field bits.
            /// </summary>
            private List<s2c.gameplay_pokemon_buff_profile.buff_damage_info> _dmg_modify_list;
            public List<s2c.gameplay_pokemon_buff_profile.buff_damage_info> dmg_modify_list
            {
                get
                {
                    return this._dmg_modify_list;
                }
                set
                {
                    // Marks tag 6 for whatever list is given, empty or null included.
                    this.has_field.set_field(6, true);
                    this._dmg_modify_list = value;
                }
            }
            public bool HasDmg_modify_list
            {
                get
                {
                    return this.has_field.has_field(6);
                }
            }
            
            /// <summary>
            /// Long under tag 7.
            /// </summary>
            private long _cost_modify;
            public long cost_modify
            {
                get
                {
                    return this._cost_modify;
                }
                set
                {
                    this.has_field.set_field(7, true);
                    this._cost_modify = value;
                }
            }
            public bool HasCost_modify
            {
                get
                {
                    return this.has_field.has_field(7);
                }
            }
            
            /// <summary>
            /// Long under tag 8.
            /// </summary>
            private long _maxhp_increase;
            public long maxhp_increase
            {
                get
                {
                    return this._maxhp_increase;
                }
                set
                {
                    this.has_field.set_field(8, true);
                    this._maxhp_increase = value;
                }
            }
            public bool HasMaxhp_increase
            {
                get
                {
                    return this.has_field.has_field(8);
                }
            }
            
            /// <summary>
            /// Long under tag 9; heal_decrease under tag 10 is kept as a separate field, and
            /// nothing here adds the two together.
            /// </summary>
            private long _heal_increase;
            public long heal_increase
            {
                get
                {
                    return this._heal_increase;
                }
                set
                {
                    this.has_field.set_field(9, true);
                    this._heal_increase = value;
                }
            }
            public bool HasHeal_increase
            {
                get
                {
                    return this.has_field.has_field(9);
                }
            }
            
            /// <summary>
            /// Long under tag 10.
            /// </summary>
            private long _heal_decrease;
            public long heal_decrease
            {
                get
                {
                    return this._heal_decrease;
                }
                set
                {
                    this.has_field.set_field(10, true);
                    this._heal_decrease = value;
                }
            }
            public bool HasHeal_decrease
            {
                get
                {
                    return this.has_field.has_field(10);
                }
            }
            
            /// <summary>
            /// Second list of buff_damage_info entries, under tag 11; same element type as
            /// dmg_modify_list but a different tag.
            /// </summary>
            private List<s2c.gameplay_pokemon_buff_profile.buff_damage_info> _armor_modify_list;
            public List<s2c.gameplay_pokemon_buff_profile.buff_damage_info> armor_modify_list
            {
                get
                {
                    return this._armor_modify_list;
                }
                set
                {
                    this.has_field.set_field(11, true);
                    this._armor_modify_list = value;
                }
            }
            public bool HasArmor_modify_list
            {
                get
                {
                    return this.has_field.has_field(11);
                }
            }
            
            /// <summary>
            /// Long under tag 12, kept apart from interceptor_tag under tag 0.
            /// </summary>
            private long _interceptor_id;
            public long interceptor_id
            {
                get
                {
                    return this._interceptor_id;
                }
                set
                {
                    this.has_field.set_field(12, true);
                    this._interceptor_id = value;
                }
            }
            /// <summary>
            /// True once interceptor_id has been set or decoded from tag 12.
            /// </summary>
            public bool HasInterceptor_id
            {
                get
                {
                    return this.has_field.has_field(12);
                }
            }

            /// <summary>
            /// Routes each of the thirteen tags to its setter: tag 2 as a boolean, tags 6 and 11 as
            /// lists of buff_damage_info, and all others as integers. Tags missing from the buffer
            /// keep their bits clear.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while (-1 != (tag = this.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            this.interceptor_tag = this.deserialize.read_integer();
                            break;
                        case 1:
                            this.duration = this.deserialize.read_integer();
                            break;
                        case 2:
                            this.benefit = this.deserialize.read_boolean();
                            break;
                        case 3:
                            this.damage = this.deserialize.read_integer();
                            break;
                        case 4:
                            this.damage_type = this.deserialize.read_integer();
                            break;
                        case 5:
                            this.heal = this.deserialize.read_integer();
                            break;
                        case 6:
                            // Reads a list of nested sub-messages and builds one buff_damage_info
                            // per element through that type's own decode.
                            this.dmg_modify_list = this.deserialize.read_obj_list<s2c.gameplay_pokemon_buff_profile.buff_damage_info>();
                            break;
                        case 7:
                            this.cost_modify = this.deserialize.read_integer();
                            break;
                        case 8:
                            this.maxhp_increase = this.deserialize.read_integer();
                            break;
                        case 9:
                            this.heal_increase = this.deserialize.read_integer();
                            break;
                        case 10:
                            this.heal_decrease = this.deserialize.read_integer();
                            break;
                        case 11:
                            // Same nested list reading as tag 6, stored into armor_modify_list.
                            this.armor_modify_list = this.deserialize.read_obj_list<s2c.gameplay_pokemon_buff_profile.buff_damage_info>();
                            break;
                        case 12:
                            this.interceptor_id = this.deserialize.read_integer();
                            break;
                        default:
                            // Tags 13 and above, or any tag not listed, are consumed and ignored.
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Writes up to thirteen marked fields in tag order, using write_boolean for tag 2,
            /// write_obj for the two lists and write_integer for the rest. For example, a buff with
            /// only duration = 2 and benefit = true set produces tags 1 and 2 and nothing else.
            /// </summary>
            public override int encode(SprotoStream stream) 
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0))
                {
                    this.serialize.write_integer(this.interceptor_tag,0);
                }
                if (this.has_field.has_field(1))
                {
                    this.serialize.write_integer(this.duration,1);
                }
                if (this.has_field.has_field(2))
                {
                    this.serialize.write_boolean(this.benefit,2);
                }
                if (this.has_field.has_field(3))
                {
                    this.serialize.write_integer(this.damage,3);
                }
                if (this.has_field.has_field(4))
                {
                    this.serialize.write_integer(this.damage_type,4);
                }
                if (this.has_field.has_field(5))
                {
                    this.serialize.write_integer(this.heal,5);
                }
                if (this.has_field.has_field(6))
                {
                    // Each buff_damage_info in the list is written as a nested object with only
                    // its own marked fields.
                    this.serialize.write_obj(this.dmg_modify_list,6);
                }
                if (this.has_field.has_field(7))
                {
                    this.serialize.write_integer(this.cost_modify,7);
                }
                if (this.has_field.has_field(8))
                {
                    this.serialize.write_integer(this.maxhp_increase,8);
                }
                if (this.has_field.has_field(9))
                {
                    this.serialize.write_integer(this.heal_increase,9);
                }
                if (this.has_field.has_field(10))
                {
                    this.serialize.write_integer(this.heal_decrease,10);
                }
                if (this.has_field.has_field(11))
                {
                    this.serialize.write_obj(this.armor_modify_list,11);
                }
                if (this.has_field.has_field(12))
                {
                    this.serialize.write_integer(this.interceptor_id,12);
                }
                return serialize.close();
            }

            /// <summary>
            /// Nested entry pairing a damage type with an amount, used in both modify lists of a
            /// buff profile.
            /// </summary>
            public class buff_damage_info : SprotoTypeBase
            {
                /// <summary>
                /// Two tags, 0 and 1.
                /// </summary>
                protected static int max_field_count = 2;
    
                public buff_damage_info() : base(max_field_count)
                {
                }
                
                /// <summary>
                /// Decodes right after the base takes the buffer, the path the outer decode's
                /// read_obj_list uses for each element.
                /// </summary>
                public buff_damage_info(byte[] buffer) : base(max_field_count, buffer)
                {
                    this.decode();
                }
                
                /// <summary>
                /// Long under tag 0; the same name and type as the outer buff's damage_type, but a
                /// separate field with its own bit.
                /// </summary>
                private long _damage_type;
                public long damage_type
                {
                    get
                    {
                        return this._damage_type;
                    }
                    set
                    {
                        this.has_field.set_field(0, true);
                        this._damage_type = value;
                    }
                }
                public bool HasDamage_type
                {
                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }
                
                /// <summary>
                /// Long under tag 1.
                /// </summary>
                private long _damage;
                public long damage
                {
                    get
                    {
                        return this._damage;
                    }
                    set
                    {
                        this.has_field.set_field(1, true);
                        this._damage = value;
                    }
                }
                public bool HasDamage
                {
                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }

                /// <summary>
                /// Reads damage_type from tag 0 and damage from tag 1; other tags are skipped.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.damage_type = this.deserialize.read_integer();
                                break;
                            case 1:
                                this.damage = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }
                
                /// <summary>
                /// For example, an entry with damage_type = 1 and damage = 30 writes tag 0 as 1 and
                /// tag 1 as 30; with damage never set, only tag 0 is written.
                /// </summary>
                public override int encode(SprotoStream stream) 
                {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.damage_type,0);
                    }
                    if (this.has_field.has_field(1))
                    {
                        this.serialize.write_integer(this.damage,1);
                    }
                    return serialize.close();
                }
            }
        }

        /// <summary>
        /// Record for one pokemon on the field, with twelve optional fields under tags 0 to 11:
        /// ids, paired current and maximum counters, a death flag, and lists of skill and buff
        /// profiles.
        /// </summary>
        public class gameplay_pokemon_profile : SprotoTypeBase
        {
            /// <summary>
            /// Twelve tags, 0 through 11, so the count is 12.
            /// </summary>
            protected static int max_field_count = 12;

            public gameplay_pokemon_profile() : base(max_field_count)
            {
            }
            
            /// <summary>
            /// Builds the pokemon from bytes, including its nested skill and buff lists, during
            /// construction.
            /// </summary>
            public gameplay_pokemon_profile(byte[] buffer) : base(max_field_count, buffer)
            {
                this.decode();
            }
            
            /// <summary>
            /// Long under tag 0; pokemon_tag under tag 1 is a separate value with its own bit.
            /// </summary>
            private long _pokemon_id;
            public long pokemon_id
            {
                get
                {
                    return this._pokemon_id;
                }
                set
                {
                    this.has_field.set_field(0, true);
                    this._pokemon_id = value;
                }
            }
            public bool HasPokemon_id
            {
                get
                {
                    return this.has_field.has_field(0);
                }
            }
            
            private long _pokemon_tag;
            public long pokemon_tag
            {
                get
                {
                    return this._pokemon_tag;
                }
                set
                {
                    this.has_field.set_field(1, true);
                    this._pokemon_tag = value;
                }
            }
            public bool HasPokemon_tag
            {
                get
                {
                    return this.has_field.has_field(1);
                }
            }
            
            /// <summary>
            /// Current value under tag 2, paired with pokemon_max_hp under tag 3; the code keeps no
            /// rule between the two.
            /// </summary>
            private long _pokemon_hp;
            public long pokemon_hp
            {
                get
                {
                    return this._pokemon_hp;
                }
                set
                {
                    this.has_field.set_field(2, true);
                    this._pokemon_hp = value;
                }
            }
            public bool HasPokemon_hp
            {
                get
                {
                    return this.has_field.has_field(2);
                }
            }
            
            private long _pokemon_max_hp;
            public long pokemon_max_hp
            {
                get
                {
                    return this._pokemon_max_hp;
                }
                set
                {
                    this.has_field.set_field(3, true);
                    this._pokemon_max_hp = value;
                }
            }
            public bool HasPokemon_max_hp
            {
                get
                {
                    return this.has_field.has_field(3);
                }
            }
            
            /// <summary>
            /// Long under tag 4; it can be compared with a player profile's player_id, but nothing
            /// here checks that match.
            /// </summary>
            private long _pokemon_owner;
            public long pokemon_owner
            {
                get
                {
                    return this._pokemon_owner;
                }
                set
                {
                    this.has_field.set_field(4, true);
                    this._pokemon_owner = value;
                }
            }
            public bool HasPokemon_owner
            {
                get
                {
                    return this.has_field.has_field(4);
                }
            }
            
            /// <summary>
            /// Current value under tag 5, paired with pokemon_max_sp under tag 6 and stored
            /// unchecked in the same way.
            /// </summary>
            private long _pokemon_sp;
            public long pokemon_sp
            {
                get
                {
                    return this._pokemon_sp;
                }
                set
                {
                    this.has_field.set_field(5, true);
                    this._pokemon_sp = value;
                }
            }
            public bool HasPokemon_sp
            {
                get
                {
                    return this.has_field.has_field(5);
                }
            }
            
            private long _pokemon_max_sp;
            public long pokemon_max_sp
            {
                get
                {
                    return this._pokemon_max_sp;
                }
                set
                {
                    this.has_field.set_field(6, true);
                    this._pokemon_max_sp = value;
                }
            }
            public bool HasPokemon_max_sp
            {
                get
                {
                    return this.has_field.has_field(6);
                }
            }
            
            /// <summary>
            /// List of gameplay_pokemon_skill_profile entries under tag 7, each decoded and encoded
            /// as its own nested message.
            /// </summary>
            private List<s2c.gameplay_pokemon_skill_profile> _pokemon_skill;
            public List<s2c.gameplay_pokemon_skill_profile> pokemon_skill
            {
                get
                {
                    return this._pokemon_skill;
                }
                set
                {
                    this.has_field.set_field(7, true);
                    this._pokemon_skill = value;
                }
            }
            public bool HasPokemon_skill
            {
                get
                {
                    return this.has_field.has_field(7);
                }
            }
            
            /// <summary>
            /// Boolean under tag 8; reads false when never set, so HasDeath tells an explicit false
            /// from a missing field.
            /// </summary>
            private bool _death;
            public bool death
            {
                get
                {
                    return this._death;
                }
                set
                {
                    this.has_field.set_field(8, true);
                    this._death = value;
                }
            }
            public bool HasDeath
            {
                get
                {
                    return this.has_field.has_field(8);
                }
            }
            
            /// <summary>
            /// List of buff profiles under tag 9; each element carries its own thirteen optional
            /// fields.
            /// </summary>
            private List<s2c.gameplay_pokemon_buff_profile> _pokemon_buff;
            public List<s2c.gameplay_pokemon_buff_profile> pokemon_buff
            {
                get
                {
                    return this._pokemon_buff;
                }
                set
                {
                    this.has_field.set_field(9, true);
                    this._pokemon_buff = value;
                }
            }
            public bool HasPokemon_buff
            {
                get
                {
                    return this.has_field.has_field(9);
                }
            }
            
            /// <summary>
            /// Long under tag 10.
            /// </summary>
            private long _pokemon_awake;
            public long pokemon_awake
            {
                get
                {
                    return this._pokemon_awake;
                }
                set
                {
                    this.has_field.set_field(10, true);
                    this._pokemon_awake = value;
                }
            }
            public bool HasPokemon_awake
            {
                get
                {
                    return this.has_field.has_field(10);
                }
            }
            
            /// <summary>
            /// Long under tag 11, the highest tag this type uses.
            /// </summary>
            private long _pokemon_rank;
            public long pokemon_rank
            {
                get
                {
                    return this._pokemon_rank;
                }
                set
                {
                    this.has_field.set_field(11, true);
                    this._pokemon_rank = value;
                }
            }
            public bool HasPokemon_rank
            {
                get
                {
                    return this.has_field.has_field(11);
                }
            }

            /// <summary>
            /// Routes tags 0 to 11 to their setters: 7 and 9 as lists of nested profiles, 8 as a
            /// boolean, and the rest as integers.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while (-1 != (tag = this.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            this.pokemon_id = this.deserialize.read_integer();
                            break;
                        case 1:
                            this.pokemon_tag = this.deserialize.read_integer();
                            break;
                        case 2:
                            this.pokemon_hp = this.deserialize.read_integer();
                            break;
                        case 3:
                            this.pokemon_max_hp = this.deserialize.read_integer();
                            break;
                        case 4:
                            this.pokemon_owner = this.deserialize.read_integer();
                            break;
                        case 5:
                            this.pokemon_sp = this.deserialize.read_integer();
                            break;
                        case 6:
                            this.pokemon_max_sp = this.deserialize.read_integer();
                            break;
                        case 7:
                            // Builds each skill entry through gameplay_pokemon_skill_profile's own
                            // decode.
                            this.pokemon_skill = this.deserialize.read_obj_list<s2c.gameplay_pokemon_skill_profile>();
                            break;
                        case 8:
                            this.death = this.deserialize.read_boolean();
                            break;
                        case 9:
                            // Builds each buff entry, and in turn its damage-info lists, through
                            // the nested decodes.
                            this.pokemon_buff = this.deserialize.read_obj_list<s2c.gameplay_pokemon_buff_profile>();
                            break;
                        case 10:
                            this.pokemon_awake = this.deserialize.read_integer();
                            break;
                        case 11:
                            this.pokemon_rank = this.deserialize.read_integer();
                            break;
                        default:
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }
            
            /// <summary>
            /// Writes marked fields in tag order; the lists go through write_obj and the death flag
            /// through write_boolean, mirroring the read calls in decode.
            /// </summary>
            public override int encode(SprotoStream stream) 
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0))
                {
                    this.serialize.write_integer(this.pokemon_id,0);
                }
                if (this.has_field.has_field(1))
                {
                    this.serialize.write_integer(this.pokemon_tag,1);
                }
                if (this.has_field.has_field(2))
                {
                    this.serialize.write_integer(this.pokemon_hp,2);
                }
                if (this.has_field.has_field(3))
                {
                    this.serialize.write_integer(this.pokemon_max_hp,3);
                }
                if (this.has_field.has_field(4))
                {
                    this.serialize.write_integer(this.pokemon_owner,4);
                }
                if (this.has_field.has_field(5))
                {
                    this.serialize.write_integer(this.pokemon_sp,5);
                }
                if (this.has_field.has_field(6))
                {
                    this.serialize.write_integer(this.pokemon_max_sp,6);
                }
                if (this.has_field.has_field(7))
                {
                    this.serialize.write_obj(this.pokemon_skill,7);
                }
                if (this.has_field.has_field(8))
                {
                    this.serialize.write_boolean(this.death,8);
                }
                if (this.has_field.has_field(9))
                {
                    this.serialize.write_obj(this.pokemon_buff,9);
                }
                if (this.has_field.has_field(10))
                {
                    this.serialize.write_integer(this.pokemon_awake,10);
                }
                if (this.has_field.has_field(11))
                {
                    this.serialize.write_integer(this.pokemon_rank,11);
                }
                return serialize.close();
            }
        }

        public partial class gameplay_pokemon_skill_profile : SprotoTypeBase
        {
            /// <summary>
            /// Builds an empty skill profile, passing max_field_count to the base so has_field has
            /// room for every tag this type marks.
            /// </summary>
            public gameplay_pokemon_skill_profile() : base(max_field_count)
            {
            }
            
            /// <summary>
            /// Builds a skill profile from bytes and runs decode during construction.
            /// </summary>
            public gameplay_pokemon_skill_profile(byte[] buffer) : base(max_field_count, buffer)
            {
                this.decode();
            }
            
            /// <summary>
            /// Long under tag 0.
            /// </summary>
            private long _skill_id;
            public long skill_id
            {
                get
                {
                    return this._skill_id;
                }
                set
                {
                    this.has_field.set_field(0, true);
                    this._skill_id = value;
                }
            }
            public bool HasSkill_id
            {
                get
                {
                    return this.has_field.has_field(0);
                }
            }
            
            /// <summary>
            /// Long under tag 1, separate from skill_id.
            /// </summary>
            private long _skill_tag;
            public long skill_tag
            {
                get
                {
                    return this._skill_tag;
                }
                set
                {
                    this.has_field.set_field(1, true);
                    this._skill_tag = value;
                }
            }
            public bool HasSkill_tag
            {
                get
                {
                    return this.has_field.has_field(1);
                }
            }
            
            /// <summary>
            /// Long under tag 2.
            /// </summary>
            private long _skill_type;
            public long skill_type
            {
                get
                {
                    return this._skill_type;
                }
                set
                {
                    this.has_field.set_field(2, true);
                    this._skill_type = value;
                }
            }
            public bool HasSkill_type
            {
                get
                {
                    return this.has_field.has_field(2);
                }
            }
            
            /// <summary>
            /// Long under tag 3, kept in the same field name as gameplay_pokemon_profile's
            /// pokemon_id.
            /// </summary>
            private long _pokemon_id;
            public long pokemon_id
            {
                get
                {
                    return this._pokemon_id;
                }
                set
                {
                    this.has_field.set_field(3, true);
                    this._pokemon_id = value;
                }
            }
            public bool HasPokemon_id
            {
                get
                {
                    return this.has_field.has_field(3);
                }
            }
            
            /// <summary>
            /// Long under tag 4; its setter marks the bit like the others.
            /// </summary>
            private long _skill_rarity;
            public long skill_rarity
            {
                get
                {
                    return this._skill_rarity;
                }
                set
                {
                    this.has_field.set_field(4, true);
                    this._skill_rarity = value;
                }
            }
            
            /// <summary>
            /// Further backing fields typed as plain longs or as lists of the nested
            /// skill_damage_info type; none is wired to a property or tag here.
            /// </summary>
            private long _skill_energy_cost;
            private List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> _skill_dmg_list;
            private long _skill_heal;
            private long _skill_recover;
            private List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> _skill_dmg_modify;
            private long _skill_cost_modify;
            private long _skill_max_hp_modify;
            private long _skill_heal_modify;
            private long _skill_armor_modify;
            private List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> _skill_extra_damage_list;
            private long _skill_kill_hp;
            private List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> _skill_dmg_modify_per_status;
            private List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> _skill_sputtering_dmg_list;
            private List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> _skill_random_dmg_min;
            private List<s2c.gameplay_pokemon_skill_profile.skill_damage_info> _skill_random_dmg_max;
        }
    }
}
