/*
 * Carries one item entry of a server-to-client message: an item tag, a count and an outdate value,
 * each under its own field tag. Every setter marks its tag in the presence bitmap. Decode walks
 * the tags in the buffer and assigns through those setters, so each field it reads counts as
 * present. Encode writes only present fields, in tag order 0, 1, 2.
 */
namespace SprotoType {
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::Sproto;

  public partial class s2c {
    public partial class system_item_info : SprotoTypeBase {
      /// <summary>
      /// Tags 0 to 2 are in use, so the presence bitmap needs three slots; adding a tag means
      /// raising this count.
      /// </summary>
      private static int max_field_count = 3;

      private long _item_tag;
      private long _num;
      private long _outdate;

      public system_item_info() : base(max_field_count) {
      }

      public system_item_info(byte[] buffer) : base(max_field_count, buffer) {
        // Runs after the base constructor has been given the buffer, so the deserializer has data
        // to read.
        this.decode();
      }

      public long item_tag {
        get {
          return _item_tag;
        }
        set {
          // Marks tag 0 present even when the value is 0, so encode sends it.
          has_field.set_field(0, true);
          _item_tag = value;
        }
      }

      public bool HasItem_tag {
        get {
          return has_field.has_field(0);
        }
      }

      public long num {
        get {
          return _num;
        }
        set {
          has_field.set_field(1, true);
          _num = value;
        }
      }

      public bool HasNum {
        get {
          return has_field.has_field(1);
        }
      }

      public long outdate {
        get {
          return _outdate;
        }
        // Any assignment, zero included, marks tag 2 present, and encode then writes it.
        // HasOutdate is the only way to tell an absent value from 0.
        set {
          has_field.set_field(2, true);
          _outdate = value;
        }
      }

      public bool HasOutdate {
        get {
          return has_field.has_field(2);
        }
      }

      protected override void decode() {
        int tag = -1;
        // read_tag gives -1 once no field is left.
        while ((tag = deserialize.read_tag()) != -1) {
          switch (tag) {
            case 0 : {
              // Assigning through the property marks the field present, so a decoded object
              // encodes the same fields again.
              item_tag = deserialize.read_integer();
              break;
            }
            case 1 : {
              num = deserialize.read_integer();
              break;
            }
            case 2 : {
              outdate = deserialize.read_integer();
              break;
            }
            default : {
              // Skips a tag this class does not know, so a message with extra fields still
              // decodes.
              deserialize.read_unknow_data();
              break;
            }
          } 
        }
      }

      public override int encode(global::Sproto.SprotoStream stream) {
        this.serialize.open(stream);
        if (has_field.has_field(0)) {
          this.serialize.write_integer(item_tag, 0);
        }
        if (has_field.has_field(1)) {
          this.serialize.write_integer(num, 1);
        }
        if (has_field.has_field(2)) {
          this.serialize.write_integer(outdate, 2);
        }
        return this.serialize.close();
      }
    } // end system_item_info
  } // end s2c
} // end SprotoType
