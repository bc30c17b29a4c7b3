/*
 * Server push carrying an invite id, a player name and a timeout under tags 0 to 2. Each setter
 * marks its field in has_field, and the Has… getters read that bit. Encode writes only the marked
 * fields. The byte[] constructor decodes at once, filling fields by tag and skipping unknown tags,
 * so a field absent on the wire keeps its default and reports Has… as false.
 */
namespace SprotoType
{
	public partial class s2c {
		public class relation_invite_join_req {
			public relation_invite_join_req() {
			}
			public class request : global::Sproto.SprotoTypeBase {
				private long _invite_id;
				private string _player_name;
				private long _timeout;
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public long invite_id
				{
					get
					{
						return this._invite_id;
					}
					set 
					{
						// Setting any value, even 0, marks the field present, so encode will write
						// it.
						this.has_field.set_field(0, true);
						this._invite_id = value;
					}
				}
				public bool HasInvite_id
				{
					get { return this.has_field.has_field(0); }
				}
				public string player_name
				{
					get
					{
						return this._player_name;
					}
					set 
					{
						this.has_field.set_field(1, true);
						this._player_name = value;
					}
				}
				public bool HasPlayer_name
				{
					get { return this.has_field.has_field(1); }
				}
				public long timeout
				{
					get
					{
						return this._timeout;
					}
					set 
					{
						this.has_field.set_field(2, true);
						this._timeout = value;
					}
				}
				public bool HasTimeout
				{
					get { return this.has_field.has_field(2); }
				}
				protected override void decode()
				{
					int tag = -1;
					while(-1 != (tag = this.deserialize.read_tag()))
					{
						switch (tag)
						{
						case 0:
							this.invite_id = this.deserialize.read_integer();
							break;
						case 1:
							this.player_name = this.deserialize.read_string();
							break;
						case 2:
							this.timeout = this.deserialize.read_integer();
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
						this.serialize.write_integer (this.invite_id, 0);
					}
					if(this.has_field.has_field(1)) {
						this.serialize.write_string (this.player_name, 1);
					}
					if(this.has_field.has_field(2)) {
						this.serialize.write_integer (this.timeout, 2);
					}
					return this.serialize.close();
				}
				/// <summary>
				/// Equals the number of tags, 0 to 2, and reaches the base through both
				/// constructors.
				/// </summary>
				private static int max_field_count = 3;
			}
		}
	}
}
