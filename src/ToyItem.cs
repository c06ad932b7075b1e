/*
 * Shows one toy's icon and saved count in a toolbar slot, and spends one toy on click to start the
 * cat playing. ShowToy must run before SyncToy or a click, since both read the toy it stores.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游乐场工具栏的玩具格子 (prefab "toy_item_")，点击用掉一个玩具，猫咪去玩。
/// </summary>
public class ToyItem : MonoBehaviour
{
	public Image Toy_Icon;
	public Text Toy_Count;

	private ToyInfo curtoy;
	private GameObject _GameData;

	void Awake()
	{
		_GameData = GameObject.Find("GameData");
		this.GetComponent<Button>().onClick.AddListener(UseToy);
	}

	public void ShowToy(ToyInfo toy)
	{
		curtoy = toy;
		Toy_Icon.sprite = Resources.Load<Sprite>("Props/prop_" + toy.ItemId);
		SyncToy();
	}

	//刷新数量，没有的玩具不显示 (GameRoot.SyncToyCount: 小于等于0则不要显示)
	public void SyncToy()
	{
		int count = CryptoPrefs.GetInt("cat1_items_" + curtoy.ItemId, 0);
		Toy_Count.text = "X" + count;
		// A count of 0 hides the slot, so it takes no clicks until a later SyncToy sees a toy
		// again.
		this.gameObject.SetActive(count > 0);
	}

	void UseToy()
	{
		CatController cat = _GameData.GetComponent<CatController>();
		GameRoot gameroot = _GameData.GetComponent<GameRoot>();
		int count = CryptoPrefs.GetInt("cat1_items_" + curtoy.ItemId, 0);
		// Only a free cat in the play room, and only with a toy left.
		if (cat.CatStateAnima != 0 || gameroot.roomid != 4 || count <= 0)
		{
			return;
		}
		// The save is lowered before play starts, so a count of 1 becomes 0 and the next SyncToy
		// hides this slot.
		CryptoPrefs.SetInt("cat1_items_" + curtoy.ItemId, count - 1);
		cat.testplaytoy(curtoy.Id);
		gameroot.SyncToyCount();
	}
}
