/*
 * Defines the system_notify_player_avilable_payment message: request carries a list of
 * payment_info records under tag 0, and each payment_info has nineteen fields at tags 0 to 18.
 * Those fields mix integers, strings, string lists, an integer list, and lists of
 * payment_produce_id and item_info records. As elsewhere, each setter sets the presence bit for
 * its tag and the Has properties read it back. request encodes its marked list and decodes by
 * reading tags until read_tag returns -1. payment_info's byte[] constructor decodes its nineteen
 * tags the same way, assigning through the setters.
 */
namespace SprotoType {
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::Sproto;

  public partial class s2c {
    public partial class system_notify_player_avilable_payment {
      public partial class request : SprotoTypeBase {
        /// <summary>
        /// Backing list for tag 0. It is null until set or decoded; read presence from
        /// HasAvailable_payment rather than from null.
        /// </summary>
        private System.Collections.Generic.List<SprotoType.s2c.system_notify_player_avilable_payment.request.payment_info> _available_payment;

        public request():base(max_field_count) {}
        /// <summary>
        /// Decodes during construction, so the tag 0 list is already filled when this returns.
        /// </summary>
        public request(byte[] buffer):base(max_field_count, buffer){
          decode();
        }
        private static int max_field_count = 1;

        public System.Collections.Generic.List<SprotoType.s2c.system_notify_player_avilable_payment.request.payment_info> available_payment {
          get {
            return _available_payment;
          }
          set {
            // Marks tag 0 present regardless of the value assigned, including null.
            has_field.set_field(0, true);
            _available_payment = value;
          }
        }

        public bool HasAvailable_payment {
          get {
            return has_field.has_field(0);
          }
        }

        /// <summary>
        /// Reads tags until -1. Tag 0 becomes the list of payment_info, and other tags are skipped;
        /// a repeated tag 0 replaces the earlier list.
        /// </summary>
        protected override void decode() {
          int tag = -1;
          while ((tag = deserialize.read_tag()) != -1) {
            switch (tag) {
              case 0 : {
                // The list is read with read_obj_list and stored through the setter, which sets
                // bit 0.
                available_payment = deserialize.read_obj_list<SprotoType.s2c.system_notify_player_avilable_payment.request.payment_info>();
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
        /// Writes the list under tag 0 only when its bit is set, then returns close's result.
        /// </summary>
        public override int encode(global::Sproto.SprotoStream stream) {
          this.serialize.open(stream);
          if (has_field.has_field(0)) {
            // Passes the whole list to the generic write_obj with payment_info as the element
            // type.
            this.serialize.write_obj<SprotoType.s2c.system_notify_player_avilable_payment.request.payment_info>(available_payment, 0);
          }
          return this.serialize.close();
        }

        public partial class payment_info : SprotoTypeBase {
          /// <summary>
          /// First of nineteen backing fields, tags 0 to 18 in declaration order. Integer fields
          /// read as 0 and reference fields as null when absent, so the Has properties decide
          /// whether a value arrived.
          /// </summary>
          private long _payment_id;
          /// <summary>
          /// Tag 1. The fee is carried as a string, read with read_string, not as an integer.
          /// </summary>
          private string _fee;
          private System.Collections.Generic.List<SprotoType.s2c.system_notify_player_avilable_payment.request.payment_produce_id> _produce_id;
          private string _icon_id;
          /// <summary>
          /// Tags 4, 5 and 6 are lists of strings, each read with read_string_list.
          /// </summary>
          private System.Collections.Generic.List<string> _avilable_channel;
          private System.Collections.Generic.List<string> _avilable_platform;
          private System.Collections.Generic.List<string> _avilable_client_channel;
          private string _subject;
          private string _body;
          private long _max_count;
          /// <summary>
          /// Tag 10: a list of item_info records for this payment.
          /// </summary>
          private System.Collections.Generic.List<SprotoType.s2c.item_info> _payment_reward;
          private long _payment_type;
          /// <summary>
          /// Tags 12 and 13 hold the availability window as plain integers; nothing here checks
          /// that the start precedes the end.
          /// </summary>
          private long _available_start_time;
          private long _available_end_time;
          /// <summary>
          /// week_max_buy_count and daily_max_buy_count (tags 14 and 15) are independent integers;
          /// neither is compared with max_count at tag 9 here.
          /// </summary>
          private long _week_max_buy_count;
          private long _daily_max_buy_count;
          private long _discount;
          /// <summary>
          /// Tag 17: a list of integers, read with read_integer_list.
          /// </summary>
          private System.Collections.Generic.List<long> _member_feature_reward;
          /// <summary>
          /// Tag 18, the last field; any tag above 18 falls through to read_unknow_data.
          /// </summary>
          private long _timelimit_from_create;

          public payment_info():base(max_field_count) {}
          public payment_info(byte[] buffer):base(max_field_count, buffer){
            // Decodes in the constructor body after the base has received the buffer, so all sent
            // tags are set on return.
            decode();
          }

          public long payment_id {
            get {
              return _payment_id;
            }
            set {
              // Sets bit 0. Each setter below sets the bit matching its field's tag, 0 through 18,
              // the same numbers decode switches on.
              has_field.set_field(0, true);
              _payment_id = value;
            }
          }

          public bool HasPayment_id {
            get {
              return has_field.has_field(0);
            }
          }

          public string fee {
            get {
              return _fee;
            }
            set {
              has_field.set_field(1, true);
              _fee = value;
            }
          }

          public bool HasFee {
            get {
              return has_field.has_field(1);
            }
          }

          public System.Collections.Generic.List<SprotoType.s2c.system_notify_player_avilable_payment.request.payment_produce_id> produce_id {
            get {
              return _produce_id;
            }
            set {
              has_field.set_field(2, true);
              _produce_id = value;
            }
          }

          public bool HasProduce_id {
            get {
              return has_field.has_field(2);
            }
          }

          public string icon_id {
            get {
              return _icon_id;
            }
            set {
              has_field.set_field(3, true);
              _icon_id = value;
            }
          }

          public bool HasIcon_id {
            get {
              return has_field.has_field(3);
            }
          }

          public System.Collections.Generic.List<string> avilable_channel {
            get {
              return _avilable_channel;
            }
            set {
              has_field.set_field(4, true);
              _avilable_channel = value;
            }
          }

          public bool HasAvilable_channel {
            get {
              return has_field.has_field(4);
            }
          }

          public System.Collections.Generic.List<string> avilable_platform {
            get {
              return _avilable_platform;
            }
            set {
              has_field.set_field(5, true);
              _avilable_platform = value;
            }
          }

          public bool HasAvilable_platform {
            get {
              return has_field.has_field(5);
            }
          }

          public System.Collections.Generic.List<string> avilable_client_channel {
            get {
              return _avilable_client_channel;
            }
            set {
              has_field.set_field(6, true);
              _avilable_client_channel = value;
            }
          }

          public bool HasAvilable_client_channel {
            get {
              return has_field.has_field(6);
            }
          }

          public string subject {
            get {
              return _subject;
            }
            set {
              has_field.set_field(7, true);
              _subject = value;
            }
          }

          public bool HasSubject {
            get {
              return has_field.has_field(7);
            }
          }

          public string body {
            get {
              return _body;
            }
            set {
              has_field.set_field(8, true);
              _body = value;
            }
          }

          public bool HasBody {
            get {
              return has_field.has_field(8);
            }
          }

          public long max_count {
            get {
              return _max_count;
            }
            set {
              has_field.set_field(9, true);
              _max_count = value;
            }
          }

          public bool HasMax_count {
            get {
              return has_field.has_field(9);
            }
          }

          /// <summary>
          /// Assigning this list marks tag 10; an empty list still counts as present for
          /// HasPayment_reward.
          /// </summary>
          public System.Collections.Generic.List<SprotoType.s2c.item_info> payment_reward {
            get {
              return _payment_reward;
            }
            set {
              has_field.set_field(10, true);
              _payment_reward = value;
            }
          }

          public bool HasPayment_reward {
            get {
              return has_field.has_field(10);
            }
          }

          public long payment_type {
            get {
              return _payment_type;
            }
            set {
              has_field.set_field(11, true);
              _payment_type = value;
            }
          }

          public bool HasPayment_type {
            get {
              return has_field.has_field(11);
            }
          }

          public long available_start_time {
            get {
              return _available_start_time;
            }
            set {
              has_field.set_field(12, true);
              _available_start_time = value;
            }
          }

          public bool HasAvailable_start_time {
            get {
              return has_field.has_field(12);
            }
          }

          public long available_end_time {
            get {
              return _available_end_time;
            }
            set {
              has_field.set_field(13, true);
              _available_end_time = value;
            }
          }

          public bool HasAvailable_end_time {
            get {
              return has_field.has_field(13);
            }
          }

          public long week_max_buy_count {
            get {
              return _week_max_buy_count;
            }
            set {
              has_field.set_field(14, true);
              _week_max_buy_count = value;
            }
          }

          public bool HasWeek_max_buy_count {
            get {
              return has_field.has_field(14);
            }
          }

          public long daily_max_buy_count {
            get {
              return _daily_max_buy_count;
            }
            set {
              has_field.set_field(15, true);
              _daily_max_buy_count = value;
            }
          }

          public bool HasDaily_max_buy_count {
            get {
              return has_field.has_field(15);
            }
          }

          /// <summary>
          /// Tag 16, a plain integer; no range is checked here.
          /// </summary>
          public long discount {
            get {
              return _discount;
            }
            set {
              has_field.set_field(16, true);
              _discount = value;
            }
          }

          public bool HasDiscount {
            get {
              return has_field.has_field(16);
            }
          }

          /// <summary>
          /// Assigning a List&lt;long&gt; marks tag 17, even if the list is empty.
          /// </summary>
          public System.Collections.Generic.List<long> member_feature_reward {
            get {
              return _member_feature_reward;
            }
            set {
              has_field.set_field(17, true);
              _member_feature_reward = value;
            }
          }

          public bool HasMember_feature_reward {
            get {
              return has_field.has_field(17);
            }
          }

          public long timelimit_from_create {
            get {
              return _timelimit_from_create;
            }
            set {
              has_field.set_field(18, true);
              _timelimit_from_create = value;
            }
          }

          public bool HasTimelimit_from_create {
            get {
              return has_field.has_field(18);
            }
          }

          /// <summary>
          /// Reads until read_tag returns -1 and dispatches by tag, using the reader that matches
          /// each field's type. Example: a stream with tags 0, 1 and 20 sets payment_id and fee,
          /// passes tag 20 to read_unknow_data, and leaves the other seventeen bits clear. A tag
          /// that appears twice keeps its last value.
          /// </summary>
          protected override void decode() {
            int tag = -1;
            while ((tag = deserialize.read_tag()) != -1) {
              switch (tag) {
                case 0 : {
                  payment_id = deserialize.read_integer();
                  break;
                }
                case 1 : {
                  // fee stays a string end to end; no numeric parsing happens here.
                  fee = deserialize.read_string();
                  break;
                }
                case 2 : {
                  // Tag 2 is a list of payment_produce_id records, read with read_obj_list like
                  // the reward list at tag 10.
                  produce_id = deserialize.read_obj_list<SprotoType.s2c.system_notify_player_avilable_payment.request.payment_produce_id>();
                  break;
                }
                case 3 : {
                  icon_id = deserialize.read_string();
                  break;
                }
                case 4 : {
                  // The three string-list tags use read_string_list and are stored through their
                  // setters, so each sets its own bit.
                  avilable_channel = deserialize.read_string_list();
                  break;
                }
                case 5 : {
                  avilable_platform = deserialize.read_string_list();
                  break;
                }
                case 6 : {
                  avilable_client_channel = deserialize.read_string_list();
                  break;
                }
                case 7 : {
                  subject = deserialize.read_string();
                  break;
                }
                case 8 : {
                  body = deserialize.read_string();
                  break;
                }
                case 9 : {
                  max_count = deserialize.read_integer();
                  break;
                }
                case 10 : {
                  // Tag 10 decodes item_info records, whereas system_notify_payment_reward uses
                  // system_item_info for its reward list.
                  payment_reward = deserialize.read_obj_list<SprotoType.s2c.item_info>();
                  break;
                }
                case 11 : {
                  payment_type = deserialize.read_integer();
                  break;
                }
                case 12 : {
                  available_start_time = deserialize.read_integer();
                  break;
                }
                case 13 : {
                  available_end_time = deserialize.read_integer();
                  break;
                }
                case 14 : {
                  week_max_buy_count = deserialize.read_integer();
                  break;
                }
                case 15 : {
                  daily_max_buy_count = deserialize.read_integer();
                  break;
                }
                case 16 : {
                  discount = deserialize.read_integer();
                  break;
                }
                case 17 : {
                  // The only integer-list field; read_integer_list yields the List<long> the
                  // property expects.
                  member_feature_reward = deserialize.read_integer_list();
                  break;
                }
                case 18 : {
                  timelimit_from_create = deserialize.read_integer();
                  break;
                }
                default : {
                  // Any tag outside 0 to 18 is handed to read_unknow_data, and nothing is stored.
                  deserialize.read_unknow_data();
                  break;
                }
              } 
            }
          }
        }
      } // end request
    } // end system_notify_player_avilable_payment
  } // end s2c
} // end SprotoType
