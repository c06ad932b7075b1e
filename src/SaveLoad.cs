using UnityEngine;

/// <summary>
/// Values are DES-encrypted on save, but the loads return the stored text without decrypting it.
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
		string content = PlayerPrefs.GetString(name);
		return content;
	}

	public int LoadInt(string name)
	{
		// This parses the encrypted text, so reading a value written by SaveInt throws a
		// FormatException.
		int content = System.Convert.ToInt32(PlayerPrefs.GetString(name));
		return content;
	}
};
