/*
 * Server push carrying a single player name under tag 0. The byte[] constructor decodes at once. A
 * missing tag leaves player_name null and HasPlayer_name false, and encode writes the name only
 * when it was set.
 */
namespace SprotoType
{
	public partial class s2c {
		public class relation_player_refuse_invite {
			public relation_player_refuse_invite() {
			}
			public class request : global::Sproto.SprotoTypeBase {
				private string _player_name;
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public string player_name
				{
					get
					{
						return this._player_name;
					}
					set 
					{
						this.has_field.set_field(0, true);
						this._player_name = value;
					}
				}
				public bool HasPlayer_name
				{
					get { return this.has_field.has_field(0); }
				}
				protected override void decode()
				{
					int tag = -1;
					// read_tag returns -1 at the end of the message, which ends the loop; extra
					// tags from the sender are passed over instead of being read into a field.
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						case 0:
							this.player_name = this.deserialize.read_string();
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
					if(this.has_field.has_field(0)) {
						this.serialize.write_string (this.player_name, 0);
					}
					return this.serialize.close();
				}
				private static int max_field_count = 1;
			}
		}
	}
}
