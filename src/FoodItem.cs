using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 厨房工具栏的食物格子 (prefab "food_item_")；最后一个是"+"格子，点击打开食物商店。
/// 点击食物把它放进碗里，猫咪去吃。
/// </summary>
public class FoodItem : MonoBehaviour
{
	public Image Food_Icon;
	public Text Food_Count;
	public GameObject Food_Add;

	private FoodInfo curfood;
	private bool isadd;
	private GameObject _GameData;

	void Awake()
	{
		_GameData = GameObject.Find("GameData");
		this.GetComponent<Button>().onClick.AddListener(OnFoodClick);
	}

	public void ShowFood(FoodInfo food)
	{
		curfood = food;
		isadd = false;
		Food_Add.SetActive(false);
		Food_Icon.gameObject.SetActive(true);
		Food_Icon.sprite = Resources.Load<Sprite>("Props/prop_" + food.ItemId);
		Food_Count.text = "X" + CryptoPrefs.GetInt("cat1_items_" + food.ItemId, 0);
	}

	public void ShowAdd()
	{
		isadd = true;
		Food_Add.SetActive(true);
		Food_Icon.gameObject.SetActive(false);
		Food_Count.text = string.Empty;
	}

	//新手引导第4步：直接放食物
	public void GuidePutfood()
	{
		PutFood();
	}

	void OnFoodClick()
	{
		if (isadd)
		{
			_GameData.GetComponent<GameRoot>().GoToFoodShop();
			return;
		}
		// Only a free cat in the kitchen can be fed.
		if (_GameData.GetComponent<CatController>().CatStateAnima == 0 && _GameData.GetComponent<GameRoot>().roomid == 1)
		{
			PutFood();
		}
	}

	void PutFood()
	{
		if (isadd)
		{
			return;
		}
		int count = CryptoPrefs.GetInt("cat1_items_" + curfood.ItemId, 0);
		if (count <= 0)
		{
			return;
		}
		CryptoPrefs.SetInt("cat1_items_" + curfood.ItemId, count - 1);
		GameRoot gameroot = _GameData.GetComponent<GameRoot>();
		CatController cat = _GameData.GetComponent<CatController>();
		// CatController.eattingfood (or eattingother for a food made under bigfood) adds FoodOfPen
		// to the eat value and clears it.
		gameroot.FoodOfPen = curfood.Hunger;
		cat.selectfoodput(curfood.ItemId);
		// Ids 10-12 and 17-20 are the prebuilt models of foodmodel; any other food is made under bigfood.
		cat.eatfoodtype = (curfood.ItemId >= 10 && curfood.ItemId <= 12) || (curfood.ItemId >= 17 && curfood.ItemId <= 20) ? 0 : 1;
		cat.putfoodeffect(cat.eatfoodtype == 0 ? 0 : 4);
		// State 1 in room 1 plays "eatting" and eats from the bowl.
		cat.CatStateAnima = 1;
		gameroot.SyncFoodItems();
	}
}
