/*
 * Shows a single message in Chinese or English and closes it from any button. CreateTextHint picks
 * the visible language set and wires ok and close to CloseHint and buy to BuyBtn on both sets.
 * ShowTextHint then stores the type and text and decides which buttons each set shows. BuyBtn
 * reads that stored type, so ShowTextHint must run before a buy click leads to a shop.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文字提示框 (prefab "CanvasLoad/TextHint")，GameRoot.FristOpenHint 只生成一次，放在 Canvas/TextHint 下。
/// 子物体：Text 显示内容；cn 和 en 两套按钮，各有 ok、buy、close。
/// type 0 普通提示、3 没有视频：只有 ok。type 1 金币不足：buy 去金币商城；type 2 钻石不足：buy 去钻石商城。
/// 任何按钮都会关闭提示（隐藏 Canvas/TextHint）。
/// </summary>
public class TextHintScript : MonoBehaviour {

	Transform UIRoot;
	GameRoot _gameroot;
	int curtype = 0;

	void Awake(){
		UIRoot = GameObject.Find ("Canvas").transform;
		_gameroot = GameObject.Find ("GameData").GetComponent<GameRoot> ();
	}

	public void CreateTextHint(bool isChinese){
		transform.Find ("cn").gameObject.SetActive (isChinese);
		transform.Find ("en").gameObject.SetActive (!isChinese);
		AddListeners (transform.Find ("cn"));
		AddListeners (transform.Find ("en"));
	}

	/// <summary>
	/// Both sets are updated, so the right buttons show whichever language is visible.
	/// </summary>
	public void ShowTextHint(int type, string text){
		curtype = type;
		transform.Find ("Text").GetComponent<Text> ().text = text;
		ShowButtons (transform.Find ("cn"));
		ShowButtons (transform.Find ("en"));
	}

	void AddListeners(Transform lang){
		lang.Find ("ok").GetComponent<Button> ().onClick.AddListener (CloseHint);
		lang.Find ("close").GetComponent<Button> ().onClick.AddListener (CloseHint);
		lang.Find ("buy").GetComponent<Button> ().onClick.AddListener (BuyBtn);
	}

	// 1、2 是“是否购买”，显示 buy 和 close；其它只显示 ok。
	void ShowButtons(Transform lang){
		bool isbuy = (curtype == 1 || curtype == 2);
		lang.Find ("ok").gameObject.SetActive (!isbuy);
		lang.Find ("buy").gameObject.SetActive (isbuy);
		lang.Find ("close").gameObject.SetActive (isbuy);
	}

	/// <summary>
	/// Type 1 opens the gold shop and type 2 the stone shop; any other type only closes the hint.
	/// </summary>
	void BuyBtn(){
		CloseHint ();
		if (curtype == 1) {
			_gameroot.GoToGoldShop ();
		} else if (curtype == 2) {
			_gameroot.GoToStoneShop ();
		}
	}

	void CloseHint(){
		UIRoot.Find ("TextHint").gameObject.SetActive (false);
	}
}
