// Stand-in for the sproto C# runtime: a growable byte buffer that encoders write into.
using System;

namespace Sproto
{
	public class SprotoStream
	{
		private byte[] buffer;
		private int pos;

		public SprotoStream() : this(128) {}

		public SprotoStream(int capacity)
		{
			buffer = new byte[Math.Max(capacity, 16)];
		}

		public byte[] Buffer { get { return buffer; } }

		/// <summary>Write position; the bytes before it are the stream's contents.</summary>
		public int Position { get { return pos; } }

		public void Seek(int position)
		{
			Expand(position);
			pos = position;
		}

		private void Expand(int size)
		{
			if (size <= buffer.Length) return;
			int n = buffer.Length;
			while (n < size) n *= 2;
			Array.Resize(ref buffer, n);
		}

		public void WriteByte(byte b)
		{
			Expand(pos + 1);
			buffer[pos++] = b;
		}

		public void Write(byte[] data, int offset, int count)
		{
			Expand(pos + count);
			Array.Copy(data, offset, buffer, pos, count);
			pos += count;
		}

		public void WriteUInt16(int v)
		{
			WriteByte((byte)(v & 0xff));
			WriteByte((byte)((v >> 8) & 0xff));
		}

		public void WriteUInt32(uint v)
		{
			for (int i = 0; i < 4; i++) WriteByte((byte)((v >> (8 * i)) & 0xff));
		}

		public void WriteInt64(long v)
		{
			for (int i = 0; i < 8; i++) WriteByte((byte)((v >> (8 * i)) & 0xff));
		}

		/// <summary>A copy of the bytes written so far.</summary>
		public byte[] ToArray()
		{
			byte[] r = new byte[pos];
			Array.Copy(buffer, r, pos);
			return r;
		}
	}
}
