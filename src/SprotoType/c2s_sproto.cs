/*
 * Holds Sproto message bodies grouped under c2s: for each call name there is a request class, a
 * response class, or both, and each converts between typed properties and Sproto-encoded bytes.
 * Every message derives from Sproto.SprotoTypeBase and records which fields were assigned in
 * has_field, using the field's wire tag as the bit index. The buffer constructor calls decode,
 * which reads tags until read_tag returns -1 and assigns through the property setters, so presence
 * bits are set while reading; tags it doesn't recognise are skipped. encode opens the inherited
 * serializer on a stream, writes only the fields marked present in ascending tag order, and
 * returns what serialize.close() reports. board_quest_info and reward_slot_info are nested
 * messages of the same kind, read and written as object lists inside their parents.
 */
using System.Collections.Generic;

namespace SprotoType
{
    public partial class c2s
    {
        public partial class general_normal_earn_poke_ball_reward
        {
            public partial class response : Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Passes the buffer and the class's field count to the base constructor, then
                /// decodes at once. When construction returns, the properties and Has flags reflect
                /// whatever tags the buffer carried.
                /// </summary>
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    // decode reads through the inherited deserialize member, so it can only run
                    // after the base constructor has received the buffer.
                    decode();
                }

                /// <summary>
                /// The setter marks tag 0 present before it stores the value. The getter returns
                /// the stored value whether or not it was ever set, so false can mean an explicit
                /// false or an absent field. Use HasResult to tell the two apart.
                /// </summary>
                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                /// <summary>
                /// Reports presence bit 0. It turns true on the first assignment, from the caller
                /// or from decode, and nothing in this class clears it again.
                /// </summary>
                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 1, a list of research_reward_info messages. Any assignment marks the field
                /// present, including an empty list, so encode will then write it.
                /// </summary>
                public List<c2s.research_reward_info> reward
                {
                    get{ return this._reward;}
                    set{
                        has_field.set_field(1, true);
                        this._reward = value;
                    }
                }

                public bool HasReward{
                    get{ return has_field.has_field(1); }
                }

                /// <summary>
                /// Assigns each known tag through its property as the tag is met. For a buffer
                /// holding tags 0 and 1, result is set, then reward, and the loop stops when
                /// read_tag yields -1. If a tag appears twice, the later value overwrites the
                /// earlier one.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    // The assignment inside the condition fetches the next tag and also tests it
                    // for the -1 end marker, so the switch never sees -1.
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                // Assigning through the property instead of the backing field is
                                // what sets presence bit 0 during decoding.
                                this.result = deserialize.read_boolean();
                                break;
                            case 1:
                                // read_obj_list builds every element of the list as a
                                // research_reward_info.
                                this.reward = deserialize.read_obj_list<c2s.research_reward_info>();
                                break;
                            default:
                                // Reading past the value of an unrecognised tag leaves the reader
                                // on the next field. Buffers that carry extra tags therefore still
                                // decode, and the unknown values are dropped.
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes the present fields into the given stream, tag 0 first and then tag 1, and
                /// returns the value from serialize.close().
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    // open has to come before any write, and close ends the message. Calling a
                    // write outside that pair breaks the sequence the serializer expects.
                    this.serialize.open(stream);
                    // Fields that were never assigned are left out entirely, so a reader of the
                    // bytes sees them as absent rather than as false or empty.
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }
                    if (has_field.has_field(1))
                    {
                        // The whole reward list goes out under tag 1 in a single write_obj call.
                        this.serialize.write_obj<c2s.research_reward_info>(this._reward, 1);
                    }

                    return this.serialize.close();
                }

                /// <summary>
                /// Equals the highest tag handled in decode plus one (tags 0 and 1 give 2). Both
                /// constructors pass it to the base class, so a new tag needs this count raised to
                /// match.
                /// </summary>
                private static int max_field_count = 2;
            }
        }

        /// <summary>
        /// Groups the request and response for this call. The outer class holds no state of its
        /// own.
        /// </summary>
        public class general_process_new_quest
        {
            /// <summary>
            /// Client-side body with two tags: 0 holds one quest id and 1 holds a list of pokemon
            /// tags.
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Backing store for tag 0. It reads as 0 until assigned or decoded.
                /// </summary>
                private long _quest_id;
                /// <summary>
                /// Remains null until tag 1 is assigned or decoded. Check HasPokemon_tag_list
                /// before iterating it.
                /// </summary>
                private List<long> _pokemon_tag_list;
                /// <summary>
                /// Builds an empty message with no presence bits set. The sender fills it through
                /// the properties before calling encode.
                /// </summary>
                public request() : base(max_field_count)
                {
                }
                /// <summary>
                /// Decodes straight from the buffer. Tags missing from the buffer leave quest_id at
                /// 0 and pokemon_tag_list at null.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Tag 0. Any assignment marks it present, including 0, so an explicit zero is
                /// still encoded.
                /// </summary>
                public long quest_id
                {
                    get{ return this._quest_id;}
                    set{
                        has_field.set_field(0, true);
                        this._quest_id = value;
                    }
                }

                /// <summary>
                /// Reports presence bit 0, which lets a caller tell a real quest id of 0 from a
                /// field that never arrived.
                /// </summary>
                public bool HasQuest_id{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 1. The setter stores the caller's list reference as given and keeps no
                /// separate copy of its own.
                /// </summary>
                public List<long> pokemon_tag_list
                {
                    get{ return this._pokemon_tag_list;}
                    set{
                        has_field.set_field(1, true);
                        this._pokemon_tag_list = value;
                    }
                }

                /// <summary>
                /// True once pokemon_tag_list has been assigned, even if the assigned list has no
                /// elements.
                /// </summary>
                public bool HasPokemon_tag_list{
                    get{ return has_field.has_field(1); }
                }

                /// <summary>
                /// Example: a buffer carrying tag 0 = 7 and tag 1 = [3, 4] leaves quest_id 7 and a
                /// two-element list, with both Has flags true. A buffer carrying only tag 0 leaves
                /// the list null.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.quest_id = deserialize.read_integer();
                                break;
                            case 1:
                                // read_integer_list yields the List<long> stored under tag 1.
                                this.pokemon_tag_list = deserialize.read_integer_list();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Example: with only quest_id set, only tag 0 is written. A receiver decoding
                /// those bytes finds HasPokemon_tag_list false.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(this._quest_id, 0);
                    }
                    if (has_field.has_field(1))
                    {
                        // Passing the List<long> selects the list form of write_integer, so the
                        // whole list is written under tag 1.
                        this.serialize.write_integer(this._pokemon_tag_list, 1);
                    }

                    return this.serialize.close();
                }

                /// <summary>
                /// Two tags (0 and 1), so the count is 2.
                /// </summary>
                private static int max_field_count = 2;
            }

            /// <summary>
            /// Reply to general_process_new_quest, carrying one boolean at tag 0.
            /// </summary>
            public class response : Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Defaults to false, which is also what the getter returns when tag 0 was absent.
                /// </summary>
                private bool _result;
                public response() : base(max_field_count)
                {
                }
                /// <summary>
                /// Decodes immediately. An empty buffer leaves result false and HasResult false.
                /// </summary>
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Tag 0. The setter flags presence before storing the value, in the same order as
                /// every property in this file.
                /// </summary>
                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Only tag 0 has a case here. Every other tag is read past through
                /// read_unknow_data, so a reply carrying extra tags still fills result.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = deserialize.read_boolean();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// If result was never assigned, no field is written and the encoded message
                /// carries no tags at all.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }

                    return this.serialize.close();
                }

                /// <summary>
                /// One tag, so the count is 1.
                /// </summary>
                private static int max_field_count = 1;
            }
        }

        /// <summary>
        /// Only a response class is declared under this call name.
        /// </summary>
        public class general_refrash_player_quest
        {
            /// <summary>
            /// Reply holding a boolean at tag 0 and, at tag 1, a list of quest entries built from
            /// the nested board_quest_info type.
            /// </summary>
            public class response : Sproto.SprotoTypeBase
            {
                private bool _result;
                /// <summary>
                /// The element type is board_quest_info, nested inside this response class further
                /// down.
                /// </summary>
                private List<response.board_quest_info> _quest_list;
                public response() : base(max_field_count)
                {
                }
                /// <summary>
                /// Decoding here also builds every nested board_quest_info, and each of those
                /// builds its reward_slot_info list. Those inner messages are constructed through
                /// their own decode methods.
                /// </summary>
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Tag 0 status flag. As with every bool property here, false and absent look the
                /// same unless HasResult is checked.
                /// </summary>
                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 1. The list is held by reference, so changing its elements after assignment
                /// changes what encode will write.
                /// </summary>
                public List<response.board_quest_info> quest_list
                {
                    get{ return this._quest_list;}
                    set{
                        has_field.set_field(1, true);
                        this._quest_list = value;
                    }
                }

                /// <summary>
                /// True once quest_list has been assigned, including an assignment of an empty
                /// list.
                /// </summary>
                public bool HasQuest_list{
                    get{ return has_field.has_field(1); }
                }

                /// <summary>
                /// Example: tags 0 = true and 1 = two encoded quests produce result true and
                /// quest_list with two board_quest_info objects, each decoded with its own presence
                /// bits.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = deserialize.read_boolean();
                                break;
                            case 1:
                                // Each element is decoded as a board_quest_info, which in turn
                                // reads its tags 0 through 5.
                                this.quest_list = deserialize.read_obj_list<response.board_quest_info>();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes tag 0, then the quest list under tag 1, and each entry encodes its own
                /// present fields inside it.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }
                    if (has_field.has_field(1))
                    {
                        // write_obj receives the whole list of board_quest_info objects under tag
                        // 1.
                        this.serialize.write_obj<response.board_quest_info>(this._quest_list, 1);
                    }

                    return this.serialize.close();
                }

                /// <summary>
                /// Tags 0 and 1 give a count of 2. This count belongs to response alone; the nested
                /// classes declare their own.
                /// </summary>
                private static int max_field_count = 2;

                /// <summary>
                /// One quest entry inside quest_list, with six tags numbered 0 through 5. Its
                /// presence bits are separate from the enclosing response's, so tag 1 here is
                /// quest_tag, not quest_list.
                /// </summary>
                public class board_quest_info : Sproto.SprotoTypeBase
                {
                    /// <summary>
                    /// Tag 0 backing store. It reads as 0 until set.
                    /// </summary>
                    private long _quest_id;
                    private long _quest_tag;
                    /// <summary>
                    /// Tag 2 backing store. It is a plain long decoded with read_integer like the
                    /// other integer tags, and the code applies no range or unit to it.
                    /// </summary>
                    private long _quest_complete_time;
                    /// <summary>
                    /// Tag 3 backing store. It is null until that tag is set or decoded.
                    /// </summary>
                    private List<long> _quest_pokemon_tag;
                    /// <summary>
                    /// Tag 4 backing store, holding the nested reward_slot_info messages. It is
                    /// null when absent.
                    /// </summary>
                    private List<board_quest_info.reward_slot_info> _reward_slot;
                    /// <summary>
                    /// Tag 5 backing store, and the only string-typed field in this file. It is
                    /// null when absent.
                    /// </summary>
                    private string _quest_name;
                    /// <summary>
                    /// Creates an empty entry so it can be filled and added to a response's
                    /// quest_list before encoding.
                    /// </summary>
                    public board_quest_info() : base(max_field_count)
                    {
                    }
                    /// <summary>
                    /// Used when an entry is built straight from its own bytes. It decodes right
                    /// after the base constructor takes the buffer.
                    /// </summary>
                    public board_quest_info(byte[] buffer) : base(max_field_count, buffer)
                    {
                        decode();
                    }

                    /// <summary>
                    /// Tag 0, setting presence bit 0 in this entry's own bit set.
                    /// </summary>
                    public long quest_id
                    {
                        get{ return this._quest_id;}
                        set{
                            has_field.set_field(0, true);
                            this._quest_id = value;
                        }
                    }

                    public bool HasQuest_id{
                        get{ return has_field.has_field(0); }
                    }

                    /// <summary>
                    /// Tag 1 of the entry. Like quest_id it is a long, and assigning it marks bit
                    /// 1.
                    /// </summary>
                    public long quest_tag
                    {
                        get{ return this._quest_tag;}
                        set{
                            has_field.set_field(1, true);
                            this._quest_tag = value;
                        }
                    }

                    public bool HasQuest_tag{
                        get{ return has_field.has_field(1); }
                    }

                    /// <summary>
                    /// Tag 2. Assigning 0 still marks it present, so HasQuest_complete_time is the
                    /// only way to tell a real 0 from a missing value.
                    /// </summary>
                    public long quest_complete_time
                    {
                        get{ return this._quest_complete_time;}
                        set{
                            has_field.set_field(2, true);
                            this._quest_complete_time = value;
                        }
                    }

                    public bool HasQuest_complete_time{
                        get{ return has_field.has_field(2); }
                    }

                    /// <summary>
                    /// Tag 3, a list of longs. The reference passed in is stored directly.
                    /// </summary>
                    public List<long> quest_pokemon_tag
                    {
                        get{ return this._quest_pokemon_tag;}
                        set{
                            has_field.set_field(3, true);
                            this._quest_pokemon_tag = value;
                        }
                    }

                    public bool HasQuest_pokemon_tag{
                        get{ return has_field.has_field(3); }
                    }

                    /// <summary>
                    /// Tag 4, the list of nested reward_slot_info messages.
                    /// </summary>
                    public List<board_quest_info.reward_slot_info> reward_slot
                    {
                        get{ return this._reward_slot;}
                        set{
                            has_field.set_field(4, true);
                            this._reward_slot = value;
                        }
                    }

                    public bool HasReward_slot{
                        get{ return has_field.has_field(4); }
                    }

                    /// <summary>
                    /// Tag 5. Assigning null still sets bit 5, so presence and a non-null value are
                    /// not the same thing.
                    /// </summary>
                    public string quest_name
                    {
                        get{ return this._quest_name;}
                        set{
                            has_field.set_field(5, true);
                            this._quest_name = value;
                        }
                    }

                    public bool HasQuest_name{
                        get{ return has_field.has_field(5); }
                    }

                    /// <summary>
                    /// Maps tags 0 to 5 onto the six properties through their setters. A buffer
                    /// holding only tags 0 and 5 leaves quest_tag and quest_complete_time at 0, the
                    /// two lists null, and only HasQuest_id and HasQuest_name true.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    this.quest_id = deserialize.read_integer();
                                    break;
                                case 1:
                                    this.quest_tag = deserialize.read_integer();
                                    break;
                                case 2:
                                    this.quest_complete_time = deserialize.read_integer();
                                    break;
                                case 3:
                                    // read_integer_list supplies the List<long> for tag 3.
                                    this.quest_pokemon_tag = deserialize.read_integer_list();
                                    break;
                                case 4:
                                    // Each slot is decoded as a reward_slot_info with its single
                                    // tag 0.
                                    this.reward_slot = deserialize.read_obj_list<board_quest_info.reward_slot_info>();
                                    break;
                                case 5:
                                    // read_string supplies the value for tag 5, the only string
                                    // tag.
                                    this.quest_name = deserialize.read_string();
                                    break;
                                default:
                                    // Unrecognised tags inside an entry are read past here, so
                                    // they don't spill into the enclosing response's decoding.
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }

                    /// <summary>
                    /// Example: an entry with quest_id 12 and quest_name set, and nothing else,
                    /// writes tag 0 and tag 5 and skips tags 1 to 4. Decoding those bytes restores
                    /// the same two Has flags.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        this.serialize.open(stream);
                        if (has_field.has_field(0))
                        {
                            this.serialize.write_integer(this._quest_id, 0);
                        }
                        if (has_field.has_field(1))
                        {
                            this.serialize.write_integer(this._quest_tag, 1);
                        }
                        if (has_field.has_field(2))
                        {
                            this.serialize.write_integer(this._quest_complete_time, 2);
                        }
                        if (has_field.has_field(3))
                        {
                            // The List<long> argument picks the list form of write_integer for tag
                            // 3.
                            this.serialize.write_integer(this._quest_pokemon_tag, 3);
                        }
                        if (has_field.has_field(4))
                        {
                            // Writes the nested slot list under tag 4, and each slot encodes its
                            // own reward_num.
                            this.serialize.write_obj<board_quest_info.reward_slot_info>(this._reward_slot, 4);
                        }
                        if (has_field.has_field(5))
                        {
                            // write_string writes tag 5 last, keeping the ascending tag order used
                            // throughout encode.
                            this.serialize.write_string(this._quest_name, 5);
                        }

                        return this.serialize.close();
                    }

                    /// <summary>
                    /// Six tags, 0 through 5, so the count is 6.
                    /// </summary>
                    private static int max_field_count = 6;

                    /// <summary>
                    /// A single reward slot inside board_quest_info.reward_slot, carrying only
                    /// reward_num at tag 0.
                    /// </summary>
                    public class reward_slot_info : Sproto.SprotoTypeBase
                    {
                        /// <summary>
                        /// Reads as 0 when tag 0 is absent.
                        /// </summary>
                        private long _reward_num;
                        public reward_slot_info() : base(max_field_count)
                        {
                        }
                        /// <summary>
                        /// Decodes immediately, so reward_num and HasReward_num are ready once the
                        /// object exists.
                        /// </summary>
                        public reward_slot_info(byte[] buffer) : base(max_field_count, buffer)
                        {
                            decode();
                        }

                        /// <summary>
                        /// Tag 0 of the slot. The setter flags presence first, so an assigned 0 is
                        /// written on encode.
                        /// </summary>
                        public long reward_num
                        {
                            get{ return this._reward_num;}
                            set{
                                has_field.set_field(0, true);
                                this._reward_num = value;
                            }
                        }

                        public bool HasReward_num{
                            get{ return has_field.has_field(0); }
                        }

                        /// <summary>
                        /// One known tag. Any other tag is read past, so the loop still finishes at
                        /// the -1 end marker.
                        /// </summary>
                        protected override void decode()
                        {
                            int tag = -1;
                            while (-1 != (tag = deserialize.read_tag()))
                            {
                                switch (tag)
                                {
                                    case 0:
                                        this.reward_num = deserialize.read_integer();
                                        break;
                                    default:
                                        deserialize.read_unknow_data();
                                        break;
                                }
                            }
                        }

                        /// <summary>
                        /// Writes tag 0 only if it was set. A slot that was never filled encodes as
                        /// an empty message.
                        /// </summary>
                        public override int encode(Sproto.SprotoStream stream)
                        {
                            this.serialize.open(stream);
                            if (has_field.has_field(0))
                            {
                                this.serialize.write_integer(this._reward_num, 0);
                            }

                            return this.serialize.close();
                        }

                        /// <summary>
                        /// One tag, so the count is 1.
                        /// </summary>
                        private static int max_field_count = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Request and response pair. The request names a pokemon by tag and a position by index.
        /// </summary>
        public class general_remove_pokemon_equipment
        {
            /// <summary>
            /// Two long tags: 0 is pokemon_tag and 1 is index.
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Tag 0 backing store, 0 until set.
                /// </summary>
                private long _pokemon_tag;
                private long _index;
                public request() : base(max_field_count)
                {
                }
                /// <summary>
                /// Decodes the buffer at once. A missing index leaves it 0, so check HasIndex
                /// before relying on it.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Tag 0, setting bit 0 on assignment.
                /// </summary>
                public long pokemon_tag
                {
                    get{ return this._pokemon_tag;}
                    set{
                        has_field.set_field(0, true);
                        this._pokemon_tag = value;
                    }
                }

                public bool HasPokemon_tag{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 1. The code places no range check on it, so any long, including a negative
                /// one, is stored and encoded as given.
                /// </summary>
                public long index
                {
                    get{ return this._index;}
                    set{
                        has_field.set_field(1, true);
                        this._index = value;
                    }
                }

                public bool HasIndex{
                    get{ return has_field.has_field(1); }
                }

                /// <summary>
                /// Tag 0 goes to pokemon_tag and tag 1 to index. Any other tag is read past.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.pokemon_tag = deserialize.read_integer();
                                break;
                            case 1:
                                this.index = deserialize.read_integer();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Example: pokemon_tag 5 with index never set writes tag 0 only, and the receiver
                /// sees HasIndex false rather than index 0.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(this._pokemon_tag, 0);
                    }
                    if (has_field.has_field(1))
                    {
                        this.serialize.write_integer(this._index, 1);
                    }

                    return this.serialize.close();
                }

                /// <summary>
                /// Two tags, so the count is 2.
                /// </summary>
                private static int max_field_count = 2;
            }

            /// <summary>
            /// Reply with a single boolean at tag 0.
            /// </summary>
            public class response : Sproto.SprotoTypeBase
            {
                private bool _result;
                public response() : base(max_field_count)
                {
                }
                /// <summary>
                /// Decodes immediately. An empty buffer leaves result false with HasResult false.
                /// </summary>
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 0 is the only case. Other tags are consumed and discarded.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = deserialize.read_boolean();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes tag 0 only when it was assigned, explicit false included.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }
        }

        /// <summary>
        /// Only a response class is declared for this call name.
        /// </summary>
        public class general_reset_player_skin
        {
            /// <summary>
            /// One-boolean reply at tag 0, in the same layout as the other result-only replies in
            /// this file.
            /// </summary>
            public class response : Sproto.SprotoTypeBase
            {
                private bool _result;
                public response() : base(max_field_count)
                {
                }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Reads until the -1 end marker. Only tag 0 changes state.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = deserialize.read_boolean();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Leaves the message empty when result was never assigned.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }
        }

        /// <summary>
        /// Request and response pair with one boolean each way.
        /// </summary>
        public class general_setup_research_queue
        {
            /// <summary>
            /// Carries one switch at tag 0.
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {
                private bool _enable_research;
                public request() : base(max_field_count)
                {
                }
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Assigning false still marks tag 0 present, so encode writes an explicit false.
                /// Leaving it unassigned writes nothing at all.
                /// </summary>
                public bool enable_research
                {
                    get{ return this._enable_research;}
                    set{
                        has_field.set_field(0, true);
                        this._enable_research = value;
                    }
                }

                /// <summary>
                /// Lets a receiver tell an explicit false from a request that left the flag out.
                /// </summary>
                public bool HasEnable_research{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 0 is read as a boolean. Any other tag is read past.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.enable_research = deserialize.read_boolean();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Example: enable_research = true writes tag 0 as true, while a fresh request that
                /// was never assigned encodes with no tags.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._enable_research, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }

            /// <summary>
            /// Reply to the setup request, with a single boolean at tag 0.
            /// </summary>
            public class response : Sproto.SprotoTypeBase
            {
                private bool _result;
                public response() : base(max_field_count)
                {
                }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Only tag 0 is recognised. Anything else goes to read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = deserialize.read_boolean();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes tag 0 when assigned and returns what close reports.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }
        }

        /// <summary>
        /// Request and response pair. The request carries one long slot value.
        /// </summary>
        public class general_start_pokemon_ball_research
        {
            /// <summary>
            /// One long field, solt_index, at tag 0.
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {
                private long _solt_index;
                public request() : base(max_field_count)
                {
                }
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Tag 0. The code applies no bounds to the value, so it is sent exactly as
                /// assigned.
                /// </summary>
                public long solt_index
                {
                    get{ return this._solt_index;}
                    set{
                        has_field.set_field(0, true);
                        this._solt_index = value;
                    }
                }

                /// <summary>
                /// Distinguishes a slot of 0 that was actually sent from one that was omitted.
                /// </summary>
                public bool HasSolt_index{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Reads tag 0 into solt_index through the setter, so its presence bit is set as
                /// well.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.solt_index = deserialize.read_integer();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Omits tag 0 entirely when solt_index was never assigned.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(this._solt_index, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }

            /// <summary>
            /// Result-only reply at tag 0.
            /// </summary>
            public class response : Sproto.SprotoTypeBase
            {
                private bool _result;
                public response() : base(max_field_count)
                {
                }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// A single case for tag 0. Unknown tags are read past.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = deserialize.read_boolean();
                                break;
                            default:
                                deserialize.read_unknow_data();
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
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }
        }

        /// <summary>
        /// Request and response pair. The request carries one pokemon tag.
        /// </summary>
        public class general_unlock_pokemon
        {
            /// <summary>
            /// One long field at tag 0.
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {
                private long _pokemon_tag;
                public request() : base(max_field_count)
                {
                }
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Tag 0. An assignment of 0 still counts as present.
                /// </summary>
                public long pokemon_tag
                {
                    get{ return this._pokemon_tag;}
                    set{
                        has_field.set_field(0, true);
                        this._pokemon_tag = value;
                    }
                }

                public bool HasPokemon_tag{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Reads tag 0 as an integer into pokemon_tag. Other tags are read past.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.pokemon_tag = deserialize.read_integer();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Encodes at most one field. An unassigned request produces an empty message.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(this._pokemon_tag, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }

            /// <summary>
            /// Result-only reply, decoded and encoded like the other single-boolean replies.
            /// </summary>
            public class response : Sproto.SprotoTypeBase
            {
                private bool _result;
                public response() : base(max_field_count)
                {
                }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Only tag 0 is known, and it is assigned through the property so HasResult
                /// becomes true.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = deserialize.read_boolean();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Leaves tag 0 out when result was never assigned.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }
        }

        /// <summary>
        /// Request and response pair. The request carries two longs and a list of longs.
        /// </summary>
        public class general_upgrade_equipment_item
        {
            /// <summary>
            /// Three tags: 0 is equip_tag, 1 is equip_level, and 2 is equipment_list.
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {
                private long _equip_tag;
                private long _equip_level;
                /// <summary>
                /// Tag 2 backing store. It stays null until assigned or decoded.
                /// </summary>
                private List<long> _equipment_list;
                public request() : base(max_field_count)
                {
                }
                /// <summary>
                /// Decodes immediately. An absent tag 2 leaves equipment_list null rather than
                /// empty.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Tag 0. Assigning it marks bit 0.
                /// </summary>
                public long equip_tag
                {
                    get{ return this._equip_tag;}
                    set{
                        has_field.set_field(0, true);
                        this._equip_tag = value;
                    }
                }

                public bool HasEquip_tag{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 1. Stored as any long with no range check in this class.
                /// </summary>
                public long equip_level
                {
                    get{ return this._equip_level;}
                    set{
                        has_field.set_field(1, true);
                        this._equip_level = value;
                    }
                }

                public bool HasEquip_level{
                    get{ return has_field.has_field(1); }
                }

                /// <summary>
                /// Tag 2. The caller's list reference is kept, and any assignment marks the field
                /// present, an empty list included.
                /// </summary>
                public List<long> equipment_list
                {
                    get{ return this._equipment_list;}
                    set{
                        has_field.set_field(2, true);
                        this._equipment_list = value;
                    }
                }

                public bool HasEquipment_list{
                    get{ return has_field.has_field(2); }
                }

                /// <summary>
                /// Maps tags 0, 1 and 2 in turn. A repeated tag overwrites the earlier value, and
                /// unknown tags are read past.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.equip_tag = deserialize.read_integer();
                                break;
                            case 1:
                                this.equip_level = deserialize.read_integer();
                                break;
                            case 2:
                                // read_integer_list builds the List<long> for tag 2.
                                this.equipment_list = deserialize.read_integer_list();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Example: with equip_tag and equipment_list set but equip_level not, tags 0 and 2
                /// are written and tag 1 is skipped. The receiver sees HasEquip_level false.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(this._equip_tag, 0);
                    }
                    if (has_field.has_field(1))
                    {
                        this.serialize.write_integer(this._equip_level, 1);
                    }
                    if (has_field.has_field(2))
                    {
                        // The List<long> argument selects the list form of write_integer for tag
                        // 2.
                        this.serialize.write_integer(this._equipment_list, 2);
                    }

                    return this.serialize.close();
                }

                /// <summary>
                /// Three tags, so the count is 3.
                /// </summary>
                private static int max_field_count = 3;
            }

            /// <summary>
            /// Result-only reply at tag 0.
            /// </summary>
            public class response : Sproto.SprotoTypeBase
            {
                private bool _result;
                public response() : base(max_field_count)
                {
                }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Reads tag 0 into result and reads past any other tag.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = deserialize.read_boolean();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes tag 0 only when result was assigned.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }
        }

        /// <summary>
        /// Request and response pair. The request has the same three-tag shape as
        /// general_upgrade_equipment_item but names a pokemon and an index.
        /// </summary>
        public class general_upgrade_pokemon_equipment
        {
            /// <summary>
            /// Tags 0 (pokemon_tag), 1 (index) and 2 (equipment_list).
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {
                private long _pokemon_tag;
                private long _index;
                /// <summary>
                /// Tag 2 backing store. It is null until set.
                /// </summary>
                private List<long> _equipment_list;
                public request() : base(max_field_count)
                {
                }
                /// <summary>
                /// Decodes at once. Missing tags keep their defaults of 0 or null, with their Has
                /// flags false.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public long pokemon_tag
                {
                    get{ return this._pokemon_tag;}
                    set{
                        has_field.set_field(0, true);
                        this._pokemon_tag = value;
                    }
                }

                public bool HasPokemon_tag{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 1. Any long is accepted and stored as given.
                /// </summary>
                public long index
                {
                    get{ return this._index;}
                    set{
                        has_field.set_field(1, true);
                        this._index = value;
                    }
                }

                public bool HasIndex{
                    get{ return has_field.has_field(1); }
                }

                /// <summary>
                /// Tag 2. An empty list assigned here is still marked present and written.
                /// </summary>
                public List<long> equipment_list
                {
                    get{ return this._equipment_list;}
                    set{
                        has_field.set_field(2, true);
                        this._equipment_list = value;
                    }
                }

                public bool HasEquipment_list{
                    get{ return has_field.has_field(2); }
                }

                /// <summary>
                /// Reads the three tags in whatever order they arrive. Each assignment sets its own
                /// presence bit.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.pokemon_tag = deserialize.read_integer();
                                break;
                            case 1:
                                this.index = deserialize.read_integer();
                                break;
                            case 2:
                                this.equipment_list = deserialize.read_integer_list();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes tags 0, 1 and 2 in ascending order, skipping any that were never
                /// assigned.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(this._pokemon_tag, 0);
                    }
                    if (has_field.has_field(1))
                    {
                        this.serialize.write_integer(this._index, 1);
                    }
                    if (has_field.has_field(2))
                    {
                        this.serialize.write_integer(this._equipment_list, 2);
                    }

                    return this.serialize.close();
                }

                /// <summary>
                /// Three tags, so the count is 3.
                /// </summary>
                private static int max_field_count = 3;
            }

            /// <summary>
            /// Result-only reply at tag 0.
            /// </summary>
            public class response : Sproto.SprotoTypeBase
            {
                private bool _result;
                public response() : base(max_field_count)
                {
                }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Reads tag 0 into result. Other tags are consumed without effect.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = deserialize.read_boolean();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Tag 0 is written only if it was assigned.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }
        }

        /// <summary>
        /// Request and response pair. The request holds two longs.
        /// </summary>
        public class general_upgrade_pokemon_skill
        {
            /// <summary>
            /// Tag 0 is pokemon_tag and tag 1 is skill_tag.
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {
                private long _pokemon_tag;
                private long _skill_tag;
                public request() : base(max_field_count)
                {
                }
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public long pokemon_tag
                {
                    get{ return this._pokemon_tag;}
                    set{
                        has_field.set_field(0, true);
                        this._pokemon_tag = value;
                    }
                }

                public bool HasPokemon_tag{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 1. Assigning it sets bit 1, including an assignment of 0.
                /// </summary>
                public long skill_tag
                {
                    get{ return this._skill_tag;}
                    set{
                        has_field.set_field(1, true);
                        this._skill_tag = value;
                    }
                }

                public bool HasSkill_tag{
                    get{ return has_field.has_field(1); }
                }

                /// <summary>
                /// Two integer tags, each assigned through its setter. Anything else goes to
                /// read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.pokemon_tag = deserialize.read_integer();
                                break;
                            case 1:
                                this.skill_tag = deserialize.read_integer();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Example: only skill_tag set writes tag 1 alone, and a receiver then reads
                /// pokemon_tag as 0 with HasPokemon_tag false.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(this._pokemon_tag, 0);
                    }
                    if (has_field.has_field(1))
                    {
                        this.serialize.write_integer(this._skill_tag, 1);
                    }

                    return this.serialize.close();
                }

                /// <summary>
                /// Two tags, so the count is 2.
                /// </summary>
                private static int max_field_count = 2;
            }

            /// <summary>
            /// Result-only reply at tag 0.
            /// </summary>
            public class response : Sproto.SprotoTypeBase
            {
                private bool _result;
                public response() : base(max_field_count)
                {
                }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// One known tag. The loop still runs to the -1 end marker so that unknown tags are
                /// consumed.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = deserialize.read_boolean();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes result under tag 0 when assigned.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }
        }

        /// <summary>
        /// Request and response pair. The request carries one pokemon tag.
        /// </summary>
        public class general_upgrade_pokemon_strength
        {
            /// <summary>
            /// One long field at tag 0.
            /// </summary>
            public class request : Sproto.SprotoTypeBase
            {
                private long _pokemon_tag;
                public request() : base(max_field_count)
                {
                }
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public long pokemon_tag
                {
                    get{ return this._pokemon_tag;}
                    set{
                        has_field.set_field(0, true);
                        this._pokemon_tag = value;
                    }
                }

                public bool HasPokemon_tag{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Reads tag 0 into pokemon_tag and reads past any other tag.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.pokemon_tag = deserialize.read_integer();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes tag 0 when assigned. Otherwise the request encodes with no tags.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_integer(this._pokemon_tag, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }

            /// <summary>
            /// Result-only reply at tag 0.
            /// </summary>
            public class response : Sproto.SprotoTypeBase
            {
                private bool _result;
                public response() : base(max_field_count)
                {
                }
                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                public bool result
                {
                    get{ return this._result;}
                    set{
                        has_field.set_field(0, true);
                        this._result = value;
                    }
                }

                public bool HasResult{
                    get{ return has_field.has_field(0); }
                }

                /// <summary>
                /// Reads tag 0 as a boolean. Other tags are read past.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = deserialize.read_boolean();
                                break;
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes tag 0 only when result was assigned.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);
                    if (has_field.has_field(0))
                    {
                        this.serialize.write_boolean(this._result, 0);
                    }

                    return this.serialize.close();
                }

                private static int max_field_count = 1;
            }
        }

        public partial class global_price : Sproto.SprotoTypeBase
        {
            /// <summary>
            /// Tag 0 backing store, exposed through copper_price and 0 until set.
            /// </summary>
            private long _copper_price;
            private long _gold_price;
            /// <summary>
            /// Creates an empty price message with no presence bits set.
            /// </summary>
            public global_price() : base(max_field_count)
            {
            }
            /// <summary>
            /// Decodes as soon as the base constructor has taken the buffer, in the same pattern as
            /// the message classes above.
            /// </summary>
            public global_price(byte[] buffer) : base(max_field_count, buffer)
            {
                decode();
            }

            /// <summary>
            /// Tag 0. Assigning marks bit 0 present, so a price of 0 is still treated as sent.
            /// </summary>
            public long copper_price
            {
                get{ return this._copper_price;}
                set{
                    has_field.set_field(0, true);
                    this._copper_price = value;
                }
            }

            /// <summary>
            /// Reports presence bit 0, which separates a real price of 0 from one that was never
            /// set.
            /// </summary>
            public bool HasCopper_price{
                get{ return has_field.has_field(0); }
            }
        }
    }
}
