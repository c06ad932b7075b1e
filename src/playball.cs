using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 猫咪模型上的换装：Shirts/Hats/Necklaces/Glasses/Shoes 下的第 index 个子物体显示，其余隐藏。
/// index 20 表示不穿。
/// </summary>
public class playball : MonoBehaviour
{
	//按存档穿衣服 cat1_clothon_1..5，-1 表示脱下
	public void OnLoadCloth()
	{
		ShirtsCtr(ClothOn(1));
		HatsCtr(ClothOn(2));
		NecklacesCtr(ClothOn(3));
		GlassesCtr(ClothOn(4));
		ShoesCtr(ClothOn(5));
	}

	public void ShirtsCtr(int index)
	{
		ShowPiece("Shirts", index);
	}

	public void HatsCtr(int index)
	{
		ShowPiece("Hats", index);
	}

	public void NecklacesCtr(int index)
	{
		ShowPiece("Necklaces", index);
	}

	public void GlassesCtr(int index)
	{
		ShowPiece("Glasses", index);
	}

	public void ShoesCtr(int index)
	{
		ShowPiece("Shoes", index);
	}

	int ClothOn(int type)
	{
		// Default 0 matches ClothItem: the first piece of each type is worn.
		int index = CryptoPrefs.GetInt("cat1_clothon_" + type, 0);
		if (index < 0)
		{
			return 20;
		}
		return index;
	}

	void ShowPiece(string holder, int index)
	{
		int i = 0;
		foreach (Transform child in transform.Find(holder))
		{
			child.gameObject.SetActive(i == index);
			i++;
		}
	}
}
