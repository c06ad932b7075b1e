/*
 * Stores strings and ints in PlayerPrefs through StringEncryption. Ints are saved as their decimal
 * text and parsed back with Convert.ToInt32 on load.
 */
using UnityEngine;

/// <summary>
/// Values are DES-encrypted on save and decrypted on load.
/// </summary>
public class SaveLoad : MonoBehaviour 
{
	public void SaveString(string name, string content)
	{
		PlayerPrefs.SetString(name, StringEncryption.EncryptDES(content));
	}

	public void SaveInt(string name, int content)
	{
		PlayerPrefs.SetString (name, StringEncryption.EncryptDES(content.ToString()));
	}

	public string LoadString(string name)
	{
		return StringEncryption.DecryptDES(PlayerPrefs.GetString(name));
	}

	public int LoadInt(string name)
	{
		return System.Convert.ToInt32(StringEncryption.DecryptDES(PlayerPrefs.GetString(name)));
	}
};
