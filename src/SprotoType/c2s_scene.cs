/*
 * Fieldless sproto message scene under c2s. Encoding writes an empty body, and decoding skips
 * every tag it reads, so any fields the sender includes are discarded.
 */
namespace SprotoType
{
	public partial class c2s {
		public class scene : global::Sproto.SprotoTypeBase {
			public scene() : base(max_field_count)
			{
			}
			public scene(byte[] buffer) : base(max_field_count, buffer)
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
