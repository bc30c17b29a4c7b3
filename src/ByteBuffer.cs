using System.IO;

/// <summary>
/// A growing byte buffer: bytes are appended with WriteBytes and read back whole with ToBytes.
/// </summary>
public class ByteBuffer
{
    private MemoryStream _stream;

    private ByteBuffer()
    {
        _stream = new MemoryStream();
    }

    public static ByteBuffer Create()
    {
        return new ByteBuffer();
    }

    /// <summary>
    /// Appends count bytes of buffer, starting at offset.
    /// </summary>
    public void WriteBytes(byte[] buffer, int offset, int count)
    {
        _stream.Write(buffer, offset, count);
    }

    /// <summary>
    /// A copy of everything written so far.
    /// </summary>
    public byte[] ToBytes()
    {
        return _stream.ToArray();
    }
}
