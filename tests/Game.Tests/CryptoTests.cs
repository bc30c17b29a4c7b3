using System.Text;
using Xunit;

public class CryptoTests
{
	// RC4Crypto is the game's RC4 stream cipher (nothing in the game calls it yet): it must give
	// RC4's published test vector, and decrypting gives the plain text back.
	[Fact]
	public void Rc4GivesTheKnownCipherTextAndItsPlainTextBack()
	{
		byte[] plain = Encoding.UTF8.GetBytes("Plaintext");
		byte[] cipher = RC4Crypto.RC4.EncryptEx(plain, "Key");

		Assert.Equal(new byte[] { 0xBB, 0xF3, 0x16, 0xE8, 0xD9, 0x40, 0xAF, 0x0A, 0xD3 }, cipher);
		Assert.Equal(plain, RC4Crypto.RC4.DecryptEx(cipher, "Key"));
	}
}
