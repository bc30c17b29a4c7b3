// Stand-in for the sproto C# runtime: the base of every generated message type.
namespace Sproto
{
	public abstract class SprotoTypeBase
	{
		protected SprotoTypeFieldOP has_field;
		protected SprotoTypeSerialize serialize;
		protected SprotoTypeDeserialize deserialize;

		protected SprotoTypeBase(int max_field_count)
		{
			has_field = new SprotoTypeFieldOP(max_field_count);
			serialize = new SprotoTypeSerialize(max_field_count);
			deserialize = new SprotoTypeDeserialize();
		}

		protected SprotoTypeBase(int max_field_count, byte[] data) : this(max_field_count)
		{
			deserialize.init(data, 0, data.Length);
		}

		/// <summary>Decodes data[offset..offset+length) into this message; returns the bytes read.</summary>
		public int init(byte[] data, int offset, int length)
		{
			has_field.clear_field();
			deserialize.init(data, offset, length);
			decode();
			return deserialize.end() - offset;
		}

		public int init(byte[] data)
		{
			return init(data, 0, data.Length);
		}

		public abstract int encode(SprotoStream stream);

		public byte[] encode()
		{
			SprotoStream stream = new SprotoStream();
			encode(stream);
			return stream.ToArray();
		}

		protected abstract void decode();

		/// <summary>The size of the message in the wire format.</summary>
		public int GetSize()
		{
			return encode().Length;
		}
	}
}
