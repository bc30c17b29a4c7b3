/*
 * Carries the system_notify_last_card_reward_pool message: request holds one list of
 * last_card_info under tag 0, and each last_card_info pairs an integer card_tag (tag 0) with a
 * boolean earn (tag 1). Both records set a presence bit in each setter and encode only marked
 * fields. They decode tag by tag until read_tag returns -1, passing unknown tags to
 * read_unknow_data.
 */
namespace SprotoType {
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::Sproto;

  public partial class s2c {
    public partial class system_notify_last_card_reward_pool {
      public partial class request : SprotoTypeBase {
        /// <summary>
        /// Null until assigned or decoded; HasDaily_card_reward_pool, not a null check, tells
        /// whether tag 0 was sent.
        /// </summary>
        private System.Collections.Generic.List<SprotoType.s2c.system_notify_last_card_reward_pool.request.last_card_info> _daily_card_reward_pool;

        public request():base(max_field_count) {}
        public request(byte[] buffer):base(max_field_count, buffer){
          // Decodes at once, so an instance built from a buffer needs no further call.
          decode();
        }
        private static int max_field_count = 1;

        public System.Collections.Generic.List<SprotoType.s2c.system_notify_last_card_reward_pool.request.last_card_info> daily_card_reward_pool {
          get {
            return _daily_card_reward_pool;
          }
          set {
            has_field.set_field(0, true);
            _daily_card_reward_pool = value;
          }
        }

        public bool HasDaily_card_reward_pool {
          get {
            return has_field.has_field(0);
          }
        }

        protected override void decode() {
          int tag = -1;
          while ((tag = deserialize.read_tag()) != -1) {
            switch (tag) {
              case 0 : {
                // Each element is a last_card_info. Assigning through the property sets bit 0, so
                // encode writes the list again.
                daily_card_reward_pool = deserialize.read_obj_list<SprotoType.s2c.system_notify_last_card_reward_pool.request.last_card_info>();
                break;
              }
              default : {
                deserialize.read_unknow_data();
                break;
              }
            } 
          }
        }

        public override int encode(global::Sproto.SprotoStream stream) {
          // Opens the serializer on the caller's stream; nothing is written for tag 0 unless its
          // bit was set.
          this.serialize.open(stream);
          if (has_field.has_field(0)) {
            this.serialize.write_obj<SprotoType.s2c.system_notify_last_card_reward_pool.request.last_card_info>(daily_card_reward_pool, 0);
          }
          return this.serialize.close();
        }

        public partial class last_card_info : SprotoTypeBase {
          private long _card_tag;
          /// <summary>
          /// Tag 1. Reads as false when absent, so only HasEarn separates a sent false from a
          /// missing value.
          /// </summary>
          private bool _earn;

          public last_card_info():base(max_field_count) {}
          public last_card_info(byte[] buffer):base(max_field_count, buffer){
            decode();
          }
          private static int max_field_count = 2;

          public long card_tag {
            get {
              return _card_tag;
            }
            set {
              has_field.set_field(0, true);
              _card_tag = value;
            }
          }

          public bool HasCard_tag {
            get {
              return has_field.has_field(0);
            }
          }

          public bool earn {
            get {
              return _earn;
            }
            set {
              has_field.set_field(1, true);
              _earn = value;
            }
          }

          public bool HasEarn {
            get {
              return has_field.has_field(1);
            }
          }

          /// <summary>
          /// Example: a stream holding only tag 1 set to true gives earn true, HasEarn true,
          /// card_tag 0 and HasCard_tag false.
          /// </summary>
          protected override void decode() {
            int tag = -1;
            while ((tag = deserialize.read_tag()) != -1) {
              switch (tag) {
                case 0 : {
                  card_tag = deserialize.read_integer();
                  break;
                }
                case 1 : {
                  earn = deserialize.read_boolean();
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
          /// Writes card_tag then earn, each only when its bit is set, and returns the result of
          /// close.
          /// </summary>
          public override int encode(global::Sproto.SprotoStream stream) {
            this.serialize.open(stream);
            if (has_field.has_field(0)) {
              this.serialize.write_integer(card_tag, 0);
            }
            if (has_field.has_field(1)) {
              this.serialize.write_boolean(earn, 1);
            }
            return this.serialize.close();
          }
        } // end last_card_info
      } // end request
    } // end system_notify_last_card_reward_pool
  } // end s2c
} // end SprotoType
