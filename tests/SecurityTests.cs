/*
 * Round-trips text through MySecurityManager's RSA and AES helpers and checks that bad RSA input
 * gives an empty string. It also checks SHA-256 hashing and random strings.
 */
using System.Linq;
using System.Security.Cryptography;
using Xunit;
using static MySecurityManager;

public class SecurityTests
{
	[Fact]
	public void RsaAndAesRoundTripAndBadRsaKeysGiveEmpty()
	{
		RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
		string text = "Pregunta 12: ñandú", key = GetRandomString(32), pub = rsa.ToXmlString(false);
		string rsaText = RSA_Encrypt(text, pub), aesText = AES_Encrypt(text, key);
		Assert.Equal(text, RSA_Decrypt(rsaText, rsa.ToXmlString(true)));
		Assert.NotEqual(text, aesText);
		Assert.Equal(text, AES_Decrypt(aesText, key));
		Assert.Equal("", RSA_Encrypt(text, "no key"));
		// 200 characters exceed what one 1024-bit RSA block can hold.
		Assert.Equal("", RSA_Encrypt(new string('a', 200), pub));
		// Decrypting needs the private key; the public-only XML gives an empty string.
		Assert.Equal("", RSA_Decrypt(rsaText, pub));
	}

	[Fact]
	public void HashesAndRandomStrings()
	{
		string hash = SHA256_hash("clave");
		Assert.True(hash.Length >= 32);
		Assert.Equal(hash, SHA256_hash("clave"));
		Assert.NotEqual(hash, SHA256_hash("clave2"));
		string s = GetRandomString(40);
		Assert.Equal(40, s.Length);
		Assert.True(s.All(c => "0123456789abcdefghijklmnopqrstuvwxABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(c) >= 0));
		Assert.NotEqual(s, GetRandomString(40));
	}
}
