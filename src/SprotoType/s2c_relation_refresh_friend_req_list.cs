/*
 * Server push holding a list of relation_friend_req_info entries under tag 0. Decoding reads the
 * whole list as one object list. When tag 0 is absent, req_list stays null rather than empty, so
 * readers need to check HasReq_list or null before iterating.
 */
namespace SprotoType
{
	public partial class s2c {
		public class relation_refresh_friend_req_list {
			public relation_refresh_friend_req_list() {
			}
			public class request : global::Sproto.SprotoTypeBase {
				private System.Collections.Generic.List<s2c.relation_friend_req_info> _req_list;
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public System.Collections.Generic.List<s2c.relation_friend_req_info> req_list
				{
					get
					{
						return this._req_list;
					}
					set 
					{
						this.has_field.set_field(0, true);
						this._req_list = value;
					}
				}
				public bool HasReq_list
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
							this.req_list = this.deserialize.read_obj_list<s2c.relation_friend_req_info>();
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
						// Presence comes from the setter alone, so an assigned empty list is still
						// marked and still handed to write_obj.
						this.serialize.write_obj (this.req_list, 0);
					}
					return this.serialize.close();
				}
				private static int max_field_count = 1;
			}
		}
	}
}
