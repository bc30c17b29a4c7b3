// Stand-in for the JPEG writer behind UnityEngine.Texture2D.EncodeToJPG: baseline JPEG, 4:4:4 YCbCr.
using System;
using System.IO;

namespace UnityEngine
{
	static class JpegEncoder
	{
		static readonly int[] ZigZag =
		{
			0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
			35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63,
		};

		// The example luminance table of the JPEG standard (Annex K), in natural order.
		static readonly int[] BaseQuant =
		{
			16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56,
			14, 17, 22, 29, 51, 87, 80, 62, 18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92,
			49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99,
		};

		// Plain Huffman tables: every DC size (0-11) gets a 4-bit code, every AC symbol an 8-bit code.
		static readonly byte[] DcSymbols = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
		static readonly byte[] AcSymbols = MakeAcSymbols();

		// Cos[x * 8 + u] = cos((2x + 1) u pi / 16)
		static readonly double[] Cos = MakeCos();

		static double[] MakeCos()
		{
			double[] t = new double[64];
			for (int x = 0; x < 8; x++)
				for (int u = 0; u < 8; u++) t[x * 8 + u] = Math.Cos((2 * x + 1) * u * Math.PI / 16);
			return t;
		}

		static byte[] MakeAcSymbols()
		{
			var list = new System.Collections.Generic.List<byte> { 0x00, 0xF0 };
			for (int run = 0; run < 16; run++)
				for (int size = 1; size <= 10; size++) list.Add((byte)(run << 4 | size));
			return list.ToArray();
		}

		/// <summary>
		/// Like Unity, quality is clamped to 1..100. Unlike Unity, all three components share the
		/// one luminance table, and every Huffman code has a fixed length. So the bytes written
		/// differ from Unity's, and a file usually comes out larger than it would with the standard
		/// variable-length tables at the same quality.
		/// </summary>
		public static byte[] Encode(Color32[] pixels, int width, int height, int quality)
		{
			quality = Math.Clamp(quality, 1, 100);
			int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
			int[] quant = new int[64];
			for (int i = 0; i < 64; i++) quant[i] = Math.Clamp((BaseQuant[i] * scale + 50) / 100, 1, 255);

			var ms = new MemoryStream();
			void Marker(int m) { ms.WriteByte(0xFF); ms.WriteByte((byte)m); }
			void Word(int v) { ms.WriteByte((byte)(v >> 8)); ms.WriteByte((byte)v); }

			Marker(0xD8);
			Marker(0xE0); Word(16); ms.Write(new byte[] { (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
			Marker(0xDB); Word(67); ms.WriteByte(0);
			for (int k = 0; k < 64; k++) ms.WriteByte((byte)quant[ZigZag[k]]);
			Marker(0xC0); Word(17); ms.WriteByte(8); Word(height); Word(width); ms.WriteByte(3);
			for (int c = 1; c <= 3; c++) { ms.WriteByte((byte)c); ms.WriteByte(0x11); ms.WriteByte(0); }
			WriteHuffman(ms, 0x00, 4, DcSymbols);
			WriteHuffman(ms, 0x10, 8, AcSymbols);
			Marker(0xDA); Word(12); ms.WriteByte(3);
			for (int c = 1; c <= 3; c++) { ms.WriteByte((byte)c); ms.WriteByte(0x00); }
			ms.WriteByte(0); ms.WriteByte(63); ms.WriteByte(0);

			int[] dcCode = Codes(DcSymbols, 4, 12), acCode = Codes(AcSymbols, 8, 256);
			var bits = new BitWriter(ms);
			int[] prevDc = new int[3];
			float[][] block = { new float[64], new float[64], new float[64] };
			for (int by = 0; by < height; by += 8)
				for (int bx = 0; bx < width; bx += 8)
				{
					for (int y = 0; y < 8; y++)
						for (int x = 0; x < 8; x++)
						{
							// Textures run bottom-up; JPEG rows run top-down. Edge blocks repeat the last pixel.
							int px = Math.Min(bx + x, width - 1), py = height - 1 - Math.Min(by + y, height - 1);
							Color32 p = pixels.Length > 0 ? pixels[py * width + px] : default;
							block[0][y * 8 + x] = 0.299f * p.r + 0.587f * p.g + 0.114f * p.b - 128f;
							block[1][y * 8 + x] = -0.168736f * p.r - 0.331264f * p.g + 0.5f * p.b;
							block[2][y * 8 + x] = 0.5f * p.r - 0.418688f * p.g - 0.081312f * p.b;
						}
					for (int c = 0; c < 3; c++)
						prevDc[c] = EncodeBlock(bits, block[c], quant, prevDc[c], dcCode, acCode);
				}
			bits.Flush();
			Marker(0xD9);
			return ms.ToArray();
		}

		static void WriteHuffman(MemoryStream ms, int classAndId, int length, byte[] symbols)
		{
			ms.WriteByte(0xFF); ms.WriteByte(0xC4);
			int len = 2 + 1 + 16 + symbols.Length;
			ms.WriteByte((byte)(len >> 8)); ms.WriteByte((byte)len);
			ms.WriteByte((byte)classAndId);
			for (int i = 1; i <= 16; i++) ms.WriteByte((byte)(i == length ? symbols.Length : 0));
			ms.Write(symbols);
		}

		// Canonical codes: with one code length, the codes are 0, 1, 2 ... in symbol order.
		static int[] Codes(byte[] symbols, int length, int size)
		{
			int[] codes = new int[size];
			for (int i = 0; i < symbols.Length; i++) codes[symbols[i]] = i;
			return codes;
		}

		static int EncodeBlock(BitWriter bits, float[] data, int[] quant, int prevDc, int[] dcCode, int[] acCode)
		{
			// Separable 2D DCT-II: rows, then columns.
			double[] tmp = new double[64];
			for (int y = 0; y < 8; y++)
				for (int u = 0; u < 8; u++)
				{
					double sum = 0;
					for (int x = 0; x < 8; x++) sum += data[y * 8 + x] * Cos[x * 8 + u];
					tmp[y * 8 + u] = sum;
				}
			int[] q = new int[64];
			for (int u = 0; u < 8; u++)
				for (int v = 0; v < 8; v++)
				{
					double sum = 0;
					for (int y = 0; y < 8; y++) sum += tmp[y * 8 + u] * Cos[y * 8 + v];
					double cu = u == 0 ? Math.Sqrt(0.5) : 1, cv = v == 0 ? Math.Sqrt(0.5) : 1;
					int i = v * 8 + u;
					q[i] = (int)Math.Round(0.25 * cu * cv * sum / quant[i]);
				}

			int diff = q[0] - prevDc;
			int dcSize = SizeOf(diff);
			bits.Write(dcCode[dcSize], 4);
			if (dcSize > 0) bits.Write(Amplitude(diff, dcSize), dcSize);

			int run = 0;
			for (int k = 1; k < 64; k++)
			{
				int v = q[ZigZag[k]];
				if (v == 0) { run++; continue; }
				while (run > 15) { bits.Write(acCode[0xF0], 8); run -= 16; }
				int size = SizeOf(v);
				bits.Write(acCode[run << 4 | size], 8);
				bits.Write(Amplitude(v, size), size);
				run = 0;
			}
			if (run > 0) bits.Write(acCode[0x00], 8);
			return q[0];
		}

		static int SizeOf(int v)
		{
			v = Math.Abs(v);
			int n = 0;
			while (v > 0) { n++; v >>= 1; }
			return n;
		}

		static int Amplitude(int v, int size) => v >= 0 ? v : v + (1 << size) - 1;

		sealed class BitWriter
		{
			readonly Stream m_Out;
			int m_Buffer;
			int m_Count;

			public BitWriter(Stream output) { m_Out = output; }

			public void Write(int value, int length)
			{
				for (int i = length - 1; i >= 0; i--)
				{
					m_Buffer = m_Buffer << 1 | (value >> i & 1);
					if (++m_Count == 8) Emit();
				}
			}

			void Emit()
			{
				m_Out.WriteByte((byte)m_Buffer);
				if (m_Buffer == 0xFF) m_Out.WriteByte(0);
				m_Buffer = 0;
				m_Count = 0;
			}

			public void Flush()
			{
				while (m_Count != 0) { m_Buffer = m_Buffer << 1 | 1; if (++m_Count == 8) Emit(); }
			}
		}
	}
}
