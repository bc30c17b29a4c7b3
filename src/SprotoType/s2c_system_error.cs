/*
 * Defines a request message with one integer field, error_code, at tag 0. Setting the property
 * marks field 0 present. Decode sets it through that property for tag 0 and skips every other tag.
 * Encode writes it only when marked.
 */
namespace SprotoType
{
	public partial class s2c {
		public class system_error {
			public system_error() {
			}
			public class request : global::Sproto.SprotoTypeBase {
				private long _error_code;
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public long error_code
				{
					get
					{
						return this._error_code;
					}
					set 
					{
						// Even a value of 0 marks the field present, so encode then writes it.
						this.has_field.set_field(0, true);
						this._error_code = value;
					}
				}
				public bool HasError_code
				{
					get { return this.has_field.has_field(0); }
				}
				protected override void decode()
				{
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						case 0:
							this.error_code = this.deserialize.read_integer();
							break;
						default:
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open (stream);
					// An unset field is left out of the output entirely.
					if(this.has_field.has_field(0)) {
						this.serialize.write_integer (this.error_code, 0);
					}
					return this.serialize.close();
				}
				private static int max_field_count = 1;
			}
		}
	}
}
