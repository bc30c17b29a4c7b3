/*
 * Defines Sproto message types for server-to-client notifications: gameplay startup profiles,
 * profile and process-area updates, quest and research-slot notices, item rewards, and the normal,
 * ranked and tournament matchmaking flows. Each property setter stores its value and raises that
 * field's bit in the inherited has_field bitset, and each Has property reads the bit back. Each
 * decode loops over tags from the inherited deserializer and assigns through those setters, so
 * decoded fields report Has true. Each encode writes only the flagged fields, in ascending tag
 * order, and returns the int from serialize.close(). The byte[] constructors call decode right
 * after the base constructor has received the buffer.
 */
using System.Collections.Generic;
using Sproto;
namespace SprotoType
{
	public partial class s2c {
        public partial class gameplay_startup {
	        public partial class request : global::Sproto.SprotoTypeBase {
		        public partial class startup_addtion_info : global::Sproto.SprotoTypeBase {
			        /// <summary>
			        /// There are nine field slots, matching tags 0 through 8 used by the setters,
			        /// decode and encode below. Adding a field means raising this count and using
			        /// the same tag number in the setter, the decode case and the encode branch.
			        /// </summary>
			        private static int max_field_count = 9 ;
			        //上阵宝可梦
			        public List<s2c.gameplay_startup.request.addtion_pokemon_info> pokemon_list {
				        get{ return _pokemon_list; }
				        // Setting this marks tag 0 present even when the list is empty, so encode
				        // still writes the field. The list reference is kept as given, so changes
				        // the caller makes to it afterwards are what gets encoded.
				        set {
					        has_field.set_field(0,true);
					        _pokemon_list = value;
				        }
			        }
			        /// <summary>
			        /// Returns true once tag 0 has been set, either by the setter or by decode.
			        /// Nothing in these types clears the bit.
			        /// </summary>
			        public bool HasPokemon_list{
				        get {
					        return has_field.has_field(0);
				        }
			        }
			        public long player_id {
				        get{ return _player_id; }
				        // Bit 1 is raised even for zero. An explicitly set 0 is therefore encoded,
				        // while a player_id that was never set also reads 0 but is left out of the
				        // message; only HasPlayer_id tells the two apart.
				        set {
					        has_field.set_field(1,true);
					        _player_id = value;
				        }
			        }
			        public bool HasPlayer_id{
				        get {
					        return has_field.has_field(1);
				        }
			        }
			        public string player_name {
				        get{ return _player_name; }
				        // Tag 2 is a string field, and assigning null to it still raises the
				        // presence bit.
				        set {
					        has_field.set_field(2,true);
					        _player_name = value;
				        }
			        }
			        public bool HasPlayer_name{
				        get {
					        return has_field.has_field(2);
				        }
			        }
			        //段位
			        public long matchmaking_rank {
				        get{ return _matchmaking_rank; }
				        // Tag 3 follows the same set-and-flag rule: any assignment, including 0,
				        // makes the field part of the encoded message.
				        set {
					        has_field.set_field(3,true);
					        _matchmaking_rank = value;
				        }
			        }
			        public bool HasMatchmaking_rank{
				        get {
					        return has_field.has_field(3);
				        }
			        }
			        /// <summary>
			        /// The remaining fields use tags 4 through 8, with guild_name as the only
			        /// string among them. Each tag number used in a setter must match its case in
			        /// decode and its branch in encode, or the field will be decoded into the wrong
			        /// property.
			        /// </summary>
			        public long vip {
				        get{ return _vip; }
				        set {
					        has_field.set_field(4,true);
					        _vip = value;
				        }
			        }
			        public bool HasVip{
				        get {
					        return has_field.has_field(4);
				        }
			        }
			        public long player_level {
				        get{ return _player_level; }
				        set {
					        has_field.set_field(5,true);
					        _player_level = value;
				        }
			        }
			        public bool HasPlayer_level{
				        get {
					        return has_field.has_field(5);
				        }
			        }
			        public string guild_name {
				        get{ return _guild_name; }
				        set {
					        has_field.set_field(6,true);
					        _guild_name = value;
				        }
			        }
			        public bool HasGuild_name{
				        get {
					        return has_field.has_field(6);
				        }
			        }
			        public long icon_id {
				        get{ return _icon_id; }
				        set {
					        has_field.set_field(7,true);
					        _icon_id = value;
				        }
			        }
			        public bool HasIcon_id{
				        get {
					        return has_field.has_field(7);
				        }
			        }
			        public long area_id {
				        get{ return _area_id; }
				        set {
					        has_field.set_field(8,true);
					        _area_id = value;
				        }
			        }
			        public bool HasArea_id{
				        get {
					        return has_field.has_field(8);
				        }
			        }
			        /// <summary>
			        /// Reads tags until read_tag returns -1, assigning each known tag through its
			        /// setter so the matching presence bit is raised. If a tag appears twice in the
			        /// buffer, the later value replaces the earlier one, because each case simply
			        /// reassigns the property.
			        /// </summary>
			        protected override void decode()
			        {
				        int tag = -1;
				        while(-1 != (tag = deserialize.read_tag()))
				        {
					        switch(tag)
					        {
					        case 0:
						        // Tag 0 is a list of nested addtion_pokemon_info structures, each
						        // read as its own Sproto object by read_obj_list.
						        this.pokemon_list = this.deserialize.read_obj_list<s2c.gameplay_startup.request.addtion_pokemon_info>();
						        break;
					        case 1:
						        this.player_id = this.deserialize.read_integer();
						        break;
					        case 2:
						        this.player_name = this.deserialize.read_string();
						        break;
					        case 3:
						        this.matchmaking_rank = this.deserialize.read_integer();
						        break;
					        case 4:
						        this.vip = this.deserialize.read_integer();
						        break;
					        case 5:
						        this.player_level = this.deserialize.read_integer();
						        break;
					        case 6:
						        this.guild_name = this.deserialize.read_string();
						        break;
					        case 7:
						        this.icon_id = this.deserialize.read_integer();
						        break;
					        case 8:
						        this.area_id = this.deserialize.read_integer();
						        break;
					        default:
						        // Tags outside 0 to 8 are handed to read_unknow_data, which
						        // consumes their data so the loop can continue with the next tag
						        // instead of stopping.
						        this.deserialize.read_unknow_data();
						        break;
					        }
				        }
			        }
			        /// <summary>
			        /// Opens the serializer on the caller's stream and writes each flagged field in
			        /// tag order from 0 to 8. For example, a fresh object with only player_id = 5
			        /// assigned produces a message that holds tag 1 alone.
			        /// </summary>
			        public override int encode(SprotoStream stream)
			        {
				        this.serialize.open(stream);
				        if(this.has_field.has_field(0))
				        {
					        // write_obj receives the whole list for tag 0, which is the
					        // counterpart of read_obj_list on the decode side.
					        this.serialize.write_obj(this.pokemon_list , 0);
				        }
				        if(this.has_field.has_field(1))
				        {
					        this.serialize.write_integer(this.player_id , 1);
				        }
				        if(this.has_field.has_field(2))
				        {
					        this.serialize.write_string(this.player_name , 2);
				        }
				        if(this.has_field.has_field(3))
				        {
					        this.serialize.write_integer(this.matchmaking_rank , 3);
				        }
				        if(this.has_field.has_field(4))
				        {
					        this.serialize.write_integer(this.vip , 4);
				        }
				        if(this.has_field.has_field(5))
				        {
					        this.serialize.write_integer(this.player_level , 5);
				        }
				        if(this.has_field.has_field(6))
				        {
					        this.serialize.write_string(this.guild_name , 6);
				        }
				        if(this.has_field.has_field(7))
				        {
					        this.serialize.write_integer(this.icon_id , 7);
				        }
				        if(this.has_field.has_field(8))
				        {
					        this.serialize.write_integer(this.area_id , 8);
				        }
				        // close finishes the message opened on the stream, and its int result is
				        // returned unchanged to the caller.
				        return this.serialize.close();
			        }
		        }
	        }
        }
        /// <summary>
        /// This message has a single field, tag 0, holding a list of gameplay_player_profile
        /// objects.
        /// </summary>
        public class gameplay_update_profile {
	        public class request : global::Sproto.SprotoTypeBase {
		        /// <summary>
		        /// A single slot in the presence bitset; both constructors pass this count to the
		        /// base class.
		        /// </summary>
		        private static int max_field_count = 1;
		        private List<s2c.gameplay_player_profile> _profile;
		        /// <summary>
		        /// Creates an empty message with no fields flagged, ready to be filled through the
		        /// setters and then encoded.
		        /// </summary>
		        public request() : base(max_field_count) {}
		        /// <summary>
		        /// The base constructor takes the buffer first, then decode fills the properties,
		        /// so the object is fully populated by the time the constructor returns.
		        /// </summary>
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        public List<s2c.gameplay_player_profile> profile {
			        get{ return _profile; }
			        set {
				        has_field.set_field(0,true);
				        _profile = value;
			        }
		        }
		        public bool HasProfile{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        /// <summary>
		        /// Only tag 0 is recognised; any other tag is skipped through read_unknow_data and
		        /// does not affect profile.
		        /// </summary>
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        this.profile = this.deserialize.read_obj_list<s2c.gameplay_player_profile>();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        /// <summary>
		        /// If profile was never assigned, the encoded message contains no fields at all.
		        /// </summary>
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        this.serialize.write_obj(this.profile , 0);
			        }
			        return this.serialize.close();
		        }
	        }
        }
        /// <summary>
        /// This message has a single field, tag 0, holding a list of process_area_info entries.
        /// Each entry pairs one player_id with that player's list of gameplay_pokemon_profile
        /// objects.
        /// </summary>
        public class gamplay_update_process_area {
	        public class request : global::Sproto.SprotoTypeBase {
		        private static int max_field_count = 1;
		        /// <summary>
		        /// The element type is the nested process_area_info class declared below, not a
		        /// shared top-level type.
		        /// </summary>
		        private List<s2c.gamplay_update_process_area.request.process_area_info> _process_area;
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        public List<s2c.gamplay_update_process_area.request.process_area_info> process_area {
			        get{ return _process_area; }
			        set {
				        has_field.set_field(0,true);
				        _process_area = value;
			        }
		        }
		        public bool HasProcess_area{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        // Each element is decoded as a separate process_area_info, which runs
					        // its own decode over its own tags.
					        this.process_area = this.deserialize.read_obj_list<s2c.gamplay_update_process_area.request.process_area_info>();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        this.serialize.write_obj(this.process_area , 0);
			        }
			        return this.serialize.close();
		        }
		        /// <summary>
		        /// This nested entry numbers its tags from 0 again, independently of the outer
		        /// request's tag 0.
		        /// </summary>
		        public class process_area_info : global::Sproto.SprotoTypeBase {
			        private static int max_field_count = 2;
			        private long _player_id;
			        private List<s2c.gameplay_pokemon_profile> _pokemon_list;
			        public process_area_info() : base(max_field_count) {}
			        public process_area_info(byte[] buffer) : base(max_field_count , buffer)
			        {
				        this.decode ();
			        }
			        public long player_id {
				        get{ return _player_id; }
				        set {
					        has_field.set_field(0,true);
					        _player_id = value;
				        }
			        }
			        public bool HasPlayer_id{
				        get {
					        return has_field.has_field(0);
				        }
			        }
			        public List<s2c.gameplay_pokemon_profile> pokemon_list {
				        get{ return _pokemon_list; }
				        set {
					        has_field.set_field(1,true);
					        _pokemon_list = value;
				        }
			        }
			        public bool HasPokemon_list{
				        get {
					        return has_field.has_field(1);
				        }
			        }
			        protected override void decode()
			        {
				        int tag = -1;
				        while(-1 != (tag = deserialize.read_tag()))
				        {
					        switch(tag)
					        {
					        case 0:
						        // Tag 0 of the entry is the integer player_id, and tag 1 is the
						        // pokemon list.
						        this.player_id = this.deserialize.read_integer();
						        break;
					        case 1:
						        this.pokemon_list = this.deserialize.read_obj_list<s2c.gameplay_pokemon_profile>();
						        break;
					        default:
						        this.deserialize.read_unknow_data();
						        break;
					        }
				        }
			        }
			        /// <summary>
			        /// For example, an entry with only pokemon_list set writes tag 1 alone. A
			        /// receiver decoding it sees HasPlayer_id false and player_id equal to 0.
			        /// </summary>
			        public override int encode(SprotoStream stream)
			        {
				        this.serialize.open(stream);
				        if(this.has_field.has_field(0))
				        {
					        this.serialize.write_integer(this.player_id , 0);
				        }
				        if(this.has_field.has_field(1))
				        {
					        this.serialize.write_obj(this.pokemon_list , 1);
				        }
				        return this.serialize.close();
			        }
		        }
	        }
        }
        /// <summary>
        /// This message carries exactly one awake_quest_info object at tag 0, not a list.
        /// </summary>
        public class general_notify_new_quest {
	        public class request : global::Sproto.SprotoTypeBase {
		        private static int max_field_count = 1;
		        private s2c.awake_quest_info _quest;
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        //新增任务
		        public s2c.awake_quest_info quest {
			        get{ return _quest; }
			        set {
				        has_field.set_field(0,true);
				        _quest = value;
			        }
		        }
		        public bool HasQuest{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        // read_obj returns a single nested object here, unlike
					        // general_notify_update_quest, which reads a list of the same element
					        // type.
					        this.quest = this.deserialize.read_obj<s2c.awake_quest_info>();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        // The single quest object is written with write_obj under tag 0, and only
				        // when quest was assigned.
				        this.serialize.write_obj(this.quest , 0);
			        }
			        return this.serialize.close();
		        }
	        }
        }
        /// <summary>
        /// This message has a single field, tag 0, holding a list of research_solt_info entries.
        /// </summary>
        public class general_notify_research_solt_update {
	        public class request : global::Sproto.SprotoTypeBase {
		        private static int max_field_count = 1;
		        private List<s2c.research_solt_info> _update_list;
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        public List<s2c.research_solt_info> update_list {
			        get{ return _update_list; }
			        set {
				        has_field.set_field(0,true);
				        _update_list = value;
			        }
		        }
		        public bool HasUpdate_list{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        // The whole list is replaced on each decode of tag 0, and the setter
					        // raises the presence bit.
					        this.update_list = this.deserialize.read_obj_list<s2c.research_solt_info>();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        this.serialize.write_obj(this.update_list , 0);
			        }
			        return this.serialize.close();
		        }
	        }
        }
        /// <summary>
        /// Same wire shape as general_notify_new_quest, but tag 0 holds a list of awake_quest_info
        /// objects instead of a single one.
        /// </summary>
        public class general_notify_update_quest {
	        public class request : global::Sproto.SprotoTypeBase {
		        private static int max_field_count = 1;
		        private List<s2c.awake_quest_info> _quest_list;
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        public List<s2c.awake_quest_info> quest_list {
			        get{ return _quest_list; }
			        set {
				        has_field.set_field(0,true);
				        _quest_list = value;
			        }
		        }
		        public bool HasQuest_list{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        // If tag 0 is absent from the buffer, quest_list stays null and
					        // HasQuest_list stays false.
					        this.quest_list = this.deserialize.read_obj_list<s2c.awake_quest_info>();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        this.serialize.write_obj(this.quest_list , 0);
			        }
			        return this.serialize.close();
		        }
	        }
        }
        /// <summary>
        /// A standalone pair of integers, item_tag at tag 0 and item_count at tag 1. It is used as
        /// the element type of the reward list in matchmaking_normal_event_active.
        /// </summary>
        public class item_info : global::Sproto.SprotoTypeBase {
	        /// <summary>
	        /// Two presence slots, one for each of the tags 0 and 1.
	        /// </summary>
	        private static int max_field_count = 2;
	        private long _item_tag;
	        private long _item_count;
	        public item_info() : base(max_field_count) {}
	        public item_info(byte[] buffer) : base(max_field_count , buffer)
	        {
		        this.decode ();
	        }
	        public long item_tag {
		        get{ return _item_tag; }
		        set {
			        has_field.set_field(0,true);
			        _item_tag = value;
		        }
	        }
	        public bool HasItem_tag{
		        get {
			        return has_field.has_field(0);
		        }
	        }
	        public long item_count {
		        get{ return _item_count; }
		        set {
			        // An explicitly assigned count of 0 is flagged and therefore encoded. A count
			        // that was never assigned also reads 0 but is omitted from the message.
			        has_field.set_field(1,true);
			        _item_count = value;
		        }
	        }
	        public bool HasItem_count{
		        get {
			        return has_field.has_field(1);
		        }
	        }
	        protected override void decode()
	        {
		        int tag = -1;
		        while(-1 != (tag = deserialize.read_tag()))
		        {
			        switch(tag)
			        {
			        case 0:
				        this.item_tag = this.deserialize.read_integer();
				        break;
			        case 1:
				        this.item_count = this.deserialize.read_integer();
				        break;
			        default:
				        this.deserialize.read_unknow_data();
				        break;
			        }
		        }
	        }
	        /// <summary>
	        /// Writes item_tag, then item_count, each only if flagged, so an item built with only
	        /// item_tag set encodes as tag 0 alone.
	        /// </summary>
	        public override int encode(SprotoStream stream)
	        {
		        this.serialize.open(stream);
		        if(this.has_field.has_field(0))
		        {
			        this.serialize.write_integer(this.item_tag , 0);
		        }
		        if(this.has_field.has_field(1))
		        {
			        this.serialize.write_integer(this.item_count , 1);
		        }
		        return this.serialize.close();
	        }
        }
        /// <summary>
        /// This message has three fields: a reward list of item_info at tag 0, and the integers
        /// next_reward_time and remain_time at tags 1 and 2.
        /// </summary>
        public class matchmaking_normal_event_active {
	        public class request : global::Sproto.SprotoTypeBase {
		        private static int max_field_count = 3;
		        /// <summary>
		        /// Holds item_info objects, so each reward element is encoded and decoded through
		        /// item_info's own encode and decode.
		        /// </summary>
		        private List<s2c.item_info> _reward;
		        private long _next_reward_time;
		        private long _remain_time;
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        public List<s2c.item_info> reward {
			        get{ return _reward; }
			        set {
				        has_field.set_field(0,true);
				        _reward = value;
			        }
		        }
		        public bool HasReward{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        /// <summary>
		        /// Stored and sent as a raw long; no conversion or range check is applied here.
		        /// </summary>
		        public long next_reward_time {
			        get{ return _next_reward_time; }
			        set {
				        has_field.set_field(1,true);
				        _next_reward_time = value;
			        }
		        }
		        public bool HasNext_reward_time{
			        get {
				        return has_field.has_field(1);
			        }
		        }
		        /// <summary>
		        /// Like next_reward_time, this value is passed through unchanged between the
		        /// setter, the field and the encoder.
		        /// </summary>
		        public long remain_time {
			        get{ return _remain_time; }
			        set {
				        has_field.set_field(2,true);
				        _remain_time = value;
			        }
		        }
		        public bool HasRemain_time{
			        get {
				        return has_field.has_field(2);
			        }
		        }
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        this.reward = this.deserialize.read_obj_list<s2c.item_info>();
					        break;
				        case 1:
					        this.next_reward_time = this.deserialize.read_integer();
					        break;
				        case 2:
					        this.remain_time = this.deserialize.read_integer();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        /// <summary>
		        /// For example, setting reward and remain_time but not next_reward_time writes tags
		        /// 0 and 2, and a receiver decoding the message sees HasNext_reward_time as false.
		        /// </summary>
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        this.serialize.write_obj(this.reward , 0);
			        }
			        if(this.has_field.has_field(1))
			        {
				        this.serialize.write_integer(this.next_reward_time , 1);
			        }
			        if(this.has_field.has_field(2))
			        {
				        this.serialize.write_integer(this.remain_time , 2);
			        }
			        return this.serialize.close();
		        }
	        }
        }
        /// <summary>
        /// This message has a single field, tag 0, holding a list of match_status entries. Each
        /// entry pairs a player_id with a confirmed flag.
        /// </summary>
        public class matchmaking_normal_notify_match_status {
	        public class request : global::Sproto.SprotoTypeBase {
		        private static int max_field_count = 1;
		        private List<s2c.matchmaking_normal_notify_match_status.request.match_status> _info;
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        public List<s2c.matchmaking_normal_notify_match_status.request.match_status> info {
			        get{ return _info; }
			        set {
				        has_field.set_field(0,true);
				        _info = value;
			        }
		        }
		        public bool HasInfo{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        this.info = this.deserialize.read_obj_list<s2c.matchmaking_normal_notify_match_status.request.match_status>();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        this.serialize.write_obj(this.info , 0);
			        }
			        return this.serialize.close();
		        }
		        /// <summary>
		        /// Nested entry with player_id at tag 0 and the boolean confirmed at tag 1. This
		        /// type is distinct from the identically shaped match_status classes nested in the
		        /// ranked and tournament messages.
		        /// </summary>
		        public class match_status : global::Sproto.SprotoTypeBase {
			        private static int max_field_count = 2;
			        private long _player_id;
			        private bool _confirmed;
			        public match_status() : base(max_field_count) {}
			        public match_status(byte[] buffer) : base(max_field_count , buffer)
			        {
				        this.decode ();
			        }
			        public long player_id {
				        get{ return _player_id; }
				        set {
					        has_field.set_field(0,true);
					        _player_id = value;
				        }
			        }
			        public bool HasPlayer_id{
				        get {
					        return has_field.has_field(0);
				        }
			        }
			        /// <summary>
			        /// Assigning false still marks tag 1 present, so an explicit false is sent and
			        /// decodes with HasConfirmed true. A flag that was never sent also reads false,
			        /// but with HasConfirmed false.
			        /// </summary>
			        public bool confirmed {
				        get{ return _confirmed; }
				        set {
					        has_field.set_field(1,true);
					        _confirmed = value;
				        }
			        }
			        public bool HasConfirmed{
				        get {
					        return has_field.has_field(1);
				        }
			        }
			        protected override void decode()
			        {
				        int tag = -1;
				        while(-1 != (tag = deserialize.read_tag()))
				        {
					        switch(tag)
					        {
					        case 0:
						        this.player_id = this.deserialize.read_integer();
						        break;
					        case 1:
						        // Tag 1 is read as a boolean, not an integer; the encode side must
						        // use write_boolean for the same tag to match.
						        this.confirmed = this.deserialize.read_boolean();
						        break;
					        default:
						        this.deserialize.read_unknow_data();
						        break;
					        }
				        }
			        }
			        public override int encode(SprotoStream stream)
			        {
				        this.serialize.open(stream);
				        if(this.has_field.has_field(0))
				        {
					        this.serialize.write_integer(this.player_id , 0);
				        }
				        if(this.has_field.has_field(1))
				        {
					        // Mirrors read_boolean in decode, under the same tag 1.
					        this.serialize.write_boolean(this.confirmed , 1);
				        }
				        return this.serialize.close();
			        }
		        }
	        }
        }
        /// <summary>
        /// This message has two integer fields, start_time at tag 0 and timeout at tag 1, both
        /// passed through as raw longs.
        /// </summary>
        public class matchmaking_normal_require_confirm_match {
	        public class request : global::Sproto.SprotoTypeBase {
		        /// <summary>
		        /// The constructors appear before the declaration of max_field_count. Static field
		        /// initializers run before any instance constructor, so the count is already set
		        /// when it is passed to the base.
		        /// </summary>
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        /// <summary>
		        /// Two presence slots, one each for start_time and timeout.
		        /// </summary>
		        private static int max_field_count = 2;
		        private long _start_time;
		        private long _timeout;
		        public long start_time {
			        get{ return _start_time; }
			        set {
				        has_field.set_field(0,true);
				        _start_time = value;
			        }
		        }
		        public bool HasStart_time{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        public long timeout {
			        get{ return _timeout; }
			        set {
				        has_field.set_field(1,true);
				        _timeout = value;
			        }
		        }
		        public bool HasTimeout{
			        get {
				        return has_field.has_field(1);
			        }
		        }
		        /// <summary>
		        /// Recognises tags 0 and 1 only; any other tag is consumed through
		        /// read_unknow_data.
		        /// </summary>
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        this.start_time = this.deserialize.read_integer();
					        break;
				        case 1:
					        this.timeout = this.deserialize.read_integer();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        /// <summary>
		        /// Writes start_time, then timeout, each only if flagged. A message with just
		        /// timeout set therefore carries tag 1 alone.
		        /// </summary>
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        this.serialize.write_integer(this.start_time , 0);
			        }
			        if(this.has_field.has_field(1))
			        {
				        this.serialize.write_integer(this.timeout , 1);
			        }
			        return this.serialize.close();
		        }
	        }
        }
        /// <summary>
        /// This message has four integer fields, tags 0 to 3, describing the reward card tag, the
        /// card package type and count, and the highest ranked mark.
        /// </summary>
        public class matchmaking_notify_ranked_game_reward {
	        public class request : global::Sproto.SprotoTypeBase {
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        /// <summary>
		        /// Four presence slots, covering tags 0 through 3 used below.
		        /// </summary>
		        private static int max_field_count = 4;
		        private long _reward_card_tag;
		        private long _reward_card_package_type;
		        private long _reward_card_package_num;
		        private long _highest_ranked_mark;
		        public long reward_card_tag {
			        get{ return _reward_card_tag; }
			        set {
				        has_field.set_field(0,true);
				        _reward_card_tag = value;
			        }
		        }
		        public bool HasReward_card_tag{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        public long reward_card_package_type {
			        get{ return _reward_card_package_type; }
			        set {
				        has_field.set_field(1,true);
				        _reward_card_package_type = value;
			        }
		        }
		        public bool HasReward_card_package_type{
			        get {
				        return has_field.has_field(1);
			        }
		        }
		        public long reward_card_package_num {
			        get{ return _reward_card_package_num; }
			        set {
				        has_field.set_field(2,true);
				        _reward_card_package_num = value;
			        }
		        }
		        public bool HasReward_card_package_num{
			        get {
				        return has_field.has_field(2);
			        }
		        }
		        public long highest_ranked_mark {
			        get{ return _highest_ranked_mark; }
			        set {
				        has_field.set_field(3,true);
				        _highest_ranked_mark = value;
			        }
		        }
		        public bool HasHighest_ranked_mark{
			        get {
				        return has_field.has_field(3);
			        }
		        }
		        /// <summary>
		        /// Every recognised tag is read with read_integer. A later tag does not depend on
		        /// an earlier one, so the fields can arrive in any order.
		        /// </summary>
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        this.reward_card_tag = this.deserialize.read_integer();
					        break;
				        case 1:
					        this.reward_card_package_type = this.deserialize.read_integer();
					        break;
				        case 2:
					        this.reward_card_package_num = this.deserialize.read_integer();
					        break;
				        case 3:
					        this.highest_ranked_mark = this.deserialize.read_integer();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        /// <summary>
		        /// For example, setting only reward_card_tag and highest_ranked_mark writes tags 0
		        /// and 3. The package fields are left out and decode as 0 with their Has flags
		        /// false.
		        /// </summary>
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        this.serialize.write_integer(this.reward_card_tag , 0);
			        }
			        if(this.has_field.has_field(1))
			        {
				        this.serialize.write_integer(this.reward_card_package_type , 1);
			        }
			        if(this.has_field.has_field(2))
			        {
				        this.serialize.write_integer(this.reward_card_package_num , 2);
			        }
			        if(this.has_field.has_field(3))
			        {
				        this.serialize.write_integer(this.highest_ranked_mark , 3);
			        }
			        return this.serialize.close();
		        }
	        }
        }
        /// <summary>
        /// Same wire shape as matchmaking_normal_notify_match_status, but its list holds this
        /// class's own nested match_status type. Lists of the normal type cannot be assigned here
        /// without conversion.
        /// </summary>
        public class matchmaking_ranked_notify_match_status {
	        public class request : global::Sproto.SprotoTypeBase {
		        private static int max_field_count = 1;
		        private List<s2c.matchmaking_ranked_notify_match_status.request.match_status> _info;
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        public List<s2c.matchmaking_ranked_notify_match_status.request.match_status> info {
			        get{ return _info; }
			        set {
				        has_field.set_field(0,true);
				        _info = value;
			        }
		        }
		        public bool HasInfo{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        this.info = this.deserialize.read_obj_list<s2c.matchmaking_ranked_notify_match_status.request.match_status>();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        this.serialize.write_obj(this.info , 0);
			        }
			        return this.serialize.close();
		        }
		        /// <summary>
		        /// Field layout identical to the normal and tournament match_status classes:
		        /// player_id at tag 0 and confirmed at tag 1.
		        /// </summary>
		        public class match_status : global::Sproto.SprotoTypeBase {
			        private static int max_field_count = 2;
			        private long _player_id;
			        private bool _confirmed;
			        public match_status() : base(max_field_count) {}
			        public match_status(byte[] buffer) : base(max_field_count , buffer)
			        {
				        this.decode ();
			        }
			        public long player_id {
				        get{ return _player_id; }
				        set {
					        has_field.set_field(0,true);
					        _player_id = value;
				        }
			        }
			        public bool HasPlayer_id{
				        get {
					        return has_field.has_field(0);
				        }
			        }
			        public bool confirmed {
				        get{ return _confirmed; }
				        set {
					        has_field.set_field(1,true);
					        _confirmed = value;
				        }
			        }
			        public bool HasConfirmed{
				        get {
					        return has_field.has_field(1);
				        }
			        }
			        protected override void decode()
			        {
				        int tag = -1;
				        while(-1 != (tag = deserialize.read_tag()))
				        {
					        switch(tag)
					        {
					        case 0:
						        this.player_id = this.deserialize.read_integer();
						        break;
					        case 1:
						        this.confirmed = this.deserialize.read_boolean();
						        break;
					        default:
						        this.deserialize.read_unknow_data();
						        break;
					        }
				        }
			        }
			        public override int encode(SprotoStream stream)
			        {
				        this.serialize.open(stream);
				        if(this.has_field.has_field(0))
				        {
					        this.serialize.write_integer(this.player_id , 0);
				        }
				        if(this.has_field.has_field(1))
				        {
					        this.serialize.write_boolean(this.confirmed , 1);
				        }
				        return this.serialize.close();
			        }
		        }
	        }
        }
        /// <summary>
        /// Same two-field layout as matchmaking_normal_require_confirm_match, with start_time at
        /// tag 0 and timeout at tag 1, declared as a separate type.
        /// </summary>
        public class matchmaking_ranked_require_confirm_match {
	        public class request : global::Sproto.SprotoTypeBase {
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        /// <summary>
		        /// Declared after the constructors, which is harmless because static initialization
		        /// finishes before any instance is built.
		        /// </summary>
		        private static int max_field_count = 2;
		        private long _start_time;
		        private long _timeout;
		        public long start_time {
			        get{ return _start_time; }
			        set {
				        has_field.set_field(0,true);
				        _start_time = value;
			        }
		        }
		        public bool HasStart_time{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        public long timeout {
			        get{ return _timeout; }
			        set {
				        has_field.set_field(1,true);
				        _timeout = value;
			        }
		        }
		        public bool HasTimeout{
			        get {
				        return has_field.has_field(1);
			        }
		        }
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        this.start_time = this.deserialize.read_integer();
					        break;
				        case 1:
					        this.timeout = this.deserialize.read_integer();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        this.serialize.write_integer(this.start_time , 0);
			        }
			        if(this.has_field.has_field(1))
			        {
				        this.serialize.write_integer(this.timeout , 1);
			        }
			        return this.serialize.close();
		        }
	        }
        }
        /// <summary>
        /// The tournament variant of the match status notice: tag 0 holds a list of this class's
        /// nested match_status entries.
        /// </summary>
        public class matchmaking_tournament_notify_match_status {
	        public class request : global::Sproto.SprotoTypeBase {
		        private static int max_field_count = 1;
		        /// <summary>
		        /// The list element type is the match_status nested just below, not the normal or
		        /// ranked one.
		        /// </summary>
		        private List<s2c.matchmaking_tournament_notify_match_status.request.match_status> _info;
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        public List<s2c.matchmaking_tournament_notify_match_status.request.match_status> info {
			        get{ return _info; }
			        set {
				        has_field.set_field(0,true);
				        _info = value;
			        }
		        }
		        public bool HasInfo{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        this.info = this.deserialize.read_obj_list<s2c.matchmaking_tournament_notify_match_status.request.match_status>();
					        break;
				        default:
					        this.deserialize.read_unknow_data();
					        break;
				        }
			        }
		        }
		        public override int encode(SprotoStream stream)
		        {
			        this.serialize.open(stream);
			        if(this.has_field.has_field(0))
			        {
				        this.serialize.write_obj(this.info , 0);
			        }
			        return this.serialize.close();
		        }
		        /// <summary>
		        /// The same player_id and confirmed pair, at tags 0 and 1, as in the other two
		        /// match_status classes.
		        /// </summary>
		        public class match_status : global::Sproto.SprotoTypeBase {
			        private static int max_field_count = 2;
			        private long _player_id;
			        private bool _confirmed;
			        public match_status() : base(max_field_count) {}
			        public match_status(byte[] buffer) : base(max_field_count , buffer)
			        {
				        this.decode ();
			        }
			        public long player_id {
				        get{ return _player_id; }
				        set {
					        has_field.set_field(0,true);
					        _player_id = value;
				        }
			        }
			        public bool HasPlayer_id{
				        get {
					        return has_field.has_field(0);
				        }
			        }
			        public bool confirmed {
				        get{ return _confirmed; }
				        set {
					        has_field.set_field(1,true);
					        _confirmed = value;
				        }
			        }
			        public bool HasConfirmed{
				        get {
					        return has_field.has_field(1);
				        }
			        }
			        protected override void decode()
			        {
				        int tag = -1;
				        while(-1 != (tag = deserialize.read_tag()))
				        {
					        switch(tag)
					        {
					        case 0:
						        this.player_id = this.deserialize.read_integer();
						        break;
					        case 1:
						        this.confirmed = this.deserialize.read_boolean();
						        break;
					        default:
						        this.deserialize.read_unknow_data();
						        break;
					        }
				        }
			        }
			        public override int encode(SprotoStream stream)
			        {
				        this.serialize.open(stream);
				        if(this.has_field.has_field(0))
				        {
					        this.serialize.write_integer(this.player_id , 0);
				        }
				        if(this.has_field.has_field(1))
				        {
					        this.serialize.write_boolean(this.confirmed , 1);
				        }
				        return this.serialize.close();
			        }
		        }
	        }
        }
        public partial class matchmaking_tournament_require_confirm_match {
	        public partial class request : global::Sproto.SprotoTypeBase {
		        /// <summary>
		        /// Both constructors pass the class's max_field_count to the base; the byte[] form
		        /// decodes the buffer immediately.
		        /// </summary>
		        public request() : base(max_field_count) {}
		        public request(byte[] buffer) : base(max_field_count , buffer)
		        {
			        this.decode ();
		        }
		        /// <summary>
		        /// Backing fields for tags 0 and 1, read and written only through the properties
		        /// below, which also raise the presence bits.
		        /// </summary>
		        private long _start_time;
		        private long _timeout;
		        public long start_time {
			        get{ return _start_time; }
			        set {
				        has_field.set_field(0,true);
				        _start_time = value;
			        }
		        }
		        public bool HasStart_time{
			        get {
				        return has_field.has_field(0);
			        }
		        }
		        public long timeout {
			        get{ return _timeout; }
			        set {
				        has_field.set_field(1,true);
				        _timeout = value;
			        }
		        }
		        public bool HasTimeout{
			        get {
				        return has_field.has_field(1);
			        }
		        }
		        /// <summary>
		        /// Uses the same tag layout as the normal and ranked confirm requests: tag 0 is
		        /// start_time and tag 1 is timeout.
		        /// </summary>
		        protected override void decode()
		        {
			        int tag = -1;
			        while(-1 != (tag = deserialize.read_tag()))
			        {
				        switch(tag)
				        {
				        case 0:
					        this.start_time = this.deserialize.read_integer();
					        break;
				        case 1:
					        this.timeout = this.deserialize.read_integer();
					        break;
				        // Any tag other than 0 or 1 is consumed and ignored, leaving start_time
				        // and timeout as they were.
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
