/*
 * Defines wire-format message types for client-to-server protocols, each nested in the partial
 * class c2s and derived from Sproto.SprotoTypeBase: a payment start response, monster team and
 * skill records, and request and response types for a practice solo game, a daily mission refresh
 * and several friend relation actions. The messages keep a private backing field per protocol
 * field, and every setter marks a presence bit indexed by that field's tag before storing the
 * value. encode opens the serializer on a stream, writes only fields whose bit is set in ascending
 * tag order, and returns the int that close reports. decode reads tags from the buffer until
 * read_tag returns -1 and assigns through the same setters, so presence is rebuilt on read.
 * pokemon_preset_info carries a list of pokemon_skill_info, which in turn carries lists of
 * damage_info, so encoding or decoding a team walks down through these nested types.
 */
namespace SprotoType
{
    public partial class c2s {
    }
}

namespace SprotoType
{
    public partial class c2s
    {
        public partial class payment_request_start
        {

            // response definition
            public partial class response : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Counts the three tags, 0, 1 and 2, that encode checks below; a new field would
                /// need an index below this count, so the two must change together.
                /// </summary>
                private static int max_field_count = 3;

                /// <summary>
                /// Serializes only fields whose presence bits are set. A response with just result
                /// assigned writes tag 1 alone, and payment_info and payment_no are left out of the
                /// stream entirely rather than written as empty strings.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    // open must run before any write so the serializer targets the given stream;
                    // close after the last write yields the int this method returns.
                    this.serialize.open(stream);

                    // Tags are tested in ascending order, 0, 1, 2, so fields leave in tag order
                    // whatever order the properties were assigned in.
                    if (this.has_field.has_field(0))
                    {
                        // payment_info goes out as a string under tag 0.
                        serialize.write_string(this.payment_info, 0);
                    }

                    // The test is on the presence bit, not the value, so a false result that was
                    // explicitly assigned is still written.
                    if (this.has_field.has_field(1))
                    {
                        // result is written as a boolean under tag 1.
                        serialize.write_boolean(this.result, 1);
                    }

                    // Tag 2, the highest index allowed by max_field_count 3.
                    if (this.has_field.has_field(2))
                    {
                        // payment_no is written as a string under tag 2, after result, keeping
                        // ascending tag order.
                        serialize.write_string(this.payment_no, 2);
                    }

                    // The returned int comes straight from close; encode hands back nothing else.
                    return serialize.close();
                }
            }
        }
    }
}

namespace SprotoType
{
    // 怪物队伍信息
    public partial class c2s
    {
        /// <summary>
        /// Describes one monster in a team preset: three integer fields on tags 0 to 2 and a list
        /// of pokemon_skill_info on tag 3, encoded and decoded through the presence bits the
        /// setters maintain.
        /// </summary>
        public class pokemon_preset_info : global::Sproto.SprotoTypeBase
        {
            /// <summary>
            /// Equals the four tags 0 to 3 used below; adding a fifth field means raising this
            /// count together with a new decode case and a new encode branch.
            /// </summary>
            private static int max_field_count = 4;

            /// <summary>
            /// Creates an empty record: every Has property reports false until a setter runs, the
            /// longs read 0 and skill_info reads null.
            /// </summary>
            public pokemon_preset_info() : base(max_field_count) {}

            /// <summary>
            /// Builds a record from encoded bytes. The base constructor receives the buffer first
            /// and only then does decode run, so the deserializer already holds the data when the
            /// first tag is read.
            /// </summary>
            public pokemon_preset_info(byte[] buffer) : base(max_field_count, buffer)
            {
                // Runs once per buffer-built object; a record made with the parameterless
                // constructor is never decoded.
                decode();
            }


            /// <summary>
            /// Backing store for tag 0; write it through pokemon_tag so that the presence bit is
            /// set along with the value.
            /// </summary>
            private long _pokemon_tag;
            public long pokemon_tag
            {
                get { return this._pokemon_tag; }
                // The bit is set before the value is stored, so any assignment, including 0, marks
                // the field present and makes encode write it.
                set { this.has_field.set_field(0, true); this._pokemon_tag = value; }
            }
            /// <summary>
            /// Separates an absent tag 0 from an explicit 0, since both read back as 0 from
            /// pokemon_tag.
            /// </summary>
            public bool HasPokemon_tag
            {
                get { return this.has_field.has_field(0); }
            }

            /// <summary>
            /// Backing store for tag 1.
            /// </summary>
            private long _pokemon_hp;
            public long pokemon_hp
            {
                get { return this._pokemon_hp; }
                // No property in this class clears a presence bit, so once pokemon_hp is assigned
                // it stays present for the life of the object.
                set { this.has_field.set_field(1, true); this._pokemon_hp = value; }
            }
            /// <summary>
            /// True after decode only when tag 1 was in the buffer.
            /// </summary>
            public bool HasPokemon_hp
            {
                get { return this.has_field.has_field(1); }
            }

            /// <summary>
            /// Backing store for tag 2.
            /// </summary>
            private long _pokemon_rank;
            public long pokemon_rank
            {
                get { return this._pokemon_rank; }
                // Same pattern as the other setters: bit 2 first, then the value.
                set { this.has_field.set_field(2, true); this._pokemon_rank = value; }
            }
            public bool HasPokemon_rank
            {
                get { return this.has_field.has_field(2); }
            }

            /// <summary>
            /// Holds a reference to the assigned list, so elements added to that list after
            /// assignment are included in the next encode.
            /// </summary>
            private System.Collections.Generic.List<c2s.pokemon_skill_info> _skill_info;
            public System.Collections.Generic.List<c2s.pokemon_skill_info> skill_info
            {
                get { return this._skill_info; }
                // Assigning null still sets bit 3, so HasSkill_info becomes true even for a null
                // list.
                set { this.has_field.set_field(3, true); this._skill_info = value; }
            }
            public bool HasSkill_info
            {
                // Reports bit 3, not whether the list has any elements; an empty list that was
                // assigned reports true.
                get { return this.has_field.has_field(3); }
            }

            /// <summary>
            /// Reads tag after tag until read_tag returns -1, routing each to the setter for that
            /// index so presence bits are rebuilt from the buffer. If a tag appears twice, the
            /// later value overwrites the earlier one. When read_tag yields -1 at once, no setter
            /// runs and every Has property stays false.
            /// </summary>
            protected override void decode()
            {
                int tag;
                // The assignment inside the condition both fetches the next tag and ends the loop
                // on -1.
                while ((tag = this.deserialize.read_tag()) != -1)
                {
                    // Cases 0 to 3 must match the indexes used by the setters and by encode; a
                    // mismatch would put a value in the wrong property or send it to the default
                    // branch.
                    switch (tag)
                    {
                        case 0:
                            // Integer fields come back as long, matching the property type, and
                            // the setter marks bit 0.
                            this.pokemon_tag = this.deserialize.read_integer();
                            break;
                        case 1:
                            // Tag 1 into pokemon_hp, marking bit 1.
                            this.pokemon_hp = this.deserialize.read_integer();
                            break;
                        case 2:
                            // Tag 2 into pokemon_rank, marking bit 2.
                            this.pokemon_rank = this.deserialize.read_integer();
                            break;
                        case 3:
                            // Elements are read as c2s.pokemon_skill_info, so this list nests that
                            // type's fields, including its own damage_info lists.
                            this.skill_info = this.deserialize.read_obj_list<c2s.pokemon_skill_info>();
                            break;
                        // Any tag outside 0 to 3, for example 4, falls here.
                        default:
                            // read_unknow_data consumes the unmatched field so the loop can go on
                            // to the following tag instead of stopping.
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes present fields in tag order 0, 1, 2, 3. With pokemon_tag set to 7 and
            /// skill_info set, only tags 0 and 3 are written, and pokemon_hp and pokemon_rank are
            /// skipped even though their getters return 0.
            /// </summary>
            public override int encode(global::Sproto.SprotoStream stream)
            {
                // Must precede the writes below so they go to this stream.
                this.serialize.open(stream);

                if (this.has_field.has_field(0))
                {
                    // Tag 0 as an integer.
                    serialize.write_integer(this.pokemon_tag, 0);
                }

                if (this.has_field.has_field(1))
                {
                    // Tag 1 as an integer.
                    serialize.write_integer(this.pokemon_hp, 1);
                }

                if (this.has_field.has_field(2))
                {
                    // Tag 2 as an integer.
                    serialize.write_integer(this.pokemon_rank, 2);
                }

                if (this.has_field.has_field(3))
                {
                    // The list is written through write_obj with pokemon_skill_info as the generic
                    // argument, so each element goes out as that nested message type.
                    serialize.write_obj<c2s.pokemon_skill_info>(this.skill_info, 3);
                }

                // close ends the record and supplies the int result.
                return serialize.close();
            }
        }

    }
}

namespace SprotoType
{
    // 怪物技能
    public partial class c2s
    {
        /// <summary>
        /// Holds one skill's numbers: twelve integer fields on tags 0 to 3, 6, 7, 9 to 12, 14 and
        /// 18, and seven damage_info lists on tags 4, 5, 8, 13, 15, 16 and 17, nineteen fields in
        /// all, serialized only where their presence bits are set.
        /// </summary>
        public class pokemon_skill_info : global::Sproto.SprotoTypeBase
        {
            /// <summary>
            /// Nineteen matches tags 0 through 18; skill_tag, the last property, uses index 18, the
            /// highest this count allows.
            /// </summary>
            private static int max_field_count = 19;

            /// <summary>
            /// Starts with no field present; every long reads 0 and every list reads null.
            /// </summary>
            public pokemon_skill_info() : base(max_field_count) { }

            /// <summary>
            /// Passes the buffer to the base before decode runs, so decode reads from data already
            /// held by the base.
            /// </summary>
            public pokemon_skill_info(byte[] buffer) : base(max_field_count, buffer)
            {
                decode();
            }


            private long _skill_type;
            public long skill_type
            {
                get { return this._skill_type; }
                // Tag 0; marks the bit first so an explicit 0 still counts as present.
                set { this.has_field.set_field(0, true); this._skill_type = value; }
            }
            public bool HasSkill_type
            {
                get { return this.has_field.has_field(0); }
            }

            private long _rarity;
            public long rarity
            {
                get { return this._rarity; }
                // Tag 1.
                set { this.has_field.set_field(1, true); this._rarity = value; }
            }
            public bool HasRarity
            {
                get { return this.has_field.has_field(1); }
            }

            private long _enery_cost;
            public long enery_cost
            {
                get { return this._enery_cost; }
                // Tag 2; like the other integer setters it accepts any long, and nothing here
                // limits the range.
                set { this.has_field.set_field(2, true); this._enery_cost = value; }
            }
            public bool HasEnery_cost
            {
                get { return this.has_field.has_field(2); }
            }

            private long _sp_cost;
            public long sp_cost
            {
                get { return this._sp_cost; }
                // Tag 3.
                set { this.has_field.set_field(3, true); this._sp_cost = value; }
            }
            public bool HasSp_cost
            {
                get { return this.has_field.has_field(3); }
            }

            /// <summary>
            /// First of the seven damage_info lists; all of them are read with read_obj_list and
            /// written with write_obj, while every other field uses the integer calls.
            /// </summary>
            private System.Collections.Generic.List<c2s.damage_info> _dmg_list;
            public System.Collections.Generic.List<c2s.damage_info> dmg_list
            {
                get { return this._dmg_list; }
                // Setting the list, even to null, marks bit 4.
                set { this.has_field.set_field(4, true); this._dmg_list = value; }
            }
            public bool HasDmg_list
            {
                get { return this.has_field.has_field(4); }
            }

            private System.Collections.Generic.List<c2s.damage_info> _sputtering_dmg_list;
            public System.Collections.Generic.List<c2s.damage_info> sputtering_dmg_list
            {
                get { return this._sputtering_dmg_list; }
                // Tag 5, a second damage_info list kept apart from dmg_list; each has its own
                // presence bit.
                set { this.has_field.set_field(5, true); this._sputtering_dmg_list = value; }
            }
            public bool HasSputtering_dmg_list
            {
                get { return this.has_field.has_field(5); }
            }

            private long _heal;
            public long heal
            {
                get { return this._heal; }
                // Tag 6.
                set { this.has_field.set_field(6, true); this._heal = value; }
            }
            public bool HasHeal
            {
                get { return this.has_field.has_field(6); }
            }

            private long _recover;
            public long recover
            {
                get { return this._recover; }
                // Tag 7.
                set { this.has_field.set_field(7, true); this._recover = value; }
            }
            public bool HasRecover
            {
                get { return this.has_field.has_field(7); }
            }

            private System.Collections.Generic.List<c2s.damage_info> _dmg_modify;
            public System.Collections.Generic.List<c2s.damage_info> dmg_modify
            {
                get { return this._dmg_modify; }
                // Tag 8, a damage_info list even though the neighbouring modify fields on tags 9
                // to 12 are single longs.
                set { this.has_field.set_field(8, true); this._dmg_modify = value; }
            }
            public bool HasDmg_modify
            {
                get { return this.has_field.has_field(8); }
            }

            private long _cost_modify;
            public long cost_modify
            {
                get { return this._cost_modify; }
                // Tag 9.
                set { this.has_field.set_field(9, true); this._cost_modify = value; }
            }
            public bool HasCost_modify
            {
                get { return this.has_field.has_field(9); }
            }

            private long _max_hp_modify;
            public long max_hp_modify
            {
                get { return this._max_hp_modify; }
                // Tag 10.
                set { this.has_field.set_field(10, true); this._max_hp_modify = value; }
            }
            public bool HasMax_hp_modify
            {
                get { return this.has_field.has_field(10); }
            }

            private long _heal_modify;
            public long heal_modify
            {
                get { return this._heal_modify; }
                // Tag 11.
                set { this.has_field.set_field(11, true); this._heal_modify = value; }
            }
            public bool HasHeal_modify
            {
                get { return this.has_field.has_field(11); }
            }

            private long _armor_modify;
            public long armor_modify
            {
                get { return this._armor_modify; }
                // Tag 12.
                set { this.has_field.set_field(12, true); this._armor_modify = value; }
            }
            public bool HasArmor_modify
            {
                get { return this.has_field.has_field(12); }
            }

            private System.Collections.Generic.List<c2s.damage_info> _dmg_extra_list;
            public System.Collections.Generic.List<c2s.damage_info> dmg_extra_list
            {
                get { return this._dmg_extra_list; }
                // Tag 13, another damage_info list.
                set { this.has_field.set_field(13, true); this._dmg_extra_list = value; }
            }
            public bool HasDmg_extra_list
            {
                get { return this.has_field.has_field(13); }
            }

            private long _kill_hp;
            public long kill_hp
            {
                get { return this._kill_hp; }
                // Tag 14.
                set { this.has_field.set_field(14, true); this._kill_hp = value; }
            }
            public bool HasKill_hp
            {
                get { return this.has_field.has_field(14); }
            }

            private System.Collections.Generic.List<c2s.damage_info> _dmg_modify_per_status;
            public System.Collections.Generic.List<c2s.damage_info> dmg_modify_per_status
            {
                get { return this._dmg_modify_per_status; }
                // Tag 15, a damage_info list.
                set { this.has_field.set_field(15, true); this._dmg_modify_per_status = value; }
            }
            public bool HasDmg_modify_per_status
            {
                get { return this.has_field.has_field(15); }
            }

            private System.Collections.Generic.List<c2s.damage_info> _random_dmg_max;
            /// <summary>
            /// random_dmg_max and random_dmg_min on tags 16 and 17 are set, tested and encoded
            /// independently; neither setter looks at the other, so one can be present while the
            /// other is absent.
            /// </summary>
            public System.Collections.Generic.List<c2s.damage_info> random_dmg_max
            {
                get { return this._random_dmg_max; }
                // Marks bit 16.
                set { this.has_field.set_field(16, true); this._random_dmg_max = value; }
            }
            public bool HasRandom_dmg_max
            {
                get { return this.has_field.has_field(16); }
            }

            private System.Collections.Generic.List<c2s.damage_info> _random_dmg_min;
            public System.Collections.Generic.List<c2s.damage_info> random_dmg_min
            {
                get { return this._random_dmg_min; }
                // Marks bit 17.
                set { this.has_field.set_field(17, true); this._random_dmg_min = value; }
            }
            public bool HasRandom_dmg_min
            {
                get { return this.has_field.has_field(17); }
            }

            private long _skill_tag;
            public long skill_tag
            {
                get { return this._skill_tag; }
                // Tag 18, the last index; a field after it would need max_field_count raised to
                // 20.
                set { this.has_field.set_field(18, true); this._skill_tag = value; }
            }
            public bool HasSkill_tag
            {
                get { return this.has_field.has_field(18); }
            }

            /// <summary>
            /// Same loop as the other decoders, with one case per tag 0 to 18. The reader chosen in
            /// each case, read_integer or read_obj_list&lt;c2s.damage_info&gt;, has to match how
            /// encode writes that tag.
            /// </summary>
            protected override void decode()
            {
                int tag;
                // Stops when read_tag returns -1.
                while ((tag = this.deserialize.read_tag()) != -1)
                {
                    switch (tag)
                    {
                        case 0:
                            // Tag 0 through the setter, so bit 0 is marked.
                            this.skill_type = this.deserialize.read_integer();
                            break;
                        case 1:
                            this.rarity = this.deserialize.read_integer();
                            break;
                        case 2:
                            this.enery_cost = this.deserialize.read_integer();
                            break;
                        case 3:
                            this.sp_cost = this.deserialize.read_integer();
                            break;
                        case 4:
                            // Tag 4 is decoded as a list of damage_info objects.
                            this.dmg_list = this.deserialize.read_obj_list<c2s.damage_info>();
                            break;
                        case 5:
                            // Tag 5, also a damage_info list.
                            this.sputtering_dmg_list = this.deserialize.read_obj_list<c2s.damage_info>();
                            break;
                        case 6:
                            // Tag 6 back to an integer read.
                            this.heal = this.deserialize.read_integer();
                            break;
                        case 7:
                            this.recover = this.deserialize.read_integer();
                            break;
                        case 8:
                            // Tag 8 is a list, unlike tags 9 to 12 that follow.
                            this.dmg_modify = this.deserialize.read_obj_list<c2s.damage_info>();
                            break;
                        case 9:
                            this.cost_modify = this.deserialize.read_integer();
                            break;
                        case 10:
                            this.max_hp_modify = this.deserialize.read_integer();
                            break;
                        case 11:
                            this.heal_modify = this.deserialize.read_integer();
                            break;
                        case 12:
                            this.armor_modify = this.deserialize.read_integer();
                            break;
                        case 13:
                            // Tag 13, a list.
                            this.dmg_extra_list = this.deserialize.read_obj_list<c2s.damage_info>();
                            break;
                        case 14:
                            this.kill_hp = this.deserialize.read_integer();
                            break;
                        case 15:
                            // Tags 15, 16 and 17 are all damage_info lists.
                            this.dmg_modify_per_status = this.deserialize.read_obj_list<c2s.damage_info>();
                            break;
                        case 16:
                            this.random_dmg_max = this.deserialize.read_obj_list<c2s.damage_info>();
                            break;
                        case 17:
                            this.random_dmg_min = this.deserialize.read_obj_list<c2s.damage_info>();
                            break;
                        case 18:
                            // Tag 18, the highest handled case.
                            this.skill_tag = this.deserialize.read_integer();
                            break;
                        // Any tag of 19 or above lands here.
                        default:
                            // The unmatched field is consumed and the loop continues with the next
                            // tag.
                            this.deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Checks all nineteen presence bits in ascending order. A skill with only skill_type 3
            /// and heal 50 assigned produces a record holding tags 0 and 6 and nothing else.
            /// </summary>
            public override int encode(global::Sproto.SprotoStream stream)
            {
                // Opens the serializer on the target stream before any field is written.
                this.serialize.open(stream);

                if (this.has_field.has_field(0))
                {
                    serialize.write_integer(this.skill_type, 0);
                }

                if (this.has_field.has_field(1))
                {
                    serialize.write_integer(this.rarity, 1);
                }

                if (this.has_field.has_field(2))
                {
                    serialize.write_integer(this.enery_cost, 2);
                }

                if (this.has_field.has_field(3))
                {
                    serialize.write_integer(this.sp_cost, 3);
                }

                if (this.has_field.has_field(4))
                {
                    // A list goes through write_obj<c2s.damage_info>, the counterpart of
                    // read_obj_list in decode.
                    serialize.write_obj<c2s.damage_info>(this.dmg_list, 4);
                }

                if (this.has_field.has_field(5))
                {
                    serialize.write_obj<c2s.damage_info>(this.sputtering_dmg_list, 5);
                }

                if (this.has_field.has_field(6))
                {
                    // Tag 6 is back to an integer write.
                    serialize.write_integer(this.heal, 6);
                }

                if (this.has_field.has_field(7))
                {
                    serialize.write_integer(this.recover, 7);
                }

                if (this.has_field.has_field(8))
                {
                    // Tag 8, written as a damage_info list.
                    serialize.write_obj<c2s.damage_info>(this.dmg_modify, 8);
                }

                if (this.has_field.has_field(9))
                {
                    serialize.write_integer(this.cost_modify, 9);
                }

                if (this.has_field.has_field(10))
                {
                    serialize.write_integer(this.max_hp_modify, 10);
                }

                if (this.has_field.has_field(11))
                {
                    serialize.write_integer(this.heal_modify, 11);
                }

                if (this.has_field.has_field(12))
                {
                    serialize.write_integer(this.armor_modify, 12);
                }

                if (this.has_field.has_field(13))
                {
                    // Tag 13, a list.
                    serialize.write_obj<c2s.damage_info>(this.dmg_extra_list, 13);
                }

                if (this.has_field.has_field(14))
                {
                    serialize.write_integer(this.kill_hp, 14);
                }

                if (this.has_field.has_field(15))
                {
                    // Tags 15, 16 and 17 follow the same list path.
                    serialize.write_obj<c2s.damage_info>(this.dmg_modify_per_status, 15);
                }

                if (this.has_field.has_field(16))
                {
                    serialize.write_obj<c2s.damage_info>(this.random_dmg_max, 16);
                }

                if (this.has_field.has_field(17))
                {
                    serialize.write_obj<c2s.damage_info>(this.random_dmg_min, 17);
                }

                if (this.has_field.has_field(18))
                {
                    // The last field; skill_tag is written after every list.
                    serialize.write_integer(this.skill_tag, 18);
                }

                // The int from close is returned as encode's result.
                return serialize.close();
            }
        }

    }
}


namespace SprotoType
{
    public partial class c2s
    {
        /// <summary>
        /// Groups the request and response for starting a practice solo game: the request carries
        /// one integer, practice_tag, and the response one boolean, result.
        /// </summary>
        public class practice_start_solo_game
        {

            // 请求定义
            public class request : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                /// <summary>
                /// Empty request; HasPractice_tag is false until practice_tag is assigned.
                /// </summary>
                public request() : base(max_field_count) {}

                /// <summary>
                /// Decodes the buffer right after the base constructor has taken it.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _practice_tag;
                public long practice_tag
                {
                    get { return this._practice_tag; }
                    // Any assignment, including 0, marks tag 0 so encode sends it.
                    set { this.has_field.set_field(0, true); this._practice_tag = value; }
                }
                public bool HasPractice_tag
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Loops until read_tag returns -1; tag 0 fills practice_tag and any other tag is
                /// consumed by read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.practice_tag = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes tag 0 only when practice_tag was assigned or decoded; otherwise the
                /// record holds no fields.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.practice_tag, 0);
                    }

                    return serialize.close();
                }
            }

            // 响应定义
            public class response : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public response() : base(max_field_count) {}

                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private bool _result;
                /// <summary>
                /// Decoded with read_boolean and written with write_boolean; HasResult separates a
                /// false result that was sent from one that was never present, since both read
                /// false.
                /// </summary>
                public bool result
                {
                    get { return this._result; }
                    set { this.has_field.set_field(0, true); this._result = value; }
                }
                public bool HasResult
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Same single-case loop as the request, but reads a boolean.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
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
                /// An unset result is left out of the encoded record rather than written as false.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_boolean(this.result, 0);
                    }

                    return serialize.close();
                }
            }

        }

    }
}


namespace SprotoType
{
    public partial class c2s
    {
        /// <summary>
        /// Holds only a response: a single boolean result on tag 0.
        /// </summary>
        public class refrash_daily_mission
        {

            // response definition
            public class response : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public response() : base(max_field_count) {}

                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    // Runs decode after the base constructor has the buffer.
                    decode();
                }

                private bool _result;
                public bool result
                {
                    get { return this._result; }
                    // Setting result to false still marks it present.
                    set { this.has_field.set_field(0, true); this._result = value; }
                }
                public bool HasResult
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 0 is read as a boolean; any other tag goes to read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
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
                /// Writes result only when its bit is set.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_boolean(this.result, 0);
                    }

                    return serialize.close();
                }
            }
        }
    }
}

namespace SprotoType
{
    // 好友关系相关协议
    public partial class c2s
    {
        /// <summary>
        /// Request sends a string target_label; the response returns a long result rather than the
        /// boolean used by the practice and daily mission responses.
        /// </summary>
        public class relation_add_friend
        {

            // 请求定义
            public class request : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public request() : base(max_field_count) {}

                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// A string field; the backing value is null until assigned or decoded.
                /// </summary>
                private string _target_label;
                public string target_label
                {
                    get { return this._target_label; }
                    // Assigning null still sets bit 0, so HasTarget_label then reports true.
                    set { this.has_field.set_field(0, true); this._target_label = value; }
                }
                public bool HasTarget_label
                {
                    get { return this.has_field.has_field(0); }
                }

                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                // Tag 0 is read with read_string to match write_string in encode.
                                this.target_label = this.deserialize.read_string();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        // target_label is written as a string only when bit 0 is set.
                        serialize.write_string(this.target_label, 0);
                    }

                    return serialize.close();
                }
            }

            // 响应定义
            public class response : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public response() : base(max_field_count) {}

                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// result is a long here, so decode and encode use read_integer and write_integer
                /// instead of the boolean calls.
                /// </summary>
                private long _result;
                public long result
                {
                    get { return this._result; }
                    set { this.has_field.set_field(0, true); this._result = value; }
                }
                public bool HasResult
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 0 into result; other tags are consumed and skipped.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes the integer result only when present.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.result, 0);
                    }

                    return serialize.close();
                }
            }

        }

    }
}

namespace SprotoType
{
    public partial class c2s
    {
        /// <summary>
        /// Confirm request carries one long, req_id, on tag 0; the response returns a long result.
        /// </summary>
        public class relation_add_friend_confirm
        {

            // 请求定义
            public class request : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public request() : base(max_field_count) {}

                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                /// <summary>
                /// Backing store for req_id; write it through the property so bit 0 is set.
                /// </summary>
                private long _req_id;
                public long req_id
                {
                    get { return this._req_id; }
                    set { this.has_field.set_field(0, true); this._req_id = value; }
                }
                public bool HasReq_id
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 0 fills req_id; anything else goes to read_unknow_data.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.req_id = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// An unassigned req_id is left out of the record, not written as 0.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.req_id, 0);
                    }

                    return serialize.close();
                }
            }

            // 响应定义
            public class response : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public response() : base(max_field_count) {}

                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _result;
                public long result
                {
                    get { return this._result; }
                    set { this.has_field.set_field(0, true); this._result = value; }
                }
                public bool HasResult
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 0 is read as an integer into result.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes tag 0 only when result was assigned or decoded.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.result, 0);
                    }

                    return serialize.close();
                }
            }

        }

    }
}

namespace SprotoType
{
    public partial class c2s
    {
        /// <summary>
        /// Has the same fields as relation_add_friend_confirm, a long req_id request and a long
        /// result response; only the enclosing class name tells the two messages apart.
        /// </summary>
        public class relation_add_friend_refuse
        {

            // 请求定义
            public class request : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public request() : base(max_field_count) {}

                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _req_id;
                public long req_id
                {
                    get { return this._req_id; }
                    // Marks bit 0 before storing req_id.
                    set { this.has_field.set_field(0, true); this._req_id = value; }
                }
                public bool HasReq_id
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Same one-case loop as the confirm request.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.req_id = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes req_id under tag 0 when present.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.req_id, 0);
                    }

                    return serialize.close();
                }
            }

            // 响应定义
            public class response : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public response() : base(max_field_count) {}

                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _result;
                public long result
                {
                    get { return this._result; }
                    set { this.has_field.set_field(0, true); this._result = value; }
                }
                public bool HasResult
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Reads the long result from tag 0.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes result when present.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.result, 0);
                    }

                    return serialize.close();
                }
            }

        }

    }
}

namespace SprotoType
{
    public partial class c2s
    {
        /// <summary>
        /// Request carries a long target_id on tag 0; the response returns a long result.
        /// </summary>
        public class relation_del_friend
        {

            // 请求定义
            public class request : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public request() : base(max_field_count) {}

                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _target_id;
                public long target_id
                {
                    get { return this._target_id; }
                    // Any assignment, 0 included, marks target_id present.
                    set { this.has_field.set_field(0, true); this._target_id = value; }
                }
                public bool HasTarget_id
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 0 into target_id; other tags are skipped.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.target_id = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// target_id is written as an integer only when its bit is set.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.target_id, 0);
                    }

                    return serialize.close();
                }
            }

            // 响应定义
            public class response : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public response() : base(max_field_count) {}

                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _result;
                public long result
                {
                    get { return this._result; }
                    set { this.has_field.set_field(0, true); this._result = value; }
                }
                public bool HasResult
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 0 into result as a long.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes result when present.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.result, 0);
                    }

                    return serialize.close();
                }
            }

        }

    }
}

namespace SprotoType
{
    // 扩展功能
    public partial class c2s
    {
        /// <summary>
        /// Holds only a response carrying a boolean result on tag 0.
        /// </summary>
        public class relation_extend_clean_invition
        {

            // 响应定义
            public class response : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public response() : base(max_field_count) {}

                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private bool _result;
                public bool result
                {
                    get { return this._result; }
                    // A false result, once set, is still encoded.
                    set { this.has_field.set_field(0, true); this._result = value; }
                }
                public bool HasResult
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 0 is read as a boolean.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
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
                /// Writes result only when present.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_boolean(this.result, 0);
                    }

                    return serialize.close();
                }
            }
        }
    }
}

namespace SprotoType
{
    public partial class c2s
    {
        /// <summary>
        /// Request carries two longs, target_id on tag 0 and card_set_id on tag 1; the response
        /// returns a long result.
        /// </summary>
        public class relation_extend_invate_game
        {

            // 请求定义
            public class request : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Two fields, tags 0 and 1.
                /// </summary>
                private static int max_field_count = 2;

                public request() : base(max_field_count) {}

                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _target_id;
                public long target_id
                {
                    get { return this._target_id; }
                    // Marks bit 0.
                    set { this.has_field.set_field(0, true); this._target_id = value; }
                }
                public bool HasTarget_id
                {
                    get { return this.has_field.has_field(0); }
                }

                private long _card_set_id;
                public long card_set_id
                {
                    get { return this._card_set_id; }
                    // Marks bit 1, independent of target_id.
                    set { this.has_field.set_field(1, true); this._card_set_id = value; }
                }
                public bool HasCard_set_id
                {
                    get { return this.has_field.has_field(1); }
                }

                /// <summary>
                /// Two cases, 0 and 1; a buffer holding only tag 1 leaves HasTarget_id false.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.target_id = this.deserialize.read_integer();
                                break;
                            case 1:
                                this.card_set_id = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Each field has its own presence test: a request with only card_set_id set writes
                /// tag 1 alone.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.target_id, 0);
                    }

                    if (this.has_field.has_field(1))
                    {
                        serialize.write_integer(this.card_set_id, 1);
                    }

                    return serialize.close();
                }
            }

            // 响应定义
            public class response : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public response() : base(max_field_count) {}

                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _result;
                public long result
                {
                    get { return this._result; }
                    set { this.has_field.set_field(0, true); this._result = value; }
                }
                public bool HasResult
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 0 into result as a long.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes result when present.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.result, 0);
                    }

                    return serialize.close();
                }
            }

        }

    }
}

namespace SprotoType
{
    // 扩展功能
    public partial class c2s
    {
        /// <summary>
        /// Request carries two longs, invite_id on tag 0 and card_set_id on tag 1; the response
        /// returns a long result.
        /// </summary>
        public class relation_extend_invite_join_confirm
        {

            // 请求定义
            public class request : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Two fields, tags 0 and 1.
                /// </summary>
                private static int max_field_count = 2;

                public request() : base(max_field_count) {}

                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _invite_id;
                public long invite_id
                {
                    get { return this._invite_id; }
                    // Marks bit 0 before storing invite_id.
                    set { this.has_field.set_field(0, true); this._invite_id = value; }
                }
                public bool HasInvite_id
                {
                    get { return this.has_field.has_field(0); }
                }

                private long _card_set_id;
                public long card_set_id
                {
                    get { return this._card_set_id; }
                    // Marks bit 1 before storing card_set_id.
                    set { this.has_field.set_field(1, true); this._card_set_id = value; }
                }
                public bool HasCard_set_id
                {
                    get { return this.has_field.has_field(1); }
                }

                /// <summary>
                /// Tag 0 fills invite_id and tag 1 card_set_id; other tags are consumed and
                /// skipped.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.invite_id = this.deserialize.read_integer();
                                break;
                            case 1:
                                this.card_set_id = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes invite_id then card_set_id, each only when its bit is set.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.invite_id, 0);
                    }

                    if (this.has_field.has_field(1))
                    {
                        serialize.write_integer(this.card_set_id, 1);
                    }

                    return serialize.close();
                }
            }

            // 响应定义
            public class response : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// One field, tag 0.
                /// </summary>
                private static int max_field_count = 1;

                public response() : base(max_field_count) {}

                public response(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _result;
                public long result
                {
                    get { return this._result; }
                    set { this.has_field.set_field(0, true); this._result = value; }
                }
                public bool HasResult
                {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Tag 0 into result as a long.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.result = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Writes result when present.
                /// </summary>
                public override int encode(global::Sproto.SprotoStream stream)
                {
                    this.serialize.open(stream);

                    if (this.has_field.has_field(0))
                    {
                        serialize.write_integer(this.result, 0);
                    }

                    return serialize.close();
                }
            }

        }

    }
}

namespace SprotoType
{
    // 扩展功能
    public partial class c2s
    {
        public partial class relation_invate_friend_for_game
        {

            // 请求定义
            public partial class request : global::Sproto.SprotoTypeBase
            {
                /// <summary>
                /// Passes max_field_count to the base; the properties below use tags 0 and 1.
                /// </summary>
                public request() : base(max_field_count) {}

                /// <summary>
                /// Decodes the buffer after the base constructor has received it.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer)
                {
                    decode();
                }

                private long _target_id;
                public long target_id
                {
                    get { return this._target_id; }
                    // Marks bit 0 before storing target_id.
                    set { this.has_field.set_field(0, true); this._target_id = value; }
                }
                public bool HasTarget_id
                {
                    get { return this.has_field.has_field(0); }
                }

                private long _card_set_id;
                public long card_set_id
                {
                    get { return this._card_set_id; }
                    // Marks bit 1 before storing card_set_id.
                    set { this.has_field.set_field(1, true); this._card_set_id = value; }
                }
                public bool HasCard_set_id
                {
                    get { return this.has_field.has_field(1); }
                }

                /// <summary>
                /// Reads tags until -1: tag 0 fills target_id, tag 1 fills card_set_id, and any
                /// other tag is passed to read_unknow_data so reading goes on.
                /// </summary>
                protected override void decode()
                {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1)
                    {
                        switch (tag)
                        {
                            case 0:
                                this.target_id = this.deserialize.read_integer();
                                break;
                            case 1:
                                this.card_set_id = this.deserialize.read_integer();
                                break;
                            default:
                                this.deserialize.read_unknow_data();
                                break;
                        }
                    }
                }
            }
        }
    }
}
