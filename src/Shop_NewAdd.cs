/*
 * Shows a shop icon by id. For id 10, it marks the item bought once the cat1_overflow_gift key
 * exists, and then a tap shows that mark instead of calling PayGuoNei.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop_NewAdd : MonoBehaviour
{
	public Image moneys_icon;
	int pid;

	public GameObject Buyed;

	public void Show_goods(int id, int price)
	{
		pid = id;
        Buyed.gameObject.SetActive(false);

        moneys_icon.sprite = (Sprite)Resources.Load("shop/goods/stone_" + pid, typeof(Sprite));
		if(CryptoPrefs.HasKey("cat1_overflow_gift") && id == 10)
		{
			Buyed.gameObject.SetActive(true);
		}
	}

	public void GotMoneyPay()
	{
		if(CryptoPrefs.HasKey("cat1_overflow_gift") && pid == 10)
		{
			Buyed.gameObject.SetActive(true);
		}
		else
		{
			GamePay.GetInstance().PayGuoNei(pid);
		}
	}
}
