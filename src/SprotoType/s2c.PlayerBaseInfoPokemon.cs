/*
 * Carries a server-to-client player-state notification in the Sproto binary format: one large
 * record with ninety tagged optional fields, plus an item record and a per-creature record that
 * travel inside it as lists. Every property setter stores its value and sets the presence bit for
 * its tag in the base class's has_field map, and every Has getter reads that same bit back. decode
 * pulls tag/value pairs until read_tag returns -1 and assigns each value through its setter, so a
 * decoded field is also marked present. encode opens the stream, writes only the fields whose bit
 * is set, in ascending tag order, and returns what close reports. List fields such as item_box and
 * pokemon_list are read with read_obj_list<T> and written with write_obj<T>, typed by element
 * records such as player_item_info and pokemon_info.
 */
namespace SprotoType
{
    public partial class s2c
    {
        public partial class system_notify_player_base_info
        {
            public partial class request : Sproto.SprotoTypeBase
            {
                public partial class player_base_info : Sproto.SprotoTypeBase
                {
                    /// <summary>
                    /// Tag slot count for the large player record. The properties, decode and
                    /// encode below use tags 0 through 89, one presence bit per tag, so 90 is the
                    /// highest tag plus one. Any field added above tag 89 would need this count to
                    /// grow with it.
                    /// </summary>
                    private static int max_field_count = 90;
                    /// <summary>
                    /// Reports only whether tag 71 has been marked, either by assignment or by
                    /// decode; the matching matchmaking_shop_score value is read under case 71 in
                    /// decode and written under tag 71 in encode.
                    /// </summary>
                    public bool HasMatchmaking_shop_score
                    {
                        get
                        {
                            return base.has_field.has_field(71);
                        }
                    }
                    /// <summary>
                    /// Presence check for tag 72. The getter below returns the stored list whether
                    /// or not this bit is set, so this is the way to tell a received list from one
                    /// that was never sent.
                    /// </summary>
                    public bool HasDaily_adventure_proportion_list
                    {
                        get
                        {
                            return base.has_field.has_field(72);
                        }
                    }
                    /// <summary>
                    /// The setter marks tag 72 present before storing the reference, even when the
                    /// value is null or an empty list. Only the reference is kept, so later edits
                    /// to the same List object show up in the next encode without assigning again.
                    /// </summary>
                    public System.Collections.Generic.List<SprotoType.s2c.adventure_proportion> daily_adventure_proportion_list
                    {
                        get
                        {
                            return this._daily_adventure_proportion_list;
                        }
                        set
                        {
                            base.has_field.set_field(72, true);
                            this._daily_adventure_proportion_list = value;
                        }
                    }
                    /// <summary>
                    /// True once tag 73 has arrived in decode or matchmaking_continue_win has been
                    /// assigned; the setters in this record only ever pass true to set_field, so
                    /// nothing here turns the bit back to false.
                    /// </summary>
                    public bool HasMatchmaking_continue_win
                    {
                        get
                        {
                            return base.has_field.has_field(73);
                        }
                    }
                    /// <summary>
                    /// The getter returns the stored long whether or not tag 73 is present, so a
                    /// zero may mean unset; pair it with HasMatchmaking_continue_win. The setter,
                    /// decode case 73 and encode's tag-73 write all use the same number and have to
                    /// stay in step.
                    /// </summary>
                    public long matchmaking_continue_win
                    {
                        get
                        {
                            return this._matchmaking_continue_win;
                        }
                        set
                        {
                            base.has_field.set_field(73, true);
                            this._matchmaking_continue_win = value;
                        }
                    }
                    /// <summary>
                    /// Presence bit for tag 74, raised only by the matchmaking_continue_lost
                    /// setter, which decode also goes through.
                    /// </summary>
                    public bool HasMatchmaking_continue_lost
                    {
                        get
                        {
                            return base.has_field.has_field(74);
                        }
                    }
                    /// <summary>
                    /// Held as a 64-bit long because decode fills it with read_integer, the reader
                    /// used for every single numeric field in this record; encode writes it back
                    /// under tag 74.
                    /// </summary>
                    public long matchmaking_continue_lost
                    {
                        get
                        {
                            return this._matchmaking_continue_lost;
                        }
                        set
                        {
                            base.has_field.set_field(74, true);
                            this._matchmaking_continue_lost = value;
                        }
                    }
                    /// <summary>
                    /// Tag 75 presence. This is a separate field from last_matchmaking_total_score,
                    /// which decode reads under tag 22, and each has its own bit.
                    /// </summary>
                    public bool HasMatchmaking_total_score
                    {
                        get
                        {
                            return base.has_field.has_field(75);
                        }
                    }
                    /// <summary>
                    /// Assigning any value, zero included, marks tag 75 present, so encode will
                    /// send it; a record built by hand therefore sends exactly the fields that were
                    /// assigned and no others.
                    /// </summary>
                    public long matchmaking_total_score
                    {
                        get
                        {
                            return this._matchmaking_total_score;
                        }
                        set
                        {
                            base.has_field.set_field(75, true);
                            this._matchmaking_total_score = value;
                        }
                    }
                    /// <summary>
                    /// Tag 76 presence; encode tests this same bit before writing
                    /// daily_adventure_proportion_remain_buy_count.
                    /// </summary>
                    public bool HasDaily_adventure_proportion_remain_buy_count
                    {
                        get
                        {
                            return base.has_field.has_field(76);
                        }
                    }
                    /// <summary>
                    /// A count held as a long; no range is enforced in the setter, so a negative
                    /// value is stored and later written exactly as given.
                    /// </summary>
                    public long daily_adventure_proportion_remain_buy_count
                    {
                        get
                        {
                            return this._daily_adventure_proportion_remain_buy_count;
                        }
                        set
                        {
                            base.has_field.set_field(76, true);
                            this._daily_adventure_proportion_remain_buy_count = value;
                        }
                    }
                    /// <summary>
                    /// Tag 77 presence check for daily_first_win_reward_status.
                    /// </summary>
                    public bool HasDaily_first_win_reward_status
                    {
                        get
                        {
                            return base.has_field.has_field(77);
                        }
                    }
                    /// <summary>
                    /// Decoded with read_integer rather than read_boolean, so it holds a numeric
                    /// status, not a flag; compare first_payment at tag 79, which is read and
                    /// written as a bool.
                    /// </summary>
                    public long daily_first_win_reward_status
                    {
                        get
                        {
                            return this._daily_first_win_reward_status;
                        }
                        set
                        {
                            base.has_field.set_field(77, true);
                            this._daily_first_win_reward_status = value;
                        }
                    }
                    /// <summary>
                    /// Tag 78 presence; lets callers tell an absent vip_end_time from a stored
                    /// value of 0.
                    /// </summary>
                    public bool HasVip_end_time
                    {
                        get
                        {
                            return base.has_field.has_field(78);
                        }
                    }
                    /// <summary>
                    /// Kept as a raw long; nothing in this code converts it to a date or compares
                    /// it with a clock, it is only copied to and from the stream under tag 78.
                    /// </summary>
                    public long vip_end_time
                    {
                        get
                        {
                            return this._vip_end_time;
                        }
                        set
                        {
                            base.has_field.set_field(78, true);
                            this._vip_end_time = value;
                        }
                    }
                    /// <summary>
                    /// Tag 79 presence. For a bool field this is the only way to tell false from
                    /// never sent, because the getter returns the stored bool either way.
                    /// </summary>
                    public bool HasFirst_payment
                    {
                        get
                        {
                            return base.has_field.has_field(79);
                        }
                    }
                    /// <summary>
                    /// One of the record's bool fields: decode reads it with read_boolean and
                    /// encode writes it with write_boolean, both under tag 79.
                    /// </summary>
                    public bool first_payment
                    {
                        get
                        {
                            return this._first_payment;
                        }
                        set
                        {
                            base.has_field.set_field(79, true);
                            this._first_payment = value;
                        }
                    }
                    /// <summary>
                    /// Tag 80 presence for payment_count.
                    /// </summary>
                    public bool HasPayment_count
                    {
                        get
                        {
                            return base.has_field.has_field(80);
                        }
                    }
                    /// <summary>
                    /// List of payment_count_info records under tag 80. Tags 81 and 82 use the same
                    /// element type, so the three lists share one record layout but keep separate
                    /// presence bits and separate references.
                    /// </summary>
                    public System.Collections.Generic.List<SprotoType.s2c.system_notify_player_base_info.request.payment_count_info> payment_count
                    {
                        get
                        {
                            return this._payment_count;
                        }
                        set
                        {
                            base.has_field.set_field(80, true);
                            this._payment_count = value;
                        }
                    }
                    /// <summary>
                    /// Tag 81 presence for daily_payment_count.
                    /// </summary>
                    public bool HasDaily_payment_count
                    {
                        get
                        {
                            return base.has_field.has_field(81);
                        }
                    }
                    /// <summary>
                    /// Same element type as payment_count; assigning here sets only tag 81 and
                    /// leaves the bits for tags 80 and 82 untouched.
                    /// </summary>
                    public System.Collections.Generic.List<SprotoType.s2c.system_notify_player_base_info.request.payment_count_info> daily_payment_count
                    {
                        get
                        {
                            return this._daily_payment_count;
                        }
                        set
                        {
                            base.has_field.set_field(81, true);
                            this._daily_payment_count = value;
                        }
                    }
                    /// <summary>
                    /// Tag 82 presence for week_payment_count.
                    /// </summary>
                    public bool HasWeek_payment_count
                    {
                        get
                        {
                            return base.has_field.has_field(82);
                        }
                    }
                    /// <summary>
                    /// Third list of payment_count_info, stored under tag 82; read by read_obj_list
                    /// and written by write_obj like the other record lists.
                    /// </summary>
                    public System.Collections.Generic.List<SprotoType.s2c.system_notify_player_base_info.request.payment_count_info> week_payment_count
                    {
                        get
                        {
                            return this._week_payment_count;
                        }
                        set
                        {
                            base.has_field.set_field(82, true);
                            this._week_payment_count = value;
                        }
                    }
                    /// <summary>
                    /// Tag 83 presence.
                    /// </summary>
                    public bool HasMatchmaking_shop_auto_refresh_time
                    {
                        get
                        {
                            return base.has_field.has_field(83);
                        }
                    }
                    /// <summary>
                    /// Held as a raw long and copied straight to and from the stream under tag 83
                    /// with no conversion or check.
                    /// </summary>
                    public long matchmaking_shop_auto_refresh_time
                    {
                        get
                        {
                            return this._matchmaking_shop_auto_refresh_time;
                        }
                        set
                        {
                            base.has_field.set_field(83, true);
                            this._matchmaking_shop_auto_refresh_time = value;
                        }
                    }
                    /// <summary>
                    /// Tag 84 presence for active_task_list.
                    /// </summary>
                    public bool HasActive_task_list
                    {
                        get
                        {
                            return base.has_field.has_field(84);
                        }
                    }
                    /// <summary>
                    /// Elements are active_task_info, a type declared directly under s2c rather
                    /// than inside this request, as adventure_proportion is for tag 72.
                    /// </summary>
                    public System.Collections.Generic.List<SprotoType.s2c.active_task_info> active_task_list
                    {
                        get
                        {
                            return this._active_task_list;
                        }
                        set
                        {
                            base.has_field.set_field(84, true);
                            this._active_task_list = value;
                        }
                    }
                    /// <summary>
                    /// Tag 85 presence.
                    /// </summary>
                    public bool HasProfile_create_time
                    {
                        get
                        {
                            return base.has_field.has_field(85);
                        }
                    }
                    /// <summary>
                    /// Raw long under tag 85; encode sends whatever value was last assigned, or the
                    /// decoded one if nothing reassigned it.
                    /// </summary>
                    public long profile_create_time
                    {
                        get
                        {
                            return this._profile_create_time;
                        }
                        set
                        {
                            base.has_field.set_field(85, true);
                            this._profile_create_time = value;
                        }
                    }
                    /// <summary>
                    /// Tag 86 presence; the only way to tell false from never received for
                    /// game_fund_available.
                    /// </summary>
                    public bool HasGame_fund_available
                    {
                        get
                        {
                            return base.has_field.has_field(86);
                        }
                    }
                    /// <summary>
                    /// Bool field: read with read_boolean and written with write_boolean, both
                    /// under tag 86.
                    /// </summary>
                    public bool game_fund_available
                    {
                        get
                        {
                            return this._game_fund_available;
                        }
                        set
                        {
                            base.has_field.set_field(86, true);
                            this._game_fund_available = value;
                        }
                    }
                    /// <summary>
                    /// Tag 87 presence.
                    /// </summary>
                    public bool HasGame_fund_buying_deathline
                    {
                        get
                        {
                            return base.has_field.has_field(87);
                        }
                    }
                    /// <summary>
                    /// Long under tag 87, decoded with read_integer and written with write_integer.
                    /// </summary>
                    public long game_fund_buying_deathline
                    {
                        get
                        {
                            return this._game_fund_buying_deathline;
                        }
                        set
                        {
                            base.has_field.set_field(87, true);
                            this._game_fund_buying_deathline = value;
                        }
                    }
                    /// <summary>
                    /// Tag 88 presence for game_fund_earned_list.
                    /// </summary>
                    public bool HasGame_fund_earned_list
                    {
                        get
                        {
                            return base.has_field.has_field(88);
                        }
                    }
                    /// <summary>
                    /// A list of plain longs rather than records: decode uses read_integer_list and
                    /// encode passes it to write_integer, the same method name used for single
                    /// values, with the List&lt;long&gt; overload chosen by the argument type.
                    /// </summary>
                    public System.Collections.Generic.List<long> game_fund_earned_list
                    {
                        get
                        {
                            return this._game_fund_earned_list;
                        }
                        set
                        {
                            base.has_field.set_field(88, true);
                            this._game_fund_earned_list = value;
                        }
                    }
                    /// <summary>
                    /// Tag 89 is the highest tag in this record, which is why max_field_count is
                    /// 90.
                    /// </summary>
                    public bool HasFirst_payment_pokemon_reward_available
                    {
                        get
                        {
                            return base.has_field.has_field(89);
                        }
                    }
                    /// <summary>
                    /// Although the name reads like a flag, decode fills it with read_integer and
                    /// encode writes it with write_integer, so callers get a long, not a bool.
                    /// </summary>
                    public long first_payment_pokemon_reward_available
                    {
                        get
                        {
                            return this._first_payment_pokemon_reward_available;
                        }
                        set
                        {
                            base.has_field.set_field(89, true);
                            this._first_payment_pokemon_reward_available = value;
                        }
                    }
                    /// <summary>
                    /// Rebuilds fields from the bytes held by the base class's deserializer. Each
                    /// pass reads one tag and dispatches on it, and each case calls the reader that
                    /// matches its property's type. Example: a message carrying only tags 1 and 73
                    /// sets player_id and matchmaking_continue_win through their setters, marks
                    /// those two bits, and leaves every other field and bit as it was, so
                    /// HasVip_end_time stays false on a fresh record.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag;
                        // read_tag returns -1 once no fields remain, which ends the loop; a
                        // message with no fields therefore assigns nothing.
                        while ((tag = base.deserialize.read_tag()) != -1)
                        {
                            switch (tag)
                            {
                                // Tag 0 is the only field in this record read as a string.
                                case 0:
                                    this.name = base.deserialize.read_string();
                                    break;
                                case 1:
                                    this.player_id = base.deserialize.read_integer();
                                    break;
                                case 2:
                                    this.copper = base.deserialize.read_integer();
                                    break;
                                case 3:
                                    this.gold = base.deserialize.read_integer();
                                    break;
                                case 4:
                                    this.last_sign_time = base.deserialize.read_integer();
                                    break;
                                case 5:
                                    this.continue_sign_reward = base.deserialize.read_integer();
                                    break;
                                case 6:
                                    this.vip = base.deserialize.read_integer();
                                    break;
                                case 7:
                                    this.pokeball_key_fragment = base.deserialize.read_integer();
                                    break;
                                case 8:
                                    // Record lists are read with read_obj_list<T>, whose type
                                    // argument is the element type of the target property;
                                    // pokemon_list holds pokemon_info records.
                                    this.pokemon_list = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.pokemon_info>();
                                    break;
                                case 9:
                                    this.matchmaking_normal_rank = base.deserialize.read_integer();
                                    break;
                                case 10:
                                    this.adventure_event_list = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.adventure_event_info>();
                                    break;
                                case 11:
                                    this.adventure_map_tag = base.deserialize.read_integer();
                                    break;
                                case 12:
                                    this.adventure_map_id = base.deserialize.read_integer();
                                    break;
                                case 13:
                                    this.adventure_random_reward = base.deserialize.read_integer();
                                    break;
                                case 14:
                                    this.adventure_current_random_reward = base.deserialize.read_integer();
                                    break;
                                case 15:
                                    this.adventure_score = base.deserialize.read_integer();
                                    break;
                                case 16:
                                    this.adventure_finial_reward_num = base.deserialize.read_integer();
                                    break;
                                case 17:
                                    this.adventure_current_finial_reward_num = base.deserialize.read_integer();
                                    break;
                                case 18:
                                    this.adventure_strength = base.deserialize.read_integer();
                                    break;
                                case 19:
                                    this.adventure_max_strength = base.deserialize.read_integer();
                                    break;
                                case 20:
                                    this.adventure_power = base.deserialize.read_integer();
                                    break;
                                case 21:
                                    // Booleans use read_boolean; tags 21, 55, 56, 64, 65, 79 and
                                    // 86 are the bool fields in this switch, and encode writes the
                                    // same seven with write_boolean.
                                    this.matchmaking_earn_season_reward = base.deserialize.read_boolean();
                                    break;
                                case 22:
                                    this.last_matchmaking_total_score = base.deserialize.read_integer();
                                    break;
                                case 23:
                                    this.shop_pokeball_buy_count = base.deserialize.read_integer();
                                    break;
                                case 24:
                                    this.shop_pokemon_random_tag = base.deserialize.read_integer();
                                    break;
                                case 25:
                                    this.item_box = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.player_item_info>();
                                    break;
                                case 26:
                                    this.game_exp = base.deserialize.read_integer();
                                    break;
                                case 27:
                                    this.item_buff = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.item_buff_info>();
                                    break;
                                case 28:
                                    this.pokemon_awake_quest = base.deserialize.read_obj_list<SprotoType.s2c.awake_quest_info>();
                                    break;
                                case 29:
                                    this.adventure_transport = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.adventure_transport_info>();
                                    break;
                                case 30:
                                    this.adventure_mission = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.adventure_mission_info>();
                                    break;
                                case 31:
                                    this.board_quest_list = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.board_quest_info>();
                                    break;
                                case 32:
                                    this.last_free_quest_refrash_time = base.deserialize.read_integer();
                                    break;
                                case 33:
                                    this.max_process_quest_num = base.deserialize.read_integer();
                                    break;
                                case 34:
                                    this.buy_increase_quest_num = base.deserialize.read_integer();
                                    break;
                                case 35:
                                    this.equipment_box = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.equipment_info>();
                                    break;
                                case 36:
                                    this.player_skin_tag = base.deserialize.read_integer();
                                    break;
                                case 37:
                                    this.adventure_matched_count = base.deserialize.read_integer();
                                    break;
                                case 38:
                                    this.adventure_matched_win_count = base.deserialize.read_integer();
                                    break;
                                case 39:
                                    this.adventure_total_score = base.deserialize.read_integer();
                                    break;
                                case 40:
                                    this.adventure_prefet_count = base.deserialize.read_integer();
                                    break;
                                case 41:
                                    this.adventure_total_defeat = base.deserialize.read_integer();
                                    break;
                                case 42:
                                    this.mission_recode = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.mission_recode_info>();
                                    break;
                                case 43:
                                    // Integer lists come from read_integer_list; tags 43, 44, 45,
                                    // 49, 52 and 88 are the List<long> fields.
                                    this.mission_legue_badge = base.deserialize.read_integer_list();
                                    break;
                                case 44:
                                    this.mission_legue_info = base.deserialize.read_integer_list();
                                    break;
                                case 45:
                                    this.train_double_reward_pokemon = base.deserialize.read_integer_list();
                                    break;
                                case 46:
                                    this.train_double_reward_pokemon_num = base.deserialize.read_integer();
                                    break;
                                case 47:
                                    this.train_remain_count = base.deserialize.read_integer();
                                    break;
                                case 48:
                                    this.train_max_remain_count = base.deserialize.read_integer();
                                    break;
                                case 49:
                                    this.train_complete_tag = base.deserialize.read_integer_list();
                                    break;
                                case 50:
                                    this.train_last_refrash_time = base.deserialize.read_integer();
                                    break;
                                case 51:
                                    this.train_pool_tag = base.deserialize.read_integer();
                                    break;
                                case 52:
                                    this.practice_complete_cache = base.deserialize.read_integer_list();
                                    break;
                                case 53:
                                    this.task_achievement_list = base.deserialize.read_obj_list<SprotoType.s2c.achievement_info>();
                                    break;
                                case 54:
                                    this.player_research_solt = base.deserialize.read_obj_list<SprotoType.s2c.research_solt_info>();
                                    break;
                                case 55:
                                    this.enable_research_queue = base.deserialize.read_boolean();
                                    break;
                                case 56:
                                    this.adventure_trie_travel_active = base.deserialize.read_boolean();
                                    break;
                                case 57:
                                    this.research_direct_earn_count = base.deserialize.read_integer();
                                    break;
                                case 58:
                                    this.beginner_level_recode = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.beginner_recode_info>();
                                    break;
                                case 59:
                                    this.daily_mission_active_reward = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.daily_active_reward_info>();
                                    break;
                                case 60:
                                    this.daily_mission_list = base.deserialize.read_obj_list<SprotoType.s2c.daily_mission_info>();
                                    break;
                                case 61:
                                    this.daily_mission_active = base.deserialize.read_integer();
                                    break;
                                case 62:
                                    this.task_achievement_score = base.deserialize.read_integer();
                                    break;
                                case 63:
                                    this.rewarded_achievement_score = base.deserialize.read_integer();
                                    break;
                                case 64:
                                    this.guide_enable = base.deserialize.read_boolean();
                                    break;
                                case 65:
                                    this.guide_all_finished = base.deserialize.read_boolean();
                                    break;
                                case 66:
                                    this.guide_current_index = base.deserialize.read_integer();
                                    break;
                                case 67:
                                    this.guide_battle_level = base.deserialize.read_integer();
                                    break;
                                case 68:
                                    this.adventure_season_metched_count = base.deserialize.read_integer();
                                    break;
                                case 69:
                                    this.adventure_season_metched_win_count = base.deserialize.read_integer();
                                    break;
                                case 70:
                                    this.daily_remain_shop_num = base.deserialize.read_integer();
                                    break;
                                case 71:
                                    this.matchmaking_shop_score = base.deserialize.read_integer();
                                    break;
                                case 72:
                                    // Because decode assigns through the property, this also
                                    // raises tag 72's presence bit, which is what lets encode
                                    // write a decoded list back out.
                                    this.daily_adventure_proportion_list = base.deserialize.read_obj_list<SprotoType.s2c.adventure_proportion>();
                                    break;
                                case 73:
                                    this.matchmaking_continue_win = base.deserialize.read_integer();
                                    break;
                                case 74:
                                    this.matchmaking_continue_lost = base.deserialize.read_integer();
                                    break;
                                case 75:
                                    this.matchmaking_total_score = base.deserialize.read_integer();
                                    break;
                                case 76:
                                    this.daily_adventure_proportion_remain_buy_count = base.deserialize.read_integer();
                                    break;
                                case 77:
                                    this.daily_first_win_reward_status = base.deserialize.read_integer();
                                    break;
                                case 78:
                                    this.vip_end_time = base.deserialize.read_integer();
                                    break;
                                case 79:
                                    this.first_payment = base.deserialize.read_boolean();
                                    break;
                                case 80:
                                    // Tags 80 to 82 decode into three separate lists of the same
                                    // element type; each goes through its own setter and its own
                                    // bit.
                                    this.payment_count = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.payment_count_info>();
                                    break;
                                case 81:
                                    this.daily_payment_count = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.payment_count_info>();
                                    break;
                                case 82:
                                    this.week_payment_count = base.deserialize.read_obj_list<SprotoType.s2c.system_notify_player_base_info.request.payment_count_info>();
                                    break;
                                case 83:
                                    this.matchmaking_shop_auto_refresh_time = base.deserialize.read_integer();
                                    break;
                                case 84:
                                    this.active_task_list = base.deserialize.read_obj_list<SprotoType.s2c.active_task_info>();
                                    break;
                                case 85:
                                    this.profile_create_time = base.deserialize.read_integer();
                                    break;
                                case 86:
                                    this.game_fund_available = base.deserialize.read_boolean();
                                    break;
                                case 87:
                                    this.game_fund_buying_deathline = base.deserialize.read_integer();
                                    break;
                                case 88:
                                    this.game_fund_earned_list = base.deserialize.read_integer_list();
                                    break;
                                case 89:
                                    this.first_payment_pokemon_reward_available = base.deserialize.read_integer();
                                    break;
                                // Any tag outside 0 to 89 is handed to read_unknow_data instead of
                                // being rejected, and the loop moves on, so a message that carries
                                // extra fields still decodes the ones listed here.
                                default:
                                    base.deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Writes this record into stream and returns the int that close gives back.
                    /// Only fields whose presence bit is set are written, so a value never assigned
                    /// is not sent at all, even if it holds a default. Example: after setting only
                    /// gold and vip_end_time, the checks for tags 3 and 78 pass, two fields are
                    /// written, and the other 88 checks are skipped.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        // Every write below goes through the serializer opened here on stream, and
                        // the close call at the end produces this method's return value.
                        base.serialize.open(stream);
                        // The checks run in ascending tag order, 0 through 89, with the same
                        // numbering decode dispatches on.
                        if (base.has_field.has_field(0))
                        {
                            base.serialize.write_string(this.name, 0);
                        }
                        if (base.has_field.has_field(1))
                        {
                            base.serialize.write_integer(this.player_id, 1);
                        }
                        if (base.has_field.has_field(2))
                        {
                            base.serialize.write_integer(this.copper, 2);
                        }
                        if (base.has_field.has_field(3))
                        {
                            base.serialize.write_integer(this.gold, 3);
                        }
                        if (base.has_field.has_field(4))
                        {
                            base.serialize.write_integer(this.last_sign_time, 4);
                        }
                        if (base.has_field.has_field(5))
                        {
                            base.serialize.write_integer(this.continue_sign_reward, 5);
                        }
                        if (base.has_field.has_field(6))
                        {
                            base.serialize.write_integer(this.vip, 6);
                        }
                        if (base.has_field.has_field(7))
                        {
                            base.serialize.write_integer(this.pokeball_key_fragment, 7);
                        }
                        if (base.has_field.has_field(8))
                        {
                            // Record lists use write_obj<T> with the element type named
                            // explicitly; the tag passed is the one decode reads the list under,
                            // here 8 for pokemon_list.
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.pokemon_info>(this.pokemon_list, 8);
                        }
                        if (base.has_field.has_field(9))
                        {
                            base.serialize.write_integer(this.matchmaking_normal_rank, 9);
                        }
                        if (base.has_field.has_field(10))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.adventure_event_info>(this.adventure_event_list, 10);
                        }
                        if (base.has_field.has_field(11))
                        {
                            base.serialize.write_integer(this.adventure_map_tag, 11);
                        }
                        if (base.has_field.has_field(12))
                        {
                            base.serialize.write_integer(this.adventure_map_id, 12);
                        }
                        if (base.has_field.has_field(13))
                        {
                            base.serialize.write_integer(this.adventure_random_reward, 13);
                        }
                        if (base.has_field.has_field(14))
                        {
                            base.serialize.write_integer(this.adventure_current_random_reward, 14);
                        }
                        if (base.has_field.has_field(15))
                        {
                            base.serialize.write_integer(this.adventure_score, 15);
                        }
                        if (base.has_field.has_field(16))
                        {
                            base.serialize.write_integer(this.adventure_finial_reward_num, 16);
                        }
                        if (base.has_field.has_field(17))
                        {
                            base.serialize.write_integer(this.adventure_current_finial_reward_num, 17);
                        }
                        if (base.has_field.has_field(18))
                        {
                            base.serialize.write_integer(this.adventure_strength, 18);
                        }
                        if (base.has_field.has_field(19))
                        {
                            base.serialize.write_integer(this.adventure_max_strength, 19);
                        }
                        if (base.has_field.has_field(20))
                        {
                            base.serialize.write_integer(this.adventure_power, 20);
                        }
                        if (base.has_field.has_field(21))
                        {
                            // Bool fields use write_boolean; the tag argument is what the
                            // receiving decode switches on.
                            base.serialize.write_boolean(this.matchmaking_earn_season_reward, 21);
                        }
                        if (base.has_field.has_field(22))
                        {
                            base.serialize.write_integer(this.last_matchmaking_total_score, 22);
                        }
                        if (base.has_field.has_field(23))
                        {
                            base.serialize.write_integer(this.shop_pokeball_buy_count, 23);
                        }
                        if (base.has_field.has_field(24))
                        {
                            base.serialize.write_integer(this.shop_pokemon_random_tag, 24);
                        }
                        if (base.has_field.has_field(25))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.player_item_info>(this.item_box, 25);
                        }
                        if (base.has_field.has_field(26))
                        {
                            base.serialize.write_integer(this.game_exp, 26);
                        }
                        if (base.has_field.has_field(27))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.item_buff_info>(this.item_buff, 27);
                        }
                        if (base.has_field.has_field(28))
                        {
                            base.serialize.write_obj<SprotoType.s2c.awake_quest_info>(this.pokemon_awake_quest, 28);
                        }
                        if (base.has_field.has_field(29))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.adventure_transport_info>(this.adventure_transport, 29);
                        }
                        if (base.has_field.has_field(30))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.adventure_mission_info>(this.adventure_mission, 30);
                        }
                        if (base.has_field.has_field(31))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.board_quest_info>(this.board_quest_list, 31);
                        }
                        if (base.has_field.has_field(32))
                        {
                            base.serialize.write_integer(this.last_free_quest_refrash_time, 32);
                        }
                        if (base.has_field.has_field(33))
                        {
                            base.serialize.write_integer(this.max_process_quest_num, 33);
                        }
                        if (base.has_field.has_field(34))
                        {
                            base.serialize.write_integer(this.buy_increase_quest_num, 34);
                        }
                        if (base.has_field.has_field(35))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.equipment_info>(this.equipment_box, 35);
                        }
                        if (base.has_field.has_field(36))
                        {
                            base.serialize.write_integer(this.player_skin_tag, 36);
                        }
                        if (base.has_field.has_field(37))
                        {
                            base.serialize.write_integer(this.adventure_matched_count, 37);
                        }
                        if (base.has_field.has_field(38))
                        {
                            base.serialize.write_integer(this.adventure_matched_win_count, 38);
                        }
                        if (base.has_field.has_field(39))
                        {
                            base.serialize.write_integer(this.adventure_total_score, 39);
                        }
                        if (base.has_field.has_field(40))
                        {
                            base.serialize.write_integer(this.adventure_prefet_count, 40);
                        }
                        if (base.has_field.has_field(41))
                        {
                            base.serialize.write_integer(this.adventure_total_defeat, 41);
                        }
                        if (base.has_field.has_field(42))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.mission_recode_info>(this.mission_recode, 42);
                        }
                        if (base.has_field.has_field(43))
                        {
                            // Integer lists go through write_integer as well; the overload taking
                            // List<long> is picked from the argument type.
                            base.serialize.write_integer(this.mission_legue_badge, 43);
                        }
                        if (base.has_field.has_field(44))
                        {
                            base.serialize.write_integer(this.mission_legue_info, 44);
                        }
                        if (base.has_field.has_field(45))
                        {
                            base.serialize.write_integer(this.train_double_reward_pokemon, 45);
                        }
                        if (base.has_field.has_field(46))
                        {
                            base.serialize.write_integer(this.train_double_reward_pokemon_num, 46);
                        }
                        if (base.has_field.has_field(47))
                        {
                            base.serialize.write_integer(this.train_remain_count, 47);
                        }
                        if (base.has_field.has_field(48))
                        {
                            base.serialize.write_integer(this.train_max_remain_count, 48);
                        }
                        if (base.has_field.has_field(49))
                        {
                            base.serialize.write_integer(this.train_complete_tag, 49);
                        }
                        if (base.has_field.has_field(50))
                        {
                            base.serialize.write_integer(this.train_last_refrash_time, 50);
                        }
                        if (base.has_field.has_field(51))
                        {
                            base.serialize.write_integer(this.train_pool_tag, 51);
                        }
                        if (base.has_field.has_field(52))
                        {
                            base.serialize.write_integer(this.practice_complete_cache, 52);
                        }
                        if (base.has_field.has_field(53))
                        {
                            base.serialize.write_obj<SprotoType.s2c.achievement_info>(this.task_achievement_list, 53);
                        }
                        if (base.has_field.has_field(54))
                        {
                            base.serialize.write_obj<SprotoType.s2c.research_solt_info>(this.player_research_solt, 54);
                        }
                        if (base.has_field.has_field(55))
                        {
                            base.serialize.write_boolean(this.enable_research_queue, 55);
                        }
                        if (base.has_field.has_field(56))
                        {
                            base.serialize.write_boolean(this.adventure_trie_travel_active, 56);
                        }
                        if (base.has_field.has_field(57))
                        {
                            base.serialize.write_integer(this.research_direct_earn_count, 57);
                        }
                        if (base.has_field.has_field(58))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.beginner_recode_info>(this.beginner_level_recode, 58);
                        }
                        if (base.has_field.has_field(59))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.daily_active_reward_info>(this.daily_mission_active_reward, 59);
                        }
                        if (base.has_field.has_field(60))
                        {
                            base.serialize.write_obj<SprotoType.s2c.daily_mission_info>(this.daily_mission_list, 60);
                        }
                        if (base.has_field.has_field(61))
                        {
                            base.serialize.write_integer(this.daily_mission_active, 61);
                        }
                        if (base.has_field.has_field(62))
                        {
                            base.serialize.write_integer(this.task_achievement_score, 62);
                        }
                        if (base.has_field.has_field(63))
                        {
                            base.serialize.write_integer(this.rewarded_achievement_score, 63);
                        }
                        if (base.has_field.has_field(64))
                        {
                            base.serialize.write_boolean(this.guide_enable, 64);
                        }
                        if (base.has_field.has_field(65))
                        {
                            base.serialize.write_boolean(this.guide_all_finished, 65);
                        }
                        if (base.has_field.has_field(66))
                        {
                            base.serialize.write_integer(this.guide_current_index, 66);
                        }
                        if (base.has_field.has_field(67))
                        {
                            base.serialize.write_integer(this.guide_battle_level, 67);
                        }
                        if (base.has_field.has_field(68))
                        {
                            base.serialize.write_integer(this.adventure_season_metched_count, 68);
                        }
                        if (base.has_field.has_field(69))
                        {
                            base.serialize.write_integer(this.adventure_season_metched_win_count, 69);
                        }
                        if (base.has_field.has_field(70))
                        {
                            base.serialize.write_integer(this.daily_remain_shop_num, 70);
                        }
                        if (base.has_field.has_field(71))
                        {
                            base.serialize.write_integer(this.matchmaking_shop_score, 71);
                        }
                        if (base.has_field.has_field(72))
                        {
                            // Once HasDaily_adventure_proportion_list is true, whatever reference
                            // is stored, an empty list included, is passed to write_obj.
                            base.serialize.write_obj<SprotoType.s2c.adventure_proportion>(this.daily_adventure_proportion_list, 72);
                        }
                        if (base.has_field.has_field(73))
                        {
                            base.serialize.write_integer(this.matchmaking_continue_win, 73);
                        }
                        if (base.has_field.has_field(74))
                        {
                            base.serialize.write_integer(this.matchmaking_continue_lost, 74);
                        }
                        if (base.has_field.has_field(75))
                        {
                            base.serialize.write_integer(this.matchmaking_total_score, 75);
                        }
                        if (base.has_field.has_field(76))
                        {
                            base.serialize.write_integer(this.daily_adventure_proportion_remain_buy_count, 76);
                        }
                        if (base.has_field.has_field(77))
                        {
                            base.serialize.write_integer(this.daily_first_win_reward_status, 77);
                        }
                        if (base.has_field.has_field(78))
                        {
                            base.serialize.write_integer(this.vip_end_time, 78);
                        }
                        if (base.has_field.has_field(79))
                        {
                            base.serialize.write_boolean(this.first_payment, 79);
                        }
                        if (base.has_field.has_field(80))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.payment_count_info>(this.payment_count, 80);
                        }
                        if (base.has_field.has_field(81))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.payment_count_info>(this.daily_payment_count, 81);
                        }
                        if (base.has_field.has_field(82))
                        {
                            base.serialize.write_obj<SprotoType.s2c.system_notify_player_base_info.request.payment_count_info>(this.week_payment_count, 82);
                        }
                        if (base.has_field.has_field(83))
                        {
                            base.serialize.write_integer(this.matchmaking_shop_auto_refresh_time, 83);
                        }
                        if (base.has_field.has_field(84))
                        {
                            base.serialize.write_obj<SprotoType.s2c.active_task_info>(this.active_task_list, 84);
                        }
                        if (base.has_field.has_field(85))
                        {
                            base.serialize.write_integer(this.profile_create_time, 85);
                        }
                        if (base.has_field.has_field(86))
                        {
                            base.serialize.write_boolean(this.game_fund_available, 86);
                        }
                        if (base.has_field.has_field(87))
                        {
                            base.serialize.write_integer(this.game_fund_buying_deathline, 87);
                        }
                        if (base.has_field.has_field(88))
                        {
                            // game_fund_earned_list is the last integer list, written the same way
                            // as the lists under tags 43 to 52.
                            base.serialize.write_integer(this.game_fund_earned_list, 88);
                        }
                        if (base.has_field.has_field(89))
                        {
                            // Last check, tag 89; no higher tag is written by this method.
                            base.serialize.write_integer(this.first_payment_pokemon_reward_available, 89);
                        }
                        // Returns the result of close unchanged.
                        return base.serialize.close();
                    }
                }

                /// <summary>
                /// Item record used as the element type of item_box, which player_base_info reads
                /// and writes under tag 25. It is not partial: its constructors, tag count, backing
                /// fields, decode and encode are all here, covering three fields under tags 0 to 2.
                /// </summary>
                public class player_item_info : Sproto.SprotoTypeBase
                {
                    /// <summary>
                    /// Creates an empty record; the base receives a count of three, and none of the
                    /// setters below has marked a field yet.
                    /// </summary>
                    public player_item_info() : base(max_field_count) {}
                    /// <summary>
                    /// The base constructor receives the buffer first, and decode runs in the body
                    /// afterwards, so by the time this constructor returns the properties hold the
                    /// decoded values and their presence bits are set.
                    /// </summary>
                    public player_item_info(byte[] buffer) : base(max_field_count, buffer) { decode(); }
                    /// <summary>
                    /// Private to this class, so it is separate from the 90 in player_base_info. C#
                    /// runs static field initializers before any instance constructor, so the
                    /// base(max_field_count) calls above see 3.
                    /// </summary>
                    private static int max_field_count = 3;
                    private long _item_tag;
                    public long item_tag
                    {
                        get { return _item_tag; }
                        // Marks tag 0 before storing; the getter returns the stored long whether
                        // or not the bit is set.
                        set { base.has_field.set_field(0, true); _item_tag = value; }
                    }
                    /// <summary>
                    /// Lets callers tell an item_tag of 0 from one that was never sent.
                    /// </summary>
                    public bool HasItem_tag { get { return base.has_field.has_field(0); } }
                    private long _num;
                    /// <summary>
                    /// Count stored as a long under tag 1; no range is checked, so zero and
                    /// negative values pass through.
                    /// </summary>
                    public long num
                    {
                        get { return _num; }
                        set { base.has_field.set_field(1, true); _num = value; }
                    }
                    public bool HasNum { get { return base.has_field.has_field(1); } }
                    private long _outdate;
                    /// <summary>
                    /// Long under tag 2, copied raw with no conversion; HasOutdate tells whether it
                    /// was sent at all.
                    /// </summary>
                    public long outdate
                    {
                        get { return _outdate; }
                        set { base.has_field.set_field(2, true); _outdate = value; }
                    }
                    public bool HasOutdate { get { return base.has_field.has_field(2); } }
                    /// <summary>
                    /// Same loop as the large record: read tags until -1, route tags 0 to 2 through
                    /// the setters so presence bits follow, and hand anything else to
                    /// read_unknow_data. Example: bytes holding tags 0 and 1 give item_tag and num
                    /// with their bits set, while outdate and HasOutdate keep their prior state.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag;
                        while ((tag = base.deserialize.read_tag()) != -1)
                        {
                            switch (tag)
                            {
                                case 0:
                                    this.item_tag = base.deserialize.read_integer();
                                    break;
                                case 1:
                                    this.num = base.deserialize.read_integer();
                                    break;
                                case 2:
                                    this.outdate = base.deserialize.read_integer();
                                    break;
                                // Tags above 2 are skipped, so a record with more fields still
                                // yields its first three.
                                default:
                                    base.deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Writes tags 0, 1 and 2 in that order, each only if its bit is set. Example:
                    /// with item_tag 5 and num 2 assigned and outdate untouched, two fields are
                    /// written and tag 2 is skipped.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        base.serialize.open(stream);
                        if (base.has_field.has_field(0))
                        {
                            base.serialize.write_integer(this.item_tag, 0);
                        }
                        if (base.has_field.has_field(1))
                        {
                            base.serialize.write_integer(this.num, 1);
                        }
                        if (base.has_field.has_field(2))
                        {
                            base.serialize.write_integer(this.outdate, 2);
                        }
                        // Returns close's result as this method's result.
                        return base.serialize.close();
                    }
                }

                public partial class pokemon_info : Sproto.SprotoTypeBase
                {
                    /// <summary>
                    /// Backing fields for the per-creature record held by pokemon_list, tag 8 of
                    /// player_base_info. The properties give them tags 0 to 7 in the order declared
                    /// here, with skill_info and pokemon_equipment as nested record lists.
                    /// </summary>
                    private long _pokemon_tag;
                    private long _pokemon_level;
                    private long _pokemon_strength;
                    private long _pokemon_rank;
                    private long _pokemon_awake;
                    /// <summary>
                    /// Element type pokemon_skill_info; only the reference is stored, so edits to
                    /// the list after assignment are visible through the getter.
                    /// </summary>
                    private System.Collections.Generic.List<SprotoType.s2c.system_notify_player_base_info.request.pokemon_skill_info> _skill_info;
                    /// <summary>
                    /// Reuses equipment_info, the same element type as player_base_info's
                    /// equipment_box under tag 35.
                    /// </summary>
                    private System.Collections.Generic.List<SprotoType.s2c.system_notify_player_base_info.request.equipment_info> _pokemon_equipment;
                    private long _pokemon_awake_score;

                    /// <summary>
                    /// Builds an empty record and passes max_field_count to the base, the same way
                    /// player_item_info passes its 3.
                    /// </summary>
                    public pokemon_info() : base(max_field_count) {}
                    /// <summary>
                    /// The base receives the buffer first, then decode fills the fields through the
                    /// setters below, marking each decoded tag present.
                    /// </summary>
                    public pokemon_info(byte[] buffer) : base(max_field_count, buffer) { decode(); }

                    /// <summary>
                    /// Tag 0; the setter marks the bit, and the getter returns the stored long
                    /// regardless of it.
                    /// </summary>
                    public long pokemon_tag
                    {
                        get
                        {
                            return this._pokemon_tag;
                        }
                        set
                        {
                            base.has_field.set_field(0, true);
                            this._pokemon_tag = value;
                        }
                    }

                    /// <summary>
                    /// Separates a pokemon_tag of 0 from one never set.
                    /// </summary>
                    public bool HasPokemon_tag
                    {
                        get
                        {
                            return base.has_field.has_field(0);
                        }
                    }

                    /// <summary>
                    /// Tag 1, stored as given with no range check.
                    /// </summary>
                    public long pokemon_level
                    {
                        get
                        {
                            return this._pokemon_level;
                        }
                        set
                        {
                            base.has_field.set_field(1, true);
                            this._pokemon_level = value;
                        }
                    }

                    public bool HasPokemon_level
                    {
                        get
                        {
                            return base.has_field.has_field(1);
                        }
                    }

                    /// <summary>
                    /// Tag 2; same pattern, bit first, then value.
                    /// </summary>
                    public long pokemon_strength
                    {
                        get
                        {
                            return this._pokemon_strength;
                        }
                        set
                        {
                            base.has_field.set_field(2, true);
                            this._pokemon_strength = value;
                        }
                    }

                    public bool HasPokemon_strength
                    {
                        get
                        {
                            return base.has_field.has_field(2);
                        }
                    }

                    /// <summary>
                    /// Tag 3; the value is kept as a raw long with no conversion.
                    /// </summary>
                    public long pokemon_rank
                    {
                        get
                        {
                            return this._pokemon_rank;
                        }
                        set
                        {
                            base.has_field.set_field(3, true);
                            this._pokemon_rank = value;
                        }
                    }

                    public bool HasPokemon_rank
                    {
                        get
                        {
                            return base.has_field.has_field(3);
                        }
                    }

                    /// <summary>
                    /// Tag 4; a separate field from pokemon_awake_score at tag 7, each with its own
                    /// bit.
                    /// </summary>
                    public long pokemon_awake
                    {
                        get
                        {
                            return this._pokemon_awake;
                        }
                        set
                        {
                            base.has_field.set_field(4, true);
                            this._pokemon_awake = value;
                        }
                    }

                    public bool HasPokemon_awake
                    {
                        get
                        {
                            return base.has_field.has_field(4);
                        }
                    }

                    /// <summary>
                    /// Tag 5 list; assigning null still marks it present, since the bit is set
                    /// before the reference is stored.
                    /// </summary>
                    public System.Collections.Generic.List<SprotoType.s2c.system_notify_player_base_info.request.pokemon_skill_info> skill_info
                    {
                        get
                        {
                            return this._skill_info;
                        }
                        set
                        {
                            base.has_field.set_field(5, true);
                            this._skill_info = value;
                        }
                    }

                    public bool HasSkill_info
                    {
                        get
                        {
                            return base.has_field.has_field(5);
                        }
                    }

                    /// <summary>
                    /// Tag 6 list of equipment_info; same setter pattern, bit first, then reference
                    /// stored.
                    /// </summary>
                    public System.Collections.Generic.List<SprotoType.s2c.system_notify_player_base_info.request.equipment_info> pokemon_equipment
                    {
                        get
                        {
                            return this._pokemon_equipment;
                        }
                        set
                        {
                            base.has_field.set_field(6, true);
                            this._pokemon_equipment = value;
                        }
                    }

                    public bool HasPokemon_equipment
                    {
                        get
                        {
                            return base.has_field.has_field(6);
                        }
                    }

                    /// <summary>
                    /// Tag 7 is the highest in this record, so tags 0 through 7 make eight presence
                    /// slots.
                    /// </summary>
                    public long pokemon_awake_score
                    {
                        get
                        {
                            return this._pokemon_awake_score;
                        }
                        set
                        {
                            base.has_field.set_field(7, true);
                            this._pokemon_awake_score = value;
                        }
                    }

                    /// <summary>
                    /// Presence bit for tag 7, raised only through the pokemon_awake_score setter.
                    /// </summary>
                    public bool HasPokemon_awake_score
                    {
                        get
                        {
                            return base.has_field.has_field(7);
                        }
                    }
                }
            }
        }
    }
}
