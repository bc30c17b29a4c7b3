using System.Text;

/// <summary>
/// Base of the byte ciphers: EncryptEx and DecryptEx with a pass phrase, whose bytes come from Encode.
/// </summary>
public abstract class CryptoBase
{
    protected static readonly Encoding Encode = Encoding.UTF8;

    public abstract byte[] EncryptEx(byte[] data, string pass);

    public abstract byte[] DecryptEx(byte[] data, string pass);
}
