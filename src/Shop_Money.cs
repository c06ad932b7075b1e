/*
 * Shows one gem pack and starts a payment for it. Show_goods keeps the pack Id and fills the
 * price, gem count, icon and hot badge. GotMoneyPay passes that Id to GamePay.PayGuoNei.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop_Money : MonoBehaviour
{
	public Text moneys_count;
	public Text moneys_pay;
	public GameObject IsHot;
	public Image moneys_icon;
	int pid;

	public void Show_goods(ShopMoneyInfo moneyinfo)
	{
		pid = moneyinfo.Id;
		this.moneys_pay.text = moneyinfo.Money.ToString();

		// A pack with Stone 0 shows no count at all, not "0".
		if(moneyinfo.Stone == 0)
		{
			this.moneys_count.text = string.Empty;
		}
		else
		{
			this.moneys_count.text = moneyinfo.Stone.ToString();
		}

		// Pack 6 has separate Chinese and English artwork, while every other pack uses stone_ plus
		// its Id.
		if(moneyinfo.Id == 6)
		{
			if(GameObject.Find("GameData").GetComponent<GameRoot>().IsChinese)
			{
				moneys_icon.sprite = (Sprite)Resources.Load("shop/goods/stone_6", typeof(Sprite));
			}
			else
			{
				moneys_icon.sprite = (Sprite)Resources.Load("shop/goods/stone_6_e", typeof(Sprite));
			}
		}
		else
		{
			moneys_icon.sprite = (Sprite)Resources.Load("shop/goods/stone_" + moneyinfo.Id, typeof(Sprite));
		}

		moneys_icon.SetNativeSize ();


		if(moneyinfo.IsHot == 1)
		{
			IsHot.SetActive(true);
		}
		else
		{
			IsHot.SetActive(false);
		}
	}

	public void GotMoneyPay()
	{
		GamePay.GetInstance().PayGuoNei(pid);
	}
}
