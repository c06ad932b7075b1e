/*
 * Fills one shop slot with either a food or a toy and handles a tap on it. ShowFood and ShowToy
 * set the icon, lock state, name language and currency icon, and record which kind is shown.
 * PayFood then reads that state to unlock, buy, or send the player to the discount or not-enough
 * screens. A successful buy deducts the balance, calls SyncCoins and plays a fly-to-trolley
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopFoodItem : MonoBehaviour 
{
	public Image FoodIcon;
	public Image Locking;
	public Text LockText;
	public Text Name;

	private FoodInfo curfood;
	private ToyInfo curtoy;
	public GameObject _GameData;

	public Text FoodPrice;
	public GameObject goldtype;
	public GameObject moneytype;
	public Transform ShoppingTrolley;

	/// <summary>
	/// Set to 0 by ShowFood and 1 by ShowToy. PayFood uses it to pick curfood or curtoy, so a Show
	/// call must come before any tap.
	/// </summary>
	private int prop_type;

	public void ShowFood(FoodInfo food)
	{
		FoodIcon.gameObject.SetActive (true);
		curfood = food;
		prop_type = 0;

		FoodIcon.sprite = (Sprite)Resources.Load("shop/shop_" + food.ItemId, typeof(Sprite));
		FoodIcon.SetNativeSize ();
		
		// An item stays locked while the stored level is below its UnLocked value. For example,
		// level 3 with UnLocked 5 shows the lock and hides the price.
		if(CryptoPrefs.GetInt("cat1_property_level", 0) < curfood.UnLocked)
		{
			Locking.gameObject.SetActive(true);
			FoodPrice.gameObject.SetActive(false);

			if(_GameData.GetComponent<GameRoot>().IsChinese)
			{
				LockText.text = curfood.UnLocked + "级解锁";
			}
			else
			{
				LockText.text = "Unlock at level " + curfood.UnLocked;
			}
		}
		else
		{
			Locking.gameObject.SetActive(false);
			FoodPrice.gameObject.SetActive(true);
		}

		if(_GameData.GetComponent<GameRoot>().IsChinese)
		{
			Name.text = curfood.Name.ToString ();
		}
		else
		{
			Name.text = curfood.IapName.ToString ();
		}

		FoodPrice.text = curfood.Gold.ToString ();
		// MoneyType 1 shows the gold icon and PayFood charges cat1_coin_golds. Any other value
		// shows the money icon and charges cat1_coin_money.
		if(curfood.MoneyType == 1)
		{
			goldtype.gameObject.SetActive(true);
			moneytype.gameObject.SetActive(false);
		}
		else
		{
			goldtype.gameObject.SetActive(false);
			moneytype.gameObject.SetActive(true);
		}
	}

	public void ShowToy(ToyInfo toy)
	{
		FoodIcon.gameObject.SetActive (true);
		curtoy = toy;
		prop_type = 1;
		
		FoodIcon.sprite = (Sprite)Resources.Load("Props/prop_" + toy.ItemId, typeof(Sprite));
		FoodIcon.SetNativeSize ();

		if(CryptoPrefs.GetInt("cat1_property_level", 0) < curtoy.UnLocked)
		{
			Locking.gameObject.SetActive(true);
			FoodPrice.gameObject.SetActive(false);

			if(_GameData.GetComponent<GameRoot>().IsChinese)
			{
				LockText.text = curtoy.UnLocked + "级解锁";
			}
			else
			{
				LockText.text = "Unlock at level " + curtoy.UnLocked;
			}
		}
		else
		{
			Locking.gameObject.SetActive(false);
			FoodPrice.gameObject.SetActive(true);
		}

		if(_GameData.GetComponent<GameRoot>().IsChinese)
		{
			Name.text = curtoy.Name.ToString ();
		}
		else
		{
			Name.text = curtoy.IapName.ToString ();
		}

		FoodPrice.text = curtoy.Gold.ToString ();
		// Toys always show the gold icon, matching PayFood, which charges toys from
		// cat1_coin_golds only.
		goldtype.gameObject.SetActive(true);
		moneytype.gameObject.SetActive(false);
	}

	public void PayFood()
	{
		// A visible lock sends the tap to BuyUnLockGoods at a tenth of the price, using integer
		// division. For example, Gold 95 gives a cost of 9.
		if(Locking.gameObject.activeSelf == true)
		{
			if(prop_type == 0)
			{
				int improvecost = curfood.Gold / 10;
				_GameData.GetComponent<GameRoot>().BuyUnLockGoods(improvecost, curfood.ItemId, 0);
			}
			else
			{
				int improvecost = curtoy.Gold / 10;
				_GameData.GetComponent<GameRoot>().BuyUnLockGoods(improvecost, curtoy.ItemId, 0);
			}
		}
		else
		{
			if(prop_type == 0)
			{
				//是钱还是钻石
				if(curfood.MoneyType == 1)
				{
					// Only when the balance covers the price does the item get granted, the
					// balance reduced and SyncCoins called. The animation plays last.
					if(CryptoPrefs.GetInt("cat1_coin_golds", 0)>=curfood.Gold)
					{
						_GameData.GetComponent<GameRoot>().GotProps(curfood.ItemId, 1);
						CryptoPrefs.SetInt("cat1_coin_golds", CryptoPrefs.GetInt("cat1_coin_golds", 0)-curfood.Gold);
						_GameData.GetComponent<GameRoot>().SyncCoins();

						BuyFoodAnima(curfood.ItemId);
					}
					else 
					{
						// When the balance falls short and both discount flags are 1, GoldLess is
						// shown. Otherwise the discount offer opens.
						if(CryptoPrefs.GetInt("cat1_discount_onepay", 0)==1 && CryptoPrefs.GetInt("cat1_discount_twopay", 0)==1)
						{
							_GameData.GetComponent<GameRoot>().GoldLess();
						}
						else
						{
							_GameData.GetComponent<GameRoot>().OpenDiscount();
						}
					}
				}
				else
				{
					if(CryptoPrefs.GetInt("cat1_coin_money", 0)>=curfood.Gold)
					{
						_GameData.GetComponent<GameRoot>().GotProps(curfood.ItemId, 1);
						CryptoPrefs.SetInt("cat1_coin_money", CryptoPrefs.GetInt("cat1_coin_money", 0)-curfood.Gold);
						_GameData.GetComponent<GameRoot>().SyncCoins();
						
						BuyFoodAnima(curfood.ItemId);
					}
					else
					{
						if(CryptoPrefs.GetInt("cat1_discount_onepay", 0)==1 && CryptoPrefs.GetInt("cat1_discount_twopay", 0)==1)
						{
							_GameData.GetComponent<GameRoot>().StoneLess();
						}
						else
						{
							_GameData.GetComponent<GameRoot>().OpenDiscount();
						}
					}
				}
			}
			else
			{
				if(CryptoPrefs.GetInt("cat1_coin_golds", 0)>=curtoy.Gold)
				{
					_GameData.GetComponent<GameRoot>().GotProps(curtoy.ItemId, 1);
					CryptoPrefs.SetInt("cat1_coin_golds", CryptoPrefs.GetInt("cat1_coin_golds", 0)-curtoy.Gold);
					_GameData.GetComponent<GameRoot>().SyncCoins();
					
					BuyFoodAnima(curtoy.ItemId);
				}
				else
				{
					if(CryptoPrefs.GetInt("cat1_discount_onepay", 0)==1 && CryptoPrefs.GetInt("cat1_discount_twopay", 0)==1)
					{
						_GameData.GetComponent<GameRoot>().GoldLess();
					}
					else
					{
						_GameData.GetComponent<GameRoot>().OpenDiscount();
					}
				}
			}
				
			// This sound plays on every unlocked tap, whether the purchase succeeded or not.
			_GameData.GetComponent<AudioController>().PlayGameSound(73, 5.0f, false);
		}
	}

	/// <summary>
	/// Leaves the lock, price object and currency icons as they were. Only the icon is hidden and
	/// the texts emptied.
	/// </summary>
	public void ClearFood()
	{
		FoodIcon.gameObject.SetActive (false);
		Name.text = string.Empty;
		FoodPrice.text = string.Empty;
	}

	public void BuyFoodAnima(int foodid)
	{
		// Spawns the food_buy_item prefab under ShoppingTrolley. It starts at this slot's own
		// local coordinates and is handed to flytocar.StartMove from there.
		GameObject gameItem = Instantiate(Resources.Load("food_buy_item")) as GameObject;
		// The sprite always comes from the Props folder, even for food, whose shop icon was loaded
		// from the shop folder.
		gameItem.GetComponent<Image>().sprite = (Sprite)Resources.Load("Props/prop_" + foodid, typeof(Sprite));
		gameItem.transform.SetParent(ShoppingTrolley);
		gameItem.transform.localScale = new Vector3 (1f, 1f, 1f);
		gameItem.transform.localPosition = new Vector3 (this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, 0f);
		gameItem.transform.localEulerAngles = new Vector3 (0, 0, 0);
		
		gameItem.GetComponent<flytocar>().StartMove(new Vector2(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y));
	}
}
