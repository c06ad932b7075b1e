using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 特价礼包 (prefab "CanvasLoad/SpecialOffer")，GameRoot.OpenSpecialOff 每次新生成一个，
/// 放在 Canvas/SpecialOffer 下并改名 "SpecialOffer"。
/// 子物体：tittle / tittle_e 中英文标题，btn / btn_e 中英文购买按钮，close 关闭按钮。
/// 购买走 GamePay.PayGuoNei(8)，付款成功 (IAP_8) 后 GamePay 调 CloseSpecialOff。
/// </summary>
public class SpecialOfferScript : MonoBehaviour {

	void Awake(){
		transform.Find ("btn").GetComponent<Button> ().onClick.AddListener (BuySpecialOff);
		transform.Find ("btn_e").GetComponent<Button> ().onClick.AddListener (BuySpecialOff);
		transform.Find ("close").GetComponent<Button> ().onClick.AddListener (CloseSpecialOff);
	}

	public void ShowSpecialOff(bool isChinese){
		transform.Find ("tittle").gameObject.SetActive (isChinese);
		transform.Find ("tittle_e").gameObject.SetActive (!isChinese);
		transform.Find ("btn").gameObject.SetActive (isChinese);
		transform.Find ("btn_e").gameObject.SetActive (!isChinese);
	}

	void BuySpecialOff(){
		GamePay.GetInstance ().PayGuoNei (8);
	}

	// 关闭：隐藏 Canvas/SpecialOffer 并删除这个实例，下次打开再生成新的。
	public void CloseSpecialOff(){
		GameObject.Find ("Canvas").transform.Find ("SpecialOffer").gameObject.SetActive (false);
		Destroy (gameObject);
	}
}
