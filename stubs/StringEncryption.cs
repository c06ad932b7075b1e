// A small working replacement of outside code (a DES string helper), written from the game's
// callers: SaveLoad.cs encrypts with EncryptDES; DecryptDES is the one member its loads need.
using System;
using System.Security.Cryptography;
using System.Text;

public static class StringEncryption
{
	// Fixed 8-byte key and IV, as DES needs.
	static readonly byte[] Key = Encoding.ASCII.GetBytes("cat1pets");
	static readonly byte[] IV = Encoding.ASCII.GetBytes("cat1save");

	// UTF-8 text -> DES (CBC, PKCS7) -> base64 text.
	public static string EncryptDES(string text)
	{
		using (DES des = DES.Create())
		using (ICryptoTransform enc = des.CreateEncryptor(Key, IV))
		{
			byte[] data = Encoding.UTF8.GetBytes(text);
			return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
		}
	}

	// base64 text from EncryptDES -> the original text.
	public static string DecryptDES(string text)
	{
		using (DES des = DES.Create())
		using (ICryptoTransform dec = des.CreateDecryptor(Key, IV))
		{
			byte[] data = Convert.FromBase64String(text);
			return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
		}
	}
}
