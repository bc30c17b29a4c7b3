// Stand-in for the sproto C# runtime: writes one message in the sproto wire format.
// A message is a 16-bit field count, then one 16-bit word per field, then the data part.
// A field word of 0 means its value is the next data block (a 32-bit length, then the bytes);
// an even word n holds the small value n/2-1 inline; an odd word n skips (n+1)/2 tags.
// Integers that don't fit inline are data blocks of 4 or 8 bytes; strings and structs are blocks
// of their bytes; arrays are blocks holding, for integers, the element size and the elements,
// and for strings and structs each element as its own block.
using System.Collections.Generic;
using System.Text;

namespace Sproto
{
	public class SprotoTypeSerialize
	{
		private const int MaxInline = 0x7ffe;

		private SprotoStream stream;
		private readonly List<int> fieldWords = new List<int>();
		private readonly SprotoStream data = new SprotoStream();
		private int lastTag;

		public SprotoTypeSerialize(int max_field_count) {}

		public void open(SprotoStream stream)
		{
			this.stream = stream;
			fieldWords.Clear();
			data.Seek(0);
			lastTag = -1;
		}

		/// <summary>Writes the whole message to the stream and returns its size in bytes.</summary>
		public int close()
		{
			int start = stream.Position;
			stream.WriteUInt16(fieldWords.Count);
			foreach (int w in fieldWords) stream.WriteUInt16(w);
			stream.Write(data.Buffer, 0, data.Position);
			return stream.Position - start;
		}

		private void Field(int tag, int word)
		{
			int skip = tag - lastTag - 1;
			if (skip > 0) fieldWords.Add(2 * skip - 1);
			fieldWords.Add(word);
			lastTag = tag;
		}

		private void Block(int tag, byte[] bytes)
		{
			Field(tag, 0);
			data.WriteUInt32((uint)bytes.Length);
			data.Write(bytes, 0, bytes.Length);
		}

		public void write_integer(long value, int tag)
		{
			if (value >= 0 && value <= MaxInline)
			{
				Field(tag, (int)(value + 1) * 2);
				return;
			}
			SprotoStream s = new SprotoStream(8);
			if (value >= int.MinValue && value <= int.MaxValue) s.WriteUInt32((uint)(int)value);
			else s.WriteInt64(value);
			Block(tag, s.ToArray());
		}

		public void write_integer(List<long> values, int tag)
		{
			if (values == null) return;
			SprotoStream s = new SprotoStream();
			if (values.Count > 0)
			{
				bool small = values.TrueForAll(v => v >= int.MinValue && v <= int.MaxValue);
				s.WriteByte((byte)(small ? 4 : 8));
				foreach (long v in values)
				{
					if (small) s.WriteUInt32((uint)(int)v);
					else s.WriteInt64(v);
				}
			}
			Block(tag, s.ToArray());
		}

		public void write_boolean(bool value, int tag)
		{
			Field(tag, value ? 4 : 2);
		}

		public void write_string(string value, int tag)
		{
			if (value == null) return;
			Block(tag, Encoding.UTF8.GetBytes(value));
		}

		public void write_string(List<string> values, int tag)
		{
			if (values == null) return;
			SprotoStream s = new SprotoStream();
			foreach (string v in values)
			{
				byte[] b = Encoding.UTF8.GetBytes(v ?? string.Empty);
				s.WriteUInt32((uint)b.Length);
				s.Write(b, 0, b.Length);
			}
			Block(tag, s.ToArray());
		}

		public void write_obj<T>(T obj, int tag) where T : SprotoTypeBase
		{
			if (obj == null) return;
			Block(tag, obj.encode());
		}

		public void write_obj<T>(List<T> objs, int tag) where T : SprotoTypeBase
		{
			if (objs == null) return;
			SprotoStream s = new SprotoStream();
			foreach (T obj in objs)
			{
				byte[] b = obj.encode();
				s.WriteUInt32((uint)b.Length);
				s.Write(b, 0, b.Length);
			}
			Block(tag, s.ToArray());
		}
	}
}
