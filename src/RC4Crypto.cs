/// <summary>
/// RC4 stream cipher: GetKey builds a 256-entry byte permutation from the pass bytes, and EncryptEx
/// walks that permutation to make one keystream byte per data byte and XORs it in. Because XOR with
/// the same keystream undoes itself, DecryptEx just calls EncryptEx.
/// </summary>
public class RC4Crypto : CryptoBase
{
    public static RC4Crypto RC4 = new RC4Crypto();
    public RC4Crypto()
        : base()
    {
    }

    public override byte[] EncryptEx(byte[] data, string pass)
    {
        // A null data or pass yields null rather than throwing.
        if ((null == data) || (null == pass))
        {
            return null;
        }

        byte[] outdata = new byte[data.Length];
        long i = 0;
        long j = 0;

        // The state is rebuilt on every call, so the shared static instance keeps no state between
        // calls.
        byte[] mBox = GetKey(Encode.GetBytes(pass), 256);

        // 加密
        for (long offset = 0; offset < data.Length; offset++)
        {
            i = (i + 1) % mBox.Length;
            j = (j + mBox[i]) % mBox.Length;
            byte temp = mBox[i];
            mBox[i] = mBox[j];
            mBox[j] = temp;
            byte a = data[offset];
            byte b = mBox[(mBox[i] + mBox[j]) % mBox.Length];
            outdata[offset] = (byte)(a ^ b);
        }

        return outdata;
    }

    public override byte[] DecryptEx(byte[] data, string pass)
    {
        return EncryptEx(data, pass);
    }
    private static byte[] GetKey(byte[] pass, int kLen)
    {
        byte[] mBox = new byte[kLen]; for (long i = 0; i < kLen; i++)
        {
            mBox[i] = (byte)i;
        }
        long j = 0;
        for (long i = 0; i < kLen; i++)
        {
            // A pass that encodes to zero bytes makes i % pass.Length throw DivideByZeroException.
            j = (j + mBox[i] + pass[i % pass.Length]) % kLen;
            byte temp = mBox[i];
            mBox[i] = mBox[j];
            mBox[j] = temp;
        }
        return mBox;
    }
}
