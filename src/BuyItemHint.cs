/*
 * Converts the player's stored "cat1_coin_money" into "cat1_coin_golds" for the shop entry chosen
 * by goldid. It falls back to the stone shop when the balance is short or goldid isn't positive.
 * Every path closes the gold shop and plays a sound.
 */
using UnityEngine;

public class BuyItemHint : MonoBehaviour
{
	//购买金币的金币id
	public int goldid;

    public void BuyGoldsBtnInShop()
    {
		if (goldid > 0) {
			// goldid must be a key of Res.ShopGoldInfos or the indexer throws; with a balance of
			// 100 and NeedStone 30, golds rise by Gold and money drops to 70.
			if (CryptoPrefs.GetInt ("cat1_coin_money", 0) >= Res.ShopGoldInfos [goldid].NeedStone) {
				CryptoPrefs.SetInt ("cat1_coin_golds", CryptoPrefs.GetInt ("cat1_coin_golds", 0) + Res.ShopGoldInfos [goldid].Gold);
				CryptoPrefs.SetInt ("cat1_coin_money", CryptoPrefs.GetInt ("cat1_coin_money", 0) - Res.ShopGoldInfos [goldid].NeedStone);
				GameObject.Find ("GameData").GetComponent<GameRoot> ().SyncCoins ();
			} else {
				GameObject.Find("GameData").GetComponent<GameRoot>().GoToStoneShop();
			}
			GameObject.Find("GameData").GetComponent<GameRoot>().CloseShopGolds();
		} else {
			GameObject.Find("GameData").GetComponent<GameRoot>().GoToStoneShop();
			GameObject.Find("GameData").GetComponent<GameRoot>().CloseShopGolds();
		}
		GameObject.Find ("GameData").GetComponent<AudioController> ().PlayGameSound (70, 5, false);
    
        
    }
}
