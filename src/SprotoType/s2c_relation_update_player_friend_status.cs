/*
 * Server push carrying one friend status record, a nested sync_info under tag 0 of the request.
 * sync_info holds a player id, name, status text, status start time, game exp and vip under tags 0
 * to 5. Each level tracks presence in its own has_field. Encode writes only the fields whose
 * setter ran, in tag order.
 */
namespace SprotoType
{
	public partial class s2c {
		public class relation_update_player_friend_status {
			public relation_update_player_friend_status() {
			}
			public class request : global::Sproto.SprotoTypeBase {
				/// <summary>
				/// Null until tag 0 is decoded or the property is set.
				/// </summary>
				private s2c.relation_update_player_friend_status.request.sync_info _friend_sync_info;
				public request() : base(max_field_count)
				{
				}
				public request(byte[] buffer) : base(max_field_count, buffer)
				{
					this.decode ();
				}
				public s2c.relation_update_player_friend_status.request.sync_info friend_sync_info
				{
					get
					{
						return this._friend_sync_info;
					}
					set 
					{
						this.has_field.set_field(0, true);
						this._friend_sync_info = value;
					}
				}
				public bool HasFriend_sync_info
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
							// The nested record's fields are tracked by its own has_field; this
							// request only records that tag 0 was present.
							this.friend_sync_info = this.deserialize.read_obj<s2c.relation_update_player_friend_status.request.sync_info>();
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
						// Presence comes from the setter alone, so assigning null still leads to
						// this write call.
						this.serialize.write_obj (this.friend_sync_info, 0);
					}
					return this.serialize.close();
				}
				/// <summary>
				/// Tag 0 is the request's only field; sync_info declares its own count of 6 below.
				/// </summary>
				private static int max_field_count = 1;
				public class sync_info : global::Sproto.SprotoTypeBase {
					private long _player_id;
					private string _player_name;
					private string _status;
					private long _status_start_time;
					private long _game_exp;
					private long _vip;
					public sync_info() : base(max_field_count)
					{
					}
					public sync_info(byte[] buffer) : base(max_field_count, buffer)
					{
						this.decode ();
					}
					public long player_id
					{
						get
						{
							return this._player_id;
						}
						set 
						{
							this.has_field.set_field(0, true);
							this._player_id = value;
						}
					}
					public bool HasPlayer_id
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
					/// <summary>
					/// status is free text rather than a number, so comparisons against it must
					/// match the sent strings exactly.
					/// </summary>
					public string status
					{
						get
						{
							return this._status;
						}
						set 
						{
							this.has_field.set_field(2, true);
							this._status = value;
						}
					}
					public bool HasStatus
					{
						get { return this.has_field.has_field(2); }
					}
					public long status_start_time
					{
						get
						{
							return this._status_start_time;
						}
						set 
						{
							this.has_field.set_field(3, true);
							this._status_start_time = value;
						}
					}
					public bool HasStatus_start_time
					{
						get { return this.has_field.has_field(3); }
					}
					public long game_exp
					{
						get
						{
							return this._game_exp;
						}
						set 
						{
							this.has_field.set_field(4, true);
							this._game_exp = value;
						}
					}
					public bool HasGame_exp
					{
						get { return this.has_field.has_field(4); }
					}
					public long vip
					{
						get
						{
							return this._vip;
						}
						set 
						{
							this.has_field.set_field(5, true);
							this._vip = value;
						}
					}
					public bool HasVip
					{
						get { return this.has_field.has_field(5); }
					}
					/// <summary>
					/// Tags 0 to 5 map to the six properties in declaration order; tags 1 and 2 are
					/// strings, the rest are integers.
					/// </summary>
					protected override void decode()
					{
						int tag = -1;
						while(-1 != (tag = this.deserialize.read_tag()))
						{
							switch (tag)
							{
							case 0:
								this.player_id = this.deserialize.read_integer();
								break;
							case 1:
								this.player_name = this.deserialize.read_string();
								break;
							case 2:
								this.status = this.deserialize.read_string();
								break;
							case 3:
								this.status_start_time = this.deserialize.read_integer();
								break;
							case 4:
								this.game_exp = this.deserialize.read_integer();
								break;
							case 5:
								this.vip = this.deserialize.read_integer();
								break;
							default:
								this.deserialize.read_unknow_data ();
								break;
							}
						}
					}
					/// <summary>
					/// Fields are written in ascending tag order and any never set are skipped;
					/// e.g. setting only player_id and vip writes tags 0 and 5.
					/// </summary>
					public override int encode(Sproto.SprotoStream stream)
					{
						this.serialize.open (stream);
						if(this.has_field.has_field(0)) {
							this.serialize.write_integer (this.player_id, 0);
						}
						if(this.has_field.has_field(1)) {
							this.serialize.write_string (this.player_name, 1);
						}
						if(this.has_field.has_field(2)) {
							this.serialize.write_string (this.status, 2);
						}
						if(this.has_field.has_field(3)) {
							this.serialize.write_integer (this.status_start_time, 3);
						}
						if(this.has_field.has_field(4)) {
							this.serialize.write_integer (this.game_exp, 4);
						}
						if(this.has_field.has_field(5)) {
							this.serialize.write_integer (this.vip, 5);
						}
						return this.serialize.close();
					}
					private static int max_field_count = 6;
				}
			}
		}
	}
}
