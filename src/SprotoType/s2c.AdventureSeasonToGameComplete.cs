/*
 * Defines server-to-client message payloads as Sproto types, each holding a set of optional fields
 * identified by small integer tags. Every property setter stores its value and marks that tag in
 * has_field. encode walks the tags in ascending order and writes only the marked ones. decode
 * reads tags from the stream until read_tag returns -1, assigning each known tag through the same
 * setters, so decoded fields end up marked present too. Nested types act as element or member
 * types of outer ones; for example, gameplay_enter_idle.request holds gameplay_avilable_action
 * entries, which in turn hold target_for_card entries.
 */
using Sproto;
using System.Collections.Generic;
namespace SprotoType
{
    public partial class s2c {
        public partial class adventure_update_season_info {
            public partial class request : Sproto.SprotoTypeBase
            {
                public partial class adventure_season_info : Sproto.SprotoTypeBase
                {
                    /// <summary>
                    /// Writes season_id, server_start_day, finish_time, reward_set and start_time
                    /// under tags 0 to 4 and returns the value that serialize.close reports. Each
                    /// field is written only when its presence bit is set. The check is has_field
                    /// rather than a nonzero value, so a field explicitly set to 0 is still
                    /// written, while a field that was never set is left out entirely.
                    /// </summary>
                    public override int encode(SprotoStream stream)
                    {

                        // Every write below goes through the serializer opened here on the
                        // caller's stream, and the close call at the end ends that session and
                        // supplies the return value.
                        this.serialize.open(stream);

                        // The index tested here and the tag passed to the write call inside must
                        // be the same number. For season_id both are 0, and the same pairing holds
                        // for tags 1 to 4 below.
                        if (this.has_field.has_field(0))
                        {
                            serialize.write_integer(this.season_id, 0);
                        }

                        if (this.has_field.has_field(1))
                        {
                            serialize.write_integer(this.server_start_day, 1);
                        }

                        if (this.has_field.has_field(2))
                        {
                            serialize.write_integer(this.finish_time, 2);
                        }

                        if (this.has_field.has_field(3))
                        {
                            serialize.write_integer(this.reward_set, 3);
                        }

                        if (this.has_field.has_field(4))
                        {
                            serialize.write_integer(this.start_time, 4);
                        }

                        return this.serialize.close();
                    }

                    /// <summary>
                    /// Five tags, 0 through 4, so the count is one more than the highest tag
                    /// written above. Adding a field here means raising this count along with
                    /// adding its tag.
                    /// </summary>
                    private static int max_field_count = 5;
                }



            }

        }
        /// <summary>
        /// A quest record with four optional fields: quest_tag at tag 0, quest_item_progress at tag
        /// 1 as a list of integers, quest_reward at tag 2 as a list of item_info objects, and
        /// quest_id at tag 3. The order on the wire follows these tag indices, not the order in
        /// which the private fields are declared.
        /// </summary>
        public class awake_quest_info : Sproto.SprotoTypeBase
        {

            /// <summary>
            /// The backing fields hold only values. Whether each one counts as present is tracked
            /// separately in has_field, so a 0 or null here does not by itself tell whether the
            /// field was received or set.
            /// </summary>
            private long _quest_tag;
            private System.Collections.Generic.List<System.Int64> _quest_item_progress;
            private System.Collections.Generic.List<SprotoType.s2c.item_info> _quest_reward;
            private long _quest_id;

            /// <summary>
            /// Constructor for building a message to send. It passes the field count to the base so
            /// that has_field covers tags 0 to 3. In this class, only the setters called afterwards
            /// mark fields.
            /// </summary>
            public awake_quest_info() :
                base(awake_quest_info.max_field_count)
            {
            }

            /// <summary>
            /// Builds the object from received bytes. The base is given the buffer and decode runs
            /// right away, so the properties are already filled in when the constructor returns.
            /// </summary>
            public awake_quest_info(byte[] buffer) :
                base(awake_quest_info.max_field_count, buffer)
            {
                this.decode();
            }

            public long quest_tag
            {

                get
                {
                    return this._quest_tag;
                }

                set
                {
                    // The presence bit is set before the value is stored, so even quest_tag = 0
                    // makes encode write tag 0. No member of this class clears the bit again.
                    this.has_field.set_field(0, true);
                    this._quest_tag = value;
                }
            }

            /// <summary>
            /// Test this instead of comparing quest_tag with 0, because a missing tag and an
            /// explicit 0 both read back as 0 from the getter.
            /// </summary>
            public bool HasQuest_tag
            {

                get
                {
                    return this.has_field.has_field(0);
                }
            }

            public System.Collections.Generic.List<System.Int64> quest_item_progress
            {

                get
                {
                    // Returns null when tag 1 was never set or decoded, since nothing in this
                    // class creates the list up front.
                    return this._quest_item_progress;
                }

                set
                {
                    this.has_field.set_field(1, true);
                    // The list reference is stored as given, not copied, so changes the caller
                    // later makes to the same list are what encode writes.
                    this._quest_item_progress = value;
                }
            }

            public bool HasQuest_item_progress
            {

                get
                {
                    return this.has_field.has_field(1);
                }
            }

            public System.Collections.Generic.List<SprotoType.s2c.item_info> quest_reward
            {

                get
                {
                    return this._quest_reward;
                }

                // Assigning any list, including an empty one, marks tag 2, so encode writes tag 2
                // even when the list has no entries.
                set
                {
                    this.has_field.set_field(2, true);
                    this._quest_reward = value;
                }
            }

            public bool HasQuest_reward
            {

                get
                {
                    // True only after the quest_reward setter has run, either from caller code or
                    // from decode seeing tag 2 in the buffer.
                    return this.has_field.has_field(2);
                }
            }

            public long quest_id
            {

                get
                {
                    return this._quest_id;
                }

                set
                {
                    this.has_field.set_field(3, true);
                    this._quest_id = value;
                }
            }

            public bool HasQuest_id
            {

                get
                {
                    return this.has_field.has_field(3);
                }
            }

            /// <summary>
            /// Reads tags one at a time until read_tag returns -1, which ends the loop. Each case
            /// reads the value with the reader that matches the field's type and assigns it through
            /// the property, so presence bits get set for exactly the tags found in the buffer.
            /// Example: a buffer with tags 0 and 3 leaves HasQuest_tag and HasQuest_id true, while
            /// both list properties stay null with their bits clear.
            /// </summary>
            protected override void decode()
            {

                int tag = -1;

                while (-1 != (tag = this.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            this.quest_tag = this.deserialize.read_integer();
                            break;
                        case 1:
                            // Tag 1 is an integer list, so it uses read_integer_list rather than
                            // read_integer. encode writes the same tag with the list overload of
                            // write_integer, which keeps the two sides paired.
                            this.quest_item_progress = this.deserialize.read_integer_list();
                            break;
                        case 2:
                            // read_obj_list is given the element type item_info, so every entry in
                            // the reward list is decoded as that type.
                            this.quest_reward = this.deserialize.read_obj_list<s2c.item_info>();
                            break;
                        case 3:
                            this.quest_id = this.deserialize.read_integer();
                            break;
                        // Tags without a case here go to read_unknow_data instead of being
                        // assigned. A buffer carrying tags beyond 3 therefore leaves every
                        // property of this class unchanged.
                        default:
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes tags 0 to 3 in ascending order, skips any tag whose presence bit is clear,
            /// and returns the result of close. Example: if only quest_id was set, just tag 3 is
            /// written, and the other three properties are left out even though their getters
            /// return 0 or null.
            /// </summary>
            public override int encode(Sproto.SprotoStream stream)
            {

                this.serialize.open(stream);

                if (this.has_field.has_field(0))
                {
                    this.serialize.write_integer(this.quest_tag, 0);
                }

                if (this.has_field.has_field(1))
                {
                    // quest_item_progress is a List of Int64, so this call resolves to the list
                    // overload of write_integer rather than the single-value one used for tags 0
                    // and 3.
                    this.serialize.write_integer(this.quest_item_progress, 1);
                }

                if (this.has_field.has_field(2))
                {
                    // write_obj with the item_info type argument writes the whole reward list
                    // under tag 2. decode reads it back with read_obj_list of the same type.
                    this.serialize.write_obj<s2c.item_info>(this.quest_reward, 2);
                }

                if (this.has_field.has_field(3))
                {
                    this.serialize.write_integer(this.quest_id, 3);
                }

                return this.serialize.close();
            }


            /// <summary>
            /// Four tags, 0 through 3. The count equals one more than the highest tag index used in
            /// decode and encode above.
            /// </summary>
            private static int max_field_count = 4;
        }

        /// <summary>
        /// Holder for this message's request payload. The outer class has no fields and does not
        /// derive from SprotoTypeBase, so only request is ever encoded or decoded.
        /// </summary>
        public class beginner_notify_complete_rank {
            public beginner_notify_complete_rank(){}

            /// <summary>
            /// Payload with two integer fields: beginner_level_tag at tag 0 and rank at tag 1.
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {

                private long _beginner_level_tag;
                private long _rank;

                public request() :
                base(request.max_field_count)
                {
                }

                /// <summary>
                /// Decodes the given buffer during construction, so beginner_level_tag and rank are
                /// readable as soon as the object exists.
                /// </summary>
                public request(byte[] buffer) :
                    base(request.max_field_count, buffer)
                {
                    this.decode();
                }

                public long beginner_level_tag
                {

                    get
                    {
                        return this._beginner_level_tag;
                    }

                    set
                    {
                        // Setting beginner_level_tag marks tag 0 regardless of the value, so 0 is
                        // sent as a real value rather than treated as absent.
                        this.has_field.set_field(0, true);
                        this._beginner_level_tag = value;
                    }
                }

                public bool HasBeginner_level_tag
                {

                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }

                public long rank
                {

                    get
                    {
                        return this._rank;
                    }

                    set
                    {
                        // Marks tag 1. This index must stay the same as the one in HasRank, in the
                        // decode case and in the encode write for rank.
                        this.has_field.set_field(1, true);
                        this._rank = value;
                    }
                }

                public bool HasRank
                {

                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }

                /// <summary>
                /// Uses the same tag loop as the other types: tag 0 fills beginner_level_tag, tag 1
                /// fills rank, and anything else goes to read_unknow_data. If rank is missing from
                /// the buffer, HasRank stays false and rank reads 0.
                /// </summary>
                protected override void decode()
                {

                    int tag = -1;

                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.beginner_level_tag = this.deserialize.read_integer();
                                break;
                            case 1:
                                this.rank = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Example: after setting only rank = 5, just tag 1 is written. beginner_level_tag
                /// is left out, even though its getter returns 0.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {

                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.beginner_level_tag, 0);
                    }

                    if (this.has_field.has_field(1))
                    {
                        this.serialize.write_integer(this.rank, 1);
                    }

                    return this.serialize.close();
                }


                /// <summary>
                /// Two tags, 0 and 1.
                /// </summary>
                private static int max_field_count = 2;
            }



            
        }

        /// <summary>
        /// Pairs a card_tag at tag 0 with a num count at tag 1; both are plain integers.
        /// </summary>
        public class card_num_list_info : Sproto.SprotoTypeBase
        {

            private long _card_tag;
            private long _num;

            public card_num_list_info() :
                base(card_num_list_info.max_field_count)
            {
            }

            /// <summary>
            /// Buffer constructor. Decoding happens here, so an instance built from bytes needs no
            /// separate decode call.
            /// </summary>
            public card_num_list_info(byte[] buffer) :
                base(card_num_list_info.max_field_count, buffer)
            {
                this.decode();
            }

            public long card_tag
            {

                get
                {
                    return this._card_tag;
                }

                set
                {
                    // Marks tag 0. Decoding also runs through this setter, which is how
                    // HasCard_tag becomes true for received data.
                    this.has_field.set_field(0, true);
                    this._card_tag = value;
                }
            }

            public bool HasCard_tag
            {

                get
                {
                    return this.has_field.has_field(0);
                }
            }

            public long num
            {

                get
                {
                    return this._num;
                }

                set
                {
                    this.has_field.set_field(1, true);
                    this._num = value;
                }
            }

            public bool HasNum
            {

                get
                {
                    return this.has_field.has_field(1);
                }
            }

            /// <summary>
            /// Tag 0 becomes card_tag and tag 1 becomes num, both through read_integer. Other tags
            /// are handed to read_unknow_data.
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
            /// Writes card_tag and then num, each only if marked present. With neither set, only
            /// the open and close calls run.
            /// </summary>
            public override int encode(Sproto.SprotoStream stream)
            {

                this.serialize.open(stream);

                if (this.has_field.has_field(0))
                {
                    this.serialize.write_integer(this.card_tag, 0);
                }

                if (this.has_field.has_field(1))
                {
                    this.serialize.write_integer(this.num, 1);
                }

                return this.serialize.close();
            }


            /// <summary>
            /// Two tags, 0 and 1.
            /// </summary>
            private static int max_field_count = 2;
        }
        /// <summary>
        /// Has the same two-integer shape as card_num_list_info, but tag 0 holds package_type.
        /// Because it is a separate class, the type argument of a read_obj_list call decides which
        /// of the two a list decodes into.
        /// </summary>
        public class card_package_num_info : Sproto.SprotoTypeBase
        {

            private long _package_type;
            private long _num;

            public card_package_num_info() :
                base(card_package_num_info.max_field_count)
            {
            }

            public card_package_num_info(byte[] buffer) :
                base(card_package_num_info.max_field_count, buffer)
            {
                this.decode();
            }

            public long package_type
            {

                get
                {
                    return this._package_type;
                }

                set
                {
                    // Marks tag 0 for package_type. Any value, including 0 or a negative number,
                    // is stored and later written unchanged.
                    this.has_field.set_field(0, true);
                    this._package_type = value;
                }
            }

            public bool HasPackage_type
            {

                get
                {
                    return this.has_field.has_field(0);
                }
            }

            public long num
            {

                get
                {
                    return this._num;
                }

                set
                {
                    this.has_field.set_field(1, true);
                    this._num = value;
                }
            }

            public bool HasNum
            {

                get
                {
                    return this.has_field.has_field(1);
                }
            }

            /// <summary>
            /// Reads package_type from tag 0 and num from tag 1 until read_tag returns -1. Repeated
            /// tags would simply overwrite the earlier value through the setter.
            /// </summary>
            protected override void decode()
            {

                int tag = -1;

                while (-1 != (tag = this.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            this.package_type = this.deserialize.read_integer();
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
            /// Writes package_type under tag 0 and num under tag 1 when each one is marked, in that
            /// order.
            /// </summary>
            public override int encode(Sproto.SprotoStream stream)
            {

                this.serialize.open(stream);

                if (this.has_field.has_field(0))
                {
                    this.serialize.write_integer(this.package_type, 0);
                }

                if (this.has_field.has_field(1))
                {
                    this.serialize.write_integer(this.num, 1);
                }

                return this.serialize.close();
            }


            /// <summary>
            /// Two tags, 0 and 1.
            /// </summary>
            private static int max_field_count = 2;
        }

        /// <summary>
        /// Daily mission state with six tags: progress (0), total_progress (1), daily_mission_id
        /// (2), a reward list of item_info (3), daily_mission_tag (4) and the boolean earn (5).
        /// </summary>
        public class daily_mission_info : Sproto.SprotoTypeBase
        {

            private long _progress;
            private long _total_progress;
            private long _daily_mission_id;
            private System.Collections.Generic.List<SprotoType.s2c.item_info> _reward;
            private long _daily_mission_tag;
            /// <summary>
            /// _earn defaults to false, so HasEarn is the only way to tell an absent flag from an
            /// explicit false.
            /// </summary>
            private bool _earn;

            public daily_mission_info() :
                base(daily_mission_info.max_field_count)
            {
            }

            public daily_mission_info(byte[] buffer) :
                base(daily_mission_info.max_field_count, buffer)
            {
                this.decode();
            }

            public long progress
            {

                get
                {
                    return this._progress;
                }

                set
                {
                    // Marks tag 0. progress and total_progress are independent fields; nothing
                    // here checks one against the other.
                    this.has_field.set_field(0, true);
                    this._progress = value;
                }
            }

            public bool HasProgress
            {

                get
                {
                    return this.has_field.has_field(0);
                }
            }

            public long total_progress
            {

                get
                {
                    return this._total_progress;
                }

                set
                {
                    this.has_field.set_field(1, true);
                    this._total_progress = value;
                }
            }

            public bool HasTotal_progress
            {

                get
                {
                    return this.has_field.has_field(1);
                }
            }

            public long daily_mission_id
            {

                get
                {
                    return this._daily_mission_id;
                }

                set
                {
                    this.has_field.set_field(2, true);
                    this._daily_mission_id = value;
                }
            }

            public bool HasDaily_mission_id
            {

                get
                {
                    return this.has_field.has_field(2);
                }
            }

            public System.Collections.Generic.List<SprotoType.s2c.item_info> reward
            {

                get
                {
                    return this._reward;
                }

                set
                {
                    // Stores the reward list reference and marks tag 3. An empty list still counts
                    // as present and is written by encode.
                    this.has_field.set_field(3, true);
                    this._reward = value;
                }
            }

            public bool HasReward
            {

                get
                {
                    return this.has_field.has_field(3);
                }
            }

            public long daily_mission_tag
            {

                get
                {
                    return this._daily_mission_tag;
                }

                set
                {
                    this.has_field.set_field(4, true);
                    this._daily_mission_tag = value;
                }
            }

            public bool HasDaily_mission_tag
            {

                get
                {
                    return this.has_field.has_field(4);
                }
            }

            public bool earn
            {

                get
                {
                    return this._earn;
                }

                set
                {
                    // Marks tag 5 even when the value is false, so earn = false is sent rather
                    // than dropped.
                    this.has_field.set_field(5, true);
                    this._earn = value;
                }
            }

            public bool HasEarn
            {

                get
                {
                    return this.has_field.has_field(5);
                }
            }

            /// <summary>
            /// Uses a different reader per field type: read_integer for tags 0, 1, 2 and 4,
            /// read_obj_list of item_info for tag 3, and read_boolean for tag 5. Example: a buffer
            /// with only tags 2 and 5 sets daily_mission_id and earn and marks just those two
            /// fields.
            /// </summary>
            protected override void decode()
            {

                int tag = -1;

                while (-1 != (tag = this.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            this.progress = this.deserialize.read_integer();
                            break;
                        case 1:
                            this.total_progress = this.deserialize.read_integer();
                            break;
                        case 2:
                            this.daily_mission_id = this.deserialize.read_integer();
                            break;
                        case 3:
                            this.reward = this.deserialize.read_obj_list<s2c.item_info>();
                            break;
                        case 4:
                            this.daily_mission_tag = this.deserialize.read_integer();
                            break;
                        case 5:
                            // Tag 5 is a boolean, so it is read with read_boolean to match the
                            // write_boolean call in encode.
                            this.earn = this.deserialize.read_boolean();
                            break;
                        default:
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes tags 0 to 5 in order, each only if marked. write_boolean is used only for
            /// earn and write_obj only for reward; every other field goes through write_integer.
            /// </summary>
            public override int encode(Sproto.SprotoStream stream)
            {

                this.serialize.open(stream);

                if (this.has_field.has_field(0))
                {
                    this.serialize.write_integer(this.progress, 0);
                }

                if (this.has_field.has_field(1))
                {
                    this.serialize.write_integer(this.total_progress, 1);
                }

                if (this.has_field.has_field(2))
                {
                    this.serialize.write_integer(this.daily_mission_id, 2);
                }

                if (this.has_field.has_field(3))
                {
                    // The item_info type argument here matches the read_obj_list call in decode
                    // for tag 3.
                    this.serialize.write_obj<s2c.item_info>(this.reward, 3);
                }

                if (this.has_field.has_field(4))
                {
                    this.serialize.write_integer(this.daily_mission_tag, 4);
                }

                if (this.has_field.has_field(5))
                {
                    this.serialize.write_boolean(this.earn, 5);
                }

                return this.serialize.close();
            }


            /// <summary>
            /// Six tags, 0 through 5.
            /// </summary>
            private static int max_field_count = 6;
        }

        /// <summary>
        /// Describes one action: an action code at tag 0, an integer list avilable_card at tag 1,
        /// and at tag 2 a list of target_for_card entries, each pairing a skill_tag with its own
        /// avilable_target list.
        /// </summary>
        public class gameplay_avilable_action : Sproto.SprotoTypeBase
        {
            /// <summary>
            /// Nested element type for the avilable_target_for_card list below. It has skill_tag at
            /// tag 0 and an integer list avilable_target at tag 1, with its own presence bits
            /// separate from those of the enclosing object.
            /// </summary>
            public class target_for_card : Sproto.SprotoTypeBase
            {

                private long _skill_tag;
                private System.Collections.Generic.List<System.Int64> _avilable_target;

                public target_for_card() :
                base(target_for_card.max_field_count)
                {
                }

                public target_for_card(byte[] buffer) :
                    base(target_for_card.max_field_count, buffer)
                {
                    this.decode();
                }

                public long skill_tag
                {

                    get
                    {
                        return this._skill_tag;
                    }

                    set
                    {
                        // Marks tag 0 in this nested object's own has_field, not in the enclosing
                        // gameplay_avilable_action.
                        this.has_field.set_field(0, true);
                        this._skill_tag = value;
                    }
                }

                public bool HasSkill_tag
                {

                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }

                public System.Collections.Generic.List<System.Int64> avilable_target
                {

                    get
                    {
                        return this._avilable_target;
                    }

                    set
                    {
                        this.has_field.set_field(1, true);
                        // The list reference is kept as given, so the caller's list is what encode
                        // writes under tag 1.
                        this._avilable_target = value;
                    }
                }

                public bool HasAvilable_target
                {

                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }

                /// <summary>
                /// Tag 0 is read as a single integer and tag 1 as an integer list; any other tag
                /// goes to read_unknow_data.
                /// </summary>
                protected override void decode()
                {

                    int tag = -1;

                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.skill_tag = this.deserialize.read_integer();
                                break;
                            case 1:
                                this.avilable_target = this.deserialize.read_integer_list();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes skill_tag, then the avilable_target list through the list overload of
                /// write_integer, each only when marked.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {

                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.skill_tag, 0);
                    }

                    if (this.has_field.has_field(1))
                    {
                        this.serialize.write_integer(this.avilable_target, 1);
                    }

                    return this.serialize.close();
                }


                /// <summary>
                /// Two tags, 0 and 1.
                /// </summary>
                private static int max_field_count = 2;
            }



            /// <summary>
            /// The enclosing type's three fields. avilable_target_for_card holds the nested
            /// target_for_card objects defined above.
            /// </summary>
            private long _action;
            private System.Collections.Generic.List<System.Int64> _avilable_card;
            private System.Collections.Generic.List<SprotoType.s2c.gameplay_avilable_action.target_for_card> _avilable_target_for_card;

            public gameplay_avilable_action() :
                base(gameplay_avilable_action.max_field_count)
            {
            }

            public gameplay_avilable_action(byte[] buffer) :
                base(gameplay_avilable_action.max_field_count, buffer)
            {
                this.decode();
            }

            public long action
            {

                get
                {
                    return this._action;
                }

                set
                {
                    // Marks tag 0 for action; 0 is written like any other value once this setter
                    // has run.
                    this.has_field.set_field(0, true);
                    this._action = value;
                }
            }

            public bool HasAction
            {

                get
                {
                    return this.has_field.has_field(0);
                }
            }

            public System.Collections.Generic.List<System.Int64> avilable_card
            {

                get
                {
                    return this._avilable_card;
                }

                set
                {
                    // Marks tag 1. Replacing the list replaces the reference, and the presence bit
                    // stays set.
                    this.has_field.set_field(1, true);
                    this._avilable_card = value;
                }
            }

            public bool HasAvilable_card
            {

                get
                {
                    return this.has_field.has_field(1);
                }
            }

            public System.Collections.Generic.List<SprotoType.s2c.gameplay_avilable_action.target_for_card> avilable_target_for_card
            {

                get
                {
                    return this._avilable_target_for_card;
                }

                set
                {
                    // Marks tag 2 for the list of nested target_for_card objects.
                    this.has_field.set_field(2, true);
                    this._avilable_target_for_card = value;
                }
            }

            public bool HasAvilable_target_for_card
            {

                get
                {
                    return this.has_field.has_field(2);
                }
            }

            /// <summary>
            /// Tag 0 is an integer, tag 1 an integer list, and tag 2 a list decoded with the nested
            /// type s2c.gameplay_avilable_action.target_for_card, so each entry is decoded as that
            /// nested class.
            /// </summary>
            protected override void decode()
            {

                int tag = -1;

                while (-1 != (tag = this.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            this.action = this.deserialize.read_integer();
                            break;
                        case 1:
                            this.avilable_card = this.deserialize.read_integer_list();
                            break;
                        case 2:
                            // The full nested type name is used here, and the same name appears in
                            // the write_obj call in encode, so both directions use
                            // target_for_card.
                            this.avilable_target_for_card = this.deserialize.read_obj_list<s2c.gameplay_avilable_action.target_for_card>();
                            break;
                        default:
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes action, avilable_card and avilable_target_for_card under tags 0, 1 and 2, in
            /// that order and only when each is marked.
            /// </summary>
            public override int encode(Sproto.SprotoStream stream)
            {

                this.serialize.open(stream);

                if (this.has_field.has_field(0))
                {
                    this.serialize.write_integer(this.action, 0);
                }

                if (this.has_field.has_field(1))
                {
                    this.serialize.write_integer(this.avilable_card, 1);
                }

                if (this.has_field.has_field(2))
                {
                    // Each entry of the list is written as a target_for_card object under tag 2.
                    this.serialize.write_obj<s2c.gameplay_avilable_action.target_for_card>(this.avilable_target_for_card, 2);
                }

                return this.serialize.close();
            }


            /// <summary>
            /// Three tags, 0 through 2.
            /// </summary>
            private static int max_field_count = 3;
        }

        /// <summary>
        /// Pairs a card_id at tag 0 with a skill_id at tag 1; both are integers.
        /// </summary>
        public class gameplay_card_profile : Sproto.SprotoTypeBase
        {

            private long _card_id;
            private long _skill_id;

            public gameplay_card_profile() :
                base(gameplay_card_profile.max_field_count)
            {
            }

            public gameplay_card_profile(byte[] buffer) :
                base(gameplay_card_profile.max_field_count, buffer)
            {
                this.decode();
            }

            public long card_id
            {

                get
                {
                    return this._card_id;
                }

                set
                {
                    // Marks tag 0 for card_id before storing the value.
                    this.has_field.set_field(0, true);
                    this._card_id = value;
                }
            }

            public bool HasCard_id
            {

                get
                {
                    return this.has_field.has_field(0);
                }
            }

            public long skill_id
            {

                get
                {
                    return this._skill_id;
                }

                set
                {
                    this.has_field.set_field(1, true);
                    this._skill_id = value;
                }
            }

            public bool HasSkill_id
            {

                get
                {
                    return this.has_field.has_field(1);
                }
            }

            /// <summary>
            /// Reads card_id from tag 0 and skill_id from tag 1; other tags go to read_unknow_data.
            /// </summary>
            protected override void decode()
            {

                int tag = -1;

                while (-1 != (tag = this.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            this.card_id = this.deserialize.read_integer();
                            break;
                        case 1:
                            this.skill_id = this.deserialize.read_integer();
                            break;
                        default:
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes card_id and skill_id only when each one has been marked, so a profile with
            /// only card_id set sends just tag 0.
            /// </summary>
            public override int encode(Sproto.SprotoStream stream)
            {

                this.serialize.open(stream);

                if (this.has_field.has_field(0))
                {
                    this.serialize.write_integer(this.card_id, 0);
                }

                if (this.has_field.has_field(1))
                {
                    this.serialize.write_integer(this.skill_id, 1);
                }

                return this.serialize.close();
            }


            /// <summary>
            /// Two tags, 0 and 1.
            /// </summary>
            private static int max_field_count = 2;
        }

        /// <summary>
        /// Holder for this message's request payload. The outer class itself carries no data and is
        /// not a Sproto type.
        /// </summary>
        public class gameplay_enter_idle{
            public gameplay_enter_idle(){}

            /// <summary>
            /// Five tags: timeout (0), player_id (1), the boolean reset_timer (2), start_click (3),
            /// and avilable_action (4), a list of gameplay_avilable_action. Through that list, the
            /// payload nests three levels deep, down to target_for_card.
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {

                private long _timeout;
                private long _player_id;
                /// <summary>
                /// Defaults to false, so HasReset_timer is needed to tell a sent false from a
                /// missing tag 2.
                /// </summary>
                private bool _reset_timer;
                private long _start_click;
                private System.Collections.Generic.List<SprotoType.s2c.gameplay_avilable_action> _avilable_action;

                public request() :
                    base(request.max_field_count)
                {
                }

                public request(byte[] buffer) :
                    base(request.max_field_count, buffer)
                {
                    this.decode();
                }

                public long timeout
                {

                    get
                    {
                        return this._timeout;
                    }

                    set
                    {
                        // Marks tag 0 for timeout. No range check is made, so any long value is
                        // stored and later written as is.
                        this.has_field.set_field(0, true);
                        this._timeout = value;
                    }
                }

                public bool HasTimeout
                {

                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }

                public long player_id
                {

                    get
                    {
                        return this._player_id;
                    }

                    set
                    {
                        this.has_field.set_field(1, true);
                        this._player_id = value;
                    }
                }

                public bool HasPlayer_id
                {

                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }

                public bool reset_timer
                {

                    get
                    {
                        return this._reset_timer;
                    }

                    set
                    {
                        this.has_field.set_field(2, true);
                        this._reset_timer = value;
                    }
                }

                public bool HasReset_timer
                {

                    get
                    {
                        return this.has_field.has_field(2);
                    }
                }

                public long start_click
                {

                    get
                    {
                        return this._start_click;
                    }

                    set
                    {
                        this.has_field.set_field(3, true);
                        this._start_click = value;
                    }
                }

                public bool HasStart_click
                {

                    get
                    {
                        return this.has_field.has_field(3);
                    }
                }

                /// <summary>
                /// Each entry is a gameplay_avilable_action, which carries its own tags and
                /// presence bits independent of this request.
                /// </summary>
                public System.Collections.Generic.List<SprotoType.s2c.gameplay_avilable_action> avilable_action
                {

                    get
                    {
                        return this._avilable_action;
                    }

                    set
                    {
                        this.has_field.set_field(4, true);
                        // Stores the list reference and marks tag 4; later edits to the same list
                        // appear in the next encode.
                        this._avilable_action = value;
                    }
                }

                public bool HasAvilable_action
                {

                    get
                    {
                        return this.has_field.has_field(4);
                    }
                }

                /// <summary>
                /// Reads the five tags with the reader that matches each type: integers for 0, 1
                /// and 3, a boolean for 2, and an object list for 4. Example: a buffer with tags 1
                /// and 4 fills player_id and avilable_action and leaves reset_timer false with
                /// HasReset_timer false.
                /// </summary>
                protected override void decode()
                {

                    int tag = -1;

                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.timeout = this.deserialize.read_integer();
                                break;
                            case 1:
                                this.player_id = this.deserialize.read_integer();
                                break;
                            case 2:
                                this.reset_timer = this.deserialize.read_boolean();
                                break;
                            case 3:
                                this.start_click = this.deserialize.read_integer();
                                break;
                            case 4:
                                // Entries are decoded as gameplay_avilable_action, whose own
                                // decode handles the nested target_for_card lists.
                                this.avilable_action = this.deserialize.read_obj_list<s2c.gameplay_avilable_action>();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes the five tags in ascending order, skipping unmarked ones, and returns
                /// what close reports.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {

                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.timeout, 0);
                    }

                    if (this.has_field.has_field(1))
                    {
                        this.serialize.write_integer(this.player_id, 1);
                    }

                    if (this.has_field.has_field(2))
                    {
                        // reset_timer is written with write_boolean, which matches the
                        // read_boolean call for tag 2 in decode.
                        this.serialize.write_boolean(this.reset_timer, 2);
                    }

                    if (this.has_field.has_field(3))
                    {
                        this.serialize.write_integer(this.start_click, 3);
                    }

                    if (this.has_field.has_field(4))
                    {
                        // Writes the whole avilable_action list as gameplay_avilable_action
                        // objects under tag 4.
                        this.serialize.write_obj<s2c.gameplay_avilable_action>(this.avilable_action, 4);
                    }

                    return this.serialize.close();
                }


                /// <summary>
                /// Five tags, 0 through 4.
                /// </summary>
                private static int max_field_count = 5;
            }

        }

        

        /// <summary>
        /// Placement of an effect, with a string field_effect_tag at tag 0 and three integers at
        /// tags 1 to 3: field_card_tag, field_side_id and field_row. Tag 0 is the only string field
        /// among the types in this file.
        /// </summary>
        public class gameplay_field_effect : Sproto.SprotoTypeBase
        {

            /// <summary>
            /// _field_effect_tag is null until set or decoded; HasField_effect_tag tells whether
            /// tag 0 was present.
            /// </summary>
            private string _field_effect_tag;
            private long _field_card_tag;
            private long _field_side_id;
            private long _field_row;

            public gameplay_field_effect() :
                base(gameplay_field_effect.max_field_count)
            {
            }

            public gameplay_field_effect(byte[] buffer) :
                base(gameplay_field_effect.max_field_count, buffer)
            {
                this.decode();
            }

            public string field_effect_tag
            {

                get
                {
                    return this._field_effect_tag;
                }

                set
                {
                    // Marks tag 0 for the string, including when the string assigned is empty.
                    this.has_field.set_field(0, true);
                    this._field_effect_tag = value;
                }
            }

            public bool HasField_effect_tag
            {

                get
                {
                    return this.has_field.has_field(0);
                }
            }

            public long field_card_tag
            {

                get
                {
                    return this._field_card_tag;
                }

                set
                {
                    this.has_field.set_field(1, true);
                    this._field_card_tag = value;
                }
            }

            public bool HasField_card_tag
            {

                get
                {
                    return this.has_field.has_field(1);
                }
            }

            public long field_side_id
            {

                get
                {
                    return this._field_side_id;
                }

                set
                {
                    // Marks tag 2 for field_side_id. As with the other integer fields, the value
                    // is stored without any range check.
                    this.has_field.set_field(2, true);
                    this._field_side_id = value;
                }
            }

            public bool HasField_side_id
            {

                get
                {
                    return this.has_field.has_field(2);
                }
            }

            public long field_row
            {

                get
                {
                    return this._field_row;
                }

                set
                {
                    this.has_field.set_field(3, true);
                    this._field_row = value;
                }
            }

            public bool HasField_row
            {

                get
                {
                    return this.has_field.has_field(3);
                }
            }

            /// <summary>
            /// Tag 0 is read with read_string and tags 1 to 3 with read_integer, each through its
            /// setter so the presence bits match the buffer.
            /// </summary>
            protected override void decode()
            {

                int tag = -1;

                while (-1 != (tag = this.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            // read_string pairs with the write_string call in encode; the two must
                            // change together if the field type changes.
                            this.field_effect_tag = this.deserialize.read_string();
                            break;
                        case 1:
                            this.field_card_tag = this.deserialize.read_integer();
                            break;
                        case 2:
                            this.field_side_id = this.deserialize.read_integer();
                            break;
                        case 3:
                            this.field_row = this.deserialize.read_integer();
                            break;
                        default:
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes the string at tag 0 and then the three integers at tags 1 to 3, each only
            /// when marked.
            /// </summary>
            public override int encode(Sproto.SprotoStream stream)
            {

                this.serialize.open(stream);

                if (this.has_field.has_field(0))
                {
                    this.serialize.write_string(this.field_effect_tag, 0);
                }

                if (this.has_field.has_field(1))
                {
                    this.serialize.write_integer(this.field_card_tag, 1);
                }

                if (this.has_field.has_field(2))
                {
                    this.serialize.write_integer(this.field_side_id, 2);
                }

                if (this.has_field.has_field(3))
                {
                    this.serialize.write_integer(this.field_row, 3);
                }

                return this.serialize.close();
            }


            /// <summary>
            /// Four tags, 0 through 3.
            /// </summary>
            private static int max_field_count = 4;
        }

        /// <summary>
        /// Holder for a request payload that carries only a player_id.
        /// </summary>
        public class gameplay_finish_operation{
            public gameplay_finish_operation(){}

            /// <summary>
            /// Payload with a single integer field, player_id, at tag 0.
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {

                private long _player_id;

                public request() :
                    base(request.max_field_count)
                {
                }

                public request(byte[] buffer) :
                    base(request.max_field_count, buffer)
                {
                    this.decode();
                }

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
                /// With one known tag, every tag other than 0 is passed to read_unknow_data and
                /// leaves player_id untouched.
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
                /// Writes either tag 0 or nothing, depending on whether player_id was set or
                /// decoded.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {

                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.player_id, 0);
                    }

                    return this.serialize.close();
                }


                /// <summary>
                /// One tag, 0.
                /// </summary>
                private static int max_field_count = 1;
            }


            
        }

        public partial class gameplay_game_complete{
            /// <summary>
            /// Empty constructor for the outer holder; the data lives in the nested request class.
            /// </summary>
            public gameplay_game_complete(){}

            public partial class request : Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Reward figures with five integer fields: reward_process (0), reward_copper (1),
                /// reward_gold (2), reward_dust (3) and reward_stone (4). The request below holds
                /// one instance of this class, not a list.
                /// </summary>
                public class daily_reward_info : Sproto.SprotoTypeBase
                {

                    private long _reward_process;
                    private long _reward_copper;
                    private long _reward_gold;
                    private long _reward_dust;
                    private long _reward_stone;

                    /// <summary>
                    /// Passes the count of five tags to the base; presence bits are set only by the
                    /// setters below.
                    /// </summary>
                    public daily_reward_info() :
                   base(daily_reward_info.max_field_count)
                    {
                    }

                    public daily_reward_info(byte[] buffer) :
                        base(daily_reward_info.max_field_count, buffer)
                    {
                        this.decode();
                    }

                    public long reward_process
                    {

                        get
                        {
                            return this._reward_process;
                        }

                        set
                        {
                            // Marks tag 0. The reward fields are independent, so setting one does
                            // not mark or change any other.
                            this.has_field.set_field(0, true);
                            this._reward_process = value;
                        }
                    }

                    public bool HasReward_process
                    {

                        get
                        {
                            return this.has_field.has_field(0);
                        }
                    }

                    public long reward_copper
                    {

                        get
                        {
                            return this._reward_copper;
                        }

                        set
                        {
                            this.has_field.set_field(1, true);
                            this._reward_copper = value;
                        }
                    }

                    public bool HasReward_copper
                    {

                        get
                        {
                            return this.has_field.has_field(1);
                        }
                    }

                    public long reward_gold
                    {

                        get
                        {
                            return this._reward_gold;
                        }

                        set
                        {
                            this.has_field.set_field(2, true);
                            this._reward_gold = value;
                        }
                    }

                    public bool HasReward_gold
                    {

                        get
                        {
                            return this.has_field.has_field(2);
                        }
                    }

                    public long reward_dust
                    {

                        get
                        {
                            return this._reward_dust;
                        }

                        set
                        {
                            this.has_field.set_field(3, true);
                            this._reward_dust = value;
                        }
                    }

                    public bool HasReward_dust
                    {

                        get
                        {
                            return this.has_field.has_field(3);
                        }
                    }

                    public long reward_stone
                    {

                        get
                        {
                            return this._reward_stone;
                        }

                        set
                        {
                            this.has_field.set_field(4, true);
                            this._reward_stone = value;
                        }
                    }

                    public bool HasReward_stone
                    {

                        get
                        {
                            return this.has_field.has_field(4);
                        }
                    }

                    /// <summary>
                    /// Reads tags 0 to 4 as integers into the five reward fields. Example: a buffer
                    /// with only tags 1 and 2 sets reward_copper and reward_gold, while the other
                    /// three stay 0 with their bits clear.
                    /// </summary>
                    protected override void decode()
                    {

                        int tag = -1;

                        while (-1 != (tag = this.deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    this.reward_process = this.deserialize.read_integer();
                                    break;
                                case 1:
                                    this.reward_copper = this.deserialize.read_integer();
                                    break;
                                case 2:
                                    this.reward_gold = this.deserialize.read_integer();
                                    break;
                                case 3:
                                    this.reward_dust = this.deserialize.read_integer();
                                    break;
                                case 4:
                                    this.reward_stone = this.deserialize.read_integer();
                                    break;
                                default:
                                    this.deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }

                    /// <summary>
                    /// Writes the five reward fields in tag order, each only if marked, and returns
                    /// the result of close.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {

                        this.serialize.open(stream);

                        if (this.has_field.has_field(0))
                        {
                            this.serialize.write_integer(this.reward_process, 0);
                        }

                        if (this.has_field.has_field(1))
                        {
                            this.serialize.write_integer(this.reward_copper, 1);
                        }

                        if (this.has_field.has_field(2))
                        {
                            this.serialize.write_integer(this.reward_gold, 2);
                        }

                        if (this.has_field.has_field(3))
                        {
                            this.serialize.write_integer(this.reward_dust, 3);
                        }

                        if (this.has_field.has_field(4))
                        {
                            this.serialize.write_integer(this.reward_stone, 4);
                        }

                        return this.serialize.close();
                    }


                    /// <summary>
                    /// Five tags, 0 through 4.
                    /// </summary>
                    private static int max_field_count = 5;
                }

               
                
                /// <summary>
                /// Game summary with start_game_time at tag 0, game_mode at tag 1, and
                /// turn_power_recode at tag 2, a list whose element type is
                /// request.game_turn_power_item.
                /// </summary>
                public class game_complete_info : Sproto.SprotoTypeBase
                {

                    private long _start_game_time;
                    private long _game_mode;
                    private System.Collections.Generic.List<SprotoType.s2c.gameplay_game_complete.request.game_turn_power_item> _turn_power_recode;

                    public game_complete_info() :
                    base(game_complete_info.max_field_count)
                    {
                    }

                    public game_complete_info(byte[] buffer) :
                        base(game_complete_info.max_field_count, buffer)
                    {
                        this.decode();
                    }

                    public long start_game_time
                    {

                        get
                        {
                            return this._start_game_time;
                        }

                        set
                        {
                            // Marks tag 0 for start_game_time; the value is stored as given, with
                            // no unit conversion.
                            this.has_field.set_field(0, true);
                            this._start_game_time = value;
                        }
                    }

                    public bool HasStart_game_time
                    {

                        get
                        {
                            return this.has_field.has_field(0);
                        }
                    }

                    public long game_mode
                    {

                        get
                        {
                            return this._game_mode;
                        }

                        set
                        {
                            this.has_field.set_field(1, true);
                            this._game_mode = value;
                        }
                    }

                    public bool HasGame_mode
                    {

                        get
                        {
                            return this.has_field.has_field(1);
                        }
                    }

                    public System.Collections.Generic.List<SprotoType.s2c.gameplay_game_complete.request.game_turn_power_item> turn_power_recode
                    {

                        get
                        {
                            return this._turn_power_recode;
                        }

                        set
                        {
                            // Stores the list reference and marks tag 2 even if the list is empty.
                            this.has_field.set_field(2, true);
                            this._turn_power_recode = value;
                        }
                    }

                    public bool HasTurn_power_recode
                    {

                        get
                        {
                            return this.has_field.has_field(2);
                        }
                    }

                    /// <summary>
                    /// Tags 0 and 1 are read as integers, and tag 2 as a list of
                    /// game_turn_power_item objects; other tags go to read_unknow_data.
                    /// </summary>
                    protected override void decode()
                    {

                        int tag = -1;

                        while (-1 != (tag = this.deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    this.start_game_time = this.deserialize.read_integer();
                                    break;
                                case 1:
                                    this.game_mode = this.deserialize.read_integer();
                                    break;
                                case 2:
                                    // The element type named here must match the type argument of
                                    // the write_obj call in encode for tag 2.
                                    this.turn_power_recode = this.deserialize.read_obj_list<s2c.gameplay_game_complete.request.game_turn_power_item>();
                                    break;
                                default:
                                    this.deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }

                    /// <summary>
                    /// Writes start_game_time, game_mode and the turn_power_recode list under tags
                    /// 0, 1 and 2, each only when marked.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {

                        this.serialize.open(stream);

                        if (this.has_field.has_field(0))
                        {
                            this.serialize.write_integer(this.start_game_time, 0);
                        }

                        if (this.has_field.has_field(1))
                        {
                            this.serialize.write_integer(this.game_mode, 1);
                        }

                        if (this.has_field.has_field(2))
                        {
                            this.serialize.write_obj<s2c.gameplay_game_complete.request.game_turn_power_item>(this.turn_power_recode, 2);
                        }

                        return this.serialize.close();
                    }


                    /// <summary>
                    /// Three tags, 0 through 2.
                    /// </summary>
                    private static int max_field_count = 3;
                }


                public partial class game_player_power_item : Sproto.SprotoTypeBase
                {

                    /// <summary>
                    /// power sits at tag 0 and player_id at tag 1, following the set_field indices
                    /// in the setters below rather than the declaration order.
                    /// </summary>
                    private long _power;
                    private long _player_id;

                    /// <summary>
                    /// Constructor for building an instance to send; the field count comes from
                    /// max_field_count.
                    /// </summary>
                    public game_player_power_item() :
                    base(game_player_power_item.max_field_count)
                    {
                    }

                    /// <summary>
                    /// Buffer constructor; decode runs immediately, filling power and player_id
                    /// from whichever of tags 0 and 1 the buffer contains.
                    /// </summary>
                    public game_player_power_item(byte[] buffer) :
                        base(game_player_power_item.max_field_count, buffer)
                    {
                        this.decode();
                    }

                    public long power
                    {

                        get
                        {
                            return this._power;
                        }

                        set
                        {
                            // Marks tag 0 for power before storing the value.
                            this.has_field.set_field(0, true);
                            this._power = value;
                        }
                    }

                    public bool HasPower
                    {

                        get
                        {
                            return this.has_field.has_field(0);
                        }
                    }

                    public long player_id
                    {

                        get
                        {
                            return this._player_id;
                        }

                        set
                        {
                            this.has_field.set_field(1, true);
                            this._player_id = value;
                        }
                    }

                    public bool HasPlayer_id
                    {

                        get
                        {
                            return this.has_field.has_field(1);
                        }
                    }

                    /// <summary>
                    /// Reads power from tag 0 and player_id from tag 1 through the setters; any
                    /// other tag goes to read_unknow_data.
                    /// </summary>
                    protected override void decode()
                    {

                        int tag = -1;

                        while (-1 != (tag = this.deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    this.power = this.deserialize.read_integer();
                                    break;
                                case 1:
                                    this.player_id = this.deserialize.read_integer();
                                    break;
                                default:
                                    this.deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                }

                /// <summary>
                /// The request's own constructors sit after the nested types. The base receives
                /// request.max_field_count, which is 3, for tags 0 to 2.
                /// </summary>
                public request() :
                base(request.max_field_count)
                {
                }

                /// <summary>
                /// Decodes the whole request during construction, including the nested
                /// daily_reward_info and game_complete_info objects.
                /// </summary>
                public request(byte[] buffer) :
                    base(request.max_field_count, buffer)
                {
                    this.decode();
                }

                /// <summary>
                /// winner_list is an integer list at tag 0. daily_reward_list, at tag 1, holds a
                /// single daily_reward_info object, and game_info, at tag 2, a single
                /// game_complete_info.
                /// </summary>
                private System.Collections.Generic.List<System.Int64> _winner_list;
                private SprotoType.s2c.gameplay_game_complete.request.daily_reward_info _daily_reward_list;
                private SprotoType.s2c.gameplay_game_complete.request.game_complete_info _game_info;

                public System.Collections.Generic.List<System.Int64> winner_list
                {

                    get
                    {
                        return this._winner_list;
                    }

                    set
                    {
                        // Marks tag 0 for the winner list; an empty list is still marked and
                        // written.
                        this.has_field.set_field(0, true);
                        this._winner_list = value;
                    }
                }

                public bool HasWinner_list
                {

                    get
                    {
                        return this.has_field.has_field(0);
                    }
                }

                public SprotoType.s2c.gameplay_game_complete.request.daily_reward_info daily_reward_list
                {

                    get
                    {
                        return this._daily_reward_list;
                    }

                    set
                    {
                        // Holds one daily_reward_info object; its presence bit here is separate
                        // from the bits inside that object.
                        this.has_field.set_field(1, true);
                        this._daily_reward_list = value;
                    }
                }

                public bool HasDaily_reward_list
                {

                    get
                    {
                        return this.has_field.has_field(1);
                    }
                }

                public SprotoType.s2c.gameplay_game_complete.request.game_complete_info game_info
                {

                    get
                    {
                        return this._game_info;
                    }

                    set
                    {
                        // Marks tag 2 for game_info, the single game_complete_info object.
                        this.has_field.set_field(2, true);
                        this._game_info = value;
                    }
                }

                public bool HasGame_info
                {

                    get
                    {
                        return this.has_field.has_field(2);
                    }
                }

                /// <summary>
                /// Tag 0 uses read_integer_list, while tags 1 and 2 use read_obj, because each of
                /// those holds a single object rather than a list. Example: a buffer with only tag
                /// 2 sets game_info and leaves winner_list and daily_reward_list null.
                /// </summary>
                protected override void decode()
                {

                    int tag = -1;

                    while (-1 != (tag = this.deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.winner_list = this.deserialize.read_integer_list();
                                break;
                            case 1:
                                // read_obj with the daily_reward_info type reads one object, which
                                // matches the single-object property despite the list wording of
                                // the property name.
                                this.daily_reward_list = this.deserialize.read_obj<s2c.gameplay_game_complete.request.daily_reward_info>();
                                break;
                            case 2:
                                this.game_info = this.deserialize.read_obj<s2c.gameplay_game_complete.request.game_complete_info>();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes the winner list, then the two single objects, in tag order and only when
                /// marked, and returns what close reports.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {

                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        this.serialize.write_integer(this.winner_list, 0);
                    }

                    if (this.has_field.has_field(1))
                    {
                        // No type argument is given here, so C# infers it from the property type,
                        // daily_reward_info.
                        this.serialize.write_obj(this.daily_reward_list, 1);
                    }

                    if (this.has_field.has_field(2))
                    {
                        // Writes game_info as one game_complete_info object, whose encode covers
                        // start_game_time, game_mode and turn_power_recode.
                        this.serialize.write_obj(this.game_info, 2);
                    }

                    return this.serialize.close();
                }


                /// <summary>
                /// Three tags, 0 through 2.
                /// </summary>
                private static int max_field_count = 3;
            }

        }
       
    }

}
