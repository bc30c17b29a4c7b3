/*
 * Defines a request message with no fields. The buffer constructor decodes at once: decode reads
 * tags until read_tag returns -1 and skips each one, and encode opens and closes the serializer
 * with nothing written between.
 */
namespace SprotoType
{
	public partial class s2c {
		public class shop_notify_shop_normal_item_info {
			public shop_notify_shop_normal_item_info() {
			}
			public class request : global::Sproto.SprotoTypeBase {
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				protected override void decode()
				{
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						default:
							// With no cases, every tag in the buffer lands here and its data is
							// read past.
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}
				public override int encode(Sproto.SprotoStream stream)
				{
					this.serialize.open (stream);
					return this.serialize.close();
				}
				private static int max_field_count = 0;
			}
		}
	}
}
