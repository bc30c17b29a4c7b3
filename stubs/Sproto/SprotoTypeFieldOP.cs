// Stand-in for the sproto C# runtime: the presence flags of a message's fields, one per tag.
namespace Sproto
{
	public class SprotoTypeFieldOP
	{
		private readonly bool[] fields;

		public SprotoTypeFieldOP(int max_field_count)
		{
			fields = new bool[max_field_count];
		}

		public bool has_field(int bit)
		{
			return bit >= 0 && bit < fields.Length && fields[bit];
		}

		public void set_field(int bit, bool value)
		{
			fields[bit] = value;
		}

		public void clear_field()
		{
			for (int i = 0; i < fields.Length; i++) fields[i] = false;
		}
	}
}
