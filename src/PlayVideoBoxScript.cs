/*
 * Drives a video-offer popup: ShowBox picks the Chinese or English title and button, and the two
 * button handlers pass the choice to GameRoot on GameData.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayVideoBoxScript : MonoBehaviour {
	Transform UIRoot;
	GameObject _GameData;
	GameRoot _gameroot;
	// Use this for initialization
	void Awake () {
		UIRoot = GameObject.Find ("Canvas").transform;
		_GameData = GameObject.Find ("GameData");
		_gameroot = _GameData.GetComponent<GameRoot> ();
	}

	public void ShowBox(bool isChinese){
		// Each language has a title and button pair, and exactly one object of each pair is left
		// active.
		if (isChinese) {
			gameObject.transform.Find ("tittle").gameObject.SetActive (true);
			gameObject.transform.Find ("tittle_e").gameObject.SetActive (false);
			gameObject.transform.Find ("btn").gameObject.SetActive (true);
			gameObject.transform.Find ("btn_e").gameObject.SetActive (false);
		} else {
			gameObject.transform.Find ("tittle").gameObject.SetActive (false);
			gameObject.transform.Find ("tittle_e").gameObject.SetActive (true);
			gameObject.transform.Find ("btn").gameObject.SetActive (false);
			gameObject.transform.Find ("btn_e").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Forwards the watch request to GameRoot.PlayVideoBoxBtn.
	/// </summary>
	public void WatchVideo(){
		_GameData.GetComponent<GameRoot> ().PlayVideoBoxBtn ();
	}

	public void CloseThis(){
		_GameData.GetComponent<GameRoot> ().CloseVideoBox ();
	}
}
