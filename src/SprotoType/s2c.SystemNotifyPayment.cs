/*
 * Declares sproto message structures for two protocols in the s2c package, a payment request and a
 * player base-info request, each a Sproto.SprotoTypeBase subclass that turns typed properties into
 * tagged wire fields and back. Setters store a value and raise a per-tag presence flag in
 * has_field. encode opens the serializer on the caller's stream, writes only the flagged fields in
 * ascending tag order and then closes it. decode, run by the byte-array constructors, reads tags
 * until read_tag returns -1, routes each known tag to its setter and hands unrecognised tags to
 * read_unknow_data. Because decode assigns through the setters, a decoded object's flags record
 * which known tags arrived, so re-encoding it writes those same fields back.
 */
using System.Collections.Generic;

namespace SprotoType
{
    public partial class s2c
    {//Begin Package
        public partial class system_notify_player_avilable_payment
        {//Begin Protocol

            public partial class request : Sproto.SprotoTypeBase
            {//Begin Request
                public partial class payment_info : Sproto.SprotoTypeBase
                {//Begin Struct
                    /// <summary>
                    /// Nineteen matches the tags 0 through 18 that encode tests below. The count is
                    /// static, so every payment_info shares it rather than storing it per instance.
                    /// </summary>
                    private static int max_field_count = 19;
                    /// <summary>
                    /// Builds the wire form by testing each presence flag from 0 up to 18 and
                    /// writing only the raised ones under the same tag number, so the serializer
                    /// receives tags in ascending order. Unset fields are skipped rather than
                    /// written as defaults. With only payment_id and discount assigned, flags 0 and
                    /// 16 are the only true ones, so the output carries exactly tags 0 and 16. A
                    /// new tag beyond 18 would also exceed the count of 19 declared above.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        // open binds the serializer to the caller's stream, so it has to run
                        // before the first write. close, at the end, finishes the message and
                        // supplies encode's return value.
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            // payment_id goes out as an integer under tag 0. The reader on the
                            // other side matches on this tag number, not on the property name, as
                            // the switch statements in the decode methods of this file show.
                            serialize.write_integer(payment_id, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_string(fee, 1);
                        }

                        if (has_field.has_field(2))
                        {
                            // produce_id is written with write_obj, the call this file uses for
                            // nested structures and lists. Its neighbours fee at tag 1 and icon_id
                            // at tag 3 use write_string instead, so changing the property's type
                            // means changing this call as well.
                            serialize.write_obj(produce_id, 2);
                        }

                        if (has_field.has_field(3))
                        {
                            serialize.write_string(icon_id, 3);
                        }

                        if (has_field.has_field(4))
                        {
                            // The three availability strings at tags 4, 5 and 6 each have their
                            // own flag, so any subset of them can be present in one message, and
                            // an absent one is simply not written.
                            serialize.write_string(avilable_channel, 4);
                        }

                        if (has_field.has_field(5))
                        {
                            serialize.write_string(avilable_platform, 5);
                        }

                        if (has_field.has_field(6))
                        {
                            serialize.write_string(avilable_client_channel, 6);
                        }

                        if (has_field.has_field(7))
                        {
                            // subject and body at tags 7 and 8 are separate strings with separate
                            // flags, so either can be sent without the other.
                            serialize.write_string(subject, 7);
                        }

                        if (has_field.has_field(8))
                        {
                            serialize.write_string(body, 8);
                        }

                        if (has_field.has_field(9))
                        {
                            // max_count at tag 9 is one of several integer limits here.
                            // week_max_buy_count and daily_max_buy_count at tags 14 and 15 are
                            // separate fields, and nothing in encode relates their values to one
                            // another or to max_count.
                            serialize.write_integer(max_count, 9);
                        }

                        if (has_field.has_field(10))
                        {
                            // payment_reward, like produce_id, goes through write_obj rather than
                            // one of the scalar writers.
                            serialize.write_obj(payment_reward, 10);
                        }

                        if (has_field.has_field(11))
                        {
                            serialize.write_integer(payment_type, 11);
                        }

                        if (has_field.has_field(12))
                        {
                            // The start and end times at tags 12 and 13 are plain integers. encode
                            // does not check that start precedes end, or that either is set when
                            // the other is.
                            serialize.write_integer(available_start_time, 12);
                        }

                        if (has_field.has_field(13))
                        {
                            serialize.write_integer(available_end_time, 13);
                        }

                        if (has_field.has_field(14))
                        {
                            serialize.write_integer(week_max_buy_count, 14);
                        }

                        if (has_field.has_field(15))
                        {
                            serialize.write_integer(daily_max_buy_count, 15);
                        }

                        if (has_field.has_field(16))
                        {
                            // discount is written as an integer like the other numeric fields. No
                            // scaling or range check happens here, so the value sent is exactly
                            // the value that was assigned.
                            serialize.write_integer(discount, 16);
                        }

                        if (has_field.has_field(17))
                        {
                            // member_feature_reward and timelimit_from_create at tags 17 and 18
                            // are integers too, each guarded by its own flag.
                            serialize.write_integer(member_feature_reward, 17);
                        }

                        if (has_field.has_field(18))
                        {
                            // Tag 18 is the highest tag this structure writes, one below
                            // max_field_count.
                            serialize.write_integer(timelimit_from_create, 18);
                        }

                        // The int that close returns is handed straight back to whoever called
                        // encode.
                        return serialize.close();
                    }
                }//End Struct

                /// <summary>
                /// Pairs two strings, channel under tag 0 and produce_id under tag 1. It follows
                /// the pattern of the other structures in this file: setters raise presence flags,
                /// encode writes the flagged tags in order, and the byte-array constructor decodes
                /// at once.
                /// </summary>
                public class payment_produce_id : Sproto.SprotoTypeBase
                {//Begin Struct
                    /// <summary>
                    /// Two tags, 0 and 1, so the count passed to both base constructors is 2.
                    /// </summary>
                    private static int max_field_count = 2;
                    /// <summary>
                    /// Both backing fields start as null. Only the setters change them, and those
                    /// setters also raise the flags that encode consults.
                    /// </summary>
                    private string _channel;
                    private string _produce_id;
                    /// <summary>
                    /// An instance built this way has no flags raised, so encoding it before
                    /// assigning anything writes no fields at all.
                    /// </summary>
                    public payment_produce_id() : base(max_field_count){
                    }
                    /// <summary>
                    /// C# runs the base constructor, which receives the buffer, before this body,
                    /// so decode can read fields from it straight away. When construction returns,
                    /// the Has* properties report which tags the buffer carried.
                    /// </summary>
                    public payment_produce_id(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    public string channel{
                        get {
                            return _channel;
                        }
                        // Flag 0 is raised on every assignment, null and empty strings included.
                        // Nothing in this class lowers the flag again, so once assigned, the field
                        // stays present for encode.
                        set {
                            has_field.set_field(0, true);
                            _channel = value;
                        }
                    }

                    /// <summary>
                    /// Needed because the getter returns null both when channel was never set and
                    /// when it was set to null; only this flag separates the two cases.
                    /// </summary>
                    public bool HasChannel{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    public string produce_id{
                        get {
                            return _produce_id;
                        }
                        set {
                            // Here produce_id is a plain string under flag 1, whereas payment_info
                            // sends its own produce_id through write_obj.
                            has_field.set_field(1, true);
                            _produce_id = value;
                        }
                    }

                    public bool HasProduce_id{
                        get{
                            return has_field.has_field(1);
                        }
                    }

                    /// <summary>
                    /// Reads tag after tag until read_tag returns -1 and dispatches on the number,
                    /// so fields may arrive in any order. Each known tag is assigned through its
                    /// property, which raises the matching flag as a side effect. If a tag appears
                    /// twice, the later value overwrites the earlier one.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    {// channel
                                        channel = deserialize.read_string();
                                        break;
                                    }
                                case 1:
                                    {// produce_id
                                        produce_id = deserialize.read_string();
                                        break;
                                    }
                                // Any tag other than 0 or 1 goes to read_unknow_data, which lets
                                // the loop move on to the next tag. What it reads is not stored,
                                // so re-encoding this object drops such tags.
                                default:
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Example: an instance with only produce_id assigned has flag 0 false and flag
                    /// 1 true, so only tag 1 reaches the stream.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            serialize.write_string(channel, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_string(produce_id, 1);
                        }

                        return serialize.close();
                    }
                }//End Struct
            }//End Request
        }//End Protocol


        public partial class system_notify_player_base_info
        {//Begin Protocol


            public partial class request : Sproto.SprotoTypeBase
            {//Begin Request
                /// <summary>
                /// base_info at tag 0 is the single field of this request, so the count is 1.
                /// </summary>
                private static int max_field_count = 1;
                /// <summary>
                /// Holds the nested structure by reference. The setter stores the given object
                /// without copying it, so any change made to that object before encode runs is what
                /// encode writes.
                /// </summary>
                private s2c.system_notify_player_base_info.request.player_base_info _base_info;
                public request() : base(max_field_count){
                }
                /// <summary>
                /// Decodes the buffer immediately, so a request built from bytes is ready to read
                /// through base_info and HasBase_info.
                /// </summary>
                public request(byte[] buffer) : base(max_field_count, buffer){
                    decode();
                }
                public s2c.system_notify_player_base_info.request.player_base_info base_info{
                    get {
                        return _base_info;
                    }
                    // Assigning any value, null included, raises flag 0, which is what makes
                    // encode write the field.
                    set {
                        has_field.set_field(0, true);
                        _base_info = value;
                    }
                }

                /// <summary>
                /// Lets a receiver tell whether tag 0 was present without relying on a null test of
                /// base_info.
                /// </summary>
                public bool HasBase_info{
                    get{
                        return has_field.has_field(0);
                    }
                }

                /// <summary>
                /// Only tag 0 is recognised. Everything else is passed to read_unknow_data and is
                /// not kept, so it is lost if the request is encoded again.
                /// </summary>
                protected override void decode()
                {
                    int tag = -1;
                    while (-1 != (tag = deserialize.read_tag()))
                    {
                        switch (tag)
                        {
                            case 0:
                                {// base_info
                                    // The type argument tells read_obj which SprotoTypeBase
                                    // subclass to produce from the nested bytes of tag 0.
                                    base_info = deserialize.read_obj<s2c.system_notify_player_base_info.request.player_base_info>();
                                    break;
                                }
                            default:
                                deserialize.read_unknow_data();
                                break;
                        }
                    }
                }

                /// <summary>
                /// A request whose base_info was never assigned encodes with no fields. Once
                /// base_info is assigned, the nested object goes out through write_obj under tag 0.
                /// </summary>
                public override int encode(Sproto.SprotoStream stream)
                {
                    serialize.open(stream);

                    if (has_field.has_field(0))
                    {
                        serialize.write_obj(base_info,0);
                    }

                    return serialize.close();
                }
                /// <summary>
                /// Six-field structure mixing integers, a boolean and strings. event_tag, event_id
                /// and event_type are longs, finish is a bool, and event_position and event_patrol
                /// are strings. Tag numbers follow declaration order, 0 through 5.
                /// </summary>
                public class adventure_event_info : Sproto.SprotoTypeBase
                {//Begin Struct
                    private static int max_field_count = 6;
                    private long _event_tag;
                    private bool _finish;
                    private long _event_id;
                    /// <summary>
                    /// event_position is a plain string, read and written with the string calls,
                    /// not a nested adventure_position_info.
                    /// </summary>
                    private string _event_position;
                    private string _event_patrol;
                    private long _event_type;
                    public adventure_event_info() : base(max_field_count){
                    }
                    public adventure_event_info(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    public long event_tag{
                        get {
                            return _event_tag;
                        }
                        set {
                            has_field.set_field(0, true);
                            _event_tag = value;
                        }
                    }

                    public bool HasEvent_tag{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    /// <summary>
                    /// finish defaults to false, so reading false alone cannot tell an explicit
                    /// false from a missing tag 1; HasFinish is what separates them.
                    /// </summary>
                    public bool finish{
                        get {
                            return _finish;
                        }
                        set {
                            has_field.set_field(1, true);
                            _finish = value;
                        }
                    }

                    public bool HasFinish{
                        get{
                            return has_field.has_field(1);
                        }
                    }

                    public long event_id{
                        get {
                            return _event_id;
                        }
                        set {
                            has_field.set_field(2, true);
                            _event_id = value;
                        }
                    }

                    public bool HasEvent_id{
                        get{
                            return has_field.has_field(2);
                        }
                    }

                    public string event_position{
                        get {
                            return _event_position;
                        }
                        set {
                            has_field.set_field(3, true);
                            _event_position = value;
                        }
                    }

                    public bool HasEvent_position{
                        get{
                            return has_field.has_field(3);
                        }
                    }

                    public string event_patrol{
                        get {
                            return _event_patrol;
                        }
                        set {
                            has_field.set_field(4, true);
                            _event_patrol = value;
                        }
                    }

                    public bool HasEvent_patrol{
                        get{
                            return has_field.has_field(4);
                        }
                    }

                    public long event_type{
                        get {
                            return _event_type;
                        }
                        set {
                            has_field.set_field(5, true);
                            _event_type = value;
                        }
                    }

                    public bool HasEvent_type{
                        get{
                            return has_field.has_field(5);
                        }
                    }

                    /// <summary>
                    /// Example: a buffer carrying tags 0 and 5 sets event_tag and event_type and
                    /// raises flags 0 and 5. finish, event_id and the two strings keep their
                    /// defaults, and their Has* properties stay false.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    {// event_tag
                                        event_tag = deserialize.read_integer();
                                        break;
                                    }
                                case 1:
                                    {// finish
                                        // read_boolean pairs with the write_boolean that encode
                                        // uses for tag 1. Changing one side without the other
                                        // would put reader and writer out of step.
                                        finish = deserialize.read_boolean();
                                        break;
                                    }
                                case 2:
                                    {// event_id
                                        event_id = deserialize.read_integer();
                                        break;
                                    }
                                case 3:
                                    {// event_position
                                        event_position = deserialize.read_string();
                                        break;
                                    }
                                case 4:
                                    {// event_patrol
                                        event_patrol = deserialize.read_string();
                                        break;
                                    }
                                case 5:
                                    {// event_type
                                        event_type = deserialize.read_integer();
                                        break;
                                    }
                                default:
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Writes the six fields in tag order, each only if its flag is raised. An
                    /// event with only event_id set therefore goes out as tag 2 alone.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            serialize.write_integer(event_tag, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_boolean(finish, 1);
                        }

                        if (has_field.has_field(2))
                        {
                            serialize.write_integer(event_id, 2);
                        }

                        if (has_field.has_field(3))
                        {
                            serialize.write_string(event_position, 3);
                        }

                        if (has_field.has_field(4))
                        {
                            serialize.write_string(event_patrol, 4);
                        }

                        if (has_field.has_field(5))
                        {
                            serialize.write_integer(event_type, 5);
                        }

                        return serialize.close();
                    }
                }//End Struct

                /// <summary>
                /// Tracks a mission by a string mission_tag at tag 0 plus two integer counters,
                /// mission_progress at tag 1 and mission_goal at tag 2.
                /// </summary>
                public class adventure_mission_info : Sproto.SprotoTypeBase
                {//Begin Struct
                    private static int max_field_count = 3;
                    private string _mission_tag;
                    private long _mission_progress;
                    private long _mission_goal;
                    public adventure_mission_info() : base(max_field_count){
                    }
                    public adventure_mission_info(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    public string mission_tag{
                        get {
                            return _mission_tag;
                        }
                        set {
                            has_field.set_field(0, true);
                            _mission_tag = value;
                        }
                    }

                    public bool HasMission_tag{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    /// <summary>
                    /// Nothing here compares progress with goal. A progress value above the goal is
                    /// stored and encoded unchanged.
                    /// </summary>
                    public long mission_progress{
                        get {
                            return _mission_progress;
                        }
                        set {
                            has_field.set_field(1, true);
                            _mission_progress = value;
                        }
                    }

                    public bool HasMission_progress{
                        get{
                            return has_field.has_field(1);
                        }
                    }

                    public long mission_goal{
                        get {
                            return _mission_goal;
                        }
                        set {
                            has_field.set_field(2, true);
                            _mission_goal = value;
                        }
                    }

                    public bool HasMission_goal{
                        get{
                            return has_field.has_field(2);
                        }
                    }

                    /// <summary>
                    /// Reads tags until -1. Tag 0 is read as a string and tags 1 and 2 as integers,
                    /// matching the writer calls in encode.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    {// mission_tag
                                        mission_tag = deserialize.read_string();
                                        break;
                                    }
                                case 1:
                                    {// mission_progress
                                        mission_progress = deserialize.read_integer();
                                        break;
                                    }
                                case 2:
                                    {// mission_goal
                                        mission_goal = deserialize.read_integer();
                                        break;
                                    }
                                default:
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Example: progress 3 and goal 10 assigned with no mission_tag gives flags 1
                    /// and 2, so tags 1 and 2 are written and tag 0 is skipped.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            serialize.write_string(mission_tag, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_integer(mission_progress, 1);
                        }

                        if (has_field.has_field(2))
                        {
                            serialize.write_integer(mission_goal, 2);
                        }

                        return serialize.close();
                    }
                }//End Struct

                /// <summary>
                /// Holds x, y and z as strings at tags 0, 1 and 2. decode reads them with
                /// read_string and encode writes them with write_string, so no numeric conversion
                /// happens in this class.
                /// </summary>
                public class adventure_position_info : Sproto.SprotoTypeBase
                {//Begin Struct
                    private static int max_field_count = 3;
                    private string _x;
                    private string _y;
                    private string _z;
                    public adventure_position_info() : base(max_field_count){
                    }
                    public adventure_position_info(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    /// <summary>
                    /// x is independent of y and z. A position with only x assigned encodes just
                    /// tag 0.
                    /// </summary>
                    public string x{
                        get {
                            return _x;
                        }
                        set {
                            has_field.set_field(0, true);
                            _x = value;
                        }
                    }

                    public bool HasX{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    public string y{
                        get {
                            return _y;
                        }
                        set {
                            has_field.set_field(1, true);
                            _y = value;
                        }
                    }

                    public bool HasY{
                        get{
                            return has_field.has_field(1);
                        }
                    }

                    public string z{
                        get {
                            return _z;
                        }
                        set {
                            has_field.set_field(2, true);
                            _z = value;
                        }
                    }

                    public bool HasZ{
                        get{
                            return has_field.has_field(2);
                        }
                    }

                    /// <summary>
                    /// Coordinates may arrive in any order, since dispatch is by tag. A missing
                    /// coordinate leaves its string null and its Has* property false.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    {// x
                                        x = deserialize.read_string();
                                        break;
                                    }
                                case 1:
                                    {// y
                                        y = deserialize.read_string();
                                        break;
                                    }
                                case 2:
                                    {// z
                                        z = deserialize.read_string();
                                        break;
                                    }
                                default:
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Three independent string writes in ascending tag order, each guarded by its
                    /// own flag.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            serialize.write_string(x, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_string(y, 1);
                        }

                        if (has_field.has_field(2))
                        {
                            serialize.write_string(z, 2);
                        }

                        return serialize.close();
                    }
                }//End Struct

                /// <summary>
                /// Integer reward_id and reward_tag at tags 0 and 1, plus a boolean earn at tag 2.
                /// </summary>
                public class adventure_power_reward : Sproto.SprotoTypeBase
                {//Begin Struct
                    private static int max_field_count = 3;
                    private long _reward_id;
                    private long _reward_tag;
                    private bool _earn;
                    public adventure_power_reward() : base(max_field_count){
                    }
                    public adventure_power_reward(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    public long reward_id{
                        get {
                            return _reward_id;
                        }
                        set {
                            has_field.set_field(0, true);
                            _reward_id = value;
                        }
                    }

                    public bool HasReward_id{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    public long reward_tag{
                        get {
                            return _reward_tag;
                        }
                        set {
                            has_field.set_field(1, true);
                            _reward_tag = value;
                        }
                    }

                    public bool HasReward_tag{
                        get{
                            return has_field.has_field(1);
                        }
                    }

                    /// <summary>
                    /// As with the other booleans here, false is also the unset default, so HasEarn
                    /// is needed to learn whether tag 2 was present.
                    /// </summary>
                    public bool earn{
                        get {
                            return _earn;
                        }
                        set {
                            has_field.set_field(2, true);
                            _earn = value;
                        }
                    }

                    public bool HasEarn{
                        get{
                            return has_field.has_field(2);
                        }
                    }

                    /// <summary>
                    /// Tags 0 and 1 are read as integers and tag 2 as a boolean. A repeated tag
                    /// overwrites its earlier value.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    {// reward_id
                                        reward_id = deserialize.read_integer();
                                        break;
                                    }
                                case 1:
                                    {// reward_tag
                                        reward_tag = deserialize.read_integer();
                                        break;
                                    }
                                case 2:
                                    {// earn
                                        earn = deserialize.read_boolean();
                                        break;
                                    }
                                default:
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Writes tag 2 with write_boolean, matching read_boolean in decode, and the
                    /// two integers with write_integer.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            serialize.write_integer(reward_id, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_integer(reward_tag, 1);
                        }

                        if (has_field.has_field(2))
                        {
                            serialize.write_boolean(earn, 2);
                        }

                        return serialize.close();
                    }
                }//End Struct

                /// <summary>
                /// A string transport_tag at tag 0 and a boolean active at tag 1.
                /// </summary>
                public class adventure_transport_info : Sproto.SprotoTypeBase
                {//Begin Struct
                    private static int max_field_count = 2;
                    private string _transport_tag;
                    private bool _active;
                    public adventure_transport_info() : base(max_field_count){
                    }
                    public adventure_transport_info(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    public string transport_tag{
                        get {
                            return _transport_tag;
                        }
                        set {
                            has_field.set_field(0, true);
                            _transport_tag = value;
                        }
                    }

                    public bool HasTransport_tag{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    /// <summary>
                    /// active here is a bool, while daily_active_reward_info has a field of the
                    /// same name that is a long. Code handling both types must not assume they
                    /// share a type.
                    /// </summary>
                    public bool active{
                        get {
                            return _active;
                        }
                        set {
                            has_field.set_field(1, true);
                            _active = value;
                        }
                    }

                    public bool HasActive{
                        get{
                            return has_field.has_field(1);
                        }
                    }

                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    {// transport_tag
                                        transport_tag = deserialize.read_string();
                                        break;
                                    }
                                case 1:
                                    {// active
                                        active = deserialize.read_boolean();
                                        break;
                                    }
                                default:
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// transport_tag uses write_string and active uses write_boolean, mirroring
                    /// read_string and read_boolean in decode.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            serialize.write_string(transport_tag, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_boolean(active, 1);
                        }

                        return serialize.close();
                    }
                }//End Struct

                /// <summary>
                /// Integer beginner_tag and complete_rank at tags 0 and 1, with a boolean
                /// earn_clear_reward at tag 2. mission_recode_info below reuses the names
                /// complete_rank and earn_clear_reward in a separate structure.
                /// </summary>
                public class beginner_recode_info : Sproto.SprotoTypeBase
                {//Begin Struct
                    private static int max_field_count = 3;
                    private long _beginner_tag;
                    private long _complete_rank;
                    private bool _earn_clear_reward;
                    public beginner_recode_info() : base(max_field_count){
                    }
                    public beginner_recode_info(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    public long beginner_tag{
                        get {
                            return _beginner_tag;
                        }
                        set {
                            has_field.set_field(0, true);
                            _beginner_tag = value;
                        }
                    }

                    public bool HasBeginner_tag{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    public long complete_rank{
                        get {
                            return _complete_rank;
                        }
                        set {
                            has_field.set_field(1, true);
                            _complete_rank = value;
                        }
                    }

                    public bool HasComplete_rank{
                        get{
                            return has_field.has_field(1);
                        }
                    }

                    public bool earn_clear_reward{
                        get {
                            return _earn_clear_reward;
                        }
                        set {
                            has_field.set_field(2, true);
                            _earn_clear_reward = value;
                        }
                    }

                    public bool HasEarn_clear_reward{
                        get{
                            return has_field.has_field(2);
                        }
                    }

                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    {// beginner_tag
                                        beginner_tag = deserialize.read_integer();
                                        break;
                                    }
                                case 1:
                                    {// complete_rank
                                        complete_rank = deserialize.read_integer();
                                        break;
                                    }
                                case 2:
                                    {// earn_clear_reward
                                        earn_clear_reward = deserialize.read_boolean();
                                        break;
                                    }
                                default:
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// With only earn_clear_reward assigned, flags 0 and 1 stay false and only tag
                    /// 2 is written.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            serialize.write_integer(beginner_tag, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_integer(complete_rank, 1);
                        }

                        if (has_field.has_field(2))
                        {
                            serialize.write_boolean(earn_clear_reward, 2);
                        }

                        return serialize.close();
                    }
                }//End Struct

                /// <summary>
                /// Quest record with scalar fields at tags 0, 1, 2 and 5 and two lists.
                /// quest_pokemon_tag is a List&lt;long&gt; at tag 3, and reward_slot is a list of
                /// the nested reward_slot_info at tag 4.
                /// </summary>
                public class board_quest_info : Sproto.SprotoTypeBase
                {//Begin Struct
                    private static int max_field_count = 6;
                    private long _quest_id;
                    private long _quest_tag;
                    private long _quest_complete_time;
                    /// <summary>
                    /// Starts as null, not as an empty list, until it is assigned or decoded.
                    /// </summary>
                    private List<long> _quest_pokemon_tag;
                    private List<s2c.system_notify_player_base_info.request.board_quest_info.reward_slot_info> _reward_slot;
                    private string _quest_name;
                    public board_quest_info() : base(max_field_count){
                    }
                    public board_quest_info(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    public long quest_id{
                        get {
                            return _quest_id;
                        }
                        set {
                            has_field.set_field(0, true);
                            _quest_id = value;
                        }
                    }

                    public bool HasQuest_id{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    public long quest_tag{
                        get {
                            return _quest_tag;
                        }
                        set {
                            has_field.set_field(1, true);
                            _quest_tag = value;
                        }
                    }

                    public bool HasQuest_tag{
                        get{
                            return has_field.has_field(1);
                        }
                    }

                    public long quest_complete_time{
                        get {
                            return _quest_complete_time;
                        }
                        set {
                            has_field.set_field(2, true);
                            _quest_complete_time = value;
                        }
                    }

                    public bool HasQuest_complete_time{
                        get{
                            return has_field.has_field(2);
                        }
                    }

                    /// <summary>
                    /// The setter keeps the list reference it is given, so adding to that list
                    /// after assignment changes what encode writes. Assigning raises flag 3 even
                    /// when the list is empty.
                    /// </summary>
                    public List<long> quest_pokemon_tag{
                        get {
                            return _quest_pokemon_tag;
                        }
                        set {
                            has_field.set_field(3, true);
                            _quest_pokemon_tag = value;
                        }
                    }

                    public bool HasQuest_pokemon_tag{
                        get{
                            return has_field.has_field(3);
                        }
                    }

                    /// <summary>
                    /// Same reference handling as quest_pokemon_tag, under flag 4.
                    /// </summary>
                    public List<s2c.system_notify_player_base_info.request.board_quest_info.reward_slot_info> reward_slot{
                        get {
                            return _reward_slot;
                        }
                        set {
                            has_field.set_field(4, true);
                            _reward_slot = value;
                        }
                    }

                    public bool HasReward_slot{
                        get{
                            return has_field.has_field(4);
                        }
                    }

                    public string quest_name{
                        get {
                            return _quest_name;
                        }
                        set {
                            has_field.set_field(5, true);
                            _quest_name = value;
                        }
                    }

                    public bool HasQuest_name{
                        get{
                            return has_field.has_field(5);
                        }
                    }

                    /// <summary>
                    /// Scalars and lists are read with different calls: tag 3 through
                    /// read_integer_list and tag 4 through read_obj_list. Each result replaces any
                    /// earlier value of that property.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    {// quest_id
                                        quest_id = deserialize.read_integer();
                                        break;
                                    }
                                case 1:
                                    {// quest_tag
                                        quest_tag = deserialize.read_integer();
                                        break;
                                    }
                                case 2:
                                    {// quest_complete_time
                                        quest_complete_time = deserialize.read_integer();
                                        break;
                                    }
                                case 3:
                                    {// quest_pokemon_tag
                                        quest_pokemon_tag = deserialize.read_integer_list();
                                        break;
                                    }
                                case 4:
                                    {// reward_slot
                                        // The type argument tells read_obj_list to decode each
                                        // element as reward_slot_info.
                                        reward_slot = deserialize.read_obj_list<s2c.system_notify_player_base_info.request.board_quest_info.reward_slot_info>();
                                        break;
                                    }
                                case 5:
                                    {// quest_name
                                        quest_name = deserialize.read_string();
                                        break;
                                    }
                                default:
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Example: a quest with quest_id, quest_name and an empty reward_slot assigned
                    /// raises flags 0, 4 and 5. write_obj is still called for tag 4 even though the
                    /// list holds nothing.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            serialize.write_integer(quest_id, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_integer(quest_tag, 1);
                        }

                        if (has_field.has_field(2))
                        {
                            serialize.write_integer(quest_complete_time, 2);
                        }

                        if (has_field.has_field(3))
                        {
                            // write_integer is handed the whole List<long> here, the counterpart
                            // of read_integer_list in decode.
                            serialize.write_integer(quest_pokemon_tag, 3);
                        }

                        if (has_field.has_field(4))
                        {
                            // reward_slot goes through write_obj, the same call this file uses for
                            // single nested objects such as base_info.
                            serialize.write_obj(reward_slot, 4);
                        }

                        if (has_field.has_field(5))
                        {
                            serialize.write_string(quest_name, 5);
                        }

                        return serialize.close();
                    }
                    /// <summary>
                    /// One-field element type for board_quest_info.reward_slot, holding reward_num
                    /// at tag 0.
                    /// </summary>
                    public class reward_slot_info : Sproto.SprotoTypeBase
                    {//Begin Struct
                        private static int max_field_count = 1;
                        private long _reward_num;
                        public reward_slot_info() : base(max_field_count){
                        }
                        public reward_slot_info(byte[] buffer) : base(max_field_count, buffer){
                            decode();
                        }
                        public long reward_num{
                            get {
                                return _reward_num;
                            }
                            set {
                                has_field.set_field(0, true);
                                _reward_num = value;
                            }
                        }

                        /// <summary>
                        /// With one field, this flag is the only way to tell an element that
                        /// carried tag 0 from one that decoded empty with reward_num left at 0.
                        /// </summary>
                        public bool HasReward_num{
                            get{
                                return has_field.has_field(0);
                            }
                        }

                        protected override void decode()
                        {
                            int tag = -1;
                            while (-1 != (tag = deserialize.read_tag()))
                            {
                                switch (tag)
                                {
                                    case 0:
                                        {// reward_num
                                            reward_num = deserialize.read_integer();
                                            break;
                                        }
                                    default:
                                        deserialize.read_unknow_data();
                                        break;
                                }
                            }
                        }
                        /// <summary>
                        /// Emits tag 0 only if reward_num was assigned or decoded. An element
                        /// without it encodes with no fields.
                        /// </summary>
                        public override int encode(Sproto.SprotoStream stream)
                        {
                            serialize.open(stream);

                            if (has_field.has_field(0))
                            {
                                serialize.write_integer(reward_num, 0);
                            }

                            return serialize.close();
                        }
                    }//End Struct
                }//End Struct

                /// <summary>
                /// Integer active and active_reward_id at tags 0 and 1, a list of s2c.item_info at
                /// tag 2, and a boolean earn at tag 3.
                /// </summary>
                public class daily_active_reward_info : Sproto.SprotoTypeBase
                {//Begin Struct
                    private static int max_field_count = 4;
                    private long _active;
                    private long _active_reward_id;
                    /// <summary>
                    /// The element type s2c.item_info sits outside this request class, and decode
                    /// reads the list with read_obj_list of that type.
                    /// </summary>
                    private List<s2c.item_info> _reward;
                    private bool _earn;
                    public daily_active_reward_info() : base(max_field_count){
                    }
                    public daily_active_reward_info(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    public long active{
                        get {
                            return _active;
                        }
                        set {
                            has_field.set_field(0, true);
                            _active = value;
                        }
                    }

                    public bool HasActive{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    public long active_reward_id{
                        get {
                            return _active_reward_id;
                        }
                        set {
                            has_field.set_field(1, true);
                            _active_reward_id = value;
                        }
                    }

                    public bool HasActive_reward_id{
                        get{
                            return has_field.has_field(1);
                        }
                    }

                    /// <summary>
                    /// Stores the given list reference and raises flag 2. Empty and null lists both
                    /// count as present.
                    /// </summary>
                    public List<s2c.item_info> reward{
                        get {
                            return _reward;
                        }
                        set {
                            has_field.set_field(2, true);
                            _reward = value;
                        }
                    }

                    public bool HasReward{
                        get{
                            return has_field.has_field(2);
                        }
                    }

                    public bool earn{
                        get {
                            return _earn;
                        }
                        set {
                            has_field.set_field(3, true);
                            _earn = value;
                        }
                    }

                    public bool HasEarn{
                        get{
                            return has_field.has_field(3);
                        }
                    }

                    /// <summary>
                    /// Tag 2 produces a whole list in one read, while the other three tags are
                    /// scalars.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    {// active
                                        active = deserialize.read_integer();
                                        break;
                                    }
                                case 1:
                                    {// active_reward_id
                                        active_reward_id = deserialize.read_integer();
                                        break;
                                    }
                                case 2:
                                    {// reward
                                        // read_obj_list decodes every element of tag 2 as
                                        // s2c.item_info.
                                        reward = deserialize.read_obj_list<s2c.item_info>();
                                        break;
                                    }
                                case 3:
                                    {// earn
                                        earn = deserialize.read_boolean();
                                        break;
                                    }
                                default:
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Writes up to four tags in order. With only earn assigned, just tag 3 is
                    /// emitted.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            serialize.write_integer(active, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_integer(active_reward_id, 1);
                        }

                        if (has_field.has_field(2))
                        {
                            serialize.write_obj(reward, 2);
                        }

                        if (has_field.has_field(3))
                        {
                            serialize.write_boolean(earn, 3);
                        }

                        return serialize.close();
                    }
                }//End Struct

                /// <summary>
                /// Four integers, equip_tag, num, level and index, at tags 0 to 3.
                /// </summary>
                public class equipment_info : Sproto.SprotoTypeBase
                {//Begin Struct
                    private static int max_field_count = 4;
                    private long _equip_tag;
                    private long _num;
                    private long _level;
                    private long _index;
                    public equipment_info() : base(max_field_count){
                    }
                    public equipment_info(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    public long equip_tag{
                        get {
                            return _equip_tag;
                        }
                        set {
                            has_field.set_field(0, true);
                            _equip_tag = value;
                        }
                    }

                    public bool HasEquip_tag{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    public long num{
                        get {
                            return _num;
                        }
                        set {
                            has_field.set_field(1, true);
                            _num = value;
                        }
                    }

                    public bool HasNum{
                        get{
                            return has_field.has_field(1);
                        }
                    }

                    public long level{
                        get {
                            return _level;
                        }
                        set {
                            has_field.set_field(2, true);
                            _level = value;
                        }
                    }

                    public bool HasLevel{
                        get{
                            return has_field.has_field(2);
                        }
                    }

                    /// <summary>
                    /// index is an ordinary integer field under flag 3. The order in which fields
                    /// are encoded follows tag numbers, not this value.
                    /// </summary>
                    public long index{
                        get {
                            return _index;
                        }
                        set {
                            has_field.set_field(3, true);
                            _index = value;
                        }
                    }

                    public bool HasIndex{
                        get{
                            return has_field.has_field(3);
                        }
                    }

                    /// <summary>
                    /// All four known tags are read with read_integer, and any other tag is
                    /// skipped.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    {// equip_tag
                                        equip_tag = deserialize.read_integer();
                                        break;
                                    }
                                case 1:
                                    {// num
                                        num = deserialize.read_integer();
                                        break;
                                    }
                                case 2:
                                    {// level
                                        level = deserialize.read_integer();
                                        break;
                                    }
                                case 3:
                                    {// index
                                        index = deserialize.read_integer();
                                        break;
                                    }
                                default:
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Example: equip_tag 7 and level 2 assigned writes tags 0 and 2 and skips tags
                    /// 1 and 3.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            serialize.write_integer(equip_tag, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_integer(num, 1);
                        }

                        if (has_field.has_field(2))
                        {
                            serialize.write_integer(level, 2);
                        }

                        if (has_field.has_field(3))
                        {
                            serialize.write_integer(index, 3);
                        }

                        return serialize.close();
                    }
                }//End Struct

                /// <summary>
                /// Buff record of five integers and one string. factor at tag 2 is a string, while
                /// the neighbouring addtion at tag 3 is a long.
                /// </summary>
                public class item_buff_info : Sproto.SprotoTypeBase
                {//Begin Struct
                    private static int max_field_count = 6;
                    private long _buff_tag;
                    private long _item_tag;
                    private string _factor;
                    private long _addtion;
                    private long _time;
                    private long _item_type;
                    public item_buff_info() : base(max_field_count){
                    }
                    public item_buff_info(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    public long buff_tag{
                        get {
                            return _buff_tag;
                        }
                        set {
                            has_field.set_field(0, true);
                            _buff_tag = value;
                        }
                    }

                    public bool HasBuff_tag{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    public long item_tag{
                        get {
                            return _item_tag;
                        }
                        set {
                            has_field.set_field(1, true);
                            _item_tag = value;
                        }
                    }

                    public bool HasItem_tag{
                        get{
                            return has_field.has_field(1);
                        }
                    }

                    /// <summary>
                    /// factor is carried as text, read with read_string and written with
                    /// write_string. This class does no number parsing on it.
                    /// </summary>
                    public string factor{
                        get {
                            return _factor;
                        }
                        set {
                            has_field.set_field(2, true);
                            _factor = value;
                        }
                    }

                    public bool HasFactor{
                        get{
                            return has_field.has_field(2);
                        }
                    }

                    public long addtion{
                        get {
                            return _addtion;
                        }
                        set {
                            has_field.set_field(3, true);
                            _addtion = value;
                        }
                    }

                    public bool HasAddtion{
                        get{
                            return has_field.has_field(3);
                        }
                    }

                    /// <summary>
                    /// time is a plain integer at tag 4 and is stored and sent without conversion.
                    /// </summary>
                    public long time{
                        get {
                            return _time;
                        }
                        set {
                            has_field.set_field(4, true);
                            _time = value;
                        }
                    }

                    public bool HasTime{
                        get{
                            return has_field.has_field(4);
                        }
                    }

                    public long item_type{
                        get {
                            return _item_type;
                        }
                        set {
                            has_field.set_field(5, true);
                            _item_type = value;
                        }
                    }

                    public bool HasItem_type{
                        get{
                            return has_field.has_field(5);
                        }
                    }

                    /// <summary>
                    /// Dispatch mirrors encode: tag 2 is read as a string and the other five tags
                    /// as integers.
                    /// </summary>
                    protected override void decode()
                    {
                        int tag = -1;
                        while (-1 != (tag = deserialize.read_tag()))
                        {
                            switch (tag)
                            {
                                case 0:
                                    {// buff_tag
                                        buff_tag = deserialize.read_integer();
                                        break;
                                    }
                                case 1:
                                    {// item_tag
                                        item_tag = deserialize.read_integer();
                                        break;
                                    }
                                case 2:
                                    {// factor
                                        factor = deserialize.read_string();
                                        break;
                                    }
                                case 3:
                                    {// addtion
                                        addtion = deserialize.read_integer();
                                        break;
                                    }
                                case 4:
                                    {// time
                                        time = deserialize.read_integer();
                                        break;
                                    }
                                case 5:
                                    {// item_type
                                        item_type = deserialize.read_integer();
                                        break;
                                    }
                                default:
                                    deserialize.read_unknow_data();
                                    break;
                            }
                        }
                    }
                    /// <summary>
                    /// Writes the six fields in ascending tag order, each guarded by its own flag.
                    /// </summary>
                    public override int encode(Sproto.SprotoStream stream)
                    {
                        serialize.open(stream);

                        if (has_field.has_field(0))
                        {
                            serialize.write_integer(buff_tag, 0);
                        }

                        if (has_field.has_field(1))
                        {
                            serialize.write_integer(item_tag, 1);
                        }

                        if (has_field.has_field(2))
                        {
                            serialize.write_string(factor, 2);
                        }

                        if (has_field.has_field(3))
                        {
                            serialize.write_integer(addtion, 3);
                        }

                        if (has_field.has_field(4))
                        {
                            serialize.write_integer(time, 4);
                        }

                        if (has_field.has_field(5))
                        {
                            serialize.write_integer(item_type, 5);
                        }

                        return serialize.close();
                    }
                }//End Struct

                public partial class mission_recode_info : Sproto.SprotoTypeBase
                {//Begin Struct
                    /// <summary>
                    /// Backing fields start at 0 or false until assigned.
                    /// </summary>
                    private long _level_tag;
                    private long _complete_rank;
                    private bool _earn_clear_reward;
                    private bool _earn_perfect_reward;
                    private bool _earn_normal_reward;
                    /// <summary>
                    /// Passes max_field_count to the base constructor like the other structures. No
                    /// flags are raised, so nothing is encoded until a property is set.
                    /// </summary>
                    public mission_recode_info() : base(max_field_count){
                    }
                    /// <summary>
                    /// Decoding runs as soon as the base constructor has taken the buffer.
                    /// </summary>
                    public mission_recode_info(byte[] buffer) : base(max_field_count, buffer){
                        decode();
                    }
                    /// <summary>
                    /// level_tag owns flag 0 and complete_rank owns flag 1.
                    /// </summary>
                    public long level_tag{
                        get {
                            return _level_tag;
                        }
                        set {
                            has_field.set_field(0, true);
                            _level_tag = value;
                        }
                    }

                    /// <summary>
                    /// Separates a level_tag that was assigned or decoded as 0 from one never set,
                    /// since both read as 0.
                    /// </summary>
                    public bool HasLevel_tag{
                        get{
                            return has_field.has_field(0);
                        }
                    }

                    public long complete_rank{
                        get {
                            return _complete_rank;
                        }
                        set {
                            // Each assignment raises flag 1. The stored value is not compared with
                            // any earlier one.
                            has_field.set_field(1, true);
                            _complete_rank = value;
                        }
                    }
                }//End Struct
            }//End Request
        }//End Protocol
    }//End Package
}
