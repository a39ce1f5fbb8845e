/*
 * Static helpers that turn strings into Base64 ciphertext and back with RSA or AES, produce a
 * padded Base64 SHA-1 digest, and build random alphanumeric strings. No method keeps state between
 * calls: RSA keys arrive as XML strings, AES keys as plain strings whose UTF-8 bytes become the
 * key, and each call builds its own provider. Each encrypt method must be paired with its decrypt
 * method and a matching key, since the Base64 output of one is the input of the other.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.IO;
using System;
using System.Text;

public class MySecurityManager : MonoBehaviour
{
	/// <summary>
	/// Loads the public key from its XML form, encrypts the UTF-8 bytes with PKCS#1 v1.5 padding
	/// (the false argument) and returns Base64. Any exception, such as malformed XML or text too
	/// long for the key size, yields an empty string instead.
	/// </summary>
	public static string RSA_Encrypt(string getValue, string pubKey)
	{
		try
		{
			RSACryptoServiceProvider rsaCSP = new RSACryptoServiceProvider();
			rsaCSP.FromXmlString(pubKey);
             
			//encode getValue to byte[]
			byte[] plainBytes = new UTF8Encoding().GetBytes(getValue);
 
			//encrypted
			byte[] encryptedBytes = rsaCSP.Encrypt(plainBytes, false);
 
			//convert encrypted data to string base64
			return System.Convert.ToBase64String(encryptedBytes);
		}
		catch(Exception e)
		{
			return string.Empty;
		}
	}
 
	/// <summary>
	/// Reverses RSA_Encrypt with the XML private key. Bad Base64, a wrong key or a failed padding
	/// check all end in the catch and return an empty string, so callers cannot tell a failure from
	/// an empty plaintext.
	/// </summary>
	public static string RSA_Decrypt(string getValue, string priKey)
	{
		try
		{
			RSACryptoServiceProvider rsaCSP = new RSACryptoServiceProvider();
			rsaCSP.FromXmlString(priKey);
			
			//get string to byte[]
			byte[] encryptedBytes = System.Convert.FromBase64String(getValue);
			//decrypt byte[]
			byte[] decryptedBytes = rsaCSP.Decrypt(encryptedBytes, false);
			//decode byte[] to string
			string plainText = new UTF8Encoding().GetString(decryptedBytes, 0, decryptedBytes.Length);
			return plainText;
		}
		catch(Exception e)
		{
			return string.Empty;
		}
	}
      
     public static string AES_Encrypt(string _plaintext,string _key)
    {
        string encrypted_string = string.Empty;
        byte[] encrypted;
        // The IV is the key's first 16 characters, so _key must be at least 16 characters long or
        // Substring throws, and those characters must encode to exactly 16 UTF-8 bytes.
        string IV = _key.Substring(0,16);
 
        using (AesManaged aes = new AesManaged())
        {
            // The UTF-8 length of _key must be 16, 24 or 32 bytes for AES to accept it; for
            // example, a 32-character ASCII key gives AES-256.
            aes.Key = Encoding.UTF8.GetBytes(_key);
            aes.IV = Encoding.UTF8.GetBytes(IV);
 
            ICryptoTransform encryptor = aes.CreateEncryptor();
 
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(_plaintext);
 
                    csEncrypt.Write(bytes, 0, bytes.Length);
                    // FlushFinalBlock pads and writes the last block, so it must run before the
                    // MemoryStream is read.
                    csEncrypt.FlushFinalBlock();
 
                    encrypted = msEncrypt.ToArray();
                    encrypted_string = Convert.ToBase64String(encrypted);
                }
            }
        }
		return encrypted_string;
    }
 
    /// <summary>
    /// Uses the same key and IV derivation as AES_Encrypt. Unlike the RSA methods it has no catch,
    /// so bad Base64 or a wrong key throws to the caller.
    /// </summary>
    public static string AES_Decrypt(string _encryptedtext,string _key)
    {
        string plaintext = string.Empty;
		string IV = _key.Substring(0,16);
		
        using (AesManaged aes = new AesManaged())
        {
       		aes.Key = Encoding.UTF8.GetBytes(_key);
            aes.IV = Encoding.UTF8.GetBytes(IV);
 
            ICryptoTransform decryptor = aes.CreateDecryptor();
 
            using (MemoryStream msDecrypt = new MemoryStream())
            {
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Write))
                {
                    byte[] bytes = Convert.FromBase64String(_encryptedtext);
                    csDecrypt.Write(bytes, 0, bytes.Length);
                    // Flushing checks and strips the padding and emits the last plaintext block
                    // before the stream is read.
                    csDecrypt.FlushFinalBlock();
 
                    byte[] decryptedBytes = msDecrypt.ToArray();
 
                    plaintext = new UTF8Encoding().GetString(decryptedBytes, 0, decryptedBytes.Length);
                }
            }
        }
 
        return plaintext;
    }
      
     /// <summary>
     /// Hashes the UTF-8 text with SHA-1 and Base64-encodes it. The 20-byte digest always gives 28
     /// characters, so the loop appends four 'a' characters to reach a 32-character result.
     /// </summary>
     public static string SHA256_hash(string unhashed)
    {
        SHA1Managed sha1hasher = new SHA1Managed();
        UTF8Encoding encoder = new UTF8Encoding();
 
        sha1hasher.ComputeHash(encoder.GetBytes(unhashed.ToCharArray()));
 
        //Convert to a string
        string output = Convert.ToBase64String(sha1hasher.Hash);
        while (output.Length < 32)
            output += "a";
        return output;
    }
      
    public static string GetRandomString(int length)
    {
        string result = string.Empty;
 
        // This alphabet has 60 symbols, and each character is picked by value % 60. For example, a
        // random value of 125 gives index 5, the character '5'.
        string characters = "0123456789abcdefghijklmnopqrstuvwxABCDEFGHIJKLMNOPQRSTUVWXYZ";
 
        using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
        {
            byte[] buffer = new byte[4];
            // Each pass draws four fresh bytes for one character; a length of zero or less returns
            // an empty string.
            while (result.Length < length)
            {
                rng.GetBytes(buffer);
                uint value = BitConverter.ToUInt32(buffer, 0);
                result += characters[(int)(value % (uint)characters.Length)];
            }
        }
        return  result;
    }
}
