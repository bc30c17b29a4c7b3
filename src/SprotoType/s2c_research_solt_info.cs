/*
 * Sproto record for one research slot: slot index, poke ball tag, poke ball rank and research
 * finish time under tags 0 to 3. It is a plain SprotoTypeBase with no request wrapper. Setters
 * mark presence, decode fills fields by tag and skips unknown ones, and encode writes only marked
 * fields.
 */
namespace SprotoType
{
	public partial class s2c {
		public class research_solt_info : global::Sproto.SprotoTypeBase {
			private long _solt_index;
			private long _poke_ball_tag;
			private long _poke_ball_rank;
			/// <summary>
			/// All four fields are long, and an absent field reads as 0, so the Has… getters are
			/// the only way to tell 0 from missing.
			/// </summary>
			private long _research_finish_time;
			public research_solt_info() : base(max_field_count)
			{
			}
			public research_solt_info(byte[] buffer) : base(max_field_count, buffer)
			{
				this.decode ();
			}
			public long solt_index
			{
				get
				{
					return this._solt_index;
				}
				set 
				{
					this.has_field.set_field(0, true);
					this._solt_index = value;
				}
			}
			public bool HasSolt_index
			{
				get { return this.has_field.has_field(0); }
			}
			public long poke_ball_tag
			{
				get
				{
					return this._poke_ball_tag;
				}
				set 
				{
					this.has_field.set_field(1, true);
					this._poke_ball_tag = value;
				}
			}
			public bool HasPoke_ball_tag
			{
				get { return this.has_field.has_field(1); }
			}
			public long poke_ball_rank
			{
				get
				{
					return this._poke_ball_rank;
				}
				set 
				{
					this.has_field.set_field(2, true);
					this._poke_ball_rank = value;
				}
			}
			public bool HasPoke_ball_rank
			{
				get { return this.has_field.has_field(2); }
			}
			public long research_finish_time
			{
				get
				{
					return this._research_finish_time;
				}
				set 
				{
					this.has_field.set_field(3, true);
					this._research_finish_time = value;
				}
			}
			public bool HasResearch_finish_time
			{
				get { return this.has_field.has_field(3); }
			}
			protected override void decode()
			{
				int tag = -1;
				while(-1 != (tag = this.deserialize.read_tag()))
				{
					switch (tag)
					{
					case 0:
						this.solt_index = this.deserialize.read_integer();
						break;
					case 1:
						this.poke_ball_tag = this.deserialize.read_integer();
						break;
					case 2:
						this.poke_ball_rank = this.deserialize.read_integer();
						break;
					case 3:
						this.research_finish_time = this.deserialize.read_integer();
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
				// Only set fields are written; e.g. a slot with only solt_index set encodes just
				// tag 0, and a finish time of 0 is sent only if it was assigned.
				if(this.has_field.has_field(0)) {
					this.serialize.write_integer (this.solt_index, 0);
				}
				if(this.has_field.has_field(1)) {
					this.serialize.write_integer (this.poke_ball_tag, 1);
				}
				if(this.has_field.has_field(2)) {
					this.serialize.write_integer (this.poke_ball_rank, 2);
				}
				if(this.has_field.has_field(3)) {
					this.serialize.write_integer (this.research_finish_time, 3);
				}
				return this.serialize.close();
			}
			private static int max_field_count = 4;
		}
	}
}
