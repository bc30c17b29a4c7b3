/*
 * Carries system_notify_payment_reward. Its request holds one optional list of system_item_info
 * under tag 0: the setter marks it present, encode writes it only when marked, and decode fills it
 * while handing any other tag to read_unknow_data.
 */
namespace SprotoType {
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::Sproto;

  public partial class s2c {
    public partial class system_notify_payment_reward {
      public partial class request : SprotoTypeBase {
        private System.Collections.Generic.List<SprotoType.s2c.system_item_info> _payment_reward;

        public request():base(max_field_count) {}
        public request(byte[] buffer):base(max_field_count, buffer){
          decode();
        }
        /// <summary>
        /// One tag, index 0, sizing the presence flags given to the base.
        /// </summary>
        private static int max_field_count = 1;

        public System.Collections.Generic.List<SprotoType.s2c.system_item_info> payment_reward {
          get {
            return _payment_reward;
          }
          set {
            has_field.set_field(0, true);
            _payment_reward = value;
          }
        }

        public bool HasPayment_reward {
          get {
            return has_field.has_field(0);
          }
        }

        protected override void decode() {
          int tag = -1;
          while ((tag = deserialize.read_tag()) != -1) {
            switch (tag) {
              case 0 : {
                // Going through the setter sets bit 0, so a decoded request re-encodes the list; a
                // repeated tag 0 replaces the earlier list.
                payment_reward = deserialize.read_obj_list<SprotoType.s2c.system_item_info>();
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
          this.serialize.open(stream);
          if (has_field.has_field(0)) {
            this.serialize.write_obj<SprotoType.s2c.system_item_info>(payment_reward, 0);
          }
          // Returns close's result; with bit 0 clear, no field is written.
          return this.serialize.close();
        }
      } // end request
    } // end system_notify_payment_reward
  } // end s2c
} // end SprotoType
