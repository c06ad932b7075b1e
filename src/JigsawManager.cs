/*
 * Runs a nine-piece picture puzzle in the Jigsaw panel, cycling among dog, cat and fish pictures.
 * ShowJigsaw or GotOneFinish picks the next picture and shuffles its piece order, then
 * create_piece spawns one draggable piece at a time at the start point. When a piece is dropped,
 * JigsawItem calls PathDistance, which finds the nearest marker and lets put_picture lock the
 * piece in or send it back. After nine placements Finish and possibly Next appear, and
 * FinishGotReward pays by how many puzzles were completed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JigsawManager : MonoBehaviour {
	/// <summary>
	/// Indices 0 to 8 hold markers jigsaw_0 to jigsaw_8, each index matching a piece id; index 9 is
	/// the white marker, which never matches a piece.
	/// </summary>
	GameObject[] Jigsaws = new GameObject[10];
	int CurPictureId;
	int TagPictureId;
	/// <summary>
	/// Current picture: 0 dog, 1 cat, 2 fish. Starting at 2 makes the first set_new_jigsaw switch
	/// to 0, the dog.
	/// </summary>
	int Jigswa_No;
	string ColliderName;
	Transform _UIRoot;
	GameObject TagPicture;
	List<int> cur_jigsaw;
	List<GameObject> got_jigsaws;
	GameObject jigsaw_manager;
	Image TagJigsaw;
	Image ShowJigsawBg;
	int finish_count;
	GameRoot _gameroot;
	GameObject Finish_btn;
	GameObject Next_btn;
	/// <summary>
	/// Puzzles completed since the last ShowJigsaw; Next appears only while it is below 3, and
	/// FinishGotReward reads it.
	/// </summary>
	int JigsawCount;
	// Use this for initialization
	void Start () {
		_UIRoot = GameObject.Find ("Canvas").transform;
		for (int i = 0; i < 9; i++) {
			Jigsaws [i] = _UIRoot.Find ("Jigsaw/Jigsaw/jigsaw_" + i).gameObject;
		}
		Jigsaws [9] = _UIRoot.Find ("Jigsaw/Jigsaw/white").gameObject;
		jigsaw_manager = _UIRoot.Find("Jigsaw").gameObject;
		Jigswa_No = 2;
		cur_jigsaw = new List<int>();
		got_jigsaws = new List<GameObject> ();
		TagJigsaw = _UIRoot.Find ("Jigsaw/Jigsaw/ImageTag").GetComponent<Image>();
		_gameroot = GameObject.Find ("GameData").GetComponent<GameRoot> ();
		ShowJigsawBg = _UIRoot.Find ("Jigsaw/Jigsaw/JsBg/Js").GetComponent<Image> ();
		Finish_btn = _UIRoot.Find ("Jigsaw/Jigsaw/ToNext/Finish").gameObject;
		Next_btn = _UIRoot.Find ("Jigsaw/Jigsaw/ToNext/Next").gameObject;
	}

	public void ShowJigsaw(){
		_gameroot.ManagerUI (2);
		this.gameObject.GetComponent<AudioController> ().PlayGameSound (10, 5f, false);
		finish_count = 0;
		// Removing placed pieces and the loose piece lets a reopened panel start empty, and
		// JigsawCount restarts so rewards count only this session.
		for (int i = 0; i < got_jigsaws.Count; i++) {
			Destroy (got_jigsaws [i]);
		}
		Destroy (TagPicture);
		got_jigsaws.Clear ();
		set_new_jigsaw ();
		create_piece ();
		Finish_btn.gameObject.SetActive (false);
		Next_btn.gameObject.SetActive (false);
		JigsawCount = 0;
	}

	void put_picture(){
		// create_piece names each piece with the picture number, so only a piece of the current
		// picture is handled.
		if (ColliderName != Jigswa_No.ToString ()) {
			return;
		}
		// CurPictureId is the nearest marker found by PathDistance; a match snaps the piece to
		// that slot's fixed spot.
		if (CurPictureId == TagPictureId) {
			switch (CurPictureId) {
			case 0:
				TagPicture.transform.localPosition = new Vector3 (-96f,272f,0f);
				break;
			case 1:
				TagPicture.transform.localPosition = new Vector3 (267f,234f,0f);
				break;
			case 2:
				TagPicture.transform.localPosition = new Vector3 (629f,272f,0f);
				break;
			case 3:
				TagPicture.transform.localPosition = new Vector3 (-132.5f,-16f,0f);
				break;
			case 4:
				TagPicture.transform.localPosition = new Vector3 (267f,-16f,0f);
				break;
			case 5:
				TagPicture.transform.localPosition = new Vector3 (669f,-16f,0f);
				break;
			case 6:
				TagPicture.transform.localPosition = new Vector3 (-93f,-302f,0f);
				break;
			case 7:
				TagPicture.transform.localPosition = new Vector3 (268f,-264f,0f);
				break;
			case 8:
				TagPicture.transform.localPosition = new Vector3 (629f,-302f,0f);
				break;
			default:
				break;
			}
			// Turning off drag and the collider stops a placed piece from being moved or firing
			// the trigger again.
			TagPicture.GetComponent<UGUIDrag> ().enabled = false;
			TagPicture.GetComponent<Collider> ().enabled = false;
			got_jigsaws.Add (TagPicture);
			finish_count++;
			// Nine placements complete the picture: IsFinish(2) is called on each current task,
			// and the next picture waits for a button instead of a new piece.
			if (finish_count >= 9) {
				finish_count = 0;
				for (int i = 0; i < _gameroot.cur_tasks.Count; i++) {
					_gameroot.cur_tasks [i].GetComponent<TaskItem> ().IsFinish (2);
				}
				this.GetComponent<AudioController> ().PlayGameSound (75, 5f, false);
				JigsawCount++;
				ShowNextButten ();
			} else {
				create_piece ();
			}
			this.gameObject.GetComponent<AudioController> ().PlayGameSound (77, 5f, false);
		} else {
			// A wrong slot sends the piece back to its spawn point and restores the shadow that
			// PathDistance turned off.
			TagPicture.transform.localPosition = new Vector3 (-676f,-302f,0f);
			TagPicture.GetComponent<Shadow> ().enabled = true;
			this.gameObject.GetComponent<AudioController> ().PlayGameSound (11, 5f, false);
		}
	}

	void ShowNextButten(){
		Finish_btn.gameObject.SetActive (true);
		if (JigsawCount < 3) {
			Next_btn.gameObject.SetActive (true);
		}
		this.gameObject.GetComponent<AudioController> ().PlayGameSound (14, 5f, false);
	}

	public void GotOneFinish(){
		// The last placed piece is in got_jigsaws, so clearing that list also removes TagPicture;
		// JigsawCount is kept so the reward grows over several puzzles.
		set_new_jigsaw ();
		for (int i = 0; i < got_jigsaws.Count; i++) {
			Destroy (got_jigsaws [i]);
		}
		got_jigsaws.Clear ();
		create_piece ();
		Finish_btn.gameObject.SetActive (false);
		Next_btn.gameObject.SetActive (false);
		this.gameObject.GetComponent<AudioController> ().PlayGameSound (70, 5f, false);
	}

	public void FinishGotReward(){
		// Example: two completed puzzles and then Finish calls ShowGotGoldBox(45, 20); a count of
		// 0 pays nothing.
		if (JigsawCount == 1) {
			_gameroot.ShowGotGoldBox (20, 10);
		}else if (JigsawCount == 2) {
			_gameroot.ShowGotGoldBox (45, 20);
		}else if (JigsawCount == 3) {
			_gameroot.ShowGotGoldBox (70, 30);
		}
		this.gameObject.GetComponent<AudioController> ().PlayGameSound (70, 5f, false);
	}

	void set_new_jigsaw(){
		switch (Jigswa_No) {
		case 0:
			Jigswa_No = 1;
			TagJigsaw.sprite = Resources.Load<Sprite> ("Jigsaw/cat");
			ShowJigsawBg.sprite = Resources.Load<Sprite> ("Jigsaw/cat_bg");
			break;
		case 1:
			Jigswa_No = 2;
			TagJigsaw.sprite = Resources.Load<Sprite> ("Jigsaw/fish");
			ShowJigsawBg.sprite = Resources.Load<Sprite> ("Jigsaw/fish_bg");
			break;
		case 2:
			Jigswa_No = 0;
			TagJigsaw.sprite = Resources.Load<Sprite> ("Jigsaw/dog");
			ShowJigsawBg.sprite = Resources.Load<Sprite> ("Jigsaw/dog_bg");
			break;
		default:
			break;
		}
		cur_jigsaw.Clear ();
		// Drawing from a shrinking list gives each id 0 to 8 exactly once: if the first draw is 4,
		// board becomes 0,1,2,3,5,6,7,8 and the next draw picks among 8 entries.
		List<int> board= new List<int>(){0,1,2,3,4,5,6,7,8};
		for (int i = 0; i < 9; i++) {
			int num= Random.Range (0, 9-i);
			cur_jigsaw.Add (board[num]);
			board.RemoveAt (num);
		}
	}

	void create_piece(){
		if (cur_jigsaw.Count > 0) {
			TagPictureId = cur_jigsaw [0];
			cur_jigsaw.RemoveAt (0);

			TagPicture = Instantiate (Resources.Load ("piece_")) as GameObject;
			TagPicture.transform.SetParent (jigsaw_manager.transform);
			TagPicture.transform.localScale = new Vector3 (1f,1f,1f); 
			TagPicture.transform.localPosition = new Vector3 (-676f,-302f,0f);
			TagPicture.transform.localRotation = new Quaternion (0f, 0f, 0f, 0f);
			TagPicture.name = Jigswa_No.ToString ();
			switch (Jigswa_No) {
			case 0:
				TagPicture.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Jigsaw/dog_" + TagPictureId);
				TagPicture.GetComponent<Image> ().SetNativeSize ();
				break;
			case 1:
				TagPicture.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Jigsaw/cat_" + TagPictureId);
				TagPicture.GetComponent<Image> ().SetNativeSize ();
				break;
			case 2:
				TagPicture.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Jigsaw/fish_" + TagPictureId);
				TagPicture.GetComponent<Image> ().SetNativeSize ();
				break;
			default:
				break;
			}

		}
	}

	public void PathDistance(GameObject cur_collider){
		ColliderName = cur_collider.name;
		// Only markers closer than 100 units count; if none is, CurPictureId keeps its earlier
		// value.
		float shortest_Distance = 100;
		for (int i = 0; i < Jigsaws.Length; i++) {
			float cur_distance = Vector3.Distance (cur_collider.transform.position, Jigsaws [i].transform.position);
			if (cur_distance < shortest_Distance) {
				shortest_Distance = cur_distance;
				CurPictureId = i;
			}
		}
		// The shadow goes off on every drop, and only the wrong-slot branch of put_picture turns
		// it back on.
		cur_collider.GetComponent<Shadow> ().enabled = false;
		put_picture ();
	}

	public void CloseJigsaw(){
		_gameroot.CloseSignReward ();
		// MyShowToast runs only while IsBannerAD is false, and this call then sets it true.
		if (!_gameroot.IsBannerAD) {
			GamePay.GetInstance ().MyShowToast ();
			_gameroot.IsBannerAD = true;
		}
	}
}
