/*
 * Converts numeric values between the host's byte order and big- or little-endian order. Each
 * public overload checks BitConverter.IsLittleEndian and either returns the value unchanged or
 * passes it to the matching private swapByteOrder overload. Because swapping bytes twice gives
 * back the original value, the same call works for both reading and writing.
 */
using System;
using UnityEngine;

public class Converter
{
	public static int GetBigEndian(int value)
    {
        if (BitConverter.IsLittleEndian)
            {
            return swapByteOrder(value);
            }
        return value;
    }

    public static ushort GetBigEndian(ushort value)
    {
        if (BitConverter.IsLittleEndian)
        {
            return swapByteOrder(value);
        }
        return value;
    }

    public static uint GetBigEndian(uint value)
    {
        if (BitConverter.IsLittleEndian)
        {
            return swapByteOrder(value);
        }
        return value;
    }

    public static long GetBigEndian(long value)
    {
        if (BitConverter.IsLittleEndian)
        {
            return swapByteOrder(value);
        }
        return value;
    }

    public static double GetBigEndian(double value)
    {
        if (BitConverter.IsLittleEndian)
        {
            return swapByteOrder(value);
        }
        return value;
    }

    public static float GetBigEndian(float value)
    {
        if (BitConverter.IsLittleEndian)
        {
            // There is no float overload of swapByteOrder, so the four bytes are read as an int,
            // swapped, and read back as a float; the bit pattern is reordered, not the numeric
            // value.
            return BitConverter.ToSingle(BitConverter.GetBytes(swapByteOrder(BitConverter.ToInt32(BitConverter.GetBytes(value), 0))), 0);
        }
        return value;
    }

    public static int GetLittleEndian(int value)
    {
        if (BitConverter.IsLittleEndian)
        {
            return value;
        }
        return swapByteOrder(value);
    }

    public static uint GetLittleEndian(uint value)
    {
        if (BitConverter.IsLittleEndian)
        {
            return value;
        }
        return swapByteOrder(value);
    }

    public static ushort GetLittleEndian(ushort value)
    {
        if (BitConverter.IsLittleEndian)
        {
            return value;
        }
        return swapByteOrder(value);
    }

    public static double GetLittleEndian(double value)
    {
        if (BitConverter.IsLittleEndian)
        {
            return value;
        }
        return swapByteOrder(value);
    }

    private static int swapByteOrder(int value)
    {
        // Each byte moves to its mirror slot. For 0x11223344 the four terms are 0x11, 0x2200,
        // 0x330000 and 0x44000000, which combine to 0x44332211. The masks remove the sign bits
        // that a right shift copies in for negative values.
        int rst = (int)(((value >> 24) & 0xFF) | ((value >> 8) & 0xFF00) | ((value << 8) & 0xFF0000) | (int)((value << 24) & 0xFF000000));
        return rst;
    }

    private static long swapByteOrder(long value)
    {
        // Shifting as ulong fills with zeros rather than sign bits, so no byte picks up stray high
        // bits before masking.
        var val = (ulong)value;
        var rst = (val >> 56 & 0xFF
        ) | (val >> 40 & 0xFF00
        ) | (val >> 24 & 0xFF0000
        ) | (val >> 8 & 0xFF000000
        ) | (val << 8 & 0xFF00000000
        ) | (val << 24 & 0xFF0000000000
        ) | val << 40 & 0xFF000000000000
        | val << 56 & 0xFF00000000000000;

        return (long)rst;
    }

    private static ushort swapByteOrder(ushort value)
    {
        return (ushort)(((value >> 8) & 0xFF) | ((value << 8) & 0xFF00));
    }

    private static uint swapByteOrder(uint value)
    {
        uint rst = (uint)(((value >> 24) & 0xFF) | ((value >> 8) & 0xFF00) | ((value << 8) & 0xFF0000) | (uint)((value << 24) & 0xFF000000));
        return rst;
    }

    private static double swapByteOrder(double value)
    {
        byte[] buffer = BitConverter.GetBytes(value);
        // Reversing all eight bytes is the byte swap for a double.
        Array.Reverse(buffer,0,buffer.Length);

        return BitConverter.ToDouble(buffer, 0);
    }
}
