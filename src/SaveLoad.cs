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
		string content = StringEncryption.DecryptDES(PlayerPrefs.GetString(name));
		return content;
	}

	public int LoadInt(string name)
	{
		int content = System.Convert.ToInt32(StringEncryption.DecryptDES(PlayerPrefs.GetString(name)));
		return content;
	}
};
