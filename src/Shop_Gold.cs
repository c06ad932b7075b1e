/*
 * Shows one gold pack priced in gems and opens the shared BuyItemHint panel when tapped.
 * Show_goods stores the pack Id, which indexes Res.ShopGoldInfos. GotGoldPay compares the gem
 * balance with the pack's NeedStone to choose which message BuyGoldInShop writes. The panel gets
 * the pack id to act on, or 0 when gems are short.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop_Gold : MonoBehaviour
{
	public Text goods_count;
	public Text goods_pay;
	public Image goods_icon;
	int goldid;

	public void Show_goods(ShopGoldInfo goldinfo)
	{
		goldid = goldinfo.Id;
		goods_pay.text = goldinfo.NeedStone.ToString();
		goods_count.text = goldinfo.Gold.ToString();

		goods_icon.sprite = (Sprite)Resources.Load("shop/goods/gold_" + goldinfo.Id, typeof(Sprite));
		goods_icon.SetNativeSize ();
	}

	//点击购买
	public void GotGoldPay()
	{
		// Gems are read from cat1_coin_money. Equal balance counts as enough, so 30 gems against
		// NeedStone 30 chooses type 0.
		if(CryptoPrefs.GetInt("cat1_coin_money", 0)>=Res.ShopGoldInfos[goldid].NeedStone)
		{
			BuyGoldInShop(0);
		}
		else
		{
			BuyGoldInShop(1);
		}
		
	}

	/// <summary>
	/// Type 0 asks to confirm the exchange and type 1 reports too few gems. Chinese text pairs with
	/// btn and English with btn_e. Any other type only activates the panel.
	/// </summary>
	public void BuyGoldInShop(int type)
	{
		GameObject.Find("Canvas").transform.Find ("BuyItemHint").gameObject.SetActive (true);
		if(type == 0)
		{
			if(GameObject.Find("GameData").GetComponent<GameRoot>().IsChinese)
			{
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/Text").GetComponent<UnityEngine.UI.Text>().text = "是否花费" + Res.ShopGoldInfos[goldid].NeedStone + "钻石  购买" + Res.ShopGoldInfos[goldid].Gold + "金币";
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/btn").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/btn_e").gameObject.SetActive(false);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/Text").GetComponent<UnityEngine.UI.Text>().text = "You still need " + Res.ShopGoldInfos[goldid].Gold + " coins. Do you want to use " + Res.ShopGoldInfos[goldid].NeedStone + " gems to buy";
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/btn").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/btn_e").gameObject.SetActive(true);
			}

			// The panel reads this goldid later to know which pack to pay for.
			GameObject.Find("Canvas").transform.Find ("BuyItemHint").GetComponent<BuyItemHint>().goldid = goldid;
		}
		else if(type == 1)
		{
			if(GameObject.Find("GameData").GetComponent<GameRoot>().IsChinese)
			{
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/Text").GetComponent<UnityEngine.UI.Text>().text = "钻石不足，是否购买？";
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/btn").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/btn_e").gameObject.SetActive(false);
			}
			else
			{
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/btn").gameObject.SetActive(false);
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/btn_e").gameObject.SetActive(true);
				GameObject.Find("Canvas").transform.Find ("BuyItemHint/Text").GetComponent<UnityEngine.UI.Text>().text = "Not enough gems. Do you want to buy more?";
			}
			// Zero is passed here because no pack is bought when gems are short.
			GameObject.Find("Canvas").transform.Find ("BuyItemHint").GetComponent<BuyItemHint>().goldid = 0;
		}
	}
}
