using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 试衣间 Canvas/"Fitting Room"：第一次打开时为每件衣服生成一个 ClothItem (prefab "cloth_item_")。
/// cid 是这件衣服在同类衣服中的序号（从1开始），ClothItem 用它做存档键和图标。
/// </summary>
public class FittingRoom : MonoBehaviour
{
	private readonly List<ClothItem> cloth_items = new List<ClothItem>();
	private readonly List<ClothesInfo> cloth_infos = new List<ClothesInfo>();
	private readonly List<int> cloth_cids = new List<int>();

	//打开试衣间
	public void ShowFittingRoom()
	{
		GameObject _GameData = GameObject.Find("GameData");
		_GameData.GetComponent<GameRoot>().ManagerUI(9);
		_GameData.GetComponent<AudioController>().PlayGameSound(10, 5f, false);

		if (cloth_items.Count == 0)
		{
			Transform content = transform.Find("Scroll View/Viewport/Content");
			// Types run 1..5 (skirt, hat, necklace, glasses, shoes); entries are taken in config order.
			int[] type_count = new int[6];
			foreach (ClothesInfo cloth in Res.ClothesInfos.Values)
			{
				type_count[cloth.Type]++;
				GameObject item = Instantiate(Resources.Load("cloth_item_")) as GameObject;
				item.transform.SetParent(content);
				item.transform.localScale = new Vector3(1, 1, 1);
				item.transform.localPosition = new Vector3(0, 0, 0);
				item.transform.localEulerAngles = new Vector3(0, 0, 0);
				cloth_items.Add(item.GetComponent<ClothItem>());
				cloth_infos.Add(cloth);
				cloth_cids.Add(type_count[cloth.Type]);
			}
		}
		SyncCloth();
		// The preview cat wears the saved outfit.
		GameObject.Find("MainGame").transform.Find("Fit/FitCat").GetComponent<playball>().OnLoadCloth();
		// The wardrobe has been seen: GoToSleepRoom stops showing the yiguitt hint.
		CryptoPrefs.SetInt("cat1_yigui_tt", 1);
	}

	//刷新所有衣服的状态
	public void SyncCloth()
	{
		for (int i = 0; i < cloth_items.Count; i++)
		{
			cloth_items[i].ShowItem(cloth_infos[i], cloth_cids[i]);
		}
	}
}
