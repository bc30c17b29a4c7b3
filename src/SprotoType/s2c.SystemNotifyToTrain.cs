/*
 * Defines Sproto messages the server sends to the client about a player's pokemon and skills,
 * rating links, mail, achievements, active and daily tasks, and training rewards. Each message
 * class derives from Sproto.SprotoTypeBase and keeps one presence bit per field in has_field. The
 * property setter turns that bit on and the matching HasX getter reads it. Received bytes go
 * through the byte[] constructor, which hands the buffer to the base and then calls decode;
 * outgoing data goes through encode, which writes only flagged fields. The outer classes serve as
 * scopes for their nested request types.
 */
namespace SprotoType {
    using System.Collections.Generic;

    public partial class s2c {

        //系统消息------------------------------------------------------------

        //玩家基础信息
        public partial class system_notify_player_base_info {
            public partial class request : Sproto.SprotoTypeBase {
                public partial class pokemon_info : Sproto.SprotoTypeBase {
                    /// <summary>
                    /// Eight matches the tags 0 through 7 that decode and encode below handle, one
                    /// per field.
                    /// </summary>
                    private static int max_field_count = 8;

                    /// <summary>
                    /// Loops over tag and value pairs until read_tag returns -1, so the number and
                    /// order of fields come from the sender, not from this class. Each known tag is
                    /// assigned through its property, so a field that arrives is later reported as
                    /// present. If a tag is repeated, the later value overwrites the earlier one.
                    /// </summary>
                    protected override void decode() {
                        int tag;
                        while ((tag = this.deserialize.read_tag()) != -1) {
                            switch (tag) {
                                case 0:
                                    // Tags 0 to 4 and tag 7 are plain integers read with
                                    // read_integer; each must match the write_integer call under
                                    // the same tag in encode.
                                    this.pokemon_tag = this.deserialize.read_integer();
                                    break;
                                case 1:
                                    this.pokemon_level = this.deserialize.read_integer();
                                    break;
                                case 2:
                                    this.pokemon_strength = this.deserialize.read_integer();
                                    break;
                                case 3:
                                    this.pokemon_rank = this.deserialize.read_integer();
                                    break;
                                case 4:
                                    this.pokemon_awake = this.deserialize.read_integer();
                                    break;
                                case 5:
                                    // Tags 5 and 6 hold lists of nested objects: read_obj_list
                                    // builds each element as pokemon_skill_info for skills and as
                                    // equipment_info for equipment.
                                    this.skill_info = this.deserialize.read_obj_list<pokemon_skill_info>();
                                    break;
                                case 6:
                                    this.pokemon_equipment = this.deserialize.read_obj_list<equipment_info>();
                                    break;
                                case 7:
                                    this.pokemon_awake_score = this.deserialize.read_integer();
                                    break;
                                default:
                                    {
                                        // Any tag outside 0 to 7 is handed to read_unknow_data
                                        // instead of stopping the loop, so a message carrying
                                        // extra fields still decodes its known ones.
                                        this.deserialize.read_unknow_data();
                                    }
                                    break;
                            }
                        }
                    }

                    /// <summary>
                    /// Writes the flagged fields in fixed tag order 0 to 7, whatever order the
                    /// properties were assigned in. For example, with only pokemon_tag and
                    /// pokemon_rank assigned, exactly two fields are written, tags 0 and 3, and the
                    /// other six are left out rather than sent as zeros. open has to come before
                    /// any write, and the value from close is returned to the caller.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream) {
                        this.serialize.open(stream);
                        if (this.has_field.has_field(0)) {
                            this.serialize.write_integer(this.pokemon_tag, 0);
                        }
                        if (this.has_field.has_field(1)) {
                            this.serialize.write_integer(this.pokemon_level, 1);
                        }
                        if (this.has_field.has_field(2)) {
                            this.serialize.write_integer(this.pokemon_strength, 2);
                        }
                        if (this.has_field.has_field(3)) {
                            this.serialize.write_integer(this.pokemon_rank, 3);
                        }
                        if (this.has_field.has_field(4)) {
                            this.serialize.write_integer(this.pokemon_awake, 4);
                        }
                        if (this.has_field.has_field(5)) {
                            // The skill and equipment lists go out through write_obj under the
                            // same tag numbers that decode reads with read_obj_list, so each tag
                            // number here has to match its case in decode.
                            this.serialize.write_obj(this.skill_info, 5);
                        }
                        if (this.has_field.has_field(6)) {
                            this.serialize.write_obj(this.pokemon_equipment, 6);
                        }
                        if (this.has_field.has_field(7)) {
                            this.serialize.write_integer(this.pokemon_awake_score, 7);
                        }
                        return this.serialize.close();
                    }
                }

                /// <summary>
                /// One skill entry with three integer fields on tags 0 to 2; pokemon_info's decode
                /// uses it as the element type of its skill_info list.
                /// </summary>
                public class pokemon_skill_info : Sproto.SprotoTypeBase {
                    /// <summary>
                    /// Three matches tags 0, 1 and 2, and both constructors pass it to the base.
                    /// </summary>
                    private static int max_field_count = 3;
                    /// <summary>
                    /// Used when building an entry to send; fields are then filled through the
                    /// setters, each of which flags its own tag.
                    /// </summary>
                    public pokemon_skill_info() : base(max_field_count) {
                    }
                    /// <summary>
                    /// Used for received bytes: the base constructor takes the buffer first, and
                    /// decode runs afterwards because it reads through this.deserialize.
                    /// </summary>
                    public pokemon_skill_info(byte[] buffer) : base(max_field_count, buffer) {
                        this.decode();
                    }

                    private long _skill_tag;
                    ///<summary>
                    /// 技能id
                    ///</summary>
                    public long skill_tag {
                        get { return this._skill_tag; }
                        set {
                            // The index given to set_field is also the wire tag used in decode and
                            // encode. Changing a tag means changing it in all three places;
                            // otherwise a received value could be reported absent or written under
                            // the wrong tag.
                            this.has_field.set_field(0, true);
                            this._skill_tag = value;
                        }
                    }
                    /// <summary>
                    /// Tells an unassigned skill_tag apart from one assigned 0, since the getter
                    /// returns 0 in both cases.
                    /// </summary>
                    public bool HasSkill_tag {
                        get { return this.has_field.has_field(0); }
                    }
                    private long _skill_level;
                    ///<summary>
                    /// 技能等级
                    ///</summary>
                    public long skill_level {
                        get { return this._skill_level; }
                        set {
                            this.has_field.set_field(1, true);
                            this._skill_level = value;
                        }
                    }
                    public bool HasSkill_level {
                        get { return this.has_field.has_field(1); }
                    }
                    private long _skill_max_level;
                    ///<summary>
                    /// 技能最大等级
                    ///</summary>
                    public long skill_max_level {
                        get { return this._skill_max_level; }
                        set {
                            this.has_field.set_field(2, true);
                            this._skill_max_level = value;
                        }
                    }
                    public bool HasSkill_max_level {
                        get { return this.has_field.has_field(2); }
                    }

                    /// <summary>
                    /// Reads the three integer tags into skill_tag, skill_level and
                    /// skill_max_level, and skips any other tag with read_unknow_data. Because
                    /// values go through the setters, an entry whose bytes carried only tags 0 and
                    /// 1 reports HasSkill_max_level as false.
                    /// </summary>
                    protected override void decode() {
                        int tag;
                        while ((tag = this.deserialize.read_tag()) != -1) {
                            switch (tag) {
                            case 0 :
                                    this.skill_tag = this.deserialize.read_integer();
                                break;
                            case 1 :
                                    this.skill_level = this.deserialize.read_integer();
                                break;
                            case 2 :
                                    this.skill_max_level = this.deserialize.read_integer();
                                break;
                            default : {
                                    this.deserialize.read_unknow_data();
                                }
                                break;
                            }
                        }
                    }

                    /// <summary>
                    /// With only skill_level assigned, a single integer field under tag 1 is
                    /// written and tags 0 and 2 are omitted.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream) {
                        this.serialize.open(stream);
                        if (this.has_field.has_field(0)) {
                            this.serialize.write_integer(this.skill_tag, 0);
                        }
                        if (this.has_field.has_field(1)) {
                            this.serialize.write_integer(this.skill_level, 1);
                        }
                        if (this.has_field.has_field(2)) {
                            this.serialize.write_integer(this.skill_max_level, 2);
                        }
                        return this.serialize.close();
                    }
                }
            }
        }

        //玩家链接信息
        public class system_notify_player_evaluate_url {
            public system_notify_player_evaluate_url() : base() {
            }
            /// <summary>
            /// Carries two rating-link strings, one per platform, under tags 0 and 1.
            /// </summary>
            public class request : Sproto.SprotoTypeBase {
                /// <summary>
                /// Two matches tags 0 and 1, the iOS and Android strings.
                /// </summary>
                private static int max_field_count = 2;
                public request() : base(max_field_count) {
                }
                public request(byte[] buffer) : base(max_field_count, buffer) {
                    this.decode();
                }

                private string _iOS;
                ///<summary>
                /// 苹果评分链接
                ///</summary>
                public string iOS {
                    get { return this._iOS; }
                    set {
                        // Bit 0 is set even when the assigned value is null, so HasIOS can report
                        // true while the getter returns null.
                        this.has_field.set_field(0, true);
                        this._iOS = value;
                    }
                }
                public bool HasIOS {
                    get { return this.has_field.has_field(0); }
                }
                private string _Android;
                ///<summary>
                /// 安卓评分链接
                ///</summary>
                public string Android {
                    get { return this._Android; }
                    set {
                        // Same rule as iOS, on bit 1: assigning flags the field whatever the
                        // string is.
                        this.has_field.set_field(1, true);
                        this._Android = value;
                    }
                }
                public bool HasAndroid {
                    get { return this.has_field.has_field(1); }
                }

                /// <summary>
                /// Both known tags are strings read with read_string; a message carrying only one
                /// platform's link leaves the other property null and its Has flag false.
                /// </summary>
                protected override void decode() {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1) {
                        switch (tag) {
                        case 0 :
                                this.iOS = this.deserialize.read_string();
                            break;
                        case 1 :
                                this.Android = this.deserialize.read_string();
                            break;
                        default : {
                                this.deserialize.read_unknow_data();
                            }
                            break;
                        }
                    }
                }

                /// <summary>
                /// With only Android assigned, one string under tag 1 is written and iOS is omitted
                /// entirely.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream) {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0)) {
                        this.serialize.write_string(this.iOS, 0);
                    }
                    if (this.has_field.has_field(1)) {
                        this.serialize.write_string(this.Android, 1);
                    }
                    return this.serialize.close();
                }
            }
        }

        //玩家邮箱信息
        public class system_notify_player_mail_box {

            public system_notify_player_mail_box() : base() {
            }

            /// <summary>
            /// Wraps the whole mail box as one list field under tag 0, whose elements are the
            /// nested mail_item type.
            /// </summary>
            public class request : Sproto.SprotoTypeBase {
                /// <summary>
                /// A single field, tag 0, the mail_box list.
                /// </summary>
                private static int max_field_count = 1;
                public request() : base(max_field_count) {
                }
                public request(byte[] buffer) : base(max_field_count, buffer) {
                    this.decode();
                }
                /// <summary>
                /// One mail with seven fields on tags 0 to 6: two integers, a boolean, three
                /// strings and a reward list.
                /// </summary>
                public class mail_item : Sproto.SprotoTypeBase {
                    /// <summary>
                    /// Seven matches tags 0 through 6 handled in this class's decode and encode.
                    /// </summary>
                    private static int max_field_count = 7;
                    public mail_item() : base(max_field_count) {
                    }
                    public mail_item(byte[] buffer) : base(max_field_count, buffer) {
                        this.decode();
                    }

                    private long _mail_id;
                    ///<summary>
                    /// 邮件id
                    ///</summary>
                    public long mail_id {
                        get { return this._mail_id; }
                        set {
                            this.has_field.set_field(0, true);
                            this._mail_id = value;
                        }
                    }
                    public bool HasMail_id {
                        get { return this.has_field.has_field(0); }
                    }
                    private long _recv_time;
                    ///<summary>
                    /// 接收时间
                    ///</summary>
                    public long recv_time {
                        get { return this._recv_time; }
                        set {
                            this.has_field.set_field(1, true);
                            this._recv_time = value;
                        }
                    }
                    public bool HasRecv_time {
                        get { return this.has_field.has_field(1); }
                    }
                    /// <summary>
                    /// mail_read defaults to false, so HasMail_read is the only way to tell an
                    /// explicit false from a field that never arrived.
                    /// </summary>
                    private bool _mail_read;
                    ///<summary>
                    /// 已读
                    ///</summary>
                    public bool mail_read {
                        get { return this._mail_read; }
                        set {
                            this.has_field.set_field(2, true);
                            this._mail_read = value;
                        }
                    }
                    public bool HasMail_read {
                        get { return this.has_field.has_field(2); }
                    }
                    private string _mail_title;
                    ///<summary>
                    /// 标题
                    ///</summary>
                    public string mail_title {
                        get { return this._mail_title; }
                        set {
                            this.has_field.set_field(3, true);
                            this._mail_title = value;
                        }
                    }
                    public bool HasMail_title {
                        get { return this.has_field.has_field(3); }
                    }
                    private string _mail_content;
                    ///<summary>
                    /// 内容
                    ///</summary>
                    public string mail_content {
                        get { return this._mail_content; }
                        set {
                            this.has_field.set_field(4, true);
                            this._mail_content = value;
                        }
                    }
                    public bool HasMail_content {
                        get { return this.has_field.has_field(4); }
                    }
                    private string _mail_sender;
                    ///<summary>
                    /// 发送人
                    ///</summary>
                    public string mail_sender {
                        get { return this._mail_sender; }
                        set {
                            this.has_field.set_field(5, true);
                            this._mail_sender = value;
                        }
                    }
                    public bool HasMail_sender {
                        get { return this.has_field.has_field(5); }
                    }
                    /// <summary>
                    /// Elements are system_item_info, the type decode passes to read_obj_list for
                    /// tag 6. This differs from the item_info used by train_notify_complete_reward.
                    /// </summary>
                    private List<system_item_info> _mail_reward_item;
                    ///<summary>
                    /// 邮件奖品列表
                    ///</summary>
                    public List<system_item_info> mail_reward_item {
                        get { return this._mail_reward_item; }
                        set {
                            this.has_field.set_field(6, true);
                            this._mail_reward_item = value;
                        }
                    }
                    public bool HasMail_reward_item {
                        get { return this.has_field.has_field(6); }
                    }

                    /// <summary>
                    /// Each tag is read with the reader that matches its writer in encode: integers
                    /// for 0 and 1, read_boolean for 2, strings for 3 to 5 and an object list for
                    /// 6. A mismatch between the two would make this side read a field differently
                    /// from how it was written.
                    /// </summary>
                    protected override void decode() {
                        int tag;
                        while ((tag = this.deserialize.read_tag()) != -1) {
                            switch (tag) {
                            case 0 :
                                    this.mail_id = this.deserialize.read_integer();
                                break;
                            case 1 :
                                    this.recv_time = this.deserialize.read_integer();
                                break;
                            case 2 :
                                    this.mail_read = this.deserialize.read_boolean();
                                break;
                            case 3 :
                                    this.mail_title = this.deserialize.read_string();
                                break;
                            case 4 :
                                    this.mail_content = this.deserialize.read_string();
                                break;
                            case 5 :
                                    this.mail_sender = this.deserialize.read_string();
                                break;
                            case 6 :
                                    this.mail_reward_item = this.deserialize.read_obj_list<system_item_info>();
                                break;
                            default : {
                                    this.deserialize.read_unknow_data();
                                }
                                break;
                            }
                        }
                    }

                    /// <summary>
                    /// A mail with only mail_id, mail_read and mail_title assigned writes tags 0, 2
                    /// and 3 in that order; recv_time, content, sender and rewards are omitted.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream) {
                        this.serialize.open(stream);
                        if (this.has_field.has_field(0)) {
                            this.serialize.write_integer(this.mail_id, 0);
                        }
                        if (this.has_field.has_field(1)) {
                            this.serialize.write_integer(this.recv_time, 1);
                        }
                        if (this.has_field.has_field(2)) {
                            this.serialize.write_boolean(this.mail_read, 2);
                        }
                        if (this.has_field.has_field(3)) {
                            this.serialize.write_string(this.mail_title, 3);
                        }
                        if (this.has_field.has_field(4)) {
                            this.serialize.write_string(this.mail_content, 4);
                        }
                        if (this.has_field.has_field(5)) {
                            this.serialize.write_string(this.mail_sender, 5);
                        }
                        if (this.has_field.has_field(6)) {
                            this.serialize.write_obj(this.mail_reward_item, 6);
                        }
                        return this.serialize.close();
                    }
                }

                private List<mail_item> _mail_box;
                ///<summary>
                /// 邮箱列表
                ///</summary>
                public List<mail_item> mail_box {
                    get { return this._mail_box; }
                    set {
                        // The list is stored as given, and assigning flags tag 0 even when the
                        // list is empty.
                        this.has_field.set_field(0, true);
                        this._mail_box = value;
                    }
                }
                public bool HasMail_box {
                    get { return this.has_field.has_field(0); }
                }

                /// <summary>
                /// Uses an early continue instead of a switch because only one tag is known: any
                /// tag other than 0 is skipped. Tag 0 replaces mail_box with a newly read list, so
                /// if tag 0 appeared twice only the last list would remain.
                /// </summary>
                protected override void decode() {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1) {
                        if (tag != 0) {
                            this.deserialize.read_unknow_data();
                            continue;
                        }
                        this.mail_box = this.deserialize.read_obj_list<mail_item>();
                    }
                }

                /// <summary>
                /// If mail_box was never assigned, nothing is written between open and close. An
                /// assigned empty list still has its bit set, so write_obj is called for it.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream) {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0)) {
                        this.serialize.write_obj(this.mail_box, 0);
                    }
                    return this.serialize.close();
                }
            }
        }

        //成就信息 
        public class task_notify_achievement_update { 
            public task_notify_achievement_update() : base() { 
            } 
            /// <summary>
            /// Same single-list shape as the mail box request, with achievement_info elements under
            /// tag 0.
            /// </summary>
            public class request : Sproto.SprotoTypeBase { 
                /// <summary>
                /// One field, tag 0, the achievement list.
                /// </summary>
                private static int max_field_count = 1; 
                public request() : base(max_field_count) { 
                } 
                public request(byte[] buffer) : base(max_field_count, buffer) { 
                    this.decode(); 
                }

                private List<achievement_info> _achievement_list;
                ///<summary> 
                /// 成就列表 
                ///</summary> 
                public List<achievement_info> achievement_list { 
                    get { return this._achievement_list; } 
                    set { 
                        this.has_field.set_field(0, true); 
                        this._achievement_list = value; 
                    } 
                } 
                public bool HasAchievement_list { 
                    get { return this.has_field.has_field(0); } 
                }

                /// <summary>
                /// Keeps only tag 0, read as a list of achievement_info, and skips every other tag
                /// with read_unknow_data; a later tag 0 would replace an earlier list.
                /// </summary>
                protected override void decode() {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1) {
                        if (tag != 0) {
                            this.deserialize.read_unknow_data();
                            continue;
                        }
                        this.achievement_list = this.deserialize.read_obj_list<achievement_info>();
                    }
                }

                /// <summary>
                /// Writes the list under tag 0 only when achievement_list has been assigned, so an
                /// untouched request encodes no fields.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream) {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0)) {
                        this.serialize.write_obj(this.achievement_list, 0);
                    }
                    return this.serialize.close();
                } 
            } 
        } 

        //活跃任务信息 
        public class task_notify_active_task_update { 
            public task_notify_active_task_update() : base() { 
            } 
            /// <summary>
            /// Single-list message whose elements are active_task_info, carried under tag 0.
            /// </summary>
            public class request : Sproto.SprotoTypeBase { 
                /// <summary>
                /// One field, tag 0, the active task list.
                /// </summary>
                private static int max_field_count = 1; 
                public request() : base(max_field_count) { 
                } 
                public request(byte[] buffer) : base(max_field_count, buffer) { 
                    this.decode(); 
                }

                private List<active_task_info> _active_task;
                ///<summary> 
                /// 任务 
                ///</summary> 
                public List<active_task_info> active_task { 
                    get { return this._active_task; } 
                    set { 
                        this.has_field.set_field(0, true); 
                        this._active_task = value; 
                    } 
                } 
                public bool HasActive_task { 
                    get { return this.has_field.has_field(0); } 
                }

                /// <summary>
                /// Reads tag 0 as a list of active_task_info and skips any other tag; since the
                /// value goes through the setter, HasActive_task becomes true only when tag 0 was
                /// present.
                /// </summary>
                protected override void decode() {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1) {
                        if (tag != 0) {
                            this.deserialize.read_unknow_data();
                            continue;
                        }
                        this.active_task = this.deserialize.read_obj_list<active_task_info>();
                    }
                }

                /// <summary>
                /// Writes active_task under tag 0 only when it was assigned; otherwise the encoded
                /// message has no fields.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream) {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0)) {
                        this.serialize.write_obj(this.active_task, 0);
                    }
                    return this.serialize.close();
                } 
            } 
        } 

        //每日任务信息 
        public class task_notify_daily_mission { 
            public task_notify_daily_mission() : base() { 
            } 
            /// <summary>
            /// Single-list message whose elements are daily_mission_info, under tag 0.
            /// </summary>
            public class request : Sproto.SprotoTypeBase { 
                /// <summary>
                /// One field, tag 0, the daily mission list.
                /// </summary>
                private static int max_field_count = 1; 
                public request() : base(max_field_count) { 
                } 
                public request(byte[] buffer) : base(max_field_count, buffer) { 
                    this.decode(); 
                }

                private List<daily_mission_info> _daily_mission_list;
                ///<summary> 
                /// 任务 
                ///</summary> 
                public List<daily_mission_info> daily_mission_list { 
                    get { return this._daily_mission_list; } 
                    set { 
                        this.has_field.set_field(0, true); 
                        this._daily_mission_list = value; 
                    } 
                } 
                public bool HasDaily_mission_list { 
                    get { return this.has_field.has_field(0); } 
                }

                /// <summary>
                /// Reads tag 0 as a list of daily_mission_info and skips any other tag. A message
                /// without tag 0 leaves daily_mission_list null and HasDaily_mission_list false.
                /// </summary>
                protected override void decode() {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1) {
                        if (tag != 0) {
                            this.deserialize.read_unknow_data();
                            continue;
                        }
                        this.daily_mission_list = this.deserialize.read_obj_list<daily_mission_info>();
                    }
                }

                /// <summary>
                /// Writes daily_mission_list under tag 0 only when assigned, keeping the same tag
                /// number decode expects.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream) {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0)) {
                        this.serialize.write_obj(this.daily_mission_list, 0);
                    }
                    return this.serialize.close();
                } 
            } 
        } 

        //训练场完成 
        public class train_notify_complete_reward { 
            public train_notify_complete_reward() : base() { 
            } 
            /// <summary>
            /// Single-list message of reward items under tag 0; its element type is item_info, not
            /// the system_item_info used for mail rewards.
            /// </summary>
            public class request : Sproto.SprotoTypeBase { 
                /// <summary>
                /// One field, tag 0, the reward list.
                /// </summary>
                private static int max_field_count = 1; 
                public request() : base(max_field_count) { 
                } 
                public request(byte[] buffer) : base(max_field_count, buffer) { 
                    this.decode(); 
                }

                private List<item_info> _reward_item_list;
                /// <summary> 
                /// 奖励物品 
                /// </summary> 
                public List<item_info> reward_item_list { 
                    get { return this._reward_item_list; } 
                    set { 
                        this.has_field.set_field(0, true); 
                        this._reward_item_list = value; 
                    } 
                } 
                public bool HasReward_item_list { 
                    get { return this.has_field.has_field(0); } 
                }

                /// <summary>
                /// Reads tag 0 as a list of item_info and skips any other tag; a repeated tag 0
                /// would leave only the last list.
                /// </summary>
                protected override void decode() {
                    int tag;
                    while ((tag = this.deserialize.read_tag()) != -1) {
                        if (tag != 0) {
                            this.deserialize.read_unknow_data();
                            continue;
                        }
                        this.reward_item_list = this.deserialize.read_obj_list<item_info>();
                    }
                }

                /// <summary>
                /// Writes reward_item_list under tag 0 only when it has been assigned, so a reward
                /// message with no list set encodes as an empty message.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream) {
                    this.serialize.open(stream);
                    if (this.has_field.has_field(0)) {
                        this.serialize.write_obj(this.reward_item_list, 0);
                    }
                    return this.serialize.close();
                } 
            } 
        } 
    }
}
