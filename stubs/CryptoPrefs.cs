// Small working replacement of outside code (an encrypted-preferences wrapper), written from the
// game's callers alone: each value is stored AES-encrypted in PlayerPrefs under its own key.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class CryptoPrefs
{
	static readonly Aes aes = Aes.Create();
	static readonly System.Collections.Generic.Dictionary<string, string> plain = new System.Collections.Generic.Dictionary<string, string>();

	static CryptoPrefs()
	{
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes("CryptoPrefs"));
	}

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
		byte[] iv = RandomNumberGenerator.GetBytes(16);
		byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), iv);
		byte[] all = new byte[16 + data.Length];
		iv.CopyTo(all, 0);
		data.CopyTo(all, 16);
		string stored = Convert.ToBase64String(all);
		plain[stored] = value;
		PlayerPrefs.SetString(key, stored);
	}

	static string Get(string key)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return null;
		}
		string stored = PlayerPrefs.GetString(key);
		string value;
		if (!plain.TryGetValue(stored, out value))
		{
			byte[] all = Convert.FromBase64String(stored);
			value = plain[stored] = Encoding.UTF8.GetString(aes.DecryptCbc(all.AsSpan(16), all.AsSpan(0, 16)));
		}
		return value;
	}
}
