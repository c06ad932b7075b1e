/*
 * Each block keeps its own haspaomo flag, so repeated soap contacts add to GameRoot.PaoPaoCount at
 * most once, and a removal subtracts only when the flag was set. IsHead then decides whether
 * PaoPaoHead moves as well. ClearPaoPao and DestroyPaoPao share RemovePaoPao and differ only in
 * whether its true result earns Cat_Bathe_Value.
 */
using UnityEngine;

/// <summary>
/// 洗澡泡沫块：挂在洗澡猫 PaoPao（头部）和 PaoPao1（身体）下的每个子物体上。
/// 物体本身一直激活并带碰撞体，泡沫是子物体 "paomo"，有泡沫时显示。
/// 香皂 zaojin 碰到：起泡沫，GameRoot.PaoPaoCount（头部的还有 PaoPaoHead）加 1。
/// 花洒的水 huasa/huasa 碰到有泡沫的块：冲掉泡沫，计数减 1，清洁值 Cat_Bathe_Value 加 2。
/// </summary>
public class bathepaomo : MonoBehaviour {

	const int bathegain = 2;	//冲掉一块泡沫加的清洁值

	bool haspaomo = false;

	// 洗澡猫开始是隐藏的，ClearAllPaoPao 会在它激活（Awake）之前调用，所以用到时再找。
	GameRoot gameroot {
		get { return GameObject.Find ("GameData").GetComponent<GameRoot> (); }
	}

	void OnTriggerEnter(Collider other){
		if (other.name == "zaojin") {
			AddPaoPao ();
		} else if (other.transform == GameObject.Find ("MainGame").transform.Find ("AllGameObject/bath_room/weishengjian/huasa/huasa")) {
			// 只认花洒喷出的水，不认花洒头本身（两者都叫 huasa）
			ClearPaoPao ();
		}
	}

	void AddPaoPao(){
		if (haspaomo) {
			return;
		}
		haspaomo = true;
		transform.Find ("paomo").gameObject.SetActive (true);
		gameroot.PaoPaoCount++;
		if (IsHead ()) {
			gameroot.PaoPaoHead++;
		}
	}

	//冲掉泡沫（花洒、双击头部），加清洁值
	public void ClearPaoPao(){
		if (RemovePaoPao ()) {
			gameroot.Cat_Bathe_Value += bathegain;
		}
	}

	//开始洗澡时清掉上次的泡沫，不加清洁值
	public void DestroyPaoPao(){
		RemovePaoPao ();
	}

	// 有泡沫时去掉并减计数（不会小于 0），返回是否真的去掉了泡沫
	bool RemovePaoPao(){
		// The foam child is hidden even when the flag is already clear, so a reset always leaves
		// it off.
		transform.Find ("paomo").gameObject.SetActive (false);
		if (!haspaomo) {
			return false;
		}
		haspaomo = false;
		if (gameroot.PaoPaoCount > 0) {
			gameroot.PaoPaoCount--;
		}
		if (IsHead () && gameroot.PaoPaoHead > 0) {
			gameroot.PaoPaoHead--;
		}
		return true;
	}

	// 头部泡沫是 CatController.PaoPao 的子物体
	bool IsHead(){
		// Only direct children of PaoPao count; the main scene places the head blocks there as
		// paopao_0 to paopao_29.
		foreach (Transform child in GameObject.Find ("GameData").GetComponent<CatController> ().PaoPao.transform) {
			if (child == transform) {
				return true;
			}
		}
		return false;
	}
}
