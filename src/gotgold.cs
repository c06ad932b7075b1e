using UnityEngine;

/// <summary>
/// 飞金币 (prefab "jinbi")：从 from 飞到 to，落地后刷新金币显示并删除自己。
/// 奖励已由调用者用 GotProps 发放，这里只管表现。
/// </summary>
public class gotgold : MonoBehaviour {

	// 飞行时间（秒）
	const float flytime = 0.5f;

	bool isfly = false;
	Vector3 target;
	float speed;

	public void ShowGold(Vector3 from, Vector3 to){
		transform.position = from;
		target = to;
		speed = Vector3.Distance (from, to) / flytime;
		isfly = true;
	}

	void Update(){
		if (isfly) {
			// MoveTowards 最后一步正好落在 to 上。
			transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
			if (transform.position == target) {
				isfly = false;
				GameObject.Find ("GameData").GetComponent<GameRoot> ().SyncCoins ();
				Destroy (gameObject);
			}
		}
	}
}
