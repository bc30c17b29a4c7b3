// Stand-in for the sproto C# runtime: reads one message in the sproto wire format (the layout is
// described at the top of SprotoTypeSerialize.cs). read_tag walks the field words; the read_*
// members then give the current field's value, and read_unknow_data passes over a field that
// the reader doesn't know.
using System;
using System.Collections.Generic;
using System.Text;

namespace Sproto
{
	public class SprotoTypeDeserialize
	{
		private byte[] data;
		private int fieldPos;
		private int fieldCount;
		private int fieldIndex;
		private int dataPos;
		private int tag;

		private bool isData;
		private long inlineValue;
		private int blockStart;
		private int blockLength;

		public SprotoTypeDeserialize() {}

		public SprotoTypeDeserialize(byte[] data)
		{
			init(data, 0, data.Length);
		}

		public void init(byte[] data, int offset, int length)
		{
			this.data = data;
			if (length < 2) throw new Exception("sproto: message too short");
			fieldCount = ReadUInt16(offset);
			fieldPos = offset + 2;
			fieldIndex = 0;
			dataPos = fieldPos + 2 * fieldCount;
			if (dataPos > offset + length) throw new Exception("sproto: field part past the end");
			tag = -1;
		}

		/// <summary>Where the message ends: the header, the fields and every data block.</summary>
		public int end()
		{
			int pos = dataPos;
			for (int i = fieldIndex; i < fieldCount; i++)
			{
				if (ReadUInt16(fieldPos + 2 * i) == 0) pos += 4 + (int)ReadUInt32(pos);
			}
			return pos;
		}

		private int ReadUInt16(int at)
		{
			if (at + 2 > data.Length) throw new Exception("sproto: read past the end");
			return data[at] | (data[at + 1] << 8);
		}

		private uint ReadUInt32(int at)
		{
			if (at + 4 > data.Length) throw new Exception("sproto: read past the end");
			return (uint)(data[at] | (data[at + 1] << 8) | (data[at + 2] << 16) | (data[at + 3] << 24));
		}

		private long ReadInt64(int at)
		{
			return (long)ReadUInt32(at) | ((long)ReadUInt32(at + 4) << 32);
		}

		/// <summary>Moves to the next field and returns its tag, or -1 after the last.</summary>
		public int read_tag()
		{
			while (fieldIndex < fieldCount)
			{
				int word = ReadUInt16(fieldPos + 2 * fieldIndex);
				fieldIndex++;
				if ((word & 1) != 0)
				{
					tag += (word + 1) / 2;
					continue;
				}
				tag++;
				isData = word == 0;
				if (isData)
				{
					blockLength = (int)ReadUInt32(dataPos);
					blockStart = dataPos + 4;
					if (blockLength < 0 || blockStart + blockLength > data.Length) throw new Exception("sproto: data block past the end");
					dataPos = blockStart + blockLength;
				}
				else
				{
					inlineValue = word / 2 - 1;
				}
				return tag;
			}
			return -1;
		}

		public long read_integer()
		{
			if (!isData) return inlineValue;
			if (blockLength == 4) return (int)ReadUInt32(blockStart);
			if (blockLength == 8) return ReadInt64(blockStart);
			throw new Exception("sproto: integer of size " + blockLength);
		}

		public bool read_boolean()
		{
			if (isData) throw new Exception("sproto: boolean in the data part");
			return inlineValue != 0;
		}

		public string read_string()
		{
			return Encoding.UTF8.GetString(Block());
		}

		private byte[] Block()
		{
			if (!isData) throw new Exception("sproto: expected a data block");
			byte[] b = new byte[blockLength];
			Array.Copy(data, blockStart, b, 0, blockLength);
			return b;
		}

		public List<long> read_integer_list()
		{
			List<long> list = new List<long>();
			byte[] b = Block();
			if (b.Length == 0) return list;
			int size = b[0];
			if ((size != 4 && size != 8) || (b.Length - 1) % size != 0) throw new Exception("sproto: bad integer array");
			for (int at = 1; at < b.Length; at += size)
			{
				long v = (long)(uint)(b[at] | (b[at + 1] << 8) | (b[at + 2] << 16) | (b[at + 3] << 24));
				if (size == 8) v |= (long)(uint)(b[at + 4] | (b[at + 5] << 8) | (b[at + 6] << 16) | (b[at + 7] << 24)) << 32;
				else v = (int)v;
				list.Add(v);
			}
			return list;
		}

		private List<byte[]> Elements()
		{
			List<byte[]> list = new List<byte[]>();
			byte[] b = Block();
			int at = 0;
			while (at < b.Length)
			{
				if (at + 4 > b.Length) throw new Exception("sproto: bad array element");
				int len = b[at] | (b[at + 1] << 8) | (b[at + 2] << 16) | (b[at + 3] << 24);
				at += 4;
				if (len < 0 || at + len > b.Length) throw new Exception("sproto: bad array element");
				byte[] e = new byte[len];
				Array.Copy(b, at, e, 0, len);
				list.Add(e);
				at += len;
			}
			return list;
		}

		public List<string> read_string_list()
		{
			return Elements().ConvertAll(e => Encoding.UTF8.GetString(e));
		}

		public T read_obj<T>() where T : SprotoTypeBase, new()
		{
			T obj = new T();
			obj.init(Block());
			return obj;
		}

		public List<T> read_obj_list<T>() where T : SprotoTypeBase, new()
		{
			return Elements().ConvertAll(e =>
			{
				T obj = new T();
				obj.init(e);
				return obj;
			});
		}

		/// <summary>The field's block, if it has one, was already passed by read_tag.</summary>
		public void read_unknow_data()
		{
		}
	}
}
