// Small working replacement of outside code (an encrypted-preferences wrapper), written from the
// game's callers alone: each value is stored AES-encrypted in PlayerPrefs under its own key.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class CryptoPrefs
{
	static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("CryptoPrefs"));

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static void SetInt(string key, int value)
	{
		Set(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static int GetInt(string key, int defaultValue = 0)
	{
		string v = Get(key);
		return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
	}

	public static void SetFloat(string key, float value)
	{
		Set(key, value.ToString("R", CultureInfo.InvariantCulture));
	}

	public static float GetFloat(string key, float defaultValue)
	{
		string v = Get(key);
		return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
	}

	public static void SetString(string key, string value)
	{
		Set(key, value);
	}

	public static string GetString(string key, string defaultValue)
	{
		return Get(key) ?? defaultValue;
	}

	static void Set(string key, string value)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key;
			byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
			byte[] all = new byte[aes.IV.Length + data.Length];
			aes.IV.CopyTo(all, 0);
			data.CopyTo(all, aes.IV.Length);
			PlayerPrefs.SetString(key, Convert.ToBase64String(all));
		}
	}

	static string Get(string key)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return null;
		}
		byte[] all = Convert.FromBase64String(PlayerPrefs.GetString(key));
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key;
			return Encoding.UTF8.GetString(aes.DecryptCbc(all.AsSpan(16), all.AsSpan(0, 16)));
		}
	}
}
