/*
 * Models the system_notify_active_event_list message as nested SprotoTypeBase records: request
 * holds a list of active_event_info, each active_event_info holds a list of event_reward_info, and
 * each event_reward_info owns one reward_info and one reward_cost. Every record uses the same
 * scheme. A property setter sets the presence bit at that field's tag index, and encode writes
 * only fields whose bit is set, in ascending tag order. decode reads tags until read_tag returns
 * -1, assigning through the setters. The byte[] constructors run decode at once, so such an
 * instance is populated when construction ends.
 */
namespace SprotoType {
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::Sproto;

  public partial class s2c {
    public partial class system_notify_active_event_list {
      public partial class request : SprotoTypeBase {
        /// <summary>
        /// Backing list for tag 0. Presence is tracked by bit 0, not by null: the getter returns
        /// null on a fresh instance, and assigning null through the setter still marks the field
        /// present. Test HasActive_event_list before relying on the list.
        /// </summary>
        private System.Collections.Generic.List<SprotoType.s2c.system_notify_active_event_list.request.active_event_info> _active_event_list;

        /// <summary>
        /// Builds an empty record for the sending side; fields are filled through the properties,
        /// which set the bits that encode later checks.
        /// </summary>
        public request():base(max_field_count) {}
        /// <summary>
        /// Decoding constructor: the base call receives the buffer before the body runs, so decode
        /// can read through deserialize at once and every field seen in the buffer is set on
        /// return.
        /// </summary>
        public request(byte[] buffer):base(max_field_count, buffer){
          decode();
        }
        /// <summary>
        /// Number of field tags this record uses, passed to the base to size the presence flags. It
        /// covers tag 0 only, so a new field needs this raised together with new cases in decode
        /// and encode.
        /// </summary>
        private static int max_field_count = 1;

        public System.Collections.Generic.List<SprotoType.s2c.system_notify_active_event_list.request.active_event_info> active_event_list {
          get {
            return _active_event_list;
          }
          set {
            // Marks tag 0 present on every assignment, whatever the value; this bit, not the list
            // contents, is what encode checks.
            has_field.set_field(0, true);
            _active_event_list = value;
          }
        }

        /// <summary>
        /// Reports the presence bit only: true after any assignment, including one made by decode,
        /// and says nothing about whether the list is non-null or non-empty.
        /// </summary>
        public bool HasActive_event_list {
          get {
            return has_field.has_field(0);
          }
        }

        /// <summary>
        /// Reads tag and value pairs until read_tag yields -1. Tag 0 becomes the event list and any
        /// other tag is skipped, so a stream carrying tags 0 and 2 fills active_event_list and
        /// discards tag 2. If tag 0 appears twice, the second list replaces the first.
        /// </summary>
        protected override void decode() {
          int tag = -1;
          while ((tag = deserialize.read_tag()) != -1) {
            switch (tag) {
              case 0 : {
                // Assigning through the property rather than the backing field sets bit 0, so a
                // decoded request encodes the list again.
                active_event_list = deserialize.read_obj_list<SprotoType.s2c.system_notify_active_event_list.request.active_event_info>();
                break;
              }
              default : {
                // Hands the value of an unrecognized tag to read_unknow_data and stores nothing,
                // then the loop moves on to the next tag.
                deserialize.read_unknow_data();
                break;
              }
            } 
          }
        }

        /// <summary>
        /// Opens the serializer on the given stream, writes each present field with its tag, and
        /// returns the result of close. Absent fields produce nothing, so an untouched request
        /// writes no field data.
        /// </summary>
        public override int encode(global::Sproto.SprotoStream stream) {
          this.serialize.open(stream);
          if (has_field.has_field(0)) {
            // The whole list goes out under tag 0 through the generic write_obj overload, with
            // active_event_info as the element type.
            this.serialize.write_obj<SprotoType.s2c.system_notify_active_event_list.request.active_event_info>(active_event_list, 0);
          }
          return this.serialize.close();
        }

        public partial class active_event_info : SprotoTypeBase {
          /// <summary>
          /// First of nine backing fields, tags 0 to 8 in declaration order. An unset long reads as
          /// 0, so HasEvent_id is what tells a sent 0 from a missing value; the same holds for the
          /// other integer and bool fields.
          /// </summary>
          private long _event_id;
          private string _title_key;
          private string _desc_key;
          /// <summary>
          /// Tag 3: the nested reward entries for this event, each an event_reward_info, decoded
          /// and encoded as a list.
          /// </summary>
          private System.Collections.Generic.List<SprotoType.s2c.system_notify_active_event_list.request.event_reward_info> _active_event_reward;
          private long _start_time;
          private long _end_time;
          private long _status;
          /// <summary>
          /// Tag 7: reads as false when absent, which looks the same as a sent false except through
          /// HasEnable.
          /// </summary>
          private bool _enable;
          private long _weight;

          public active_event_info():base(max_field_count) {}
          public active_event_info(byte[] buffer):base(max_field_count, buffer){
            decode();
          }
          /// <summary>
          /// Nine tags, 0 through 8; the setters below use each index once and encode checks each
          /// in order.
          /// </summary>
          private static int max_field_count = 9;

          public long event_id {
            get {
              return _event_id;
            }
            set {
              // Sets bit 0 before storing; every setter in this class follows the same tag-to-bit
              // mapping that decode and encode use.
              has_field.set_field(0, true);
              _event_id = value;
            }
          }

          public bool HasEvent_id {
            get {
              return has_field.has_field(0);
            }
          }

          public string title_key {
            get {
              return _title_key;
            }
            set {
              has_field.set_field(1, true);
              _title_key = value;
            }
          }

          public bool HasTitle_key {
            get {
              return has_field.has_field(1);
            }
          }

          public string desc_key {
            get {
              return _desc_key;
            }
            set {
              has_field.set_field(2, true);
              _desc_key = value;
            }
          }

          public bool HasDesc_key {
            get {
              return has_field.has_field(2);
            }
          }

          public System.Collections.Generic.List<SprotoType.s2c.system_notify_active_event_list.request.event_reward_info> active_event_reward {
            get {
              return _active_event_reward;
            }
            set {
              has_field.set_field(3, true);
              _active_event_reward = value;
            }
          }

          public bool HasActive_event_reward {
            get {
              return has_field.has_field(3);
            }
          }

          /// <summary>
          /// Tag 4. Nothing here relates start_time to end_time: either can be present without the
          /// other, and no ordering is checked.
          /// </summary>
          public long start_time {
            get {
              return _start_time;
            }
            set {
              has_field.set_field(4, true);
              _start_time = value;
            }
          }

          public bool HasStart_time {
            get {
              return has_field.has_field(4);
            }
          }

          public long end_time {
            get {
              return _end_time;
            }
            set {
              has_field.set_field(5, true);
              _end_time = value;
            }
          }

          public bool HasEnd_time {
            get {
              return has_field.has_field(5);
            }
          }

          public long status {
            get {
              return _status;
            }
            set {
              has_field.set_field(6, true);
              _status = value;
            }
          }

          public bool HasStatus {
            get {
              return has_field.has_field(6);
            }
          }

          public bool enable {
            get {
              return _enable;
            }
            set {
              has_field.set_field(7, true);
              _enable = value;
            }
          }

          public bool HasEnable {
            get {
              return has_field.has_field(7);
            }
          }

          public long weight {
            get {
              return _weight;
            }
            set {
              has_field.set_field(8, true);
              _weight = value;
            }
          }

          public bool HasWeight {
            get {
              return has_field.has_field(8);
            }
          }

          /// <summary>
          /// Same loop as request.decode with nine known tags: integers via read_integer, strings
          /// via read_string, enable via read_boolean and tag 3 via read_obj_list. Example: a
          /// stream with tags 0, 4 and 12 sets event_id and start_time, skips tag 12, and leaves
          /// the other seven bits clear.
          /// </summary>
          protected override void decode() {
            int tag = -1;
            while ((tag = deserialize.read_tag()) != -1) {
              switch (tag) {
                case 0 : {
                  event_id = deserialize.read_integer();
                  break;
                }
                case 1 : {
                  title_key = deserialize.read_string();
                  break;
                }
                case 2 : {
                  desc_key = deserialize.read_string();
                  break;
                }
                case 3 : {
                  // Nested list: each element is an event_reward_info, which carries its own
                  // reward_info and reward_cost.
                  active_event_reward = deserialize.read_obj_list<SprotoType.s2c.system_notify_active_event_list.request.event_reward_info>();
                  break;
                }
                case 4 : {
                  start_time = deserialize.read_integer();
                  break;
                }
                case 5 : {
                  end_time = deserialize.read_integer();
                  break;
                }
                case 6 : {
                  status = deserialize.read_integer();
                  break;
                }
                case 7 : {
                  enable = deserialize.read_boolean();
                  break;
                }
                case 8 : {
                  weight = deserialize.read_integer();
                  break;
                }
                default : {
                  // Tags above 8 are passed to read_unknow_data and not stored.
                  deserialize.read_unknow_data();
                  break;
                }
              } 
            }
          }

          /// <summary>
          /// Writes only marked fields, in tag order. Example: after setting only event_id and
          /// enable, the output holds tags 0 and 7 and nothing for the other seven fields.
          /// </summary>
          public override int encode(global::Sproto.SprotoStream stream) {
            this.serialize.open(stream);
            if (has_field.has_field(0)) {
              this.serialize.write_integer(event_id, 0);
            }
            if (has_field.has_field(1)) {
              this.serialize.write_string(title_key, 1);
            }
            if (has_field.has_field(2)) {
              this.serialize.write_string(desc_key, 2);
            }
            if (has_field.has_field(3)) {
              // Writes the reward list under tag 3 as a list of event_reward_info.
              this.serialize.write_obj<SprotoType.s2c.system_notify_active_event_list.request.event_reward_info>(active_event_reward, 3);
            }
            if (has_field.has_field(4)) {
              this.serialize.write_integer(start_time, 4);
            }
            if (has_field.has_field(5)) {
              this.serialize.write_integer(end_time, 5);
            }
            if (has_field.has_field(6)) {
              this.serialize.write_integer(status, 6);
            }
            if (has_field.has_field(7)) {
              this.serialize.write_boolean(enable, 7);
            }
            if (has_field.has_field(8)) {
              this.serialize.write_integer(weight, 8);
            }
            return this.serialize.close();
          }
        } // end active_event_info

        public partial class event_reward_info : SprotoTypeBase {
          /// <summary>
          /// Twelve backing fields for tags 0 to 11 in declaration order. Unset integers and bools
          /// read as 0 and false, so the Has properties decide whether a value was sent.
          /// </summary>
          private long _reward_id;
          private string _checkpoint;
          private bool _auto_reward;
          private long _reward_count;
          /// <summary>
          /// Tag 4 holds a single reward_info record; decode reads it with read_obj, not
          /// read_obj_list.
          /// </summary>
          private SprotoType.s2c.system_notify_active_event_list.request.event_reward_info.reward_info _reward_list;
          /// <summary>
          /// Tag 5 holds a single reward_cost record.
          /// </summary>
          private SprotoType.s2c.system_notify_active_event_list.request.event_reward_info.reward_cost _cost;
          private long _progress;
          private long _progress_max;
          private long _start_time;
          private long _end_time;
          private bool _jump_target;
          private bool _ignore_time;

          public event_reward_info():base(max_field_count) {}
          public event_reward_info(byte[] buffer):base(max_field_count, buffer){
            decode();
          }
          /// <summary>
          /// Twelve tags, 0 through 11.
          /// </summary>
          private static int max_field_count = 12;

          public long reward_id {
            get {
              return _reward_id;
            }
            set {
              has_field.set_field(0, true);
              _reward_id = value;
            }
          }

          public bool HasReward_id {
            get {
              return has_field.has_field(0);
            }
          }

          public string checkpoint {
            get {
              return _checkpoint;
            }
            set {
              has_field.set_field(1, true);
              _checkpoint = value;
            }
          }

          public bool HasCheckpoint {
            get {
              return has_field.has_field(1);
            }
          }

          public bool auto_reward {
            get {
              return _auto_reward;
            }
            set {
              has_field.set_field(2, true);
              _auto_reward = value;
            }
          }

          public bool HasAuto_reward {
            get {
              return has_field.has_field(2);
            }
          }

          public long reward_count {
            get {
              return _reward_count;
            }
            set {
              has_field.set_field(3, true);
              _reward_count = value;
            }
          }

          public bool HasReward_count {
            get {
              return has_field.has_field(3);
            }
          }

          public SprotoType.s2c.system_notify_active_event_list.request.event_reward_info.reward_info reward_list {
            get {
              return _reward_list;
            }
            set {
              has_field.set_field(4, true);
              _reward_list = value;
            }
          }

          public bool HasReward_list {
            get {
              return has_field.has_field(4);
            }
          }

          public SprotoType.s2c.system_notify_active_event_list.request.event_reward_info.reward_cost cost {
            get {
              return _cost;
            }
            set {
              has_field.set_field(5, true);
              _cost = value;
            }
          }

          public bool HasCost {
            get {
              return has_field.has_field(5);
            }
          }

          /// <summary>
          /// Tag 6. progress and progress_max (tag 7) are independent integers; no bound between
          /// them is enforced here.
          /// </summary>
          public long progress {
            get {
              return _progress;
            }
            set {
              has_field.set_field(6, true);
              _progress = value;
            }
          }

          public bool HasProgress {
            get {
              return has_field.has_field(6);
            }
          }

          public long progress_max {
            get {
              return _progress_max;
            }
            set {
              has_field.set_field(7, true);
              _progress_max = value;
            }
          }

          public bool HasProgress_max {
            get {
              return has_field.has_field(7);
            }
          }

          public long start_time {
            get {
              return _start_time;
            }
            set {
              has_field.set_field(8, true);
              _start_time = value;
            }
          }

          public bool HasStart_time {
            get {
              return has_field.has_field(8);
            }
          }

          public long end_time {
            get {
              return _end_time;
            }
            set {
              has_field.set_field(9, true);
              _end_time = value;
            }
          }

          public bool HasEnd_time {
            get {
              return has_field.has_field(9);
            }
          }

          public bool jump_target {
            get {
              return _jump_target;
            }
            set {
              has_field.set_field(10, true);
              _jump_target = value;
            }
          }

          public bool HasJump_target {
            get {
              return has_field.has_field(10);
            }
          }

          public bool ignore_time {
            get {
              return _ignore_time;
            }
            set {
              has_field.set_field(11, true);
              _ignore_time = value;
            }
          }

          public bool HasIgnore_time {
            get {
              return has_field.has_field(11);
            }
          }

          /// <summary>
          /// Twelve known tags. Tags 4 and 5 are single nested records read with read_obj, unlike
          /// the list fields elsewhere in this message, and tags 2, 10 and 11 are booleans. A
          /// repeated tag overwrites the earlier value, and a tag outside 0 to 11 is handed to
          /// read_unknow_data.
          /// </summary>
          protected override void decode() {
            int tag = -1;
            while ((tag = deserialize.read_tag()) != -1) {
              switch (tag) {
                case 0 : {
                  reward_id = deserialize.read_integer();
                  break;
                }
                case 1 : {
                  checkpoint = deserialize.read_string();
                  break;
                }
                case 2 : {
                  auto_reward = deserialize.read_boolean();
                  break;
                }
                case 3 : {
                  reward_count = deserialize.read_integer();
                  break;
                }
                case 4 : {
                  // Decodes a complete reward_info, whose own decode fills its two lists.
                  reward_list = deserialize.read_obj<SprotoType.s2c.system_notify_active_event_list.request.event_reward_info.reward_info>();
                  break;
                }
                case 5 : {
                  cost = deserialize.read_obj<SprotoType.s2c.system_notify_active_event_list.request.event_reward_info.reward_cost>();
                  break;
                }
                case 6 : {
                  progress = deserialize.read_integer();
                  break;
                }
                case 7 : {
                  progress_max = deserialize.read_integer();
                  break;
                }
                case 8 : {
                  start_time = deserialize.read_integer();
                  break;
                }
                case 9 : {
                  end_time = deserialize.read_integer();
                  break;
                }
                case 10 : {
                  jump_target = deserialize.read_boolean();
                  break;
                }
                case 11 : {
                  ignore_time = deserialize.read_boolean();
                  break;
                }
                default : {
                  deserialize.read_unknow_data();
                  break;
                }
              } 
            }
          }

          /// <summary>
          /// Same pattern as the other encoders: each marked field is written with its tag,
          /// unmarked ones are left out, and close supplies the return value.
          /// </summary>
          public override int encode(global::Sproto.SprotoStream stream) {
            this.serialize.open(stream);
            if (has_field.has_field(0)) {
              this.serialize.write_integer(reward_id, 0);
            }
            if (has_field.has_field(1)) {
              this.serialize.write_string(checkpoint, 1);
            }
            if (has_field.has_field(2)) {
              this.serialize.write_boolean(auto_reward, 2);
            }
            if (has_field.has_field(3)) {
              this.serialize.write_integer(reward_count, 3);
            }
            if (has_field.has_field(4)) {
              // Single record with no explicit type argument, so the overload is chosen from
              // reward_list's declared type; cost below is written the same way.
              this.serialize.write_obj(reward_list, 4);
            }
            if (has_field.has_field(5)) {
              this.serialize.write_obj(cost, 5);
            }
            if (has_field.has_field(6)) {
              this.serialize.write_integer(progress, 6);
            }
            if (has_field.has_field(7)) {
              this.serialize.write_integer(progress_max, 7);
            }
            if (has_field.has_field(8)) {
              this.serialize.write_integer(start_time, 8);
            }
            if (has_field.has_field(9)) {
              this.serialize.write_integer(end_time, 9);
            }
            if (has_field.has_field(10)) {
              this.serialize.write_boolean(jump_target, 10);
            }
            if (has_field.has_field(11)) {
              this.serialize.write_boolean(ignore_time, 11);
            }
            return this.serialize.close();
          }

          public partial class reward_cost : SprotoTypeBase {
            /// <summary>
            /// Two backing fields: item_tag at tag 0 and count at tag 1.
            /// </summary>
            private long _item_tag;
            private long _count;

            public reward_cost():base(max_field_count) {}
            public reward_cost(byte[] buffer):base(max_field_count, buffer){
              decode();
            }
            /// <summary>
            /// Two tags, 0 and 1.
            /// </summary>
            private static int max_field_count = 2;

            public long item_tag {
              get {
                return _item_tag;
              }
              set {
                has_field.set_field(0, true);
                _item_tag = value;
              }
            }

            public bool HasItem_tag {
              get {
                return has_field.has_field(0);
              }
            }

            public long count {
              get {
                return _count;
              }
              set {
                has_field.set_field(1, true);
                _count = value;
              }
            }

            public bool HasCount {
              get {
                return has_field.has_field(1);
              }
            }

            /// <summary>
            /// Reads item_tag and count; anything else goes to read_unknow_data. A record with only
            /// tag 1 leaves item_tag at 0 with HasItem_tag false.
            /// </summary>
            protected override void decode() {
              int tag = -1;
              while ((tag = deserialize.read_tag()) != -1) {
                switch (tag) {
                  case 0 : {
                    item_tag = deserialize.read_integer();
                    break;
                  }
                  case 1 : {
                    count = deserialize.read_integer();
                    break;
                  }
                  default : {
                    deserialize.read_unknow_data();
                    break;
                  }
                } 
              }
            }

            /// <summary>
            /// Writes item_tag and count when marked, in tag order.
            /// </summary>
            public override int encode(global::Sproto.SprotoStream stream) {
              this.serialize.open(stream);
              if (has_field.has_field(0)) {
                this.serialize.write_integer(item_tag, 0);
              }
              if (has_field.has_field(1)) {
                this.serialize.write_integer(count, 1);
              }
              return this.serialize.close();
            }
          } // end reward_cost

          public partial class reward_info : SprotoTypeBase {
            /// <summary>
            /// Tag 0 is a list of system_item_info, tag 1 a list of card_num_list_info.
            /// </summary>
            private System.Collections.Generic.List<SprotoType.s2c.system_item_info> _item_reward;
            private System.Collections.Generic.List<SprotoType.s2c.card_num_list_info> _card_reward;

            public reward_info():base(max_field_count) {}
            public reward_info(byte[] buffer):base(max_field_count, buffer){
              decode();
            }
            private static int max_field_count = 2;

            public System.Collections.Generic.List<SprotoType.s2c.system_item_info> item_reward {
              get {
                return _item_reward;
              }
              set {
                has_field.set_field(0, true);
                _item_reward = value;
              }
            }

            public bool HasItem_reward {
              get {
                return has_field.has_field(0);
              }
            }

            public System.Collections.Generic.List<SprotoType.s2c.card_num_list_info> card_reward {
              get {
                return _card_reward;
              }
              set {
                has_field.set_field(1, true);
                _card_reward = value;
              }
            }

            public bool HasCard_reward {
              get {
                return has_field.has_field(1);
              }
            }

            /// <summary>
            /// Decodes each list with read_obj_list. Either may be absent, in which case its getter
            /// returns null and its Has property is false.
            /// </summary>
            protected override void decode() {
              int tag = -1;
              while ((tag = deserialize.read_tag()) != -1) {
                switch (tag) {
                  case 0 : {
                    item_reward = deserialize.read_obj_list<SprotoType.s2c.system_item_info>();
                    break;
                  }
                  case 1 : {
                    card_reward = deserialize.read_obj_list<SprotoType.s2c.card_num_list_info>();
                    break;
                  }
                  default : {
                    deserialize.read_unknow_data();
                    break;
                  }
                } 
              }
            }

            /// <summary>
            /// Writes each marked list with write_obj under its own tag.
            /// </summary>
            public override int encode(global::Sproto.SprotoStream stream) {
              this.serialize.open(stream);
              if (has_field.has_field(0)) {
                this.serialize.write_obj<SprotoType.s2c.system_item_info>(item_reward, 0);
              }
              if (has_field.has_field(1)) {
                this.serialize.write_obj<SprotoType.s2c.card_num_list_info>(card_reward, 1);
              }
              return this.serialize.close();
            }
          } // end reward_info
        } // end event_reward_info
      } // end request
    } // end system_notify_active_event_list
  } // end s2c
} // end SprotoType
