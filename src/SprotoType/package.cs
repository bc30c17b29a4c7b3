using Sproto;

namespace SprotoType
{
	/// <summary>
	/// The header in front of every message on the wire: type is the tag of a request or push and is
	/// left out of a reply; session pairs a reply with its request and is left out when no reply is
	/// expected.
	/// </summary>
	public class package : SprotoTypeBase
	{
		private static int max_field_count = 2;

		private long _type;
		private long _session;
		public package() : base(max_field_count) {}
		public package(byte[] buffer) : base(max_field_count, buffer)
		{
			decode();
		}
		public long type
		{
			get{ return _type;}
			set{
				has_field.set_field(0, true);
				_type = value;
			}
		}
		public bool HasType
		{
			get { return has_field.has_field(0);}
		}
		public long session
		{
			get{ return _session;}
			set{
				has_field.set_field(1, true);
				_session = value;
			}
		}
		public bool HasSession
		{
			get { return has_field.has_field(1);}
		}

		protected override void decode()
		{
			int tag = -1;
			while (-1 != (tag = deserialize.read_tag()))
			{
				switch (tag)
				{
					case 0 :
						this.type = deserialize.read_integer();
						break;
					case 1 :
						this.session = deserialize.read_integer();
						break;
					default:
						deserialize.read_unknow_data();
						break;
				}
			}
		}

		public override int encode(SprotoStream stream)
		{
			serialize.open(stream);
			if (has_field.has_field(0))
			{
				serialize.write_integer(type, 0);
			}
			if (has_field.has_field(1))
			{
				serialize.write_integer(session, 1);
			}
			return serialize.close();
		}
	}
}
